/*
 * Sets up the main window's title bar, splash text and native subclass, then sizes and centers the
 * window from the MainWindowWidth/MainWindowHeight resources, the monitor size and the DPI scale.
 * The subclass procedure answers WM_GETMINMAXINFO with a DPI-scaled minimum track size.
 * AppWindow.Changed reruns ApplyScaling, which calls ResizeWindow only when the DPI or monitor
 * size differs from the cached _previous* fields. The web page is created by ShowContent, so
 * ShowDataProtectionCodeVerification has no effect before it runs. Activation and closing are
 * reported to JsWindowRequest.
 */
using System;
using System.Threading.Tasks;
using Microsoft.UI;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using PrivoLor.Helper;
using PrivoLor.Views.Pages;
using PrivoLor.WebView;
using PeltaTor;
using Windows.Graphics;
using Windows.UI.ViewManagement;
using Windows.Win32;
using Windows.Win32.Foundation;
using Windows.Win32.UI.Shell;
using Windows.Win32.UI.WindowsAndMessaging;

namespace PrivoLor;

public sealed partial class MainWindow : Window
{
    private readonly AppWindow _appWindow;
    /// <summary>
    /// These fields hold the last DPI scale and monitor size ApplyScaling acted on. They start at
    /// zero, so the first ApplyScaling resizes unless ShowContent has already stored matching
    /// values.
    /// </summary>
    private float _previousDpi;
    private int _previousScreenHeight;
    private int _previousScreenWidth;
    private WebContainerPage _webContainerPage;
    private UISettings _uiSettings;

    public MainWindow()
    {
        InitializeComponent();

        PrivoLorAppWrapper.SetMainWindow(WinRT.Interop.WindowNative.GetWindowHandle(this));
        _appWindow = AppWindow;
        // Only an OverlappedPresenter is configured; with any other presenter the minimize,
        // maximize and resize settings keep their defaults.
        if (_appWindow.Presenter is OverlappedPresenter p)
        {
            p.IsMinimizable = true;
            p.IsMaximizable = true;
            p.IsResizable = true;
            _appWindow.SetPresenter(p);
        }

        // The UISettings instance is kept in a field so its ColorValuesChanged subscription lives
        // with the window, and UpdateTitleBarColors reads colors from it.
        _uiSettings = new UISettings();
        _uiSettings.ColorValuesChanged += UiSettings_ColorValuesChanged;

        UpdateTitleBarColors();

        // Content extends into the title bar, so the caption buttons sit over app content, with
        // the colors set by UpdateTitleBarColors.
        _appWindow.TitleBar.ExtendsContentIntoTitleBar = true;
        _appWindow.TitleBar.IconShowOptions = IconShowOptions.ShowIconAndSystemMenu;
        _appWindow.Title = ResourcesHelper.MainResources("AppProductName");
        _appWindow.SetIcon("Assets/PrivoLorNotifyIcon.ico");
        SplashText.Text = _appWindow.Title;
        _appWindow.Closing += OnAppWindowClosing;
        _appWindow.Changed += OnAppWindowChanged;
        Activated += OnWindowActived;
        Closed += OnWindowClosed;

        // The delegate is held in a readonly field so it stays reachable while native code holds
        // the pointer passed to SetWindowSubclass. RemoveWindowSubclass in OnWindowClosed needs
        // this same delegate and id 0.
        _subclassProc = MainWindowMinMaxHook;
        GC.KeepAlive(_subclassProc);
        SubclassWndProc();
    }

    private void UiSettings_ColorValuesChanged(UISettings sender, object args)
    {
        // ColorValuesChanged can be raised off the UI thread, so the update is queued on the
        // window's DispatcherQueue.
        DispatcherQueue.TryEnqueue(() => { UpdateTitleBarColors(); });
    }

