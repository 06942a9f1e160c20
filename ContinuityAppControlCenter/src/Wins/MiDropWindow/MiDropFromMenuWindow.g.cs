#pragma warning disable CS0169, CS0414, CS0649
#nullable enable
using System;
using System.Diagnostics;
using ContinuityAppSharedLib;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Windows.Win32;
using Windows.Win32.Foundation;

namespace ContinuityAppControlCenter.Wins.MiDropWindow
{
    /// <summary>
    /// MiDropFromMenuWindow.
    /// </summary>
    [global::WinRT.WinRTRuntimeClassName("Microsoft.UI.Xaml.Markup.IComponentConnector")]
    public sealed partial class MiDropFromMenuWindow : global::Microsoft.UI.Xaml.Window, global::Microsoft.UI.Xaml.Markup.IComponentConnector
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
            global::System.Uri resourceLocator = new global::System.Uri("ms-appx:///ContinuityAppControlCenter/Wins/MiDropWindow/MiDropFromMenuWindow.xam" +
                    "l");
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
            case 1: // Wins/MiDropWindow/MiDropFromMenuWindow.xaml line 1
                {
                    global::Microsoft.UI.Xaml.Window element1 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Window>(target);


                    ((global::Microsoft.UI.Xaml.Window)element1).Activated += this.OnWindowActivated;
                }
                break;
            case 2: // Wins/MiDropWindow/MiDropFromMenuWindow.xaml line 60
                this.DoubtButtonImg = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Media.Imaging.SvgImageSource>(target);
                break;
            case 3: // Wins/MiDropWindow/MiDropFromMenuWindow.xaml line 67
                this.MiDropIcon = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Media.Imaging.SvgImageSource>(target);
                break;
            case 11: // Wins/MiDropWindow/MiDropFromMenuWindow.xaml line 56
                this.Title = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.StackPanel>(target);
                break;
            case 12: // Wins/MiDropWindow/MiDropFromMenuWindow.xaml line 75
                this.ContentFrame = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Frame>(target);
                break;
            case 13: // Wins/MiDropWindow/MiDropFromMenuWindow.xaml line 36
                this.TitleGrid = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Grid>(target);
                break;
            case 14: // Wins/MiDropWindow/MiDropFromMenuWindow.xaml line 69
                this.DoubtButton = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Button>(target);
                ((global::Microsoft.UI.Xaml.Controls.Primitives.ButtonBase)this.DoubtButton).Click += this.DoubtButton_Click;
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
    /// MiDropFromMenuWindow.
    /// </summary>
    public sealed partial class MiDropFromMenuWindow : global::Microsoft.UI.Xaml.Window
    {

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2506")]
        private global::Microsoft.UI.Xaml.Media.Imaging.SvgImageSource DoubtButtonImg;
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2506")]
        private global::Microsoft.UI.Xaml.Media.Imaging.SvgImageSource MiDropIcon;
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2506")]
        private global::Microsoft.UI.Xaml.Controls.StackPanel Title;
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2506")]
        private global::Microsoft.UI.Xaml.Controls.Frame ContentFrame;
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2506")]
        private global::Microsoft.UI.Xaml.Controls.Grid TitleGrid;
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2506")]
        private global::Microsoft.UI.Xaml.Controls.Button DoubtButton;
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2506")]
        private bool _contentLoaded;
    }
}

