// Stands in for the native continuity library's hidden window on Windows: the top-level window titled "ZalneRen"
// that a second launch sends WM_COPYDATA to (the files chosen in Explorer's send menu, a pinned app to run), and the
// notification-area icon of the tray (TrayControlBusiness), whose clicks it reports. Windows only: nothing of it runs
// elsewhere. It lives on its own thread with a message loop, from the first of InitTrayWindow and InitLansaRa to UnInitLansaRa.
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

namespace NativeLibraries
{
    [SupportedOSPlatform("windows")]
    internal static unsafe class NativeWindow
    {
        /// <summary>dwData of a WM_COPYDATA, as the app sends it (TcpReceiveMessageTyps).</summary>
        private const int kMessageTypes_DropFiles = 1, kMessageTypes_PinApp = 2;
        private const uint WM_DESTROY = 0x0002, WM_CLOSE = 0x0010, WM_COPYDATA = 0x004A, WM_TIMER = 0x0113,
                           WM_LBUTTONUP = 0x0202, WM_LBUTTONDBLCLK = 0x0203, WM_RBUTTONUP = 0x0205,
                           WM_TRAY = 0x8000 + 1, WM_TRAY_UPDATE = 0x8000 + 2;
        private const uint NIM_ADD = 0, NIM_MODIFY = 1, NIM_DELETE = 2, NIF_MESSAGE = 1, NIF_ICON = 2, NIF_TIP = 4;
        private const nint kClickTimer = 1;

        private static readonly object lock_ = new();
        private static nint hwnd_;
        private static uint taskbar_created_;
        private static bool icon_added_, after_double_click_;
        private static nint icon_;
        /// <summary>The thread the tray was set up on (the app's UI thread): the native tray reported its clicks there.</summary>
        private static SynchronizationContext? ui_;

        /// <summary>Creates the window once; returns when it exists.</summary>
        public static void Start()
        {
            lock (lock_)
            {
                if (hwnd_ != 0)
                {
                    return;
                }
                using var ready = new ManualResetEventSlim();
                new Thread(() => Run(ready)) { IsBackground = true, Name = "ZalneRen" }.Start();
                ready.Wait();
            }
        }

        /// <summary>The runtime stops: the icon is removed and the window closed.</summary>
        public static void Stop()
        {
            lock (lock_)
            {
                SendMessageW(hwnd_, WM_CLOSE, 0, 0);
                hwnd_ = 0;
            }
        }

        /// <summary>InitTrayWindow or UpdateThemeTray: the icon is added, or swapped for the theme.</summary>
        public static void UpdateTray()
        {
            ui_ ??= SynchronizationContext.Current;
            Start();
            PostMessageW(hwnd_, WM_TRAY_UPDATE, 0, 0);
        }

        private static void Run(ManualResetEventSlim ready)
        {
            taskbar_created_ = RegisterWindowMessageW("TaskbarCreated");
            nint instance = GetModuleHandleW(null);
            var window_class = new WNDCLASSW
            {
                style = 0x0008 /* CS_DBLCLKS */,
                lpfnWndProc = (nint)(delegate* unmanaged<nint, uint, nint, nint, nint>)&WndProc,
                hInstance = instance,
                lpszClassName = "ZalneRenWindow",
            };
            RegisterClassW(ref window_class);
            hwnd_ = CreateWindowExW(0, "ZalneRenWindow", "ZalneRen", 0, 0, 0, 0, 0, 0, 0, instance, 0);
            ready.Set();
            while (GetMessageW(out MSG msg, 0, 0, 0) > 0)
            {
                TranslateMessage(ref msg);
                DispatchMessageW(ref msg);
            }
        }

        [UnmanagedCallersOnly]
        private static nint WndProc(nint hwnd, uint msg, nint wparam, nint lparam)
        {
            switch (msg)
            {
                case WM_COPYDATA:
                    var data = (COPYDATASTRUCT*)lparam;
                    Received((int)data->dwData, new string((char*)data->lpData, 0, (int)data->cbData / sizeof(char)).TrimEnd('\0'));
                    return 1;
                case WM_TRAY when (uint)lparam == WM_LBUTTONUP:
                    if (!after_double_click_)
                    {
                        SetTimer(hwnd, kClickTimer, GetDoubleClickTime(), 0);
                    }
                    after_double_click_ = false;
                    return 0;
                case WM_TRAY when (uint)lparam == WM_LBUTTONDBLCLK:
                    KillTimer(hwnd, kClickTimer);
                    after_double_click_ = true;
                    Raise(smart_share.TrayControlBusiness.Instance.DoubleClick);
                    return 0;
                case WM_TRAY when (uint)lparam == WM_RBUTTONUP:
                    GetCursorPos(out POINT point);
                    Raise(() => smart_share.TrayControlBusiness.Instance.RightClick(point.X, point.Y));
                    return 0;
                case WM_TIMER when wparam == kClickTimer:
                    KillTimer(hwnd, kClickTimer);
                    Raise(smart_share.TrayControlBusiness.Instance.Click);
                    return 0;
                case WM_TRAY_UPDATE:
                    ShowIcon(hwnd);
                    return 0;
                case WM_DESTROY:
                    Notify(hwnd, NIM_DELETE, icon_);
                    PostQuitMessage(0);
                    return 0;
            }
            if (msg == taskbar_created_)
            {
                icon_added_ = false;
                ShowIcon(hwnd);
            }
            return DefWindowProcW(hwnd, msg, wparam, lparam);
        }

