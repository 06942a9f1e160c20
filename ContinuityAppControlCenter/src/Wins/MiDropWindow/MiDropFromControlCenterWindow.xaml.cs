/*
 * Hosts the drop page opened from the control center in a fixed-size window that cannot be
 * maximized, minimized or resized. The constructor turns the design width and height from app
 * resources into physical pixels with the window's scale factor, centers the window on the primary
 * work area, and replaces the window procedure so maximize commands are swallowed. It then
 * registers itself with the drop UI service and navigates its frame to the page, passing itself as
 * the parameter. A static 2-second timer asks the service to refresh device visibility; it starts
 * on code activation and stops when the window is deactivated while hidden, or closed. Closing
 * clears the service's references and broadcasts a business message.
 */
using CommunityToolkit.Mvvm.Messaging;
using ContinuityAppControlCenter.EventMessage;
using ContinuityAppControlCenter.Helper;
using ContinuityAppControlCenter.Services.UI.MainView.Interfaces;
using ContinuityAppControlCenter.ViewModels.MiDropViewModel;
using ContinuityAppControlCenter.Views.MiDropPage;
using ContinuityAppSharedLib;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using NativeApiWrapper;
using NLog;
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Timers;
using Windows.Graphics;
using Windows.Win32;
using Windows.Win32.Foundation;
using Windows.Win32.UI.WindowsAndMessaging;
using WinRT.Interop;
using static ContinuityAppControlCenter.Helper.EnumDefinition;
using Timer = System.Timers.Timer;

namespace ContinuityAppControlCenter.Wins.MiDropWindow
{
    public sealed partial class MiDropFromControlCenterWindow : Window
    {
        /// <summary>
        /// Set in the constructor and used to configure presenter, size and position.
        /// </summary>
        private AppWindow _appWindow;
        /// <summary>
        /// Physical-pixel client size, computed once in the constructor; title bar layout
        /// recomputes its own width instead of reading these.
        /// </summary>
        private int _baseWidth;
        private int _baseHeight;

        /// <summary>
        /// 标题文本
        /// </summary>
        string WindowName = ResourcesHelper.Resources("MiDrop/Text");
        /// <summary>
        /// Backed by _curPage; nothing in this class reads or changes it.
        /// </summary>
        public CurPageType CurPage { get => _curPage; set => _curPage = value; }
        private MiDropSendListPageViewModel _dropSendListPageVM = null;
        /// <summary>
        /// Created lazily on first read; assigning null makes the next read create a fresh view
        /// model.
        /// </summary>
        public MiDropSendListPageViewModel DropSendListPageVM { get { if (_dropSendListPageVM == null) { _dropSendListPageVM = new MiDropSendListPageViewModel(); } return _dropSendListPageVM; } set => _dropSendListPageVM = value; }

        private CurPageType _curPage;

        IMiDropUIService _miDropUIService = IocHelper.Services.GetService<IMiDropUIService>();

