/*
 * Base window for toast notifications that stack in the lower-right corner of the primary
 * display's work area. The window has no border or title bar, is hidden from the task switcher and
 * is hidden while it loads. Once its page loads, CalcPageSize measures the page height and asks
 * INotifyToastUIService to reposition all toasts, and the service then calls
 * CalcNotifyToastWindowPosition with the total height of the toasts below this one. The
 * _isCodeActive flag makes the window's own Changed handler ignore the move that the code itself
 * triggered, so repositioning does not loop.
 */
using Microsoft.UI;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.Win32;
using ContinuityAppControlCenter.Helper;
using ContinuityAppControlCenter.Services.UI.MainView.Interfaces;
using ContinuityAppSharedLib;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using WinRT.Interop;
using Windows.Foundation;
using Windows.Win32;
using Window = Microsoft.UI.Xaml.Window;
using Windows.Win32.UI.WindowsAndMessaging;
using Windows.Win32.Foundation;
using Microsoft.UI.Dispatching;
using ContinuityAppControlCenter.Models.ToastModels;

namespace ContinuityAppControlCenter.Models.BaseWindow
{
    public class NotifyToastWindowBase : Window, IDisposable
    {
        private readonly INotifyToastUIService _notifyToastUIService;

        //从toastModel中获取
        private readonly int _popupPageWidth;
        //计算获取
        private int _popupPageHeight;

        /// <summary>
        /// Native handle read once in the constructor and used for the DPI query and SetWindowPos.
        /// </summary>
        private readonly HWND _currHWnd;
        //实际弹窗窗口大小
        private int _currWindowWidth;
        /// <summary>
        /// Window size in physical pixels, worked out from the page size and the DPI scale in
        /// CalcNotifyToastWindowPosition.
        /// </summary>
        private int _currWindowHeight;

        //实际弹窗窗口位置
        private int _currPosX;
        /// <summary>
        /// Absolute screen position of the window's top-left corner.
        /// </summary>
        private int _currPosY;

        //代码设置了新的位置信息
        private bool _isCodeActive = false;

        /// <summary>
        /// The model that set up this toast; its PopupWindowWidth sets the layout width that is
        /// read in the constructor.
        /// </summary>
        private IToastModel _toastModel;
        public IToastModel ToastModel
        {
            get { return _toastModel; }
            private set { _toastModel = value; }
        }

        public void SetHideWindow(bool isHide)
        {
            _isHideWindow = isHide;
        }

        /// <summary>
        /// Returns the scaled height from the last position calculation, or zero before one has
        /// run.
        /// </summary>
        public int GetWindowHeight()
        {
            return _currWindowHeight;
        }

        /// <summary>
        /// Read each time the window is placed: the toast drops out of the topmost band while a
        /// full-screen app is in the foreground, and stays topmost otherwise.
        /// </summary>
        private HWND InsertAfter
        {
            get
            {
                if (NativeApiWrapper.WindowHelper.IsForegroundFullscreen())
                {
                    return HWND.HWND_NOTOPMOST;
                }
                else
                {
                    return HWND.HWND_TOPMOST;
                }
            }
        }

        //隐式加载窗口，第一次加载时会卡顿，所以隐藏窗口并且降低线程优先级
        private bool _isHideWindow = true;

        /// <summary>
        /// SPI_SETANIMATION needs cbSize to be set to the struct size; iMinAnimate 0 switches the
        /// minimize and restore animation off.
        /// </summary>
        private Windows.Win32.UI.WindowsAndMessaging.ANIMATIONINFO animInfo = new Windows.Win32.UI.WindowsAndMessaging.ANIMATIONINFO()
        {
            cbSize = (uint)Marshal.SizeOf<ANIMATIONINFO>(),
            iMinAnimate = 0
        };

        private readonly uint dragFullWindows;


