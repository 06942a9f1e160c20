#pragma warning disable CS0169, CS0414, CS0649
#nullable enable
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Messaging;
using ContinuityAppControlCenter.EventMessage;
using ContinuityAppControlCenter.Services.UI.MainView.Interfaces;
using ContinuityAppSharedLib;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Windows.Win32;
using Windows.Win32.Foundation;
using Windows.Win32.UI.WindowsAndMessaging;

namespace ContinuityAppControlCenter.Wins.MiDropWindow
{
    /// <summary>
    /// MiDropToastWindow.
    /// </summary>
    [global::WinRT.WinRTRuntimeClassName("Microsoft.UI.Xaml.Markup.IComponentConnector")]
    public sealed partial class MiDropToastWindow : global::Microsoft.UI.Xaml.Window, global::Microsoft.UI.Xaml.Markup.IComponentConnector
    {
        /// <summary>
        /// InitializeComponent ()
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2506")]
        public void InitializeComponent()
        {
        if (_contentLoaded)
        {
            return;
        }
        _contentLoaded = true;
            #pragma warning disable 0162
            global::System.Uri resourceLocator = new global::System.Uri("ms-appx:///ContinuityAppControlCenter/Wins/MiDropWindow/MiDropToastWindow.xaml"
                    );
            global::Microsoft.UI.Xaml.Application.LoadComponent(this, resourceLocator, global::Microsoft.UI.Xaml.Controls.Primitives.ComponentResourceLocation.Nested);
            #pragma warning restore 0162
        }
        /// <summary>
        /// Connect()
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2506")]
        public void Connect(int connectionId, object target)
        {
            switch(connectionId)
            {
            case 2: // Wins/MiDropWindow/MiDropToastWindow.xaml line 3
                this.MiDropToastWindowTitleBar = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Grid>(target);
                break;
            case 3: // Wins/MiDropWindow/MiDropToastWindow.xaml line 29
                this.TitleName = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
                break;
            case 4: // Wins/MiDropWindow/MiDropToastWindow.xaml line 36
                this.ContentFrame = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Frame>(target);
                break;
            default:
                break;
            }
            _contentLoaded = true;
        }

        /// <summary>
        /// GetBindingConnector(int connectionId, object target)
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2506")]
        public global::Microsoft.UI.Xaml.Markup.IComponentConnector GetBindingConnector(int connectionId, object target)
        {
            return null;
        }
    }
}

namespace ContinuityAppControlCenter.Wins.MiDropWindow
{
    /// <summary>
    /// MiDropToastWindow.
    /// </summary>
    public sealed partial class MiDropToastWindow : global::Microsoft.UI.Xaml.Window
    {

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2506")]
        private global::Microsoft.UI.Xaml.Controls.Grid MiDropToastWindowTitleBar;
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2506")]
        private global::Microsoft.UI.Xaml.Controls.TextBlock TitleName;
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2506")]
        private global::Microsoft.UI.Xaml.Controls.Frame ContentFrame;
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2506")]
        private bool _contentLoaded;
    }
}

namespace ContinuityAppControlCenter.Wins.MiDropWindow
{
    /// <summary>
    /// MiDropToastWindow.
    /// </summary>
    public sealed partial class MiDropToastWindow : global::Microsoft.UI.Xaml.Window
    {
        public bool InitDropWindowFlag { get; internal set; }
        private readonly Microsoft.UI.Windowing.AppWindow _appWindow;
        private readonly nint _oldWndProc;
        // To prevent the delegate from being garbage collected while in use
        private readonly WndProcDelegate _newWndProcDelegate;
        private readonly IMiDropUIService _miDropUIService;
        private static Microsoft.UI.Xaml.DispatcherTimer aTimer;
        private readonly int _baseWidth;
        private readonly int _baseHeight;
        private readonly HWND _currHwnd;

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        private delegate LRESULT WndProcDelegate(HWND hWnd, uint uMsg, WPARAM wParam, LPARAM lParam);