    private void UpdateTitleBarColors()
    {
        // The background counts as dark only when all three channels are below 128. For example,
        // (32, 32, 32) gets white glyphs, while (200, 100, 100) counts as light and gets
        // near-black glyphs.
        var color = _uiSettings.GetColorValue(UIColorType.Background);
        if (color.R < 128 && color.G < 128 && color.B < 128)
        {
            _appWindow.TitleBar.ButtonForegroundColor = Colors.White;
            _appWindow.TitleBar.ButtonHoverForegroundColor = Colors.White;
            _appWindow.TitleBar.ButtonInactiveForegroundColor = Colors.White;
            _appWindow.TitleBar.ButtonHoverBackgroundColor = ColorHelper.FromArgb(0x10, 0xFF, 0xFF, 0xFF);
        }
        else
        {
            _appWindow.TitleBar.ButtonForegroundColor = ColorHelper.FromArgb(0xe5, 0x00, 0x00, 0x00);
            _appWindow.TitleBar.ButtonHoverForegroundColor = ColorHelper.FromArgb(0xe5, 0x00, 0x00, 0x00);
            _appWindow.TitleBar.ButtonInactiveForegroundColor = ColorHelper.FromArgb(0xe1, 200, 200, 200);
            _appWindow.TitleBar.ButtonHoverBackgroundColor = ColorHelper.FromArgb(0x10, 0x00, 0x00, 0x00);
        }

        _appWindow.TitleBar.ButtonBackgroundColor = Colors.Transparent;
        _appWindow.TitleBar.ButtonInactiveBackgroundColor = Colors.Transparent;
    }

    private readonly SUBCLASSPROC _subclassProc;

    private unsafe void SubclassWndProc()
    {
        var hWnd = (HWND)WinRT.Interop.WindowNative.GetWindowHandle(this);
        unsafe
        {
            PInvoke.SetWindowSubclass(hWnd, _subclassProc, 0, 0);
        }
    }

    private unsafe LRESULT MainWindowMinMaxHook(HWND h, uint m, WPARAM w, LPARAM l, nuint uid, nuint dwRef)
    {
        try
        {
            if (m == PInvoke.WM_GETMINMAXINFO)
            {
                var scaleFactor = Win32Helper.GetWindowScaleFactor(this);

                int minWidth;
                int minHeight;
                var area = Win32Helper.GetWorkArea(this);
                (var screenWidth, var screenHeight) = Win32Helper.GetMonitorWidthAndHeight(
                    WinRT.Interop.WindowNative.GetWindowHandle(this));
                LogHelper.Debug(LogConsts.AppTag,
                    $"MainWindowMinMaxHook, s_width: {screenWidth}, s_height: {screenHeight}," +
                    $"AreaWidth: {area.Width}, AreaHeight: {area.Height}");
                // The minimum logical size is the resource size plus 16 by 8. When the monitor is
                // smaller than the resource size in either dimension, the work area is used as is.
                var appWidth = Application.Current.Resources["MainWindowWidth"].ToString();
                var appHeight = Application.Current.Resources["MainWindowHeight"].ToString();
                if (screenWidth < Convert.ToDouble(appWidth) || screenHeight < Convert.ToDouble(appHeight))
                {
                    minWidth = area.Width;
                    minHeight = area.Height;
                    LogHelper.Debug(LogConsts.AppTag, "MainWindowMinMaxHook set screen width");
                }
                else
                {
                    // Convert.ToInt16 throws on a string that is not an integer or is out of Int16
                    // range. The catch below then forwards the message, so no minimum is set.
                    minWidth = Convert.ToInt16(appWidth) + 16;
                    minHeight = Convert.ToInt16(appHeight) + 8;
                }

                // Logical size times DPI scale gives physical pixels, which are then clamped to
                // the work area. With MainWindowWidth 1200, the minimum is 1216 wide, or 1824 at
                // scale 1.5. That fits a 1920-wide work area, but on a 1600-wide one both
                // dimensions snap to the work area.
                var minWidthDpiScaled = (int)(minWidth * scaleFactor);
                var minHeightDpiScaled = (int)(minHeight * scaleFactor);
                if (minWidthDpiScaled > area.Width || minHeightDpiScaled > area.Height)
                {
                    minWidthDpiScaled = area.Width;
                    minHeightDpiScaled = area.Height;
                }

                LogHelper.Debug(LogConsts.AppTag,
                    $"MainWindowMinMaxHook, minWidthDpiScaled: {minWidthDpiScaled}, " +
                    $"minHeightDpiScaled: {minHeightDpiScaled}, dpiScale:{scaleFactor}");
                // lParam points to the system's MINMAXINFO. Writing ptMinTrackSize and returning 0
                // marks the message as handled.
                var mmi = (MINMAXINFO*)l.Value;
                mmi->ptMinTrackSize.X = minWidthDpiScaled;
                mmi->ptMinTrackSize.Y = minHeightDpiScaled;
                return (LRESULT)(nint)0;
            }
            else
            {
                return PInvoke.DefSubclassProc(h, m, w, l);
            }
        }
        catch (Exception e)
        {
            LogHelper.Error("MainWindow",
                "-->MainWindowMinMaxHook catch exception:" + e.Message +
                " " + e.StackTrace);
            return PInvoke.DefSubclassProc(h, m, w, l);
        }
    }

