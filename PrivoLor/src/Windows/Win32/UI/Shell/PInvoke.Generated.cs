/*
 * Declares COM interfaces for shell items, item arrays, their enumerators and filters, and the
 * file dialog, plus the notify-icon data structure. A caller configures an IFileDialog through its
 * setters, calls Show, then reads the chosen IShellItem through GetResult or GetCurrentSelection,
 * and its name through GetDisplayName. Collections of items come as an IShellItemArray, read with
 * GetCount and GetItemAt or walked with IEnumShellItems. NOTIFYICONDATAW is a plain data layout
 * handed to native code.
 */
namespace Windows.Win32.UI.Shell;
using global::System;
using global::System.Runtime.InteropServices;
using global::System.Runtime.Versioning;
using global::Windows.Win32;
using global::Windows.Win32.Foundation;

/// <summary>
/// With InterfaceIsIUnknown the runtime maps methods to vtable slots by declaration order after the
/// three IUnknown slots, so reordering, inserting or removing a member makes calls land on the
/// wrong native method. None of these methods use PreserveSig, so a failing HRESULT is thrown as an
/// exception instead of being returned.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.183+73e6125f79.RR")]
[ComImport]
[Guid("43826d1e-e718-42ee-bc55-a1e261c37bfe")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[SupportedOSPlatform("windows5.1.2600")]
internal interface IShellItem
{
    unsafe void BindToHandler([In] global::Windows.Win32.System.Com.IBindCtx pbc, [In] Guid* bhid, [In] Guid* riid, [Out, MarshalAs(UnmanagedType.IUnknown)] out object ppv);

    void GetParent([Out] out IShellItem ppsi);

    /// <summary>
    /// The name comes back as a native wide string that the caller owns and must release with
    /// CoTaskMemFree. sigdnName picks the form, such as a file-system path or a display label.
    /// </summary>
    unsafe void GetDisplayName([In] SIGDN sigdnName, [Out] PWSTR* ppszName);

    unsafe void GetAttributes([In] global::Windows.Win32.System.SystemServices.SFGAO_FLAGS sfgaoMask, [Out] global::Windows.Win32.System.SystemServices.SFGAO_FLAGS* psfgaoAttribs);

    void Compare([In] IShellItem psi, [In] uint hint, [Out] out int piOrder);
}

[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.183+73e6125f79.RR")]
[ComImport]
[Guid("2659b475-eeb8-48b7-8f07-b378810f48cf")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[SupportedOSPlatform("windows6.0.6000")]
internal interface IShellItemFilter
{
    void IncludeItem([In] IShellItem psi);

    void GetEnumFlagsForItem([In] IShellItem psi, [Out] out uint pgrfFlags);
}

[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.183+73e6125f79.RR")]
[ComImport]
[Guid("B63EA76D-1F85-456F-A19C-48159EFA858B")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[SupportedOSPlatform("windows6.0.6000")]
internal interface IShellItemArray
{
    unsafe void BindToHandler([In] global::Windows.Win32.System.Com.IBindCtx pbc, [In] Guid* bhid, [In] Guid* riid, [Out, MarshalAs(UnmanagedType.IUnknown)] out object ppvOut);

    unsafe void GetPropertyStore([In] global::Windows.Win32.UI.Shell.PropertiesSystem.GETPROPERTYSTOREFLAGS flags, [In] Guid* riid, [Out, MarshalAs(UnmanagedType.IUnknown)] out object ppv);

    unsafe void GetPropertyDescriptionList([In] global::Windows.Win32.UI.Shell.PropertiesSystem.PROPERTYKEY* keyType, [In] Guid* riid, [Out, MarshalAs(UnmanagedType.IUnknown)] out object ppv);

    unsafe void GetAttributes([In] SIATTRIBFLAGS AttribFlags, [In] global::Windows.Win32.System.SystemServices.SFGAO_FLAGS sfgaoMask, [Out] global::Windows.Win32.System.SystemServices.SFGAO_FLAGS* psfgaoAttribs);

    void GetCount([Out] out uint pdwNumItems);

    void GetItemAt([In] uint dwIndex, [Out] out IShellItem ppsi);

    void EnumItems([Out] out IEnumShellItems ppenumShellItems);
}

[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.183+73e6125f79.RR")]
[ComImport]
[Guid("b4db1657-70d7-485e-8e3e-6fcb5a5c1802")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[SupportedOSPlatform("windows5.1.2600")]
internal interface IModalWindow
{
    void Show([In] HWND hwndOwner);
}

[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.183+73e6125f79.RR")]
[ComImport]
[Guid("42f85136-db7e-439c-85f1-e4075d135fc8")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[SupportedOSPlatform("windows6.0.6000")]
internal interface IFileDialog : IModalWindow
{
    /// <summary>
    /// ComImport interfaces do not inherit slots from a base interface, so Show is redeclared with
    /// new to fill the first slot after IUnknown, matching IModalWindow's layout. Removing it would
    /// shift every later method by one slot.
    /// </summary>
    new void Show([In] HWND hwndOwner);

    /// <summary>
    /// cFileTypes is the number of COMDLG_FILTERSPEC entries that rgFilterSpec points to, so the
    /// array must hold at least that many.
    /// </summary>
    unsafe void SetFileTypes([In] uint cFileTypes, [In] global::Windows.Win32.UI.Shell.Common.COMDLG_FILTERSPEC* rgFilterSpec);

    void SetFileTypeIndex([In] uint iFileType);

    void GetFileTypeIndex([Out] out uint piFileType);

    /// <summary>
    /// The returned cookie identifies this event subscription and is the value to pass back to
    /// Unadvise.
    /// </summary>
    void Advise([In] IFileDialogEvents pfde, [Out] out uint pdwCookie);

    void Unadvise([In] uint dwCookie);

    void SetOptions([In] FILEOPENDIALOGOPTIONS fos);

    unsafe void GetOptions([Out] FILEOPENDIALOGOPTIONS* pfos);

    void SetDefaultFolder([In] IShellItem psi);

    void SetFolder([In] IShellItem psi);

    void GetFolder([Out] out IShellItem ppsi);

    void GetCurrentSelection([Out] out IShellItem ppsi);

    void SetFileName([In] PCWSTR pszName);

    unsafe void GetFileName([Out] PWSTR* pszName);

    void SetTitle([In] PCWSTR pszTitle);

    void SetOkButtonLabel([In] PCWSTR pszText);

    void SetFileNameLabel([In] PCWSTR pszLabel);

    void GetResult([Out] out IShellItem ppsi);

    void AddPlace([In] IShellItem psi, [In] FDAP fdap);

    void SetDefaultExtension([In] PCWSTR pszDefaultExtension);

    void Close([In] HRESULT hr);

    unsafe void SetClientGuid([In] Guid* guid);

    void ClearClientData();

    void SetFilter([In] IShellItemFilter pFilter);
}

[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.183+73e6125f79.RR")]
[ComImport]
[Guid("70629033-e363-4a28-a567-0db78006e6d7")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[SupportedOSPlatform("windows6.0.6000")]
internal interface IEnumShellItems
{
    /// <summary>
    /// SizeParamIndex = 0 ties the marshalled length of rgelt to celt, so the array needs at least
    /// celt slots. pceltFetched is optional; when given, it receives how many slots were filled.
    /// </summary>
    unsafe void Next([In] uint celt, [Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] IShellItem[] rgelt, [Optional] uint* pceltFetched);

    void Skip([In] uint celt);

    void Reset();

    void Clone([Out] out IEnumShellItems ppenum);
}

[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.183+73e6125f79.RR")]
internal struct NOTIFYICONDATAW
{
    /// <summary>
    /// Must hold the byte size of this struct before it is passed, because native code reads it to
    /// tell which fields are present.
    /// </summary>
    internal uint cbSize;

    internal global::Windows.Win32.Foundation.HWND hWnd;

    internal uint uID;

    internal NOTIFY_ICON_DATA_FLAGS uFlags;

    internal uint uCallbackMessage;

    internal global::Windows.Win32.UI.WindowsAndMessaging.HICON hIcon;

    internal __char_128 szTip;

    internal NOTIFY_ICON_STATE dwState;

    internal NOTIFY_ICON_STATE dwStateMask;

    internal __char_256 szInfo;

#pragma warning disable CS0649
    /// <summary>
    /// uTimeout and uVersion share offset 0 in this union, so writing one overwrites the other.
    /// </summary>
    internal _Anonymous_e__Union Anonymous;
#pragma warning restore CS0649

    internal __char_64 szInfoTitle;

    internal NOTIFY_ICON_INFOTIP_FLAGS dwInfoFlags;

    internal global::System.Guid guidItem;

    internal global::Windows.Win32.UI.WindowsAndMessaging.HICON hBalloonIcon;

    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Explicit)]
    [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.183+73e6125f79.RR")]
    internal struct _Anonymous_e__Union
    {
        [global::System.Runtime.InteropServices.FieldOffset(0)]
        internal uint uTimeout;

        [global::System.Runtime.InteropServices.FieldOffset(0)]
        internal uint uVersion;
    }
}
