/*
 * Measures the monitor that a WinUI window is on through Win32 and Windows App SDK calls. It gives
 * the monitor's full size in physical pixels, that size in effective DPI-scaled units, and the
 * work area left after taskbars. The logical size reuses the physical one and divides it by the
 * monitor's DPI scale.
 */
using Microsoft.UI;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using System;
using System.Runtime.InteropServices;
using WinRT.Interop;


namespace ContinuityApp.Helper
{
    internal class DisplayHelper
    {
        [DllImport("User32.dll")]
        private static extern IntPtr MonitorFromWindow(IntPtr hwnd, UInt32 dwFlags);

        [DllImport("Shcore.dll")]
        private static extern int GetDpiForMonitor(IntPtr hmonitor, MonitorDpiType dpiType, out uint dpiX, out uint dpiY);

        [DllImport("User32.dll")]
        private static extern bool GetMonitorInfo(IntPtr hMonitor, ref MONITORINFO lpmi);

        public static Windows.Foundation.Size GetPhysicalDisplayResolution(Window window)
        {
            // Flag 2 asks for the nearest monitor, so a window lying off every screen still gets
            // one.
            IntPtr hMonitor = MonitorFromWindow (WindowNative.GetWindowHandle (window), 2);

            MONITORINFO lpmi = new MONITORINFO();
            // 获得monitorInfo结构的大小
            lpmi.cbSize = Marshal.SizeOf(lpmi);
            // rcMonitor covers the whole monitor in physical pixels. rcWork, which leaves out the
            // taskbar, is not used here.
            GetMonitorInfo(hMonitor, ref lpmi);

            // 获得物理分辨率
            return new Windows.Foundation.Size(lpmi.rcMonitor.right - lpmi.rcMonitor.left,
                      lpmi.rcMonitor.bottom - lpmi.rcMonitor.top);
        }

        public static Windows.Foundation.Size GetLogicalDisplayResolution(Window window)
        {
            IntPtr hMonitor = MonitorFromWindow(WindowNative.GetWindowHandle(window), 2);
            uint dpix, dpiy;
            GetDpiForMonitor(hMonitor, MonitorDpiType.EffectiveDPI, out dpix, out dpiy);
            // 96 DPI is 100% scale. For example, 144 DPI gives a factor of 1.5, so a 2560 x 1440
            // monitor reports 1706.67 x 960. Only the X DPI is used, for both axes.
            float Scalingfactor = (float)dpix / 96;
            var physicalSize = GetPhysicalDisplayResolution(window);
            return new Windows.Foundation.Size(physicalSize.Width / Scalingfactor, physicalSize.Height / Scalingfactor);
        }

        public static Windows.Graphics.RectInt32 GetWorkArea(Window window)
        {
            var hWnd = WindowNative.GetWindowHandle(window);
            var windowId = Win32Interop.GetWindowIdFromWindow(hWnd);
            var appWindow = AppWindow.GetFromWindowId(windowId);
            // This uses the display area of the window and falls back to the primary display when
            // it cannot be found. WorkArea excludes taskbars.
            var area = DisplayArea.GetFromWindowId(appWindow.Id, DisplayAreaFallback.Primary);
            return area.WorkArea;
        }

        /// <summary>
        /// The layout mirrors Win32 MONITORINFO, and cbSize must be set to its size before
        /// GetMonitorInfo is called.
        /// </summary>
        private struct MONITORINFO
        {
            public int cbSize;
            public RECT rcMonitor;
            public RECT rcWork;
            public uint dwFlags;
        }

        // Struct RECT
        // contain four int
        private struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        private enum MonitorDpiType
        {
            EffectiveDPI = 0,
            AngularDPI = 1,
            RawDPI = 2,
        }
    }
}
