// Stands in for the output of the CsWin32 source generator (Microsoft.Windows.CsWin32, not served here):
// the Windows.Win32.System.* types that no first-commit file holds, with the Windows API's values.
// Only the members that the callers and the first-commit Windows.Win32 files use.
using global::System;
using global::System.Runtime.InteropServices;

namespace Windows.Win32.System.Com
{
    [Flags]
    internal enum COINIT
    {
        COINIT_APARTMENTTHREADED = 0x00000002,
    }

    [Flags]
    internal enum CLSCTX : uint
    {
        CLSCTX_INPROC_SERVER = 0x00000001,
    }

    /// <summary>
    /// Only ever passed as null (SHCreateItemFromParsingName, IShellItem.BindToHandler); its methods are left out.
    /// </summary>
    [ComImport]
    [Guid("0000000e-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IBindCtx
    {
    }
}

namespace Windows.Win32.System.SystemServices
{
    internal enum SFGAO_FLAGS : uint { }
}

namespace Windows.Win32.System.DataExchange
{
    internal unsafe partial struct COPYDATASTRUCT
    {
        internal nuint dwData;
        internal uint cbData;
        internal void* lpData;
    }
}