        /// <summary>
        /// Field initializers have already run, so _isHideWindow is true here and the new window is
        /// hidden straight away.
        /// </summary>
        public NotifyToastWindowBase(IToastModel toastModel)
        {
            // Resolves the shared toast service singleton from the container.
            _notifyToastUIService = IocHelper.Services.GetService<INotifyToastUIService>();

            _currHWnd = (HWND)WindowNative.GetWindowHandle(this);

            ToastModel = toastModel;
            _popupPageWidth = toastModel.PopupWindowWidth;

            // Keeps the toast out of Alt+Tab and the taskbar, and leaves only a fixed, borderless
            // surface.
            AppWindow.IsShownInSwitchers = false;
            var presenter = AppWindow.Presenter as OverlappedPresenter;
            presenter.IsMinimizable = false;
            presenter.IsMaximizable = false;
            presenter.IsResizable = false;
            presenter.SetBorderAndTitleBar(false, false);

            Win32Helper.EnableWindowRoundCorner(this);

            Activated += OnWindowActivated;
            AppWindow.Changed += OnToastWindowChanged;

            Closed += OnToastWindowClosed;

            if (_isHideWindow)
            {
                AppWindow.Hide();
            }

        }

        /// <summary>
        /// Only a code activation of a window with no content is marked handled; every other
        /// activation passes through.
        /// </summary>
        private void OnWindowActivated(object sender, WindowActivatedEventArgs args)
        {
            // 空白页面才忽略通知
            if (args.WindowActivationState == WindowActivationState.CodeActivated)
            {
                if (Content == null)
                {
                    args.Handled = true;
                }
            }
        }

        /// <summary>
        /// Subscribes to Loaded so the height can be measured once layout is ready; Dispose removes
        /// this handler.
        /// </summary>
        public void SetContent(Page page)
        {
            Content = page;
            page.Loaded += PageLoaded;
        }

        private async void PageLoaded(object sender, RoutedEventArgs args)
        {
            await CalcPageSize();
        }

        private async Task CalcPageSize()
        {
            var page = Content as FrameworkElement;
            // Measures at the fixed popup width with unlimited height, so DesiredSize.Height is
            // the height the content needs at that width.
            page.Measure(new Size(_popupPageWidth, double.PositiveInfinity));
            _popupPageHeight = (int)page.DesiredSize.Height;
            await _notifyToastUIService.UpdateAllWindowPosition();
        }

        private async void OnToastWindowChanged(AppWindow sender, AppWindowChangedEventArgs args)
        {
            // Skips exactly one Changed event after a move made by the code, and clears the flag
            // so that later moves by the user or the system are handled again.
            if (_isCodeActive)
            {
                _isCodeActive = false;
                return;
            }
            if (args.DidPositionChange || args.DidSizeChange)
            {
                LogHelper.Debug("NotifyToastWindow", "OnToastWindowChanged");
                await _notifyToastUIService.UpdateAllWindowPosition();
            }
        }

        private async void OnToastWindowClosed(object sender, WindowEventArgs args)
        {
            // Unsubscribes first, then the service drops this window from its list.
            Dispose();
            await _notifyToastUIService.RemoveWindowFromList(this);
        }

