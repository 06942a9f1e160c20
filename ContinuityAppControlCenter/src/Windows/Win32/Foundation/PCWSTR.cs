namespace Windows.Win32.Foundation
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Runtime.CompilerServices;
    using global::System.Diagnostics.CodeAnalysis;
    using global::Windows.Win32.Foundation;

    /// <summary>
    /// Represents a null-terminated UTF-16 string which is not owned by the struct.
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplay("{DebuggerDisplay}")]
    internal readonly struct PCWSTR : global::System.IEquatable<PCWSTR>
    {
        /// <summary>
        /// The raw value of this struct.
        /// </summary>
        internal readonly unsafe char* Value;

        /// <summary>
        /// Initializes a new instance of the <see cref="PCWSTR" /> struct.
        /// </summary>
        /// <param name="value">The pointer to be wrapped.</param>
        internal unsafe PCWSTR(char* value)
        {
            this.Value = value;
        }

        /// <summary>
        /// Gets the wrapped pointer value.
        /// </summary>
        /// <param name="value">The instance to unwrap.</param>
        public static unsafe explicit operator char*(PCWSTR value) => value.Value;

        /// <summary>
        /// Converts a pointer to a <see cref="PCWSTR" /> value.
        /// </summary>
        /// <param name="value">The pointer to wrap.</param>
        public static unsafe implicit operator PCWSTR(char* value) => new PCWSTR(value);

        /// <inheritdoc />
        public unsafe bool Equals(PCWSTR other) => this.Value == other.Value;

        /// <inheritdoc />
        public override bool Equals([NotNullWhen(true)] object? obj)
        {
            return obj is PCWSTR other && this.Equals(other);
        }

        /// <inheritdoc />
        public override unsafe int GetHashCode() => unchecked((int)this.Value);

        /// <summary>
        /// Gets the length of the string.
        /// </summary>
        internal unsafe int Length
        {
            get
            {
                char* pChar = this.Value;
                // A null pointer gives a length of 0. Any other pointer must reach a '\0', or the
                // loop reads past the buffer.
                while (pChar != default && *pChar != '\0')
                { 
                    pChar++; 
                }

                // The difference is counted in chars, not bytes. The checked cast throws if the
                // length exceeds int.MaxValue.
                return checked((int)(pChar - this.Value));
            }
        }

        /// <inheritdoc />
        public override unsafe string? ToString() => this.Value == null ? default : new string(this.Value);

        /// <summary>
        /// Creates a <see cref="ReadOnlySpan{Char}" /> for the value of this instance.
        /// </summary>
        internal unsafe global::System.ReadOnlySpan<char> AsSpan()
        {
            // A null pointer gives an empty span. Otherwise the span covers the characters up to
            // the terminator, which is not included.
            return this.Value == default ? default : new global::System.ReadOnlySpan<char>(this.Value, this.Length);
        }

        private string DebuggerDisplay => this.ToString();
    }

    /// <summary>
    /// Represents a null-terminated, UTF-16, ANSI, or UTF-8 string which is not owned by the struct.
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplay("{Value}")]
    [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.183+73e6125f79.RR")]
    internal readonly struct PWSTR : global::System.IEquatable<PWSTR>
    {
        /// <summary>
        /// The raw value of this struct.
        /// </summary>
        internal readonly unsafe char* Value;

        /// <summary>
        /// Initializes a new instance of the <see cref="PWSTR" /> struct.
        /// </summary>
        /// <param name="value">The pointer to be wrapped.</param>
        internal unsafe PWSTR(char* value)
        {
            this.Value = value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PWSTR" /> struct.
        /// </summary>
        /// <param name="value">The pointer to be wrapped.</param>
        internal unsafe PWSTR(nint value)
            : this((char*)value)
        {
        }

        /// <summary>
        /// Gets the wrapped pointer value.
        /// </summary>
        /// <param name="value">The instance to unwrap.</param>
        public static unsafe implicit operator char*(PWSTR value) => value.Value;

        /// <summary>
        /// Converts a pointer to a <see cref="PWSTR" /> value.
        /// </summary>
        /// <param name="value">The pointer to wrap.</param>
        public static unsafe implicit operator PWSTR(char* value) => new PWSTR(value);

        /// <summary>
        /// Compares two instances for equality.
        /// </summary>
        /// <param name="left">The instance on the left-hand side of the comparison.</param>
        /// <param name="right">The instance on the right-hand side of the comparison.</param>
        public static unsafe bool operator ==(PWSTR left, PWSTR right) => left.Value == right.Value;

        /// <summary>
        /// Compares two instances for unequality.
        /// </summary>
        /// <param name="left">The instance on the left-hand side of the comparison.</param>
        /// <param name="right">The instance on the right-hand side of the comparison.</param>
        public static bool operator !=(PWSTR left, PWSTR right) => !(left == right);

        /// <inheritdoc />
        public unsafe bool Equals(PWSTR other) => this.Value == other.Value;

        /// <inheritdoc />
        public override bool Equals([global::System.Diagnostics.CodeAnalysis.NotNullWhen(true)] object? obj)
        {
            return obj is PWSTR other && this.Equals(other);
        }

        /// <inheritdoc />
        public override unsafe int GetHashCode() => unchecked((int)this.Value);

        /// <inheritdoc />
        public override unsafe string? ToString() => new PCWSTR(this.Value).ToString();

        /// <summary>
        /// Creates a <see cref="PCWSTR" /> field from a specified <see cref="PWSTR" /> field representing a string.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        public static unsafe implicit operator PCWSTR(PWSTR value) => new PCWSTR(value.Value);

        /// <summary>
        /// Gets the length of the null-terminated UTF-16 string.
        /// </summary>
        internal unsafe int Length => new PCWSTR(this.Value).Length;

        /// <summary>
        /// Creates a <see cref="Span{Char}" /> for the value of this instance.
        /// </summary>
        internal unsafe global::System.Span<char> AsSpan()
        {
            // The span can be written, so changes go straight into the native buffer, which this
            // struct does not own.
            return this.Value == default ? default : new global::System.Span<char>(this.Value, this.Length);
        }

        private string DebuggerDisplay => this.ToString();
    }
}

namespace Windows.Win32.UI.WindowsAndMessaging
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Runtime.CompilerServices;
    using global::Windows.Win32.Foundation;

    /// <summary>
    /// Represents a handle to an icon resource. This handle is managed by the operating system.
    /// 
    /// <para>To learn more about this API, see <see href="https://learn.microsoft.com/windows/win32/learnwin32/working-with-icons">Working with Icons</see>.</para>
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplay("{Value}")]
    [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.183+73e6125f79.RR")]
    internal readonly struct HICON : global::System.IEquatable<HICON>
    {
        /// <summary>
        /// The raw value of this handle.
        /// </summary>
        internal readonly unsafe void* Value;

        /// <summary>
        /// Initializes a new instance of the <see cref="HICON" /> struct with the specified value.
        /// </summary>
        /// <param name="value">The handle value.</param>
        internal unsafe HICON(void* value)
        {
            this.Value = value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HICON" /> struct with the specified value.
        /// </summary>
        /// <param name="value">The handle value.</param>
        internal unsafe HICON(nint value)
            : this((void*)value)
        {
        }

        /// <summary>
        /// Gets a value representing a <c>null</c> handle, or a handle whose value is <c>0</c>.
        /// </summary>
        internal static HICON Null => default;

        /// <summary>
        /// Gets a value indicating whether this handle is <c>null</c>, or its value is <c>0</c>.
        /// </summary>
        internal unsafe bool IsNull => this.Value == default;

        /// <summary>
        /// Converts the specified <see cref="HICON" /> object to a <see cref="void*" /> object.
        /// </summary>
        /// <param name="value">The handle to convert.</param>
        public static unsafe implicit operator void*(HICON value) => value.Value;

        /// <summary>
        /// Converts the specified <see cref="void*" /> object to a <see cref="HICON" /> object.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        public static unsafe explicit operator HICON(void* value) => new HICON(value);

        /// <summary>
        /// Compares two instances for equality.
        /// </summary>
        /// <param name="left">The instance on the left-hand side of the comparison.</param>
        /// <param name="right">The instance on the right-hand side of the comparison.</param>
        public static unsafe bool operator ==(HICON left, HICON right) => left.Value == right.Value;

        /// <summary>
        /// Compares two instances for unequality.
        /// </summary>
        /// <param name="left">The instance on the left-hand side of the comparison.</param>
        /// <param name="right">The instance on the right-hand side of the comparison.</param>
        public static bool operator !=(HICON left, HICON right) => !(left == right);

        /// <inheritdoc />
        public unsafe bool Equals(HICON other) => this.Value == other.Value;

        /// <inheritdoc />
        public override bool Equals([global::System.Diagnostics.CodeAnalysis.NotNullWhen(true)] object? obj)
        {
            return obj is HICON other && this.Equals(other);
        }

        /// <inheritdoc />
        public override unsafe int GetHashCode() => unchecked((int)this.Value);

        /// <inheritdoc />
        public override unsafe string? ToString() => $"0x{(nuint)this.Value:x}";

        /// <summary>
        /// Converts the specified <see cref="HICON" /> object to a <see cref="nint" /> value.
        /// </summary>
        /// <param name="value">The handle to convert.</param>
        public static unsafe implicit operator nint(HICON value) => new global::System.IntPtr(value.Value);

        /// <summary>
        /// Converts the specified <see cref="nint" /> value to a <see cref="HICON" /> object.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        public static unsafe explicit operator HICON(nint value) => new HICON(value.ToPointer());

        /// <summary>
        /// Converts the specified <see cref="nuint" /> value to a <see cref="HICON" /> object.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        public static unsafe explicit operator HICON(nuint value) => new HICON(value.ToPointer());
    }

    /// <summary>
    /// Represents a handle to a menu. This handle is used to identify a menu.
    /// 
    /// <para>To learn more about this API, see <see href="https://learn.microsoft.com/windows/win32/menurc/about-menus">About Menus</see>.</para>
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplay("{Value}")]
    [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.183+73e6125f79.RR")]
    internal readonly struct HMENU : global::System.IEquatable<HMENU>
    {
        /// <summary>
        /// The raw value of this handle.
        /// </summary>
        internal readonly unsafe void* Value;

        /// <summary>
        /// Initializes a new instance of the <see cref="HMENU" /> struct with the specified value.
        /// </summary>
        /// <param name="value">The handle value.</param>
        internal unsafe HMENU(void* value)
        {
            this.Value = value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HMENU" /> struct with the specified value.
        /// </summary>
        /// <param name="value">The handle value.</param>
        internal unsafe HMENU(nint value)
            : this((void*)value)
        {
        }

        /// <summary>
        /// Gets a value representing a <c>null</c> handle, or a handle whose value is <c>0</c>.
        /// </summary>
        internal static HMENU Null => default;

        /// <summary>
        /// Gets a value indicating whether this handle is <c>null</c>, or its value is <c>0</c>.
        /// </summary>
        internal unsafe bool IsNull => this.Value == default;

        /// <summary>
        /// Converts the specified <see cref="HMENU" /> object to a <see cref="void*" /> object.
        /// </summary>
        /// <param name="value">The handle to convert.</param>
        public static unsafe implicit operator void*(HMENU value) => value.Value;

        /// <summary>
        /// Converts the specified <see cref="void*" /> object to a <see cref="HMENU" /> object.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        public static unsafe explicit operator HMENU(void* value) => new HMENU(value);

        /// <summary>
        /// Compares two instances for equality.
        /// </summary>
        /// <param name="left">The instance on the left-hand side of the comparison.</param>
        /// <param name="right">The instance on the right-hand side of the comparison.</param>
        public static unsafe bool operator ==(HMENU left, HMENU right) => left.Value == right.Value;

        /// <summary>
        /// Compares two instances for unequality.
        /// </summary>
        /// <param name="left">The instance on the left-hand side of the comparison.</param>
        /// <param name="right">The instance on the right-hand side of the comparison.</param>
        public static bool operator !=(HMENU left, HMENU right) => !(left == right);

        /// <inheritdoc />
        public unsafe bool Equals(HMENU other) => this.Value == other.Value;

        /// <inheritdoc />
        public override bool Equals([global::System.Diagnostics.CodeAnalysis.NotNullWhen(true)] object? obj)
        {
            return obj is HMENU other && this.Equals(other);
        }

        /// <inheritdoc />
        public override unsafe int GetHashCode() => unchecked((int)this.Value);

        /// <inheritdoc />
        public override unsafe string? ToString() => $"0x{(nuint)this.Value:x}";

        /// <summary>
        /// Converts the specified <see cref="HMENU" /> object to a <see cref="nint" /> value.
        /// </summary>
        /// <param name="value">The handle to convert.</param>
        public static unsafe implicit operator nint(HMENU value) => new global::System.IntPtr(value.Value);

        /// <summary>
        /// Converts the specified <see cref="nint" /> value to a <see cref="HMENU" /> object.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        public static unsafe explicit operator HMENU(nint value) => new HMENU(value.ToPointer());

        /// <summary>
        /// Converts the specified <see cref="nuint" /> value to a <see cref="HMENU" /> object.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        public static unsafe explicit operator HMENU(nuint value) => new HMENU(value.ToPointer());
    }
}
