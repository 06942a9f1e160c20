// Stands in for the output of the CsWin32 source generator (Microsoft.Windows.CsWin32, not served here):
// the Windows.Win32.UI.* types that no first-commit file holds, with the Windows API's layouts, values and COM
// vtable order. Only the members that the callers and the first-commit Windows.Win32 files use; enums that only
// appear in a signature are declared with their underlying type and no members.
using global::System;
using global::System.Runtime.InteropServices;
using global::Windows.Win32.Foundation;

namespace Windows.Win32.UI.WindowsAndMessaging
{
    /// <summary>
    /// These delegates and structs match the Windows API layouts; MESSAGEBOX_STYLE,
    /// MESSAGEBOX_RESULT, MENU_ITEM_FLAGS, TRACK_POPUP_MENU_FLAGS, NOTIFY_ICON_STATE,
    /// NOTIFY_ICON_INFOTIP_FLAGS, SIATTRIBFLAGS, FDAP and GETPROPERTYSTOREFLAGS are declared with
    /// no members.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    internal delegate LRESULT WNDPROC(HWND param0, uint param1, WPARAM param2, LPARAM param3);

    internal partial struct MINMAXINFO
    {
        internal global::System.Drawing.Point ptReserved;
        internal global::System.Drawing.Point ptMaxSize;
        internal global::System.Drawing.Point ptMaxPosition;
        internal global::System.Drawing.Point ptMinTrackSize;
        internal global::System.Drawing.Point ptMaxTrackSize;
    }

    internal partial struct ANIMATIONINFO
    {
        internal uint cbSize;
        internal int iMinAnimate;
    }

    internal enum WINDOW_LONG_PTR_INDEX
    {
        GWLP_WNDPROC = -4,
    }

    internal enum SHOW_WINDOW_CMD
    {
        SW_MINIMIZE = 6,
    }

    [Flags]
    internal enum SET_WINDOW_POS_FLAGS : uint
    {
        SWP_NOSIZE = 0x00000001,
        SWP_NOMOVE = 0x00000002,
        SWP_NOREDRAW = 0x00000008,
        SWP_NOACTIVATE = 0x00000010,
        SWP_SHOWWINDOW = 0x00000040,
        SWP_HIDEWINDOW = 0x00000080,
    }

    [Flags]
    internal enum ANIMATE_WINDOW_FLAGS : uint
    {
        AW_VER_POSITIVE = 0x00000004,
        AW_VER_NEGATIVE = 0x00000008,
        AW_HIDE = 0x00010000,
        AW_ACTIVATE = 0x00020000,
        AW_SLIDE = 0x00040000,
    }

    internal enum GDI_IMAGE_TYPE : uint
    {
        IMAGE_ICON = 1U,
    }

    [Flags]
    internal enum IMAGE_FLAGS : uint
    {
        LR_LOADFROMFILE = 0x00000010,
        LR_LOADTRANSPARENT = 0x00000020,
    }

    internal enum SYSTEM_PARAMETERS_INFO_ACTION : uint
    {
        SPI_SETDRAGFULLWINDOWS = 0x0025,
        SPI_SETANIMATION = 0x0049,
    }

    [Flags]
    internal enum SYSTEM_PARAMETERS_INFO_UPDATE_FLAGS : uint
    {
        SPIF_SENDCHANGE = 0x00000002,
    }

    /// <summary>
    /// This enum has no named values, unlike CsWin32's, which names each MB_ style, so a caller can
    /// only pass a cast number here.
    /// </summary>
    internal enum MESSAGEBOX_STYLE : uint { }

    internal enum MESSAGEBOX_RESULT { }

    internal enum MENU_ITEM_FLAGS : uint { }

    internal enum TRACK_POPUP_MENU_FLAGS : uint { }
}

namespace Windows.Win32.UI.HiDpi
{
    /// <summary>
    /// Only MDT_EFFECTIVE_DPI is declared; the Windows enum also has MDT_ANGULAR_DPI, MDT_RAW_DPI
    /// and MDT_DEFAULT.
    /// </summary>
    internal enum MONITOR_DPI_TYPE
    {
        MDT_EFFECTIVE_DPI = 0,
    }
}