        private LRESULT WndProc(HWND hWnd, uint uMsg, WPARAM wParam, LPARAM lParam)
        {
            // Block maximize requests sent through the system command
            if (uMsg == PInvoke.WM_SYSCOMMAND && ((uint)wParam & 0xFFF0) == PInvoke.SC_MAXIMIZE)
            {
                return (LRESULT)(IntPtr)1;
            }

            return PInvoke.CallWindowProc(
                (WNDPROC)Marshal.GetDelegateForFunctionPointer(_oldWndProc, typeof(WNDPROC)), hWnd, uMsg, wParam,
                lParam);
        }

        public MiDropToastWindow(string fileName, List<String> fileList, uint fileCount, bool isFolder,bool isFromMenu)
        {
            LogHelper.Debug(nameof(MiDropToastWindow),
                $"Open MiDropToastWindow By fileName:{fileName} fileCount:{fileCount} isFolder:{isFolder} isFromMenu:{isFromMenu}");
            this.InitializeComponent();
            InitDropWindowFlag = false;
            aTimer = new DispatcherTimer();
            aTimer.Interval = TimeSpan.FromMilliseconds(2000);
            aTimer.Tick += (OnTimedEvent);

            Application.Current.Resources.TryGetValue("LanviRaToastWindowWidth", out var width);
            Application.Current.Resources.TryGetValue("LanviRaToastWindowHeight", out var height);
            _baseWidth = Convert.ToInt32(width);
            _baseHeight = Convert.ToInt32(height);
            _miDropUIService = global::ContinuityAppControlCenter.Helper.IocHelper.Services.GetService<global::ContinuityAppControlCenter.Services.UI.MainView.Interfaces.IMiDropUIService>()!;

            var title = global::ContinuityAppControlCenter.Helper.ResourcesHelper.Resources("LanviRa/Text")!;
            TitleName.Text = title;
            _currHwnd = new HWND(WinRT.Interop.WindowNative.GetWindowHandle(this));

            Win32Helper.EnableWindowRoundCorner(this);

            PInvoke.SetWindowText(_currHwnd, title);
            _appWindow = this.AppWindow;
            if (_appWindow != null)
            {
                ExtendsContentIntoTitleBar = true;
                SetTitleBar(MiDropToastWindowTitleBar);
                var presenter = _appWindow!.Presenter as OverlappedPresenter;
                presenter!.IsMaximizable = false;
                presenter.IsResizable = false;
                presenter.IsMinimizable = false;
                presenter.SetBorderAndTitleBar(true, false);
                _appWindow.SetPresenter(presenter);
                this._appWindow.SetIcon("Assets/NotifyIcon.ico");

                var (actuaWidth, actuaHeight) = this.SetWindowSize(_baseWidth, _baseHeight);
                this.SetWindowPosition(actuaWidth, actuaHeight);
                _appWindow.Changed += OnAppWindowChanged;
                Closed += OnMiDropToastWindowClose;
                Activated += this.OnWindowActivated;
                _newWndProcDelegate = WndProc;
                var newWndProcPointer = Marshal.GetFunctionPointerForDelegate(_newWndProcDelegate);
                _oldWndProc = PInvoke.SetWindowLongPtr(_currHwnd, WINDOW_LONG_PTR_INDEX.GWLP_WNDPROC, newWndProcPointer);
            }

            if (_miDropUIService.DropToastPageVM == null)
            {
                _miDropUIService.DropToastPageVM = new global::ContinuityAppControlCenter.ViewModels.MiDropViewModel.MiDropToastPageViewModel();
            }

            _miDropUIService.DropToastPageVM.FileName = fileName;
            _miDropUIService.DropToastPageVM.FileList = new ObservableCollection<String>(fileList);
            _miDropUIService.DropToastPageVM.IsFromMenu = isFromMenu;
            ContentFrame.Navigate(typeof(global::ContinuityAppControlCenter.Views.MiDropPage.MiDropToastPage));
            InitDropWindowFlag = true;
        }