        public MiDropFromControlCenterWindow()
        {
            InitializeComponent();
            // The static field is replaced by every new window, so the shared timer belongs to the
            // latest instance; System.Timers.Timer stays disabled until Enabled is set in
            // OnWindowActivated.
            aTimer = new Timer(2000);
            aTimer.Elapsed += OnTimedEvent;
            aTimer.AutoReset = true;
            string width = Microsoft.UI.Xaml.Application.Current.Resources["MiDropFromControlCenterWindowsWidth"].ToString();
            string height = Microsoft.UI.Xaml.Application.Current.Resources["MiDropFromControlCenterWindowsHeight"].ToString();
            // Example: resource width 400 at scale 1.5 gives Math.Round(600.0) = 600 pixels; a
            // resource that is not a number makes double.Parse throw here.
            float scaleFactor = Win32Helper.GetWindowScaleFactor(this);
            _baseWidth = (int)Math.Round(double.Parse(width) * scaleFactor);
            _baseHeight = (int)Math.Round(double.Parse(height) * scaleFactor);
            // 获取窗口的 AppWindow
            _appWindow = AppWindow;
            _appWindow.SetIcon("Assets/NotifyIcon.ico");
            // Sets the native title text from the localized resource.
            Windows.Win32.PInvoke.SetWindowText((HWND)WindowNative.GetWindowHandle(this), WindowName);
            if (_appWindow != null)
            {
                // 获取窗口的意愿
                OverlappedPresenter overlappedPresenter = _appWindow.Presenter as OverlappedPresenter;
                // 禁止最大化、禁止调整窗口大小、禁止最小化
                overlappedPresenter.IsMaximizable = false;
                overlappedPresenter.IsResizable = false;
                overlappedPresenter.IsMinimizable = false;
                // Reassigns the edited presenter so the three disabled capabilities take effect.
                _appWindow.SetPresenter(overlappedPresenter);
                DisplayArea displayArea = DisplayArea.Primary;

                // Example: work area width 1920 and window width 600 give x = 660; only the work
                // area's size is used, not its offset.
                int x = (displayArea.WorkArea.Width - _baseWidth) / 2;
                int y = (displayArea.WorkArea.Height - _baseHeight) / 2;
                // ResizeClient sizes the client area, so the outer frame ends up larger than these
                // values.
                base.AppWindow.ResizeClient(new SizeInt32(_baseWidth, _baseHeight));
                base.AppWindow.Move(new PointInt32(x, y));

                _appWindow.Changed += OnAppWindowChanged;

                // The delegate is kept in a field so it is not collected while native code still
                // calls the function pointer; _oldWndProc keeps the previous procedure for
                // forwarding.
                _newWndProcDelegate = WndProc;
                _oldWndProc = PInvoke.SetWindowLongPtr((HWND)WindowNative.GetWindowHandle(this), WINDOW_LONG_PTR_INDEX.GWLP_WNDPROC, Marshal.GetFunctionPointerForDelegate(_newWndProcDelegate));
            }

            // Reuses an existing control-center view model, so its state survives reopening the
            // window.
            if (_miDropUIService.dropContorlCenterPageVM == null)
		    {
                _miDropUIService.dropContorlCenterPageVM = new MiDropFromControlCenterViewModel();
            }
            // The service hands drops, added files and device removals to this window while it is open.
            _miDropUIService.DropFromControlCenterWindow = this;
            Closed += OnMiDropFromControlCenterWindowClose;
            // Passing the window lets the page call NavigateTo and BackToMainPage on it.
            ContentFrame.Navigate(typeof(MiDropFromControlCenterPage), this);
        }

        public void NavigateTo(Type type, object param)
        {
            ContentFrame.Navigate(type, param);
        }

        private void OnMiDropFromControlCenterWindowClose(object sender, WindowEventArgs args)
        {
            // Cleared first so the service stops routing drops and device changes to a closed
            // window.
            _miDropUIService.DropFromControlCenterWindow = null;
            _miDropUIService.MiDropTaskListWindowHandle = IntPtr.Zero;

            var businessMessage = new CommonBusinessMessage
            {
                CurBusinessType = CommonBusinessMessage.BusinessType.MiDropWindowBusiness
            };

            // Sent on the MessageToke channel so listeners learn that the drop window's business
            // has ended.
            WeakReferenceMessenger.Default.Send(businessMessage, CommonBusinessMessage.MessageToke);

            // Stops the shared refresh timer; it is not disposed.
            aTimer.Enabled = false;
        }

        /// <summary>
        /// 返回主面板
        /// </summary>
        public void BackToMainPage()
        {
            ContentFrame.GoBack();
        }

        private void BackButton_Click(object sender, RoutedEventArgs e)
        {
            BackToMainPage();
        }

        /// <summary>
        /// 窗口大小变化时调用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnAppWindowChanged(AppWindow sender, AppWindowChangedEventArgs args)
        {
            // Title bar setup runs only on size changes, not on moves or presenter changes.
            if (args.DidSizeChange)
            {
                string width = Microsoft.UI.Xaml.Application.Current.Resources["MiDropFromControlCenterWindowsWidth"].ToString();
                //获取AppWindow的标题栏
                var titleBar = _appWindow.TitleBar;
                float scaleFactor = Win32Helper.GetWindowScaleFactor(this);
                //修改标题栏与窗口宽度
                int width2 = (int)(double.Parse(width) * scaleFactor);
                int height = (int)(32 * scaleFactor);
                DisplayArea displayArea = DisplayArea.Primary;

                //相当于把AppWindow的标题栏和当前窗口的标题栏合并
                titleBar.ExtendsContentIntoTitleBar = true;

                //标题栏背景设为透明色
                titleBar.ButtonBackgroundColor = Colors.Transparent;
                titleBar.ButtonInactiveBackgroundColor = Colors.Transparent;
                titleBar.ButtonForegroundColor = Colors.Black;

                //可拖动区域为从第35像素到整个宽度减去96像素
                int dragAreaLeft = (int)(35 * scaleFactor);
                int captionButtonsWidth = (int)(96 * scaleFactor);
                titleBar.SetDragRectangles(new RectInt32[] { new RectInt32(dragAreaLeft, 0, width2 - dragAreaLeft - captionButtonsWidth, height) });
            }
        }

