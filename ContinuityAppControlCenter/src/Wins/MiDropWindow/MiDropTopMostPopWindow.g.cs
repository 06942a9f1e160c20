#pragma warning disable 1591

using Microsoft.Extensions.DependencyInjection;

namespace ContinuityAppControlCenter.Wins.MiDropWindow
{
    /// <summary>
    /// MiDropTopMostPopWindow
    /// </summary>
    public sealed partial class MiDropTopMostPopWindow : global::Microsoft.UI.Xaml.Window
    {
        private global::Windows.Win32.Foundation.HWND _curHwnd;
        private global::Microsoft.UI.Windowing.AppWindow _appwindow;
        private int _baseWidth;
        private int _baseHeight;

        private uint currentdpi = 96;
        private global::ContinuityAppControlCenter.Services.UI.MainView.Interfaces.IMiDropUIService _miDropUIService =
            global::ContinuityAppControlCenter.Helper.IocHelper.Services.GetService<global::ContinuityAppControlCenter.Services.UI.MainView.Interfaces.IMiDropUIService>();


        /// <summary>
        /// MiDropTopMostPopWindow Constructor
        /// </summary>
        public MiDropTopMostPopWindow(global::ContinuityAppControlCenter.Helper.EnumDefinition.MiDropPopDialogType dialogType, uint device_id)
        {

            this.InitializeComponent();
            InitWindow(dialogType, device_id);
        }

        public void InitWindow(global::ContinuityAppControlCenter.Helper.EnumDefinition.MiDropPopDialogType dialogType, uint device_id)
        {
            _curHwnd = (global::Windows.Win32.Foundation.HWND)global::WinRT.Interop.WindowNative.GetWindowHandle(this);
            _appwindow = this.AppWindow;

            var width = global::Microsoft.UI.Xaml.Application.Current.Resources["LanviRaTopMostPopWindowsWidth"].ToString();
            var height = global::Microsoft.UI.Xaml.Application.Current.Resources["LanviRaTopMostPopWindowsHeight"].ToString();

            _baseWidth = int.Parse(width);
            _baseHeight = int.Parse(height);

            if (_appwindow != null)
            {

                var presenter = _appwindow.Presenter as global::Microsoft.UI.Windowing.OverlappedPresenter;
                presenter.IsResizable = false;
                presenter.IsMaximizable = false;
                presenter.IsMinimizable = false;
                _appwindow.SetPresenter(presenter);
                _appwindow.MoveInZOrderAtTop();

                _appwindow.TitleBar.ExtendsContentIntoTitleBar = true;
                var activeBackground = global::Microsoft.UI.Colors.Transparent;
                global::Windows.UI.Color activeForeground = global::Windows.UI.Color.FromArgb(229, 0, 0, 0);
                _appwindow.TitleBar.ButtonBackgroundColor = activeBackground;
                _appwindow.TitleBar.ButtonForegroundColor = activeForeground;
                _appwindow.TitleBar.ButtonInactiveBackgroundColor = activeBackground;
                _appwindow.TitleBar.ButtonInactiveForegroundColor = activeForeground;

                _appwindow.Changed += OnAppWindowChanged;

                ModifyWindowSize(_baseWidth, _baseHeight);

            }


            var pagemodel = new global::ContinuityAppControlCenter.ViewModels.MiDropViewModel.MiDropTaskPopPageViewModel
            {
                CurDeviceID = device_id,
                DialogType = dialogType,
                DialogPopupSource = global::ContinuityAppControlCenter.Helper.EnumDefinition.PopupSource.Unknown

            };



            var pageargs = new global::ContinuityAppControlCenter.Views.NavigationRootPageArgs()
            {
                NavigationRootViewModel = pagemodel
            };
            ContentFrame.Navigate(typeof(global::ContinuityAppControlCenter.Views.MiDropPage.MiDropTaskPopPage), pageargs);
        }

        private void SetWindowSize(int width, int height)
        {


            float scaleFactor = (float)global::Windows.Win32.PInvoke.GetDpiForWindow(_curHwnd) / 96.0f;

            global::Microsoft.UI.Windowing.DisplayArea displayArea = global::Microsoft.UI.Windowing.DisplayArea.Primary;
            var newwdith = (int)(width * scaleFactor);
            var newheight = (int)(height * scaleFactor);
            var diwidth = displayArea.WorkArea.Width - newwdith;
            var diheight = displayArea.WorkArea.Height - newheight;
            float xpercent = 0.5f;
            float ypercent = 0.5f;
            var x = (int)(diwidth * xpercent);
            var y = (int)(diheight * ypercent);

            global::Windows.Win32.UI.WindowsAndMessaging.SET_WINDOW_POS_FLAGS flags =
                global::Windows.Win32.UI.WindowsAndMessaging.SET_WINDOW_POS_FLAGS.SWP_NOSIZE|
                global::Windows.Win32.UI.WindowsAndMessaging.SET_WINDOW_POS_FLAGS.SWP_SHOWWINDOW;

            global::Windows.Win32.PInvoke.SetWindowPos(_curHwnd, global::Windows.Win32.Foundation.HWND.HWND_TOP, 
                x, y, newwdith, newheight, flags);
            this.AppWindow.ResizeClient(new global::Windows.Graphics.SizeInt32(newwdith, newheight));

        }

        public void ModifyWindowSize(int width,int height)
        {
            SetWindowSize(width, height);
        }




        // 你的AppWindow改变事件处理函数
        private void OnAppWindowChanged(global::Microsoft.UI.Windowing.AppWindow sender, global::Microsoft.UI.Windowing.AppWindowChangedEventArgs args)
        {
            // 尺寸发生了改变
            if (args.DidSizeChange)
            {
                ModifyWindowSize(_baseWidth, _baseHeight);
            }
        }
    }
}

#pragma warning restore 1591