    private void OnWindowClosed(object sender, WindowEventArgs args)
    {
        var hWnd = (HWND)WinRT.Interop.WindowNative.GetWindowHandle(this);
        unsafe
        {
            PInvoke.RemoveWindowSubclass(hWnd, _subclassProc, 0);
        }
    }

    private void OnAppWindowClosing(AppWindow sender, AppWindowClosingEventArgs args)
    {
        // The close is reported to JsWindowRequest first; Cancel stays false, so closing is never
        // blocked here.
        JsWindowRequest.GetInstance().RegisterCloseClientWindow();
        args.Cancel = false;
    }

    private void OnWindowActived(object sender, WindowActivatedEventArgs args)
    {
        try
        {
            // Code and pointer activation both count as active, and after they are reported a
            // mouse-move message is posted to the window. Any other state returns before the
            // status post below.
            if (args.WindowActivationState == WindowActivationState.CodeActivated ||
                args.WindowActivationState == WindowActivationState.PointerActivated)
            {
                LogHelper.Debug(LogConsts.AppTag, "WindowActivationState is Activated");
                JsWindowRequest.GetInstance().SetWindowActived(true);
                Win32Helper.PostMessageMouseMove(this);
            }
            else if (args.WindowActivationState == WindowActivationState.Deactivated)
            {
                LogHelper.Debug(LogConsts.AppTag, "WindowActivationState is Deactivated");
                JsWindowRequest.GetInstance().SetWindowActived(false);
            }
            else
            {
                LogHelper.Error(LogConsts.AppTag, "WindowActivationState is not Exist");
                return;
            }

            // Posted for both active and inactive transitions, tagged with the query id stored in
            // JsWindowRequest.
            JsWindowRequest.GetInstance().PostWebWindowActiveStatus("register_window_active_change",
                JsWindowRequest.GetInstance().GetRegisterWindowActiveChangeQueryId());
        }
        catch (Exception ex)
        {
            LogHelper.Error(LogConsts.AppTag, $"WindowActivationState Exception is {ex}");
        }
    }

    /// <summary>
    /// Nothing awaits this async void handler, so exceptions from ApplyScaling are caught and
    /// logged here.
    /// </summary>
    private async void OnAppWindowChanged(AppWindow sender, AppWindowChangedEventArgs args)
    {
        LogHelper.Debug(LogConsts.AppTag,
            $"OnAppWindowChanged, pos: {args.DidPositionChange}, size: {args.DidSizeChange}, " +
            $"visibility: {args.DidVisibilityChange}");

        try
        {
            // Skip if already resizing (prevents recursion)
            if (_isResizing)
            {
                LogHelper.Debug(LogConsts.AppTag, "OnAppWindowChanged skipped, already in resizing");
                return;
            }

            // _isResizing stays set while ResizeWindow's own Resize and its 50 ms delay are
            // pending, so Changed events from that resize return above instead of rescaling again.
            await ApplyScaling();

            // After a visibility change, the window is activated only when it is visible with a
            // non-empty client area.
            if (args.DidVisibilityChange)
            {
                if (sender.ClientSize.Width > 0 && sender.ClientSize.Height > 0 && sender.IsVisible)
                {
                    Activate();
                }
            }
        }
        catch (Exception e)
        {
            LogHelper.Debug(LogConsts.AppTag, "ApplyScaling failed msg: " + e.Message);
        }
    }

