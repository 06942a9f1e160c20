/*
 * Wraps Win32 calls, made through generated PInvoke bindings, for WinUI windows. Most helpers turn
 * the Window into its native handle with WindowNative.GetWindowHandle and then issue one or a few
 * calls. They cover swallowing the system close command, DPI scale lookup, Windows 11 rounded
 * corners, forced activation by a synthetic click, slide show and hide animations, z-order and
 * placement, a tray icon loaded from a file, and sending text to another window with WM_COPYDATA.
 * The subclassing and icon helpers keep their handles in static fields, so that state is shared by
 * all callers.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.UI.Xaml;
using Microsoft.Win32.SafeHandles;
using NLog;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using Windows.Win32;
using Windows.Win32.Foundation;
using Windows.Win32.Graphics.Gdi;
using Windows.Win32.UI.HiDpi;
using Windows.Win32.UI.Shell;
using Windows.Win32.UI.WindowsAndMessaging;
using WinRT.Interop;
using static Microsoft.UI.Xaml.Application;

namespace ContinuityAppSharedLib;

public partial class Win32Helper
{
    /// <summary>
    /// Values for the DWMWA_WINDOW_CORNER_PREFERENCE attribute; EnableWindowRoundCorner passes one
    /// of them as a 4-byte integer.
    /// </summary>
    public enum DWMWCP_ROUNDING
    {
        DWMWCP_DEFAULT = 0,     //This value indicates that the DWM will determine whether to draw the corners round or square based on OS version.
        DWMWCP_DONOTROUND = 1,  //When DWMWCP_DONOTROUND is set, the DWM will not draw window corners round at all.
        DWMWCP_ROUND = 2,   //When DWMWCP_ROUND is set, the DWM will round the corners if appropriate.
        DWMWCP_ROUNDSMALL = 3,  //When DWMWCP_ROUNDSMALL is set, the DWM will round the corners if appropriate with a small radius.
    }

    /// <summary>
    /// Kept in a static field so the delegate stays reachable while native code holds the function
    /// pointer made from it. Without a reference, the garbage collector could free it.
    /// </summary>
    static WndProcDelegate _newWndProcDelegate;
    /// <summary>
    /// The window procedure that was in place before HookWindowProc ran; WndProc forwards every
    /// other message to it. Being static and shared, it belongs to the most recently hooked window.
    /// </summary>
    static nint _oldWndProc;

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    delegate LRESULT WndProcDelegate(HWND hWnd, uint uMsg, WPARAM wParam, LPARAM lParam);

    /// <summary>
    /// Keeps SC_CLOSE system commands (title bar close button, system menu Close, Alt+F4) from
    /// reaching the original procedure, so the window does not close that way. Every other message
    /// passes through unchanged.
    /// </summary>
    static LRESULT WndProc(HWND hWnd, uint uMsg, WPARAM wParam, LPARAM lParam)
    {
        const uint WM_SYSCOMMAND = 0x0112;      // 系统命令消息，用于系统级命令如关闭窗口。
        const uint SC_CLOSE = 0xF060;           // 系统命令请求关闭窗口。
                                                // 如果收到关闭窗口的消息
        if (uMsg == WM_SYSCOMMAND && ((uint)wParam) == SC_CLOSE)
        {
            // 此处处理关闭按钮被点击的逻辑
            return (LRESULT)1; // 返回1表示已处理消息
        }
        // 对于其他消息，继续调用原始的窗口过程
        return PInvoke.CallWindowProc(Marshal.GetDelegateForFunctionPointer<WNDPROC>(_oldWndProc), hWnd, uMsg, wParam, lParam);
    }

    public static void HookWindowProc(Window window)
    {
        // 获取窗口句柄  
        HWND hWnd = (HWND)WindowNative.GetWindowHandle(window);
        // Replaces GWLP_WNDPROC on the window's handle and stores the previous procedure so
        // WndProc can forward to it.
        _newWndProcDelegate = WndProc;
        var newWndProc = Marshal.GetFunctionPointerForDelegate(_newWndProcDelegate);

        // 设置新的窗口过程  
        _oldWndProc = PInvoke.SetWindowLongPtr(hWnd, WINDOW_LONG_PTR_INDEX.GWLP_WNDPROC, newWndProc);
    }

    /// <summary>
    /// Returns the scale of the monitor under the mouse, not of any window. 96 DPI is 1.0, so 144
    /// DPI gives 1.5 and 120 DPI gives 1.25.
    /// </summary>
    public static float GetWindowScaleFactor()
    {
        // 获取当前鼠标所在显示器的DPI
        PInvoke.GetCursorPos(out var cursorPos);
        // MONITOR_DEFAULTTONEAREST still yields a monitor handle when the cursor is off every
        // display.
        var hMonitor = PInvoke.MonitorFromPoint(cursorPos, MONITOR_FROM_FLAGS.MONITOR_DEFAULTTONEAREST);
        PInvoke.GetDpiForMonitor(hMonitor, MONITOR_DPI_TYPE.MDT_EFFECTIVE_DPI, out var dpiX, out _);
        // 计算比例因子
        return dpiX / 96.0f;
    }

    /// <summary>
    /// Uses the window's own DPI, which can differ from GetWindowScaleFactor() when the cursor is
    /// on another monitor; 192 DPI gives 2.0.
    /// </summary>
    public static float GetWindowScaleFactor(Window winObject)
    {
        var hwnd = (HWND)WindowNative.GetWindowHandle(winObject);
        // 获取窗口内容的缩放比例
        return PInvoke.GetDpiForWindow(hwnd) / 96.0f;
    }

    public static unsafe void EnableWindowRoundCorner(Window winObject)
    {
        var version = Environment.OSVersion.Version;
        LogHelper.Debug(LogConsts.ControlCenter, $"EnableWindowRoundCorner, os version: {version}");
        // Build 22000 is the first Windows 11 build; on earlier systems the method returns without
        // touching the window.
        var winVersion = new Version("10.0.22000");
        if (version.CompareTo(winVersion) < 0)
            return;

        var preference = DWMWCP_ROUNDING.DWMWCP_ROUND;
        // The preference is written into unmanaged memory as a 32-bit int, which is why the size
        // passed below is 4.
        var pointer = Marshal.AllocHGlobal(sizeof(int));
        Marshal.WriteInt32(pointer, (int)preference);

        // Window 11: For enabling the rounded-corner
        PInvoke.DwmSetWindowAttribute(
            (HWND)WindowNative.GetWindowHandle(winObject),
            Windows.Win32.Graphics.Dwm.DWMWINDOWATTRIBUTE.DWMWA_WINDOW_CORNER_PREFERENCE,
            pointer.ToPointer(),
            4);
    }

    public static void SetWindowActive(Window window)
    {
        var selfWinHandle = (HWND)WindowNative.GetWindowHandle(window);
        var foregroundHwnd = PInvoke.GetForegroundWindow();
        // Nothing to do when the window is already in front.
        if (selfWinHandle == foregroundHwnd)
            return;

        // 添加一个 WM_ACTIVATE 消息, 激活窗口
        PInvoke.GetCursorPos(out var originalPos);

        // Clicks 1 pixel inside the window's top-left corner so the system sees user input on the
        // window, then moves the cursor back to where it was.
        PInvoke.GetWindowRect(selfWinHandle, out var rect);
        var x = rect.left + 1;
        var y = rect.top + 1;
        PInvoke.SetCursorPos(x, y);
        PInvoke.mouse_event(Windows.Win32.UI.Input.KeyboardAndMouse.MOUSE_EVENT_FLAGS.MOUSEEVENTF_LEFTDOWN, 0, 0, 0, 0);
        PInvoke.mouse_event(Windows.Win32.UI.Input.KeyboardAndMouse.MOUSE_EVENT_FLAGS.MOUSEEVENTF_LEFTUP, 0, 0, 0, 0);
        PInvoke.SetCursorPos(originalPos.X, originalPos.Y);
        LogHelper.Debug(LogConsts.ControlCenter, "模拟鼠标点击成功。");
    }

    /// <summary>
    /// 模拟鼠标事件消息编号
    /// </summary>
    /// <param name="window"></param>
    public static void PostMessageMouseMove(Window window)
    {
        // Posts a non-client mouse move without waiting; it reports the title bar (HTCAPTION) as
        // the hit area, and lParam 0 gives screen point (0,0).
        const uint WM_NCMOUSEMOVE = 0x00A0;
        const uint HTCAPTION = 2;

        PInvoke.PostMessage((HWND)WindowNative.GetWindowHandle(window), WM_NCMOUSEMOVE, (WPARAM)HTCAPTION, (LPARAM)0);
    }

    public static void ShowWindowMinimize(Window window)
    {
        PInvoke.ShowWindow((HWND)WindowNative.GetWindowHandle(window), SHOW_WINDOW_CMD.SW_MINIMIZE);
    }

    /// <summary>
    /// The last handle returned by LoadImage; each LoadCustomIcon call overwrites it.
    /// </summary>
    static SafeFileHandle hImage;

    /// <summary>
    /// 加载自定义图标
    /// </summary>
    /// <param name="iconPath"></param>
    /// <param name="width"></param>
    /// <param name="height"></param>
    /// <returns></returns>
    static DestroyIconSafeHandle LoadCustomIcon(string iconPath, int width = 16, int height = 16)
    {
        // 使用 LoadImage 函数加载图标
        var freeLibSafeHandle = new FreeLibrarySafeHandle(IntPtr.Zero, true);
        // LR_LOADFROMFILE treats iconPath as a file path, so a null module handle is passed. The
        // size defaults to 16x16.
        hImage = PInvoke.LoadImage(freeLibSafeHandle, iconPath, GDI_IMAGE_TYPE.IMAGE_ICON, width, height, IMAGE_FLAGS.LR_LOADFROMFILE | IMAGE_FLAGS.LR_LOADTRANSPARENT);
        // On failure the method returns null. On success the caller gets a CopyIcon copy that it
        // owns separately from hImage.
        if (hImage.IsInvalid)
        {
            LogHelper.Error("Win32Helper", "can not load icon file:" + iconPath);
            return null;
        }

        // 创建副本以安全地转移所有权
        return PInvoke.CopyIcon(hImage);
    }

    // 初始化并显示通知
    public static void InitNotifyIcon(Window window, string tooltip, string iconPath)
    {
        // WM_USER (0x0400) plus 1; the shell sends this message to the window for mouse events on
        // the icon.
        const uint WM_TRAYICON = 0x0401;
        HWND selfWinHandle = (HWND)WindowNative.GetWindowHandle(window);

        // The icon copy is disposed when the method returns.
        using var hIcon = LoadCustomIcon(iconPath);
        if (hIcon == null || hIcon.IsInvalid)
        {
            LogHelper.Error("Win32Helper", "Failed to load tray icon");
            return;
        }

        // 填充NOTIFYICONDATAW结构  
        var nid = new NOTIFYICONDATAW
        {
            cbSize = (uint)Marshal.SizeOf<NOTIFYICONDATAW>(),
            hWnd = selfWinHandle, // 绑定到之前创建的窗口  
            uID = 1,
            uFlags = NOTIFY_ICON_DATA_FLAGS.NIF_MESSAGE | NOTIFY_ICON_DATA_FLAGS.NIF_ICON | NOTIFY_ICON_DATA_FLAGS.NIF_TIP,
            uCallbackMessage = WM_TRAYICON,
            hIcon = new HICON(hIcon.DangerousGetHandle())
        };
        // 添加托盘图标  
        PInvoke.Shell_NotifyIcon(NOTIFY_ICON_MESSAGE.NIM_ADD, nid);
        // The window handle and uID 1 together identify the icon to the shell; NIM_SETVERSION
        // follows NIM_ADD for that same icon.
        PInvoke.Shell_NotifyIcon(NOTIFY_ICON_MESSAGE.NIM_SETVERSION, nid);
    }

    /// <summary>
    /// Shows and activates the window while sliding it from bottom to top (AW_VER_NEGATIVE).
    /// AnimateWindow blocks for the whole duration, 5 s by default.
    /// </summary>
    public static void SlideUp(Window window, int duration = 5000)
    {
        PInvoke.AnimateWindow(new HWND(WindowNative.GetWindowHandle(window)), (uint)duration, ANIMATE_WINDOW_FLAGS.AW_ACTIVATE | ANIMATE_WINDOW_FLAGS.AW_SLIDE | ANIMATE_WINDOW_FLAGS.AW_VER_NEGATIVE);
    }

    /// <summary>
    /// Hides the window while sliding it from top to bottom, over 250 ms by default.
    /// </summary>
    public static void SlideDown(Window window, int duration = 250)
    {
        PInvoke.AnimateWindow(new HWND(WindowNative.GetWindowHandle(window)), (uint)duration, ANIMATE_WINDOW_FLAGS.AW_HIDE | ANIMATE_WINDOW_FLAGS.AW_SLIDE | ANIMATE_WINDOW_FLAGS.AW_VER_POSITIVE);
    }

    public static void SetForegroundWindow(Window window)
    {
        var hwnd = new HWND(WindowNative.GetWindowHandle(window));
        PInvoke.SetForegroundWindow(hwnd);
    }

    public static void SetWindowPos(Window window, bool isTopmost, int currPosX, int currPosY, int currWindowWidth,
        int currWindowHeight)
    {
        SET_WINDOW_POS_FLAGS flags = SET_WINDOW_POS_FLAGS.SWP_SHOWWINDOW;
        HWND selfWinHandle = new HWND(WindowNative.GetWindowHandle(window));
        // HWND_TOPMOST keeps the window above non-topmost windows, and HWND_NOTOPMOST drops it
        // back among them. SWP_SHOWWINDOW also shows it, and position and size are in screen
        // pixels.
        var localWindowHandleInsertAfter = isTopmost ? HWND.HWND_TOPMOST : HWND.HWND_NOTOPMOST;
        PInvoke.SetWindowPos(selfWinHandle, localWindowHandleInsertAfter, currPosX, currPosY, currWindowWidth, currWindowHeight, flags);
    }

    public static nint FindWindowByWindowName(string windowName)
    {
        // A null class name matches any class; the result is 0 when no window has that title.
        return PInvoke.FindWindow((string)null, windowName);
    }

    public static void GetCurCursorPos(out Point originalPos)
    {
        PInvoke.GetCursorPos(out originalPos);
    }

    /// <summary>
    /// Looks up the receiver by class and title, then sends the text, with messageId carried in
    /// dwData.
    /// </summary>
    public static void SendCopyData(string className, string windowName, in string files, int messageId)
    {
        var hWnd = PInvoke.FindWindow(className, windowName);
        SendCopyMessage(hWnd, files, messageId);
    }

    public static void SendCopyDataByHwnd(nint hWnd, in string files, int messageId)
    {
        SendCopyMessage((HWND)hWnd, files, messageId);
    }

    /// <summary>
    /// WM_COPYDATA to the window: dwData is the message id, the data the text in UTF-16 with its
    /// terminating NUL.
    /// </summary>
    private static unsafe void SendCopyMessage(HWND hWnd, string data, int messageId)
    {
        // The string stays pinned only inside this block. SendMessage waits until the receiver has
        // handled the message, so the pointer stays valid that whole time. For "ab", cbData is (2
        // + 1) * 2 = 6 bytes.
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
