/*
 * Hosts the app's single main window, a fixed-size, non-maximizable window with a custom title
 * bar. It first shows a splash, then puts a WebContainerPage in ContentContainer and sizes and
 * centres it to fit the work area. Closing is cancelled and handed to JsWindowRequest. Activation
 * changes go to JsWindowRequest, CommonWrapper and LansaRaWrapper, and each AppWindow change
 * reruns the fit-to-screen scaling. ShowActivated brings the window forward and then runs the
 * privacy prompt or the OTA update checks. ShowContent must run before InitWebViewAsync, because
 * that method reads the first child of ContentContainer.
 */
using ContinuityApp.Helper;
using ContinuityApp.Pages;
using ContinuityApp.Services.Instances;
using ContinuityAppControlCenter.Helper;
using ContinuityAppSharedLib;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Dispatching;
using SolleRa;
using System;
using System.Linq;
using System.Threading.Tasks;
using Windows.Graphics;
using WinRT.Interop;
using ContinuityApp.WebView;
using SolleRa.CommonSpace;

namespace ContinuityApp
{
    public sealed partial class MainWindow : Window
    {
        /// <summary>
        /// Cached from the AppWindow property in the constructor, and used for presenter, title
        /// bar, resize and visibility work.
        /// </summary>
        private readonly AppWindow _appWindow;

        /// <summary>
        /// Last DPI scale seen by ApplyScaling. It starts at 0, so the first ApplyScaling call
        /// always takes the resize-bump branch.
        /// </summary>
        private float _previousDpi;

        public void ShowOverlay(UIElement overlay)
        {
            RootGrid.Children.Add(overlay);
        }

        public void HideOverlay(UIElement overlay)
        {
            RootGrid.Children.Remove(overlay);
        }

        /// <summary>
        /// Makes FirstShowActivedCheckUpdate run OTA CheckUpdate once per window instance; it is
        /// cleared after the first run.
        /// </summary>
        private bool _isFirstShowActived = true;

        public MainWindow()
        {
            InitializeComponent();

            // The presenter check below only changes the window when it uses an
            // OverlappedPresenter; any other presenter keeps its defaults.
            _appWindow = AppWindow;

            // 禁用最大化和调整大小
            if (_appWindow.Presenter is OverlappedPresenter presenter)
            {
                // 允许窗口最小化
                presenter.IsMinimizable = true;
                // 禁用窗口最大化
                presenter.IsMaximizable = false;
                // 禁止调整窗口大小
                presenter.IsResizable = false;

                // Sets the same presenter object again after changing its flags.
                _appWindow.SetPresenter(presenter);
            }

            _appWindow.TitleBar.ExtendsContentIntoTitleBar = true;
            _appWindow.TitleBar.IconShowOptions = IconShowOptions.HideIconAndSystemMenu;
            // Button backgrounds are fully transparent, so the extended content shows behind the
            // caption buttons.
            _appWindow.TitleBar.ButtonBackgroundColor = Microsoft.UI.Colors.Transparent;
            _appWindow.TitleBar.ButtonInactiveBackgroundColor = Microsoft.UI.Colors.Transparent;

            // The hover background has alpha 16 out of 255, a faint dark tint.
            _appWindow.TitleBar.ButtonHoverBackgroundColor = Microsoft.UI.ColorHelper.FromArgb(16, 0, 0, 0);
            _appWindow.TitleBar.ButtonForegroundColor = Microsoft.UI.ColorHelper.FromArgb(229, 0, 0, 0);
            _appWindow.TitleBar.ButtonHoverForegroundColor = Microsoft.UI.ColorHelper.FromArgb(229, 0, 0, 0);
            // Inactive buttons get a light grey foreground, so an unfocused window looks dimmed.
            _appWindow.TitleBar.ButtonInactiveForegroundColor = Microsoft.UI.ColorHelper.FromArgb(225, 200, 200, 200);

            _appWindow.Title = ResourcesHelper.MainResources("AppProductName");
            _appWindow.SetIcon("Assets/NotifyIcon.ico");

            // The splash shows the same localized product name as the title bar.
            SplashText.Text = _appWindow.Title;

            _appWindow.Closing += OnAppWindowClosing;
            _appWindow.Changed += OnAppWindowChanged;

            Activated += OnWindowActived;

            // 钩子函数，可以获取到按键
            Win32Helper.HookWindowProc(this);
        }