        /// <summary>
        /// Stacks this toast above the ones below it. At 144 DPI the scale is 1.5; a page of 360 by
        /// 100 gives a window of 552 by 163 (163.5 truncated). On a 1920-wide work area that gives
        /// X = 1920 - 552 - 20 = 1348, and Y is then raised by preWindowTotalHeight.
        /// </summary>
        public void CalcNotifyToastWindowPosition(int preWindowTotalHeight)
        {
            // Set before the move so that the Changed event it causes is ignored and does not call
            // UpdateAllWindowPosition again.
            _isCodeActive = true;
            LogHelper.Debug("NotifyToastWindow", $"CalcWindowSize By width:{_popupPageWidth},height:{_popupPageHeight}, preWindowsTotalHeight:{preWindowTotalHeight}");
            var dpi = PInvoke.GetDpiForWindow(_currHWnd);
            // 96 DPI is the 100% baseline, so the scale turns layout units into physical pixels.
            var scale = dpi / 96.0;
            var displayArea = DisplayArea.Primary;
            // Adds 8 scaled pixels to each dimension and 1 more to the height, around the measured
            // page.
            _currWindowWidth = (int)(_popupPageWidth * scale + 8 * scale);
            _currWindowHeight = (int)(_popupPageHeight * scale + 8 * scale + 1 * scale);
            int actualX = displayArea.WorkArea.Width - _currWindowWidth - GlobalConsts.MARGIN_RIGHT;
            int actualY = displayArea.WorkArea.Height - _currWindowHeight - GlobalConsts.MARGIN_BOTTOM;
            _currPosX = displayArea.WorkArea.X + actualX;
            _currPosY = displayArea.WorkArea.Y + actualY;
            // Subtracting moves the window upward, above the toasts whose total height was passed
            // in.
            _currPosY -= preWindowTotalHeight;

            SetCurrentWindowPosition();
        }

        private void SetCurrentWindowPosition()
        {
            // SetWindowPos is queued on the UI dispatcher at low priority, so the move happens
            // after this method returns and not right away.
            UIDispathHelper.TryEnqueue(() =>
            {
                //跟屏保消息冲突，则设置为HWND_NOTOPMOST，防止显示在屏保上
                SET_WINDOW_POS_FLAGS flags = SET_WINDOW_POS_FLAGS.SWP_NOACTIVATE | SET_WINDOW_POS_FLAGS.SWP_SHOWWINDOW;
                SET_WINDOW_POS_FLAGS flagsHide = SET_WINDOW_POS_FLAGS.SWP_HIDEWINDOW | SET_WINDOW_POS_FLAGS.SWP_NOREDRAW | SET_WINDOW_POS_FLAGS.SWP_NOSIZE;

                // While hidden, the window is moved but stays invisible and is not redrawn, and
                // SWP_NOSIZE keeps its current size; otherwise it is shown at the new size without
                // taking focus.
                if (_isHideWindow)
                {
                    Windows.Win32.PInvoke.SetWindowPos(_currHWnd, InsertAfter, _currPosX, _currPosY, _currWindowWidth, _currWindowHeight, flagsHide);
                }
                else
                {
                    Windows.Win32.PInvoke.SetWindowPos(_currHWnd, InsertAfter, _currPosX, _currPosY, _currWindowWidth, _currWindowHeight, flags);
                }

            }, DispatcherQueuePriority.Low);
        }

        private unsafe void DisableWindowAnimationsAndDragOutline()
        {
            fixed (void* dragFullWindow = &dragFullWindows)
            {
                Windows.Win32.PInvoke.SystemParametersInfo(Windows.Win32.UI.WindowsAndMessaging.SYSTEM_PARAMETERS_INFO_ACTION.SPI_SETDRAGFULLWINDOWS, 0, dragFullWindow, Windows.Win32.UI.WindowsAndMessaging.SYSTEM_PARAMETERS_INFO_UPDATE_FLAGS.SPIF_SENDCHANGE);
            }
            fixed (void* anima = &animInfo)
            {
                Windows.Win32.PInvoke.SystemParametersInfo(Windows.Win32.UI.WindowsAndMessaging.SYSTEM_PARAMETERS_INFO_ACTION.SPI_SETANIMATION, animInfo.cbSize, anima, Windows.Win32.UI.WindowsAndMessaging.SYSTEM_PARAMETERS_INFO_UPDATE_FLAGS.SPIF_SENDCHANGE);
            }
        }

        /// <summary>
        /// Only removes the Loaded handler; the Activated and Changed handlers stay attached.
        /// </summary>
        public void Dispose()
        {
            if (Content is Page page)
            {
                page.Loaded -= PageLoaded;
            }
        }
    }
}
