// Stands in for the output of the CsWin32 source generator (Microsoft.Windows.CsWin32, not served here):
// the Windows.Win32.Foundation types that no first-commit file holds, with the Windows API's layouts and values.
// Only the members that the callers and the first-commit Windows.Win32 files use.
using global::System;
using global::System.Runtime.InteropServices;

namespace Windows.Win32.Foundation
{
    internal readonly unsafe partial struct HWND : IEquatable<HWND>
    {
        internal readonly void* Value;

        internal HWND(nint value) => this.Value = (void*)value;

        internal static readonly HWND HWND_TOP = new HWND(0);
        internal static readonly HWND HWND_TOPMOST = new HWND(-1);
        internal static readonly HWND HWND_NOTOPMOST = new HWND(-2);

        public static bool operator ==(HWND left, HWND right) => left.Value == right.Value;

        public static bool operator !=(HWND left, HWND right) => !(left == right);

        public bool Equals(HWND other) => this.Value == other.Value;

        public override bool Equals(object? obj) => obj is HWND other && this.Equals(other);

        public override int GetHashCode() => unchecked((int)this.Value);

        public static implicit operator nint(HWND value) => (nint)value.Value;

        public static explicit operator HWND(nint value) => new HWND(value);
    }

    internal readonly unsafe partial struct HANDLE
    {
        /// <summary>
        /// HANDLE here can only be read out as nint. The generated struct also has a constructor, a
        /// null check and equality.
        /// </summary>
        internal readonly void* Value;

        public static implicit operator nint(HANDLE value) => (nint)value.Value;
    }

    internal readonly unsafe partial struct HMODULE
    {
        internal readonly void* Value;

        internal HMODULE(nint value) => this.Value = (void*)value;

        public static implicit operator nint(HMODULE value) => (nint)value.Value;

        public static explicit operator HMODULE(nint value) => new HMODULE(value);
    }

    internal readonly unsafe partial struct HINSTANCE
    {
        internal readonly void* Value;

        internal HINSTANCE(nint value) => this.Value = (void*)value;

        public static explicit operator HINSTANCE(nint value) => new HINSTANCE(value);
    }

    internal readonly partial struct BOOL
    {
        /// <summary>
        /// BOOL here only converts to bool. The generated struct can also be built from a bool or
        /// an int.
        /// </summary>
        internal readonly int Value;

        public static implicit operator bool(BOOL value) => value.Value != 0;
    }

    internal readonly partial struct HRESULT : IEquatable<HRESULT>
    {
        internal readonly int Value;

        internal HRESULT(int value) => this.Value = value;

        public static bool operator ==(HRESULT left, HRESULT right) => left.Value == right.Value;

        public static bool operator !=(HRESULT left, HRESULT right) => !(left == right);

        public bool Equals(HRESULT other) => this.Value == other.Value;

        public override bool Equals(object? obj) => obj is HRESULT other && this.Equals(other);

        public override int GetHashCode() => this.Value;

        /// <summary>
        /// Throws the exception that matches a failure code; a success code passes through.
        /// </summary>
        internal HRESULT ThrowOnFailure(nint errorInfo = default)
        {
            Marshal.ThrowExceptionForHR(this.Value, errorInfo);
            return this;
        }
    }

    internal readonly partial struct LRESULT
    {
        internal readonly nint Value;

        internal LRESULT(nint value) => this.Value = value;

        public static explicit operator LRESULT(nint value) => new LRESULT(value);
    }

    internal readonly partial struct WPARAM
    {
        internal readonly nuint Value;

        internal WPARAM(nuint value) => this.Value = value;

        public static implicit operator nuint(WPARAM value) => value.Value;

        public static implicit operator WPARAM(nuint value) => new WPARAM(value);
    }

    internal readonly partial struct LPARAM
    {
        internal readonly nint Value;

        internal LPARAM(nint value) => this.Value = value;

        public static implicit operator LPARAM(nint value) => new LPARAM(value);
    }

    internal partial struct RECT
    {
        internal int left;
        internal int top;
        internal int right;
        internal int bottom;
    }

    internal partial struct POINTL
    {
        internal int x;
        internal int y;
    }

    internal enum WIN32_ERROR : uint
    {
        ERROR_CANCELLED = 1223U,
    }
}