        /// <summary>
        /// Setting args.Cancel keeps the window from ever being closed by the system close path;
        /// what happens on close is left to RegisterCloseClientWindow.
        /// </summary>
        private void OnAppWindowClosing(AppWindow sender, AppWindowClosingEventArgs args)
        {
            JsWindowRequest.GetInstance().RegisterCloseClientWindow();

            // cancel close event
            args.Cancel = true;
        }

        /// <summary>
        /// Both code and pointer activation count as active, and Deactivated counts as inactive.
        /// Any other state is logged as an error and returns early, so the
        /// register_window_active_change post and the visibility notification run only for those
        /// three states.
        /// </summary>
        private void OnWindowActived(object sender, WindowActivatedEventArgs args)
        {
            try
            {
                if (args.WindowActivationState == WindowActivationState.CodeActivated ||
                    args.WindowActivationState == WindowActivationState.PointerActivated)
                {
                    LogHelper.Debug(LogConsts.AppTag, "WindowActivationState is Activated");

                    JsWindowRequest.GetInstance().SetWindowActived(true);

                    // 把 C# 层的窗口激活状态同步到 C++ 层
                    CommonWrapper.GetInstance().HandleSetWindowActived(true);
                    // Only reads PcModel and throws the value away, so the getter runs here on
                    // every activation.
                    _ = GlobalHelper.GetInstance().PcModel;
                    // 激活窗口后，模拟 MouseMove
                    Win32Helper.PostMessageMouseMove(this);
                }
                else if (args.WindowActivationState == WindowActivationState.Deactivated)
                {
                    LogHelper.Debug(LogConsts.AppTag, "WindowActivationState is Deactivated");

                    JsWindowRequest.GetInstance().SetWindowActived(false);

                    CommonWrapper.GetInstance().HandleSetWindowActived(false);
                }
                else
                {
                    LogHelper.Error(LogConsts.AppTag, "WindowActivationState is not Exist");
                    // This return skips the shared notifications after the if/else chain.
                    return;
                }

                // js 层 注册监听 登录和未登录的 获取窗口激活状态
                JsWindowRequest.GetInstance().PostWebWindowActiveStatus("register_window_active_change", JsWindowRequest.GetInstance().GetRegisterWindowActiveChangeQueryId());

                // 通知 c++ 层刷新状态
                LansaRaWrapper.GetInstance().HandleWindowVisibilityChange(true);
            }
            catch (Exception e)
            {
                // Exceptions from any of the wrappers are logged and swallowed, so a failing
                // notification does not break window activation.
                LogHelper.Error(LogConsts.AppTag, $"WindowActivationState Exception is {e}");
            }
        }

        /// <summary>
        /// Runs on every position, size or visibility change. It is async void, so failures are
        /// caught here and logged at Debug level. Once scaled, the window is activated only if it
        /// is visible and has a non-zero client area.
        /// </summary>
        private async void OnAppWindowChanged(AppWindow sender, AppWindowChangedEventArgs args)
        {
            LogHelper.Debug(LogConsts.AppTag,
                $"OnAppWindowChanged, pos: {args.DidPositionChange}, size: {args.DidSizeChange}, " +
                $"visibility: {args.DidVisibilityChange}");
            try
            {
                await ApplyScaling();
                if (sender.ClientSize.Width > 0 &&
                    sender.ClientSize.Height > 0 &&
                    sender.IsVisible)
                {
                    this.Activate();
                }
            }
            catch (Exception e)
            {
                LogHelper.Debug(LogConsts.AppTag, "ApplyScaling failed msg: " + e.Message);
            }
        }