namespace Windows.Win32.UI.Controls.Dialogs
{
    // FileDialogHelper imports this namespace; nothing it calls lives here.
}

namespace Windows.Win32.UI.Shell
{
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    internal delegate LRESULT SUBCLASSPROC(HWND hWnd, uint uMsg, WPARAM wParam, LPARAM lParam, nuint uIdSubclass, nuint dwRefData);

    internal enum NOTIFY_ICON_MESSAGE : uint
    {
        NIM_ADD = 0x00000000,
        NIM_SETVERSION = 0x00000004,
    }

    [Flags]
    internal enum NOTIFY_ICON_DATA_FLAGS : uint
    {
        NIF_MESSAGE = 0x00000001,
        NIF_ICON = 0x00000002,
        NIF_TIP = 0x00000004,
    }

    internal enum NOTIFY_ICON_STATE : uint { }

    internal enum NOTIFY_ICON_INFOTIP_FLAGS : uint { }

    internal enum SIGDN
    {
        SIGDN_FILESYSPATH = unchecked((int)0x80058000),
    }

    internal enum SIATTRIBFLAGS { }

    internal enum FDAP { }

    [Flags]
    internal enum FILEOPENDIALOGOPTIONS : uint
    {
        FOS_ALLOWMULTISELECT = 0x00000200,
        FOS_PATHMUSTEXIST = 0x00000800,
        FOS_FILEMUSTEXIST = 0x00001000,
    }

    /// <summary>
    /// Only passed through IFileDialog.Advise, which no caller uses; its methods are left out.
    /// </summary>
    [ComImport]
    [Guid("973510db-7d7f-452b-8975-74a85828d354")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IFileDialogEvents
    {
    }

    /// <summary>
    /// The vtable is IModalWindow's and IFileDialog's methods, redeclared in order, then this interface's own two.
    /// </summary>
    [ComImport]
    [Guid("d57c7288-d4ad-4768-be02-9d969532d960")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IFileOpenDialog : IFileDialog
    {
        new void Show([In] HWND hwndOwner);

        new unsafe void SetFileTypes([In] uint cFileTypes, [In] global::Windows.Win32.UI.Shell.Common.COMDLG_FILTERSPEC* rgFilterSpec);

        new void SetFileTypeIndex([In] uint iFileType);

        new void GetFileTypeIndex([Out] out uint piFileType);

        new void Advise([In] IFileDialogEvents pfde, [Out] out uint pdwCookie);

        new void Unadvise([In] uint dwCookie);

        new void SetOptions([In] FILEOPENDIALOGOPTIONS fos);

        new unsafe void GetOptions([Out] FILEOPENDIALOGOPTIONS* pfos);

        new void SetDefaultFolder([In] IShellItem psi);

        new void SetFolder([In] IShellItem psi);

        new void GetFolder([Out] out IShellItem ppsi);

        new void GetCurrentSelection([Out] out IShellItem ppsi);

        new void SetFileName([In] PCWSTR pszName);

        new unsafe void GetFileName([Out] PWSTR* pszName);

        new void SetTitle([In] PCWSTR pszTitle);

        new void SetOkButtonLabel([In] PCWSTR pszText);

        new void SetFileNameLabel([In] PCWSTR pszLabel);

        new void GetResult([Out] out IShellItem ppsi);

        new void AddPlace([In] IShellItem psi, [In] FDAP fdap);

        new void SetDefaultExtension([In] PCWSTR pszDefaultExtension);

        new void Close([In] HRESULT hr);

        new unsafe void SetClientGuid([In] Guid* guid);

        new void ClearClientData();

        new void SetFilter([In] IShellItemFilter pFilter);

        void GetResults([Out] out IShellItemArray ppenum);

        void GetSelectedItems([Out] out IShellItemArray ppsai);
    }
}

namespace Windows.Win32.UI.Shell.Common
{
    internal partial struct COMDLG_FILTERSPEC
    {
        internal PCWSTR pszName;
        internal PCWSTR pszSpec;
    }
}

namespace Windows.Win32.UI.Shell.PropertiesSystem
{
    internal partial struct PROPERTYKEY
    {
        internal Guid fmtid;
        internal uint pid;
    }

    internal enum GETPROPERTYSTOREFLAGS { }
}