namespace ContinuityAppControlCenter.Wins.MiDropWindow
{
    /// <summary>
    /// MiDropFromMenuWindow.
    /// </summary>
    public sealed partial class MiDropFromMenuWindow : global::Microsoft.UI.Xaml.Window
    {
        private global::Microsoft.UI.Windowing.AppWindow _appWindow;
        private global::Windows.Win32.Foundation.HWND _currHwnd;
        private static global::System.Timers.Timer aTimer;
        private string WindowName = global::ContinuityAppControlCenter.Helper.ResourcesHelper.Resources("LanviRa/Text");
        private int _baseWidth;
        private int _baseHeight;
        private global::ContinuityAppControlCenter.Services.UI.MainView.Interfaces.IMiDropUIService _miDropUIService = global::ContinuityAppControlCenter.Helper.IocHelper.Services.GetService<global::ContinuityAppControlCenter.Services.UI.MainView.Interfaces.IMiDropUIService>();
        private global::ContinuityAppControlCenter.Helper.FileSuffixHelper fileSuffixHelper = new global::ContinuityAppControlCenter.Helper.FileSuffixHelper();
        public MiDropFromMenuWindow(string filename, uint filecount, bool folder)
        {
            InitializeComponent();
            aTimer = new System.Timers.Timer(2000d);
            aTimer.Elapsed += (new global::System.Timers.ElapsedEventHandler(OnTimedEvent));
            aTimer.AutoReset = true;

            var width = Application.Current.Resources["LanviRaFromMenuWindowsWidth"].ToString()!;
            var height = Application.Current.Resources["LanviRaFromMenuWindowsHeight"].ToString()!;
            _baseWidth = int.Parse(width);
            _baseHeight = int.Parse(height);
            _currHwnd = new global::Windows.Win32.Foundation.HWND(WinRT.Interop.WindowNative.GetWindowHandle(this));
            _appWindow = this.AppWindow;
            _appWindow.SetIcon("Assets/NotifyIcon.ico");

            if (_appWindow != null)
            {
                var presenter = _appWindow!.Presenter as OverlappedPresenter;
                presenter!.IsMaximizable = false;
                presenter.IsResizable = false;
                presenter.IsMinimizable = false;
                _appWindow.SetPresenter(presenter);

                _appWindow.Changed += OnAppWindowChanged;
            }
            ModifyWindowSize(_baseWidth, _baseHeight);

            var vm = new global::ContinuityAppControlCenter.ViewModels.MiDropViewModel.MiDropFromControlCenterViewModel();

            String dropicon = "ms-appx:///ContinuityAppControlCenter/Assets/lanvira/drop_unknown.svg";

            if (folder)
            {
                dropicon = "ms-appx:///ContinuityAppControlCenter/Assets/lanvira/drop_folder.svg";
            }
            else
            {
                dropicon = fileSuffixHelper.GetDropFileFromatFromFile(filename);

            }

            global::ContinuityAppControlCenter.Models.DeviceModels.DropTaskModel _curFileItem = new global::ContinuityAppControlCenter.Models.DeviceModels.DropTaskModel(filename, dropicon, 0, filecount, 0, null);

            if (_miDropUIService.dropFromMenuPageVM != null)
            {
                _miDropUIService.dropFromMenuPageVM.CurFileItem = _curFileItem;
                _miDropUIService.dropFromMenuPageVM.FileName = filename;
                _miDropUIService.dropFromMenuPageVM.FileCountText = filecount.ToString() + global::ContinuityAppControlCenter.Helper.ResourcesHelper.Resources("FileCount/Text").ToString();

            }

            else
            {
                var _dropFromMenuPageVM = new global::ContinuityAppControlCenter.ViewModels.MiDropViewModel.MiDropFromMenuPageViewModel();
                _dropFromMenuPageVM.CurFileItem = _curFileItem;
                _dropFromMenuPageVM.FileName = filename;
                _dropFromMenuPageVM.FileCountText = filecount.ToString() + global::ContinuityAppControlCenter.Helper.ResourcesHelper.Resources("FileCount/Text").ToString();
                _miDropUIService.dropFromMenuPageVM = _dropFromMenuPageVM;
            }



            if (_miDropUIService.dropContorlCenterPageVM == null)
            {
                _miDropUIService.dropContorlCenterPageVM = vm;

            }

            var rootArgs = new global::ContinuityAppControlCenter.Views.NavigationRootPageArgs()
            {
                NavigationRootViewModel = _miDropUIService.dropFromMenuPageVM,
            };

            ContentFrame.Navigate(typeof(global::ContinuityAppControlCenter.Views.MiDropPage.MiDropFromMenuPage), rootArgs);
            // The service closes this window through CloseMidropFromMenuWindow while it is open.
            _miDropUIService.DropFromMenuWindow = this;
            Closed += OnMiDropFromMenuWindowClose;
        }

        private void OnMiDropFromMenuWindowClose(object sender, Microsoft.UI.Xaml.WindowEventArgs args)
        {
            _miDropUIService.DropFromMenuWindow = null;
            aTimer.Enabled = false;
        }

        public void NavigateTo(Type type, object param)
        {

            ContentFrame.Navigate(type, param);
        }