        /// <summary>
        /// Fits the window to the work area. Each design size is the resource value rounded, plus
        /// 16 for width and plus 8 for height. The scale is the smallest of the X fit, the Y fit
        /// and the DPI scale. Example: with design 1000x600, work area 1920x1040 and DPI 1.5, the
        /// fits are 1.92 and 1.733 and the factor is 1.5, giving 1500x900.
        /// </summary>
        private async Task ApplyScaling()
        {
            var workArea = DisplayHelper.GetWorkArea(this);
            int screenWidth = workArea.Width;
            int screenHeight = workArea.Height;
            var designWidthText = Application.Current.Resources["MainWindowWidth"].ToString();
            var designHeightText = Application.Current.Resources["MainWindowHeight"].ToString();
            int designWidth = (int)Math.Round(double.Parse(designWidthText)) + 16;
            int designHeight = (int)Math.Round(double.Parse(designHeightText)) + 8;
            float dpiScale = Win32Helper.GetWindowScaleFactor(this);
            // When the DPI changes, the width grows by one pixel and then shrinks back after 10
            // ms. This makes a real size change even when the final size is the same.
            if (_previousDpi != dpiScale)
            {
                _previousDpi = dpiScale;
                LogHelper.Debug(LogConsts.AppTag, $"OnAppWindowChanged, ResizeWindow");
                var winSize = _appWindow.Size;
                // 延迟触发 窗口大小触发
                ++winSize.Width;
                _appWindow.Resize(winSize);
                await Task.Delay(10);
                --winSize.Width;
                _appWindow.Resize(winSize);
            }
            var scaleX = (double)screenWidth / designWidth;
            var scaleY = (double)screenHeight / designHeight;
            var scale = Math.Min(scaleX, scaleY);
            var scaleFactor = Math.Min(dpiScale, scale);
            var newWindowWidth = (int)(designWidth * scaleFactor);
            var newWindowHeight = (int)(designHeight * scaleFactor);

            // The resize is skipped while the window is hidden or has a zero client area, which
            // stops hidden or minimized windows from being resized.
            if (_appWindow.IsVisible &&
                _appWindow.ClientSize.Width > 0 &&
                _appWindow.ClientSize.Height > 0)
            {
                // 这一步会触发 OnAppWindowChanged，注意本次调用已经是在 Changed 事件回调中
                _appWindow.Resize(new SizeInt32(newWindowWidth, newWindowHeight));
            }
        }

        /// <summary>
        /// Async void, so callers cannot wait for the forceResize bump. The bump runs before
        /// activation.
        /// </summary>
        public async void ShowActivated(bool forceResize = false, bool is_privacy_agree = true)
        {
            if (forceResize)
            {
                // 重新获取 一次窗口宽度并设置，确保窗口能在可视区
                LogHelper.Debug(LogConsts.AppTag, $"ShowActivated, ResizeWindow");
                if (_appWindow != null)
                {
                    var winSize = _appWindow.Size;
                    // 延迟触发 窗口大小触发
                    // 窗口大小未发生变化，不会去设置 窗口大小 和 窗口位置
                    // 问题：打开多次窗口后，窗口UI显示错乱，原因：因为窗口大小和位置加载场景存在 预加载场景
                    //      1、预加载时，窗口大小和位置有缩放的
                    //      2、后续打开窗口时，窗口大小和位置没有进行缩放（之前加载过了）
                    // 代码执行流程按容易出现 预期设置的窗口大小没生效，UI 显示不完全
                    ++winSize.Width;
                    _appWindow.Resize(winSize);
                    await Task.Delay(10);
                    --winSize.Width;
                    _appWindow.Resize(winSize);
                }
                else
                {
                    LogHelper.Debug(LogConsts.AppTag, $"ShowActivated, _appWindow is null");
                }
            }
            Activate();
            // Goes past the XAML Activate by passing the native window handle to
            // ForceActivateWindow.
            NativeApiWrapper.WindowHelper.ForceActivateWindow(WindowNative.GetWindowHandle(this));

            LogHelper.Debug(LogConsts.AppTag, "ShowActivated, ForceActivateWindow");
            // Without privacy agreement, only the privacy windows are shown, and both update
            // checks are skipped until a later call with agreement.
            if (!is_privacy_agree)
            {
                PrivacyService.GetInstance().ShowPrivacyWindowsAsync();
                LogHelper.Debug(LogConsts.AppTag, "ShowActivated, ShowPrivacyWindowsAsync");

                return;
            }

            FirstShowActivedCheckUpdate();
            CheckIsEnforceUpdate();
        }

        /// <summary>
        /// The first update check happens on the first successful ShowActivated, not at
        /// construction.
        /// </summary>
        public void FirstShowActivedCheckUpdate()
        {
            if (_isFirstShowActived)
            {
                LogHelper.Debug(LogConsts.AppTag, " First ShowActivated FirstShowActivedCheckUpdate Only once");
                OTAService.GetInstance().CheckUpdate();

                _isFirstShowActived = false;
            }
        }