    /// <summary>
    /// Computes the design size the same way ShowContent does, but resizes only when the DPI or
    /// monitor size changed since the last run. Nothing here is awaited, and ResizeWindow runs
    /// fire-and-forget.
    /// </summary>
    private async Task ApplyScaling()
    {
        var area = Win32Helper.GetWorkArea(this);
        var displayAreaWidth = area.Width;
        var displayAreaHeight = area.Height;
        (var screenWidth, var screenHeight) =
            Win32Helper.GetMonitorWidthAndHeight(WinRT.Interop.WindowNative.GetWindowHandle(this));
        int designWidth;
        int designHeight;
        var appWidth = Application.Current.Resources["MainWindowWidth"].ToString();
        var appHeight = Application.Current.Resources["MainWindowHeight"].ToString();
        // Monitors narrower than 1512 or at most 964 high use the resource size, or the work area
        // when the monitor is smaller than that size. Larger monitors use 72% of the monitor size,
        // but never less than the resource size.
        if (screenWidth < 1512 || screenHeight <= 964)
        {
            if (screenWidth < Convert.ToDouble(appWidth) || screenHeight < Convert.ToDouble(appHeight))
            {
                designWidth = area.Width;
                designHeight = area.Height;
                LogHelper.Debug(LogConsts.AppTag, "ApplyScaling set work area width");
            }
            else
            {
                designWidth = (int)Math.Round(double.Parse(appWidth)) + 16;
                designHeight = (int)Math.Round(double.Parse(appHeight)) + 8;
            }
        }
        else
        {
            // Example: a 1920x1080 monitor gives 1920*0.72+16 = 1398.4, rounded to 1398, and
            // 1080*0.72+8 = 785.6, rounded to 786.
            designWidth = Convert.ToInt32(screenWidth * 0.72 + 16);
            designHeight = Convert.ToInt32(screenHeight * 0.72 + 8);
            if (designHeight < Convert.ToDouble(appHeight) || designWidth < Convert.ToDouble(appWidth))
            {
                designHeight = Convert.ToInt32(appHeight);
                designWidth = Convert.ToInt32(appWidth);
            }
        }

        var dpiScale = Win32Helper.GetWindowScaleFactor(this);
        // Because of this cache, moving or resizing the window on the same monitor at the same DPI
        // triggers no resize.
        if (_previousDpi != dpiScale || _previousScreenWidth != screenWidth ||
            _previousScreenHeight != screenHeight)
        {
            _previousDpi = dpiScale;
            _previousScreenWidth = screenWidth;
            _previousScreenHeight = screenHeight;
            LogHelper.Debug(LogConsts.AppTag,
                $"ApplyScaling, ResizeWindow with dpi:{_previousDpi}, screen:{screenWidth}x{screenHeight}," +
                $"displayArea:{displayAreaWidth}x{displayAreaHeight}");
            ResizeWindow(displayAreaWidth, displayAreaHeight, designWidth, designHeight,
                dpiScale);
        }
    }

    private bool _isResizing = false;