        private (int width, int height) SetWindowSize(int width, int height)
        {
            float scalingFactor = Win32Helper.GetWindowScaleFactor(this);
            var actualWidth = (int)(width * scalingFactor);
            var actualHeight = (int)((height - 30) * scalingFactor);
            _appWindow?.ResizeClient(new Windows.Graphics.SizeInt32(actualWidth, actualHeight));
            return (actualWidth, actualHeight);
        }

        private void SetWindowPosition(int width, int height)
        {
            var displayArea = Microsoft.UI.Windowing.DisplayArea.Primary;
            int displayWidth = displayArea.WorkArea.Width - width;
            int displayHeight = displayArea.WorkArea.Height - height;
            var offsetX = displayWidth / 2;
            var offsetY = displayHeight / 2;
            _appWindow?.Move(new Windows.Graphics.PointInt32(offsetX, offsetY));
        }

        /// <summary>
        /// 窗口大小发生变化时，恢复窗口
        /// </summary>
        private void OnAppWindowChanged(Microsoft.UI.Windowing.AppWindow sender,
                                        Microsoft.UI.Windowing.AppWindowChangedEventArgs args)
        {
            if (args.DidSizeChange)
            {
                this.SetWindowSize(_baseWidth, _baseHeight);
            }
        }

        private void OnMiDropToastWindowClose(object sender, Microsoft.UI.Xaml.WindowEventArgs args)
        {
            _miDropUIService.DropToastWindow = null;
            _miDropUIService.MiDropTaskListWindowHandle = IntPtr.Zero;

            var businessMessage = new CommonBusinessMessage
            {
                CurBusinessType = CommonBusinessMessage.BusinessType.MiDropWindowBusiness
            };

            WeakReferenceMessenger.Default.Send(businessMessage, CommonBusinessMessage.MessageToke);

            aTimer?.Stop();
            aTimer = null;

        }

        /// <summary>
        /// ShowActivated
        /// </summary>
        public async void ShowActivated()
        {
            if (null != _appWindow && InitDropWindowFlag)
            {
                LogHelper.Debug(LogConsts.AppTag, "ShowActivated, ResizeWindow", nameof(ShowActivated));
                var size = _appWindow.Size;
                size.Width += 1;
                _appWindow.Resize(size);
                await Task.Delay(10);
                size.Width -= 1;
                _appWindow.Resize(size);

                this.Activate();
                NativeApiWrapper.WindowHelper.ForceActivateWindow(WinRT.Interop.WindowNative.GetWindowHandle(this));
            }
        }

        private void OnWindowActivated(object sender, Microsoft.UI.Xaml.WindowActivatedEventArgs args)
        {
            LogHelper.Debug("MiDropToastWindow", $"---OnWindowActivated, state: {args.WindowActivationState}", nameof(OnWindowActivated));
            try
            {
                if (args.WindowActivationState == Microsoft.UI.Xaml.WindowActivationState.Deactivated)
                {
                    if (!_appWindow.IsVisible)
                    {
                        aTimer?.Stop();
                        global::ContinuityAppControlCenter.Helper.IocHelper.Services.GetService<global::ContinuityAppControlCenter.Services.UI.MainView.Interfaces.IMiDropUIService>()!.ResetDeviceShowVisibilityProperty();
                    }
                }
                else if (args.WindowActivationState == Microsoft.UI.Xaml.WindowActivationState.CodeActivated)
                {
                    if (!aTimer.IsEnabled)
                    {
                        aTimer?.Start();
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.Error("MiDropToastWindow", "--OnWindowActivated Catch:" + e.Message + " " + e.StackTrace, nameof(OnWindowActivated));
            }
        }

        private static void OnTimedEvent(object source, object e)
        {
            var _miDropUIService = global::ContinuityAppControlCenter.Helper.IocHelper.Services.GetService<global::ContinuityAppControlCenter.Services.UI.MainView.Interfaces.IMiDropUIService>();
            _miDropUIService?.UpdateDeviceShowVisibilityProperty();
        }
    }
}