        private void SetWindowSize(int width, int height)
        {
            var titleBar = _appWindow.TitleBar;
            float scalingFactor = (float)(PInvoke.GetDpiForWindow(_currHwnd)) / 96;
            var titleActualWidth = (int)(_baseWidth * scalingFactor);
            var titleActualHeight = (int)(32 * scalingFactor);
            var displayArea = Microsoft.UI.Windowing.DisplayArea.Primary;


            titleBar.ExtendsContentIntoTitleBar = true;
            titleBar.ButtonBackgroundColor = Colors.Transparent;
            titleBar.ButtonInactiveBackgroundColor = Colors.Transparent;
            titleBar.ButtonForegroundColor = Windows.UI.Color.FromArgb(255, 0, 0, 0);

            //拖动区域=标题栏区域-关闭按钮区域
            var buttonActualWidth = (int)(96 * scalingFactor);
            titleBar.SetDragRectangles(new Windows.Graphics.RectInt32[] { new Windows.Graphics.RectInt32(35, 0, titleActualWidth - buttonActualWidth, titleActualHeight) });

            int actua_width = (int)(width * scalingFactor);
            int actua_height = (int)(height * scalingFactor);

            int displayWidth = displayArea.WorkArea.Width - actua_width;
            int displayHeight = displayArea.WorkArea.Height - actua_height;
            var offsetX = displayWidth / 2;
            var offsetY = displayHeight / 2;
            const Windows.Win32.UI.WindowsAndMessaging.SET_WINDOW_POS_FLAGS windowPositionFlags = Windows.Win32.UI.WindowsAndMessaging.SET_WINDOW_POS_FLAGS.SWP_NOSIZE |
                                                                  Windows.Win32.UI.WindowsAndMessaging.SET_WINDOW_POS_FLAGS.SWP_SHOWWINDOW;

            PInvoke.SetWindowText(_currHwnd, WindowName);
            PInvoke.SetWindowPos(_currHwnd, HWND.HWND_TOPMOST, offsetX, offsetY, actua_width, actua_height, windowPositionFlags);
            this.AppWindow.ResizeClient(new Windows.Graphics.SizeInt32(actua_width, actua_height));

        }



        public void ModifyWindowSize(int width, int height)
        {

            SetWindowSize(width, height);
        }

        private void OnAppWindowChanged(Microsoft.UI.Windowing.AppWindow sender, Microsoft.UI.Windowing.AppWindowChangedEventArgs args)
        {
            if (args.DidSizeChange)
            {
                ModifyWindowSize(_baseWidth, _baseHeight);
            }
        }

        private void OnWindowActivated(object sender, Microsoft.UI.Xaml.WindowActivatedEventArgs args)
        {
            LogHelper.Debug(LogConsts.ControlCenter, $"---OnWindowActivated, state: {args.WindowActivationState}",
                            nameof(OnWindowActivated));
            try
            {
                if (args.WindowActivationState == Microsoft.UI.Xaml.WindowActivationState.Deactivated)
                {
                    if (!_appWindow.IsVisible)
                    {
                        aTimer.Enabled = false;
                        global::ContinuityAppControlCenter.Helper.IocHelper.Services.GetService<global::ContinuityAppControlCenter.Services.UI.MainView.Interfaces.IMiDropUIService>()!.ResetDeviceShowVisibilityProperty();
                    }
                }
                else if (args.WindowActivationState == Microsoft.UI.Xaml.WindowActivationState.CodeActivated)
                {
                    aTimer!.Enabled = true;
                }


            }
            catch (Exception e)
            {
                LogHelper.Error("WindowBase", e.Message, nameof(OnWindowActivated));
            }
        }


        private static void OnTimedEvent(object source, System.Timers.ElapsedEventArgs e)
        {

            var _miDropUIService = global::ContinuityAppControlCenter.Helper.IocHelper.Services.GetService<global::ContinuityAppControlCenter.Services.UI.MainView.Interfaces.IMiDropUIService>();
            _miDropUIService!.UpdateDeviceShowVisibilityProperty();
        }

        private void DoubtButton_Click(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            try
            {
                Process.Start(new ProcessStartInfo("https://support.example/pc-manager-help") { UseShellExecute = true });
            }
            catch (Exception)
            {
                LogError("[MiDropFromMenuWindow] 无法打开浏览器");
            }
        }

        private void LogError(string message)
        {
            LogHelper.LoggerInstance.Error(LogConsts.ControlCenter + "-->" + message);
        }
    }
}