    /// <summary>
    /// Converts the design size to physical pixels and clamps it to the work area. It resizes only
    /// a visible window whose client size differs from the target.
    /// </summary>
    private async void ResizeWindow(int workAreaWidth, int workAreaHeight, int designWidth, int designHeight,
        float dpiScale)
    {
        LogHelper.Debug(LogConsts.AppTag, $"ResizeWindow, screenWidth: {workAreaWidth}, screenHeight: {workAreaHeight}, " +
                                          $"designWidth: {designWidth}, designHeight: {designHeight},dpiScale:{dpiScale}");

        // For example, 1398x786 at scale 1.25 becomes 1747x982. At 1.5 it becomes 2097x1179, which
        // exceeds a 1920x1040 work area and so becomes 1920x1040.
        int scaledWidth = (int)(designWidth * dpiScale);
        int scaledHeight = (int)(designHeight * dpiScale);
        LogHelper.Debug(LogConsts.AppTag, $"ResizeWindow, dpi Size.Width: {scaledWidth}, " +
                                          $"dpi Size.Height: {scaledHeight}");

        //进程DPI设置后，界面尺寸=分辨率*dpi。当界面尺寸>屏幕尺寸时,设置界面大小=屏幕尺寸(fullscreen)
        if ((scaledHeight > workAreaHeight) || (scaledWidth > workAreaWidth))
        {
            scaledWidth = workAreaWidth;
            scaledHeight = workAreaHeight;
        }

        // Resize the window
        if (_appWindow.IsVisible && scaledWidth > 0 && scaledHeight > 0)
        {
            var currentSize = _appWindow.ClientSize;
            // Skip if already at target size (prevents unnecessary WM_SIZE)
            if (currentSize.Width == scaledWidth && currentSize.Height == scaledHeight)
            {
                LogHelper.Debug(LogConsts.AppTag,
                    $"ResizeWindow skipped, already at target size: {scaledWidth}x{scaledHeight}");
                return;
            }

            LogHelper.Debug(LogConsts.AppTag,
                $"ResizeWindow, finalWidth: {scaledWidth}, finalHeight: {scaledHeight}");
            // The flag is set before Resize so the Changed events it raises hit the guard in
            // OnAppWindowChanged; finally clears it even if Resize throws.
            _isResizing = true;
            try
            {
                _appWindow.Resize(new SizeInt32
                {
                    Width = scaledWidth,
                    Height = scaledHeight
                });
                // Wait for resize to complete before allowing next ApplyScaling
                await Task.Delay(50);
            }
            finally
            {
                _isResizing = false;
            }
        }
    }

    public XamlRoot GetXamlRoot()
    {
        // Use ContentContainer (a Grid) as the XamlRoot source since it's always in visual tree
        return ContentContainer.XamlRoot;
    }

    /// <summary>
    /// forceResize nudges the width up one pixel and back, so OnAppWindowChanged runs. ApplyScaling
    /// still resizes only if the DPI or monitor size differs from the cached values.
    /// </summary>
    public async void ShowActivated(bool forceResize = false, bool is_privacy_agree = true)
    {
        if (forceResize)
        {
            LogHelper.Debug(LogConsts.AppTag, "ShowActivated, ResizeWindow");
            // Resize triggers OnAppWindowChanged WM_SIZE event which scales the window
            // It just for trigger scaling window immediately
            if (_appWindow != null)
            {
                var winSize = _appWindow.Size;
                winSize.Width++;
                _appWindow.Resize(winSize);
                await Task.Delay(10);
                winSize.Width--;
                _appWindow.Resize(winSize);
            }
            else
            {
                LogHelper.Debug(LogConsts.AppTag, "ShowActivated, _appWindow is null");
            }
        }

        Activate();
        AppWindow.MoveInZOrderAtTop();
        LogHelper.Debug(LogConsts.AppTag, "ShowActivated, ForceActivateWindow");
    }