        /// <summary>What a second launch hands over: the files go to the send window, a pinned app is run.</summary>
        private static void Received(int type, string text)
        {
            NativeSettings.Log($"copy data {type}: {text}");
            if (type == kMessageTypes_DropFiles)
            {
                List<string> files = text.Split(new[] { '|', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
                    .Where(f => File.Exists(f) || Directory.Exists(f)).ToList();
                if (files.Count > 0)
                {
                    lanvira.LanviRaBusiness.Instance.ShowFromMenu(files);
                }
            }
            else if (type == kMessageTypes_PinApp)
            {
                smart_share.ScreenShareDesktopBusiness.Instance.RunPinApp(text);
            }
        }

        private static void Raise(Action click) => (ui_ ?? new SynchronizationContext()).Post(_ => click(), null);

        /// <summary>Adds the icon, or swaps it: the app's icon for the theme if it ships one, else its own, else the stock one.</summary>
        private static void ShowIcon(nint hwnd)
        {
            if (!smart_share.TrayControlBusiness.Instance.IconShown)
            {
                return;
            }
            string assets = Path.Combine(AppContext.BaseDirectory, "Assets");
            string? file = new[] { $"NotifyIcon_{smart_share.TrayControlBusiness.Instance.Theme}.ico", "NotifyIcon.ico" }
                .Select(f => Path.Combine(assets, f)).FirstOrDefault(File.Exists);
            icon_ = file != null ? LoadImageW(0, file, 1 /* IMAGE_ICON */, 0, 0, 0x10 /* LR_LOADFROMFILE */) : 0;
            if (icon_ == 0)
            {
                icon_ = LoadIconW(0, 32512 /* IDI_APPLICATION */);
            }
            icon_added_ = Notify(hwnd, icon_added_ ? NIM_MODIFY : NIM_ADD, icon_) || icon_added_;
        }

        private static bool Notify(nint hwnd, uint message, nint icon)
        {
            var data = new NOTIFYICONDATAW
            {
                cbSize = Marshal.SizeOf<NOTIFYICONDATAW>(),
                hWnd = hwnd,
                uFlags = NIF_MESSAGE | NIF_ICON | NIF_TIP,
                uCallbackMessage = WM_TRAY,
                hIcon = icon,
                szTip = Assembly.GetEntryAssembly()?.GetCustomAttribute<AssemblyProductAttribute>()?.Product ?? "ContinuityApp",
            };
            return Shell_NotifyIconW(message, ref data);
        }

        private struct POINT { public int X, Y; }
        private struct MSG { public nint hwnd; public uint message; public nint wParam, lParam; public uint time; public POINT pt; public uint lPrivate; }
#pragma warning disable CS0649 // filled by the sending process
        private struct COPYDATASTRUCT { public nuint dwData; public uint cbData; public nint lpData; }
#pragma warning restore CS0649

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct WNDCLASSW
        {
            public uint style; public nint lpfnWndProc; public int cbClsExtra, cbWndExtra; public nint hInstance, hIcon, hCursor, hbrBackground;
            public string? lpszMenuName; public string lpszClassName;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct NOTIFYICONDATAW
        {
            public int cbSize; public nint hWnd; public uint uID, uFlags, uCallbackMessage; public nint hIcon;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)] public string szTip;
            public uint dwState, dwStateMask;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] public string szInfo;
            public uint uVersion;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string szInfoTitle;
            public uint dwInfoFlags; public Guid guidItem; public nint hBalloonIcon;
        }

        [DllImport("user32.dll", CharSet = CharSet.Unicode)] private static extern ushort RegisterClassW(ref WNDCLASSW window_class);
        [DllImport("user32.dll", CharSet = CharSet.Unicode)] private static extern nint CreateWindowExW(uint ex_style, string class_name, string title, uint style, int x, int y, int width, int height, nint parent, nint menu, nint instance, nint param);
        [DllImport("user32.dll")] private static extern nint DefWindowProcW(nint hwnd, uint msg, nint wparam, nint lparam);
        [DllImport("user32.dll")] private static extern int GetMessageW(out MSG msg, nint hwnd, uint min, uint max);
        [DllImport("user32.dll")] private static extern bool TranslateMessage(ref MSG msg);
        [DllImport("user32.dll")] private static extern nint DispatchMessageW(ref MSG msg);
        [DllImport("user32.dll")] private static extern void PostQuitMessage(int code);
        [DllImport("user32.dll")] private static extern bool PostMessageW(nint hwnd, uint msg, nint wparam, nint lparam);
        [DllImport("user32.dll")] private static extern nint SendMessageW(nint hwnd, uint msg, nint wparam, nint lparam);
        [DllImport("user32.dll", CharSet = CharSet.Unicode)] private static extern uint RegisterWindowMessageW(string name);
        [DllImport("user32.dll")] private static extern nint SetTimer(nint hwnd, nint id, uint elapse, nint func);
        [DllImport("user32.dll")] private static extern bool KillTimer(nint hwnd, nint id);
        [DllImport("user32.dll")] private static extern uint GetDoubleClickTime();
        [DllImport("user32.dll")] private static extern bool GetCursorPos(out POINT point);
        [DllImport("user32.dll")] private static extern nint LoadIconW(nint instance, nint name);
        [DllImport("user32.dll", CharSet = CharSet.Unicode)] private static extern nint LoadImageW(nint instance, string name, uint type, int cx, int cy, uint load);
        [DllImport("shell32.dll", CharSet = CharSet.Unicode)] private static extern bool Shell_NotifyIconW(uint message, ref NOTIFYICONDATAW data);
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)] private static extern nint GetModuleHandleW(string? name);
    }
}