        /// <summary>
        /// async void, so callers cannot await it or see its exceptions; control returns to the
        /// caller at the delay.
        /// </summary>
        public async void ShowActivated()
        {
            //重新让窗口错开1个分辨率，在恢复回来以达到窗口能激活的目的
            LogHelper.Debug(LogConsts.AppTag, "ShowActivated, ResizeWindow", nameof(ShowActivated), 185);
            var beforesSize = _appWindow.Size;
            beforesSize.Width += 1;
            _appWindow.Resize(beforesSize);
            // The width is grown by one pixel and then restored after 10 ms before the window is
            // activated and force-activated.
            await Task.Delay(10);
            beforesSize.Width -= 1;
            _appWindow.Resize(beforesSize);
            this.Activate();
            WindowHelper.ForceActivateWindow(WindowNative.GetWindowHandle(this));
        }

        private void OnWindowActivated(object sender, WindowActivatedEventArgs args)
        {
            LogHelper.Debug(LogConsts.ControlCenter, $"---OnWindowActivated, state: {args.WindowActivationState}", nameof(OnWindowActivated));
            try
            {
                if (args.WindowActivationState == WindowActivationState.Deactivated)
                {
                    // Only a deactivation while the window is hidden stops refreshing and resets
                    // device visibility; a visible but unfocused window keeps refreshing.
                    if (!_appWindow.IsVisible)
                    {
                        aTimer.Enabled = false;

                        IocHelper.Services.GetService<IMiDropUIService>().ResetDeviceShowVisibilityProperty();
                    }
                }
                else if(args.WindowActivationState == WindowActivationState.CodeActivated)
                {
                    // Only CodeActivated starts the timer; pointer activation leaves it as it was.
                    aTimer.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed so activation handling never propagates
                // exceptions.
                LogHelper.Error("WindowBase", ex.Message);
            }
        }

        /// <summary>
        /// With no SynchronizingObject set, this runs on a thread-pool thread every 2 seconds.
        /// </summary>
        private static void OnTimedEvent(Object source, ElapsedEventArgs e)
        {
            IocHelper.Services.GetService<IMiDropUIService>().UpdateDeviceShowVisibilityProperty();
        }

        private readonly nint _oldWndProc;
        private readonly WndProcDelegate _newWndProcDelegate;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        private delegate LRESULT WndProcDelegate(HWND hWnd, uint uMsg, WPARAM wParam, LPARAM lParam);

        private LRESULT WndProc(HWND hWnd, uint uMsg, WPARAM wParam, LPARAM lParam)
        {
            const uint WM_SYSCOMMAND = 0x0112;
            const uint SC_MAXIMIZE = 0xF030;
            // 禁用窗口的最大化
            if (uMsg == WM_SYSCOMMAND && ((uint)(nuint)wParam & 0xFFF0) == SC_MAXIMIZE)
            {
                return (LRESULT)1;
            }

            // Every other message goes to the procedure saved when the window was subclassed.
            return PInvoke.CallWindowProc((WNDPROC)Marshal.GetDelegateForFunctionPointer(_oldWndProc, typeof(WNDPROC)), hWnd, uMsg, wParam, lParam);
        }

        private static Timer aTimer;

        private void DoubtButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // 要打开的 URI
                string uriToOpen = GlobalConsts.HELP_SITE;

                // 创建一个 ProcessStartInfo 对象
                ProcessStartInfo startInfo = new ProcessStartInfo
                {
                    FileName = uriToOpen,
                    UseShellExecute = true // 使用操作系统默认的应用程序打开文件或网页
                };

                // 启动进程打开浏览器
                Process.Start(startInfo);
            }
            catch (Exception ex)
            {
                // Failures are only logged, so the click never throws.
                LogError("[MiDropFromControlCenterWindow] 无法打开浏览器 error:" + ex.Message + " " + ex.StackTrace);
            }
        }

        private void LogError(string message)
        {
            // Prefixes the message with the control center log tag.
            LogHelper.LoggerInstance.Error(LogConsts.ControlCenter + "-->" + message);
        }
    }
}