        public void CheckIsEnforceUpdate()
        {
            // Runs CheckUpdate again on every show, but only while OTAService reports both an
            // available update and an enforced one.
            if (OTAService.GetInstance().IsHasUpdata && OTAService.GetInstance().IsEnforceUpdate)
            {
                LogHelper.Debug(LogConsts.AppTag, " OTA ShowActivated Show Client Update Windows ");

                OTAService.GetInstance().CheckUpdate();
            }
        }

        public void HideSplash()
        {
            // 异步调用以避免 可能与窗口激活发生死锁
            UIDispathHelper.TryEnqueue(() =>
            {
                // Switches from the splash to the content. ContentContainer only becomes visible
                // here.
                LogHelper.Debug(LogConsts.AppTag, $"HideSplash, Visibility: {SplashGrid.Visibility}");

                SplashGrid.Visibility = Visibility.Collapsed;
                ContentContainer.Visibility = Visibility.Visible;
            }, DispatcherQueuePriority.Low);
        }


        /// <summary>
        /// ContentContainer is filled only when empty, so repeated calls keep the same
        /// WebContainerPage. The size is worked out as in ApplyScaling, but from the primary
        /// display's work area, and then centred. Example: a 1500x900 window in a 1920x1040 work
        /// area is placed at (210, 70).
        /// </summary>
        public void ShowContent(bool activate)
        {
            if (ContentContainer.Children.Count == 0)
            {
                var webContainerPage = new WebContainerPage();
                ContentContainer.Children.Add(webContainerPage);
            }

            var designWidthText = Application.Current.Resources["MainWindowWidth"].ToString();
            var designHeightText = Application.Current.Resources["MainWindowHeight"].ToString();
            int designWidth = (int)Math.Round(double.Parse(designWidthText)) + 16;
            int designHeight = (int)Math.Round(double.Parse(designHeightText)) + 8;
            float dpiScale = Win32Helper.GetWindowScaleFactor(this);

            var primaryDisplay = DisplayArea.Primary;
            var screenWidth = primaryDisplay.WorkArea.Width;
            var screenHeight = primaryDisplay.WorkArea.Height;

            var scaleX = (double)screenWidth / designWidth;
            var scaleY = (double)screenHeight / designHeight;
            var scale = Math.Min(scaleX, scaleY);
            var scaleFactor = Math.Min(dpiScale, scale);
            var newWindowWidth = (int)(designWidth * scaleFactor);
            var newWindowHeight = (int)(designHeight * scaleFactor);
            var newWindowPosX = (screenWidth - newWindowWidth) / 2;
            var newWindowPosY = (screenHeight - newWindowHeight) / 2;

            // 显示窗口时设置大小
            AppWindow.Resize(new Windows.Graphics.SizeInt32(newWindowWidth, newWindowHeight));
            // Resize, then Move, then MoveAndResize all apply the same size and position.
            AppWindow.Move(new Windows.Graphics.PointInt32(newWindowPosX, newWindowPosY));

            AppWindow.MoveAndResize(new RectInt32(newWindowPosX, newWindowPosY, newWindowWidth, newWindowHeight));

            if (activate)
            {
                // Called with its defaults: no forced resize, privacy counted as agreed.
                ShowActivated();
            }
            else
            {
                // When not activating, only the OTAService instance is obtained; no check is
                // started.
                OTAService.GetInstance();
            }
        }

        public XamlRoot GetXamlRoot()
        {
            return ContentContainer.XamlRoot;
        }

        public async Task InitWebViewAsync()
        {
            // First() throws InvalidOperationException when ContentContainer is empty, so
            // ShowContent must have added the page first.
            if (ContentContainer.Children.First() is WebContainerPage webContainerPage)
            {
                await webContainerPage.InitWebViewAsync();
            }
        }

        /// <summary>
        /// Shows or hides WindowMask; nothing else is changed.
        /// </summary>
        public void ShowMask(bool ismask)
        {
            if (ismask)
            {
                WindowMask.Visibility = Visibility.Visible;
            }
            else
            {
                WindowMask.Visibility = Visibility.Collapsed;
            }
        }
    }
}
