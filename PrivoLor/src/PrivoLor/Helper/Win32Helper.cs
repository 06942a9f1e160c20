/*
 * Wraps Win32 and DWM calls for WinUI windows: most methods turn a Window into its HWND through
 * WindowNative and make one native call, mostly through the generated PInvoke class and, for
 * monitor info, through hand-declared user32 imports. HookWindowProc and WndProc share two static
 * fields: the hook saves the previous window procedure and WndProc forwards to it, so the hook
 * must run before messages reach WndProc. LoadCustomIcon hands InitNotifyIcon a copied icon
 * handle, and SendCopyData and SendCopyDataByHwnd both send text through SendCopyMessage as
 * WM_COPYDATA.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics.Contracts;
using Windows.Graphics;
using Windows.Win32;
using Windows.Win32.Graphics.Dwm;
using Windows.Win32.UI.Shell;
using Windows.Win32.UI.WindowsAndMessaging;
using Microsoft.UI;
using Microsoft.UI.Xaml;
using WinRT.Interop;
using Microsoft.UI.Windowing;
using Windows.Win32.Foundation;
using Windows.Win32.Graphics.Gdi;
using System.Linq;
using System.Drawing;
using System.Runtime;
using System.Runtime.ConstrainedExecution;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.Win32.SafeHandles;


namespace PrivoLor.Helper;

internal partial class Win32Helper
{
    /// <summary>
    /// Holds the delegate whose function pointer is installed as the window procedure; keeping it
    /// in a static field stops the garbage collector from collecting it while native code can still
    /// call it.
    /// </summary>
    private static WndProcDelegate? _newWndProcDelegate;
    /// <summary>
    /// Previous window procedure returned by SetWindowLongPtr; only one is kept, so WndProc
    /// forwards to whichever procedure the latest HookWindowProc call saved.
    /// </summary>
    private static nint _oldWndProc;
    /// <summary>
    /// Handle from the latest LoadImage call; it stays in this field after LoadCustomIcon hands out
    /// a copy of it.
    /// </summary>
    private static SafeFileHandle hImage;

    [DllImport("user32.dll", CharSet = CharSet.Auto)]
    private static extern bool GetMonitorInfo(IntPtr hMonitor, ref MONITORINFOEX lpmi);
    
    [DllImport("user32.dll")]
    private static extern IntPtr MonitorFromWindow(IntPtr hwnd, uint dwFlags);

    /// <summary>
    /// Values given to DWM as the window corner preference; EnableWindowRoundCorner uses only
    /// DWMWCP_ROUND.
    /// </summary>
    public enum DWMWCP_ROUNDING : int
    {
        DWMWCP_DEFAULT = 0,
        DWMWCP_DONOTROUND = 1,
        DWMWCP_ROUND = 2,
        DWMWCP_ROUNDSMALL = 3
    }
    
    /// <summary>
    /// cbSize must hold the marshaled size of this struct before GetMonitorInfo runs, so the API
    /// fills the extended form with its 32-character device name.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct MONITORINFOEX
    {
        public int cbSize;
        public RECT rcMonitor;
        public RECT rcWork;
        public uint dwFlags;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szDevice;
    }
    
    /// <summary>
    /// Field order matches the Win32 RECT layout, which C# keeps because structs are laid out
    /// sequentially by default.
    /// </summary>
    public struct RECT
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }
    /// <summary>
    /// Flags for MonitorFromWindow; only MONITOR_DEFAULTTONEAREST is used, so a window off every
    /// screen still resolves to the closest monitor.
    /// </summary>
    public enum MonitorEnum : uint
    {
        MONITOR_DEFAULTTONULL = 0,
        MONITOR_DEFAULTTOPRIMARY = 1,
        MONITOR_DEFAULTTONEAREST = 2
    }
    
    private static LRESULT WndProc(HWND hWnd, uint uMsg, WPARAM wParam, LPARAM lParam)
    {
        // The low four bits of a WM_SYSCOMMAND wParam are used by the system, so they are masked
        // off before comparing with SC_MAXIMIZE; returning 1 without forwarding swallows the
        // maximize command.
        if (uMsg == PInvoke.WM_SYSCOMMAND && ((uint)(nuint)wParam & 0xFFF0) == PInvoke.SC_MAXIMIZE)
        {
            return (LRESULT)(nint)1;
        }
        // Every other message goes to the saved procedure, wrapped back into a delegate on each
        // call.
        return PInvoke.CallWindowProc(Marshal.GetDelegateForFunctionPointer<WNDPROC>(_oldWndProc), hWnd, uMsg, wParam, lParam);
    }
    
    /// <summary>
    /// Winapi calling convention matches the native window procedure signature that the function
    /// pointer stands in for.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    private delegate LRESULT WndProcDelegate(HWND hWnd, uint uMsg, WPARAM wParam, LPARAM lParam);
    
    public static void HookWindowProc(Window window)
    {
        HWND hWnd = (HWND)WindowNative.GetWindowHandle(window);
        _newWndProcDelegate = WndProc;
        nint newWndProcPtr = Marshal.GetFunctionPointerForDelegate(_newWndProcDelegate);
        // SetWindowLongPtr installs the new procedure and returns the previous one, which WndProc
        // needs for forwarding; the delegate field is set first so it is rooted before its pointer
        // is handed out.
        _oldWndProc = PInvoke.SetWindowLongPtr(hWnd, WINDOW_LONG_PTR_INDEX.GWLP_WNDPROC, newWndProcPtr);
    }


    public static float GetWindowScaleFactor()
    {
        // Uses the monitor nearest the cursor rather than any window, and only the horizontal
        // effective DPI.
        PInvoke.GetCursorPos(out Point originalPos);
        HMONITOR hMonitor = PInvoke.MonitorFromPoint(originalPos, MONITOR_FROM_FLAGS.MONITOR_DEFAULTTONEAREST);
        PInvoke.GetDpiForMonitor(hMonitor, Windows.Win32.UI.HiDpi.MONITOR_DPI_TYPE.MDT_EFFECTIVE_DPI, out uint dpiX, out uint dpiY);
        // 96 DPI is scale 1, so 144 DPI gives 1.5.
        return dpiX / 96f;
    }

    public static float GetWindowScaleFactor(Window winObject)
    {
        HWND hWnd = (HWND)WindowNative.GetWindowHandle(winObject);
        // Per-window DPI, so the result follows the monitor the window is on: 120 DPI gives 1.25.
        uint dpi = PInvoke.GetDpiForWindow(hWnd);
        return dpi / 96f;
    }

    /// <summary>
    /// For task bar at right bottom.
    /// </summary>
    public static RectInt32 GetWorkArea(Window window)
    {
        IntPtr hWnd = WindowNative.GetWindowHandle(window);
        var windowId = Win32Interop.GetWindowIdFromWindow(hWnd);
        var appWindow = AppWindow.GetFromWindowId(windowId);
        // If the window's display cannot be resolved the primary display is used; WorkArea
        // excludes the taskbar and is in screen pixels.
        var display = DisplayArea.GetFromWindowId(appWindow.Id, DisplayAreaFallback.Primary);
        return display.WorkArea;
    }

    //ref: https://github.com/microsoft/WindowsAppSDK/discussions/1491
    /// <summary>
    /// Asks DWM to round the corners of the window.
    /// </summary>
    public static unsafe void EnableWindowRoundCorner(Window winObject)
    {
        //borderless window has no round corner.
        Version osVersion = Environment.OSVersion.Version;
        LogHelper.Debug(LogConsts.ControlCenter, $"EnableWindowRoundCorner, os version: {osVersion}");
        
        // The corner preference is only set on OS version 10.0.22000 or later; older versions make
        // no DWM call at all.
        Version targetVersion = new Version("10.0.22000");
        if (osVersion.CompareTo(targetVersion) >= 0)
        {
            int preference = (int)DWMWCP_ROUNDING.DWMWCP_ROUND;
            // The preference is written to unmanaged memory as a 4-byte int, and that pointer and
            // size go to DwmSetWindowAttribute.
            IntPtr pref = Marshal.AllocHGlobal(sizeof(int));
            Marshal.WriteInt32(pref, preference);
            PInvoke.DwmSetWindowAttribute((HWND)WindowNative.GetWindowHandle(winObject), DWMWINDOWATTRIBUTE.DWMWA_WINDOW_CORNER_PREFERENCE,pref.ToPointer(), sizeof(int));
        }
    }
    
    public static void PostMessageMouseMove(Window window)
    {
        HWND hWnd = (HWND)WindowNative.GetWindowHandle(window);
        const uint HTCAPTION = 2;
        // Posts asynchronously a non-client mouse move with hit-test HTCAPTION, as if the pointer
        // had moved over the caption; lParam 0 carries screen point (0,0).
        PInvoke.PostMessage(hWnd, PInvoke.WM_NCMOUSEMOVE, (WPARAM)(nuint)HTCAPTION, (LPARAM)(nint)0);
    }
    
    public static void ShowWindowMinimize(Window window) {
        HWND hWnd = (HWND)WindowNative.GetWindowHandle(window);
        // SW_MINIMIZE minimizes the window and activates the next top-level window in Z order.
        PInvoke.ShowWindow(hWnd, SHOW_WINDOW_CMD.SW_MINIMIZE);
    }

    
    
    //ref: https://learn.microsoft.com/en-us/archive/msdn-magazine/2004/april/useful-additions-to-win32
    //ref: https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-loadimagea
    //The LoadImage function loads the cursor, icon, or bitmap.
    private static DestroyIconSafeHandle? LoadCustomIcon(string iconPath, int width = 16, int height = 16)
    {
        //load icon from .ico
        hImage = PInvoke.LoadImage(new FreeLibrarySafeHandle(System.IntPtr.Zero,true),iconPath,GDI_IMAGE_TYPE.IMAGE_ICON,width,height,IMAGE_FLAGS.LR_LOADFROMFILE | IMAGE_FLAGS.LR_LOADTRANSPARENT);
        // LoadImage reads the .ico straight from disk at the requested size, using a zero module
        // handle with LR_LOADFROMFILE; when that fails the path is logged and null returned, which
        // InitNotifyIcon treats as no icon.
        if(hImage.IsInvalid==true)
        {
            LogHelper.Error("Win32Helper", "can not load icon file:" + iconPath);
            return null;
        }
        // The caller gets a copy of the icon as its own handle to dispose, separate from the one
        // kept in hImage.
        return PInvoke.CopyIcon(hImage);
    }
    
    public static void InitNotifyIcon(Window window, string tooltip, string iconPath)
    {
        // Callback message the shell sends to this window for mouse and keyboard events on the
        // icon, which reaches the window procedure like any other message.
        const uint WM_TRAYICON = 0x0401;
        HWND hWnd = (HWND)WindowNative.GetWindowHandle(window);

        // The copied icon is disposed when the method returns, after both Shell_NotifyIcon calls
        // have used its raw handle.
        using var safeIcon = LoadCustomIcon(iconPath, 16, 16);

        if (safeIcon == null || safeIcon.IsInvalid)
        {
            LogHelper.Error("Win32Helper","Failed to load tray icon",nameof(InitNotifyIcon));
            return;
        }

        HICON nativeHICON = new HICON(safeIcon.DangerousGetHandle());

        // uID 1 together with hWnd identifies the icon for later Shell_NotifyIcon calls; the flags
        // tell the shell which fields to read.
        NOTIFYICONDATAW notifyIconData = new NOTIFYICONDATAW
        {
            cbSize = (uint)Marshal.SizeOf<NOTIFYICONDATAW>(),
            hWnd = hWnd,
            uID = 1,
            uFlags = NOTIFY_ICON_DATA_FLAGS.NIF_MESSAGE | NOTIFY_ICON_DATA_FLAGS.NIF_ICON | NOTIFY_ICON_DATA_FLAGS.NIF_TIP,
            uCallbackMessage = WM_TRAYICON,
            hIcon = nativeHICON
        };

        // Return values are discarded; NIM_SETVERSION is sent after NIM_ADD with the same
        // structure.
        _ = PInvoke.Shell_NotifyIcon(NOTIFY_ICON_MESSAGE.NIM_ADD, in notifyIconData);
        _ = PInvoke.Shell_NotifyIcon(NOTIFY_ICON_MESSAGE.NIM_SETVERSION, in notifyIconData);
    }
    
    
    public static void SlideUp(Window window, int duration = 5000)
    {
        HWND hWnd = (HWND)WindowNative.GetWindowHandle(window);
        // AW_ACTIVATE shows and activates the window while AW_VER_NEGATIVE slides it from bottom
        // to top over duration milliseconds.
        PInvoke.AnimateWindow(hWnd, (uint)duration, ANIMATE_WINDOW_FLAGS.AW_ACTIVATE 
                                                    | ANIMATE_WINDOW_FLAGS.AW_SLIDE 
                                                    | ANIMATE_WINDOW_FLAGS.AW_VER_NEGATIVE
                                                    );
    }

    public static void SlideDown(Window window, int duration = 250)
    {
        HWND hWnd = (HWND)WindowNative.GetWindowHandle(window);
        // The reverse of SlideUp: AW_HIDE hides the window, sliding it from top to bottom, with a
        // shorter default duration.
        PInvoke.AnimateWindow(hWnd, (uint)duration, ANIMATE_WINDOW_FLAGS.AW_HIDE 
                                                    | ANIMATE_WINDOW_FLAGS.AW_SLIDE 
                                                    | ANIMATE_WINDOW_FLAGS.AW_VER_POSITIVE);
    }
    public static void SetForegroundWindow(Window window)
    {
        HWND hWnd = (HWND)WindowNative.GetWindowHandle(window);
        PInvoke.SetForegroundWindow(hWnd);
    }

    public static void SetWindowPos(Window window, Boolean isTopmost, int currPosX, int currPosY, int currWindowWidth, int currWindowHeight)
    {
        SET_WINDOW_POS_FLAGS flags = SET_WINDOW_POS_FLAGS.SWP_SHOWWINDOW;
        HWND hWnd = (HWND)WindowNative.GetWindowHandle(window);
        // SWP_SHOWWINDOW also shows the window, and HWND_NOTOPMOST moves it out of the topmost
        // band when isTopmost is false; position and size are in screen pixels.
        HWND hWndInsertAfter = isTopmost ? HWND.HWND_TOPMOST : HWND.HWND_NOTOPMOST;
        PInvoke.SetWindowPos(hWnd, hWndInsertAfter, currPosX, currPosY, currWindowWidth, currWindowHeight, flags);
    }

    public static nint FindWindowByWindowName(string windowName)
    {
        // A null class name matches any window class, so the first top-level window with this
        // exact title is returned, or zero if none exists.
        return PInvoke.FindWindow((string?)null, windowName);
    }

    public static void GetCurCursorPos(out Point originalPos)
    {
        PInvoke.GetCursorPos(out originalPos);
    }

    public static void SendCopyData(string className, string windowName, in string files, int messageId)
    {
        // FindWindow must match both class and title for the text to reach a window.
        SendCopyMessage(PInvoke.FindWindow(className, windowName), files, messageId);
    }

    public static void SendCopyDataByHwnd(nint hWnd, in string files, int messageId)
    {
        SendCopyMessage(new HWND(hWnd), files, messageId);
    }

    public static (int monitorWidth, int monitorHeight) GetMonitorWidthAndHeight(nint hwnd)
    {
        // MONITOR_DEFAULTTONEAREST always yields a monitor, even for a window off every screen.
        IntPtr hMonitor = MonitorFromWindow(hwnd, (uint)MonitorEnum.MONITOR_DEFAULTTONEAREST);
        MONITORINFOEX monitorInfo = new MONITORINFOEX();
        monitorInfo.cbSize = Marshal.SizeOf(typeof(MONITORINFOEX));
        // rcMonitor covers the whole monitor, taskbar included, in virtual-screen coordinates; a
        // monitor left of the primary with Left -1920 and Right 0 gives width 1920.
        GetMonitorInfo(hMonitor, ref monitorInfo);
        // calc monitor width and height
        int monitorWidth = monitorInfo.rcMonitor.Right - monitorInfo.rcMonitor.Left; // monitor pixel width
        int monitorHeight = monitorInfo.rcMonitor.Bottom - monitorInfo.rcMonitor.Top; // monitor pixel height
        return (monitorWidth, monitorHeight);
    }

    /// <summary>
    /// WM_COPYDATA to the window: dwData is the message id, the data the text in UTF-16 with its
    /// terminating NUL.
    /// </summary>
    private static unsafe void SendCopyMessage(HWND hWnd, string data, int messageId)
    {
        // fixed pins the string so lpData stays valid; SendMessage returns only after the receiver
        // has handled WM_COPYDATA, so the pointer is no longer needed once it returns. For "abc",
        // cbData is (3 + 1) * 2 = 8 bytes.
        fixed (char* text = data)
        {
            var copyData = new Windows.Win32.System.DataExchange.COPYDATASTRUCT
            {
                dwData = (nuint)messageId,
                cbData = (uint)((data.Length + 1) * sizeof(char)),
                lpData = text
            };
            PInvoke.SendMessage(hWnd, PInvoke.WM_COPYDATA, default, (LPARAM)(nint)(&copyData));
        }
    }
}