    /// <summary>
    /// Creates the web page on the first call and computes the design size as ApplyScaling does. It
    /// then scales by the smaller of the DPI scale and the ratio that fits the primary work area,
    /// and centers the window.
    /// </summary>
    public void ShowContent(bool activate)
    {
        if (ContentContainer.Children.Count == 0)
        {
            _webContainerPage = new WebContainerPage();
            ContentContainer.Children.Add(_webContainerPage);
        }

        // Set window size
        (var screenWidth, var screenHeight) =
            Win32Helper.GetMonitorWidthAndHeight(WinRT.Interop.WindowNative.GetWindowHandle(this));
        int width;
        int height;
        var appWidth = Application.Current.Resources["MainWindowWidth"].ToString();
        var appHeight = Application.Current.Resources["MainWindowHeight"].ToString();
        if (screenWidth < 1512 || screenHeight <= 964)
        {
            if (screenWidth < Convert.ToDouble(appWidth) || screenHeight < Convert.ToDouble(appHeight))
            {
                var area = Win32Helper.GetWorkArea(this);
                width = area.Width;
                height = area.Height;
                LogHelper.Debug(LogConsts.AppTag, "ShowContent set work area width");
            }
            else
            {
                width = (int)Math.Round(double.Parse(appWidth)) + 16;
                height = (int)Math.Round(double.Parse(appHeight)) + 8;
            }
        }
        else
        {
            // Only this branch records the monitor size, while both branches record the DPI below;
            // the next ApplyScaling compares against these values.
            _previousScreenWidth = screenWidth;
            _previousScreenHeight = screenHeight;
            width = Convert.ToInt32(screenWidth * 0.72 + 16);
            height = Convert.ToInt32(screenHeight * 0.72 + 8);
            if (height < Convert.ToDouble(appHeight) || width < Convert.ToDouble(appWidth))
            {
                height = Convert.ToInt32(appHeight);
                width = Convert.ToInt32(appWidth);
            }
        }

        var dpiScale = Win32Helper.GetWindowScaleFactor(this);
        _previousDpi = dpiScale;
        // Get the primary display area in raw pixels
        var displayArea = DisplayArea.Primary;
        var workAreaWidth = displayArea.WorkArea.Width;
        var workAreaHeight = displayArea.WorkArea.Height;
        var ratioX = (double)workAreaWidth / width;
        var ratioY = (double)workAreaHeight / height;
        // Example: 1398x786 in a 1920x1040 work area gives ratios 1.373 and 1.323. With DPI scale
        // 1.25 the smaller factor, 1.25, wins, giving 1747x982 placed at (86, 29).
        var ratio = Math.Min(ratioX, ratioY);
        var scaleTotal = Math.Min(dpiScale, ratio);
        var finalWidth = (int)(width * scaleTotal);
        var finalHeight = (int)(height * scaleTotal);
        // Calculate position to center the window
        var posX = (workAreaWidth - finalWidth) / 2;
        var posY = (workAreaHeight - finalHeight) / 2;

        AppWindow.Resize(new SizeInt32
        {
            Width = finalWidth,
            Height = finalHeight
        });
        AppWindow.Move(new PointInt32 { X = posX, Y = posY });

        LogHelper.Debug(LogConsts.AppTag, $"ShowContent, finalWidth: {finalWidth}, finalHeight: {finalHeight}");
        AppWindow.MoveAndResize(new RectInt32
        {
            X = posX,
            Y = posY,
            Width = finalWidth,
            Height = finalHeight
        });

        if (activate)
        {
            ShowActivated();
        }
    }

    public void ShowDataProtectionCodeVerification(bool isShow)
    {
        // Queued at low priority on the UI thread. The null-conditional call means nothing is
        // shown if ShowContent has not created the page yet.
        UIDispathHelper.TryEnqueue(() =>
        {
            LogHelper.Debug(LogConsts.AppTag, $"ShowDataProtectionCodeVerification, isShow: {isShow}");
            {
                _webContainerPage?.ShowDataProtectView(isShow);
            }
        }, DispatcherQueuePriority.Low);
    }

    public void HideSplash()
    {
        // Runs on the UI dispatcher at low priority and moves visibility from the splash grid to
        // the content container.
        UIDispathHelper.TryEnqueue(() =>
        {
            LogHelper.Debug(LogConsts.AppTag, $"HideSplash, Visibility: {SplashGrid.Visibility}");
            SplashGrid.Visibility = Visibility.Collapsed;
            ContentContainer.Visibility = Visibility.Visible;
        }, DispatcherQueuePriority.Low);
    }
}
