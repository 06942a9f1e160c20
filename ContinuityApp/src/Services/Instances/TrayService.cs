/*
 * Handles tray icon events passed in from the native TrayControlWrapper: single click, double
 * click, and opening the tray box. Init registers the service with the wrapper and watches system
 * color changes so the tray icon follows the theme. A single click does not act at once; it starts
 * a 200 ms timer, and a double click cancels that timer. This keeps a double click from also
 * running the single-click action. When the timer fires, it opens the control centre, a mandatory
 * update window, or the startup window, depending on privacy consent and update state.
 */
using ContinuityApp.Helper;
using ContinuityApp.PopWindows;
using ContinuityAppSharedLib;
using ContinuityApp.Services.Interfaces;
using SolleRa.CommonSpace;
using Windows.System.Threading;
using Windows.UI.ViewManagement;
using System;
using ContinuityAppControlCenter.Helper;

namespace ContinuityApp.Services.Instances
{
    /// <summary>
    /// 托盘服务
    /// </summary>
    class TrayService : ITrayService, SolleRa.CommonSpace.ITrayControlWrapperUI
    {
        /// <summary>
        /// Reused across tray-box requests and cleared in OnTrayWindowClosed, so the next request
        /// builds a new window.
        /// </summary>
        private TrayWindow? _trayWindow;
        /// <summary>
        /// Holds the pending single-click timer so that OnDoubleClick can cancel it.
        /// </summary>
        private ThreadPoolTimer? _clickTimer;
        /// <summary>
        /// Kept as a field so the object raising ColorValuesChanged lives as long as the service.
        /// </summary>
        private UISettings _uiSettings;
        /// <summary>
        /// Created once in Init and reused for every single-click timer.
        /// </summary>
        private TimerElapsedHandler _timerHandler;


        /// <summary>
        /// 创建双击计时器
        /// </summary>
        public void Init()
        {
            TrayControlWrapper.GetInstance().AddUI(this);
            // 创建监听器
            _timerHandler = new TimerElapsedHandler(OnClickTimerTick);
            _uiSettings = new UISettings();
            // A system color change asks the wrapper to update the tray icon for the new theme.
            _uiSettings.ColorValuesChanged += OnColorValuesChanged;
        }

      

        private void OnColorValuesChanged(UISettings sender, object args)
        {
            TrayControlWrapper.GetInstance().HandleUpdateThemeTray();
        }

       
        #region ITrayControlWrapperUI
        /// <summary>
        /// 调用c#函数
        /// </summary>
        public void OnOpenControlCenter()
        {
            LogHelper.Debug(LogConsts.AppTag, "---OnTrayClick.");
            OnTrayClick();
        }

        /// <summary>
        /// 调用c#函数
        /// </summary>
        public void OnTrayDoubleClick()
        {
            LogHelper.Debug(LogConsts.AppTag, "---OnTrayDoubleClick.");
            OnDoubleClick();
        }

        /// <summary>
        /// 调用c#函数
        /// </summary>
        public void OnOpenTrayBox(int x, int y)
        {
            //打开托盘的Windows.
            if (_trayWindow == null)
            {
                _trayWindow = new TrayWindow();
                _trayWindow.Closed += OnTrayWindowClosed;
            }
            // The position is applied on every request, whether the window is new or reused,
            // before it is brought to the front.
            _trayWindow.ResetWindowPos(x, y);
            _trayWindow.Activate();
        }
        #endregion

        /// <summary>
        /// 托盘左键单选打开全局态面板
        /// </summary>
        private void OnTrayClick()
        {
            // Delays the single-click action. For example, if a click starts the timer at 0 ms and
            // a double click is reported at 150 ms, the timer is cancelled before it fires at 200
            // ms.
            _clickTimer = ThreadPoolTimer.CreateTimer(_timerHandler, TimeSpan.FromMilliseconds(200));
        }

        /// <summary>
        /// 托盘双击打开菜单项内容
        /// </summary>
        private void OnDoubleClick()
        {
            // Null-conditional because a double click can be reported when no timer has been
            // created yet.
            _clickTimer?.Cancel();

            var isAgreePrivacy = PrivacyService.GetInstance().IsAgreePrivacy();

            //双击打开程序主窗口设置
            if (LocalSettingsHelper.DoubleClickActiveWindow == ButtonStatus.Open)
            {
                App.Current.StartupWindow?.ShowActivated(true, isAgreePrivacy);
            }

        }

        /// <summary>
        /// 托盘单击左键点击了永久提醒弹窗
        /// </summary>
        /// <param name="timer">Timer.</param>
        private void OnClickTimerTick(ThreadPoolTimer timer)
        {
            // ThreadPoolTimer fires on a thread-pool thread, so all UI work is queued to the
            // dispatcher.
            UIDispathHelper.TryEnqueue(() =>
            {
                //判断是否包含待升级的显示框,优先弹出
                var isAgreePrivacy = PrivacyService.GetInstance().IsAgreePrivacy();
                if (isAgreePrivacy)
                {
                    // A pending mandatory update takes priority; with privacy agreed and no
                    // mandatory update, the control centre opens.
                    if (OTAService.GetInstance().IsHasUpdata && OTAService.GetInstance().IsEnforceUpdate)
                    {
                        LogHelper.Debug(LogConsts.AppTag, " OTA TrayControl  OnClickTimerTick HasUpdata && IsEnforceUpdate ");
                        OTAService.GetInstance().ShowUpdateWindowOnLowerRightCorner();
                        return;
                    }
                    ContinuityAppControlCenter.ContinuityAppControlCenter.ShowMainPanel();
                }
                else
                {
                    App.Current.StartupWindow?.ShowActivated(true, isAgreePrivacy);
                    //隐私业务未完成默认显示主窗口
                }


            }, Microsoft.UI.Dispatching.DispatcherQueuePriority.Low);


        }

        /// <summary>
        /// 托盘窗口关闭的事件
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="args">Arguments.</param>
        private void OnTrayWindowClosed(object sender, Microsoft.UI.Xaml.WindowEventArgs args)
        {
            // Dropping the reference makes OnOpenTrayBox create a new window instead of activating
            // a closed one.
            _trayWindow = null;
        }
    }



}
