// Stands in for the output of the CsWin32 source generator (Microsoft.Windows.CsWin32, not served here):
// the Windows.Win32 namespace's owning SafeHandles, fixed-length character buffers and friendly COM overloads
// that no first-commit file holds. Only the members that the callers and the first-commit Windows.Win32 files use.
using global::System;
using global::System.Runtime.InteropServices;
using global::Windows.Win32.Foundation;
using global::Windows.Win32.UI.Shell;
using global::Windows.Win32.UI.WindowsAndMessaging;

namespace Windows.Win32
{
    /// <summary>
    /// Owns a module handle and frees it with FreeLibrary; zero and -1 are invalid.
    /// </summary>
    internal partial class FreeLibrarySafeHandle : SafeHandle
    {
        internal FreeLibrarySafeHandle(IntPtr preexistingHandle, bool ownsHandle = true) : base(IntPtr.Zero, ownsHandle)
        {
            this.SetHandle(preexistingHandle);
        }

        public override bool IsInvalid => this.handle == IntPtr.Zero || this.handle == new IntPtr(-1);

        protected override bool ReleaseHandle() => PInvoke.FreeLibrary((HMODULE)this.handle);
    }

    /// <summary>
    /// Owns an icon handle and destroys it with DestroyIcon; zero and -1 are invalid.
    /// </summary>
    internal partial class DestroyIconSafeHandle : SafeHandle
    {
        internal DestroyIconSafeHandle(IntPtr preexistingHandle, bool ownsHandle = true) : base(IntPtr.Zero, ownsHandle)
        {
            this.SetHandle(preexistingHandle);
        }

        public override bool IsInvalid => this.handle == IntPtr.Zero || this.handle == new IntPtr(-1);

        protected override bool ReleaseHandle() => PInvoke.DestroyIcon((HICON)this.handle);
    }

    /// <summary>
    /// Owns a menu handle and destroys it with DestroyMenu; zero and -1 are invalid.
    /// </summary>
    internal partial class DestroyMenuSafeHandle : SafeHandle
    {
        internal DestroyMenuSafeHandle(IntPtr preexistingHandle, bool ownsHandle = true) : base(IntPtr.Zero, ownsHandle)
        {
            this.SetHandle(preexistingHandle);
        }

        public override bool IsInvalid => this.handle == IntPtr.Zero || this.handle == new IntPtr(-1);

        protected override bool ReleaseHandle() => PInvoke.DestroyMenu((HMENU)this.handle);
    }

    // Inline WCHAR arrays (WCHAR name[N] in the headers): N UTF-16 units, 2 * N bytes.
    internal unsafe partial struct __char_32
    {
        internal fixed char Value[32];
    }

    internal unsafe partial struct __char_64
    {
        internal fixed char Value[64];
    }

    internal unsafe partial struct __char_128
    {
        internal fixed char Value[128];
    }

    internal unsafe partial struct __char_256
    {
        internal fixed char Value[256];
    }

    internal static partial class FriendlyOverloadExtensions
    {
        /// <summary>
        /// The returned string belongs to the caller, who frees it with CoTaskMemFree.
        /// </summary>
        internal static unsafe void GetDisplayName(this IShellItem @this, SIGDN sigdnName, out PWSTR ppszName)
        {
            fixed (PWSTR* ppszNameLocal = &ppszName)
            {
                @this.GetDisplayName(sigdnName, ppszNameLocal);
            }
        }
    }
}
