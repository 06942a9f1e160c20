using System.Runtime.InteropServices;

namespace NativeApiWrapper;

/// <summary>
/// Window helpers over plain Win32 that the windows of 001 and 005 share.
/// </summary>
public static class WindowHelper {
  private const int SW_RESTORE = 9;
  private const uint MONITOR_DEFAULTTONEAREST = 2;

  /// <summary>
  /// Brings the window to the foreground, restoring it when minimised. Windows only lets the
  /// thread that owns the foreground window hand it on, so the call joins that thread's input
  /// for the duration.
  /// </summary>
  public static void ForceActivateWindow(IntPtr hwnd) {
    uint foregroundThread = GetWindowThreadProcessId(GetForegroundWindow(), IntPtr.Zero);
    uint currentThread = GetCurrentThreadId();
    bool attached = foregroundThread != currentThread && AttachThreadInput(currentThread, foregroundThread, true);
    if (IsIconic(hwnd)) {
      ShowWindow(hwnd, SW_RESTORE);
    }
    BringWindowToTop(hwnd);
    SetForegroundWindow(hwnd);
    if (attached) {
      AttachThreadInput(currentThread, foregroundThread, false);
    }
  }

  /// <summary>
  /// True when the foreground window (other than the desktop) covers its whole monitor.
  /// </summary>
  public static bool IsForegroundFullscreen() {
    IntPtr foreground = GetForegroundWindow();
    if (foreground == IntPtr.Zero || foreground == GetShellWindow() || !GetWindowRect(foreground, out RECT window)) {
      return false;
    }
    var monitor = new MONITORINFO { cbSize = Marshal.SizeOf<MONITORINFO>() };
    if (!GetMonitorInfo(MonitorFromWindow(foreground, MONITOR_DEFAULTTONEAREST), ref monitor)) {
      return false;
    }
    return window.left <= monitor.rcMonitor.left && window.top <= monitor.rcMonitor.top &&
           window.right >= monitor.rcMonitor.right && window.bottom >= monitor.rcMonitor.bottom;
  }

  [StructLayout(LayoutKind.Sequential)]
  private struct RECT {
    public int left, top, right, bottom;
  }

  [StructLayout(LayoutKind.Sequential)]
  private struct MONITORINFO {
    public int cbSize;
    public RECT rcMonitor;
    public RECT rcWork;
    public uint dwFlags;
  }

  [DllImport("user32.dll")] private static extern IntPtr GetForegroundWindow();
  [DllImport("user32.dll")] private static extern IntPtr GetShellWindow();
  [DllImport("user32.dll")] private static extern uint GetWindowThreadProcessId(IntPtr hWnd, IntPtr processId);
  [DllImport("kernel32.dll")] private static extern uint GetCurrentThreadId();
  [DllImport("user32.dll")] private static extern bool AttachThreadInput(uint idAttach, uint idAttachTo, bool fAttach);
  [DllImport("user32.dll")] private static extern bool IsIconic(IntPtr hWnd);
  [DllImport("user32.dll")] private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
  [DllImport("user32.dll")] private static extern bool BringWindowToTop(IntPtr hWnd);
  [DllImport("user32.dll")] private static extern bool SetForegroundWindow(IntPtr hWnd);
  [DllImport("user32.dll")] private static extern bool GetWindowRect(IntPtr hWnd, out RECT lpRect);
  [DllImport("user32.dll")] private static extern IntPtr MonitorFromWindow(IntPtr hwnd, uint dwFlags);
  [DllImport("user32.dll", CharSet = CharSet.Unicode)] private static extern bool GetMonitorInfo(IntPtr hMonitor, ref MONITORINFO lpmi);
}
