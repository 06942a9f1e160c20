/*
 * Creates and shows the small main window that hosts MainViewPage, and re-positions it when it
 * loses focus while it is visible and topmost. ShowMainPage builds the window on its first call by
 * reading MainWindow, passes it to IMiDropService, and then activates it. OnSubWindowActivated is
 * wired in as the window's activation handler. When that handler sees a deactivation, it queues a
 * call to PreShowSubWindow on the UI dispatcher.
 */
using System;

using Microsoft.UI.Xaml;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Windowing;

using ContinuityAppControlCenter.EventMessage;
using ContinuityAppControlCenter.Helper;
using ContinuityAppControlCenter.Services.Business.MainBusiness.Interfaces;
using ContinuityAppControlCenter.Services.UI.MainView.Interfaces;

using ContinuityAppSharedLib;

using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Extensions.DependencyInjection;
using ContinuityAppControlCenter.ViewModels;
using ContinuityAppControlCenter.Views;
using System.Text.Json;
using System.Text.Encodings.Web;
using System.Text.Unicode;
using System.Text.Json.Nodes;

namespace ContinuityAppControlCenter.Services.UI.MainView.Instances
{
    public class MainControlService : IMainControlService
    {
        private WindowBase _mainWindow;
        /// <summary>
        /// Each read of this getter builds a new 220x275 window with a new MainViewPage and
        /// replaces _mainWindow. ShowMainPage reads it only while _mainWindow is null.
        /// </summary>
        public WindowBase MainWindow
        {
            get
            {
                int windowWidth = 220;
                int windowHeight = 275;
                // OnSubWindowActivated is passed here as the activation handler, so focus changes
                // on this window reach it.
                _mainWindow = new WindowBase(0, 0, windowWidth, windowHeight, true, OnSubWindowActivated, true, true);
                _mainWindow.ModifyWindowSize(windowWidth, windowHeight);

                var mainViewPage = new MainViewPage();
                _mainWindow.SetContent(mainViewPage);
                return _mainWindow;
            }

            private set
            {
                _mainWindow = value;
            }
        }

        public bool SubWindowVisible
        {
            get
            {
                // This is false until the window has been built, so the activation handler cannot
                // re-position a window that does not exist.
                return _mainWindow != null && _mainWindow.Visible;
            }
        }
        public MainControlService()
        {

        }

        public void ShowMainPage()
        {
            // The window is built on the first show and kept: a root window only hides when it
            // closes, so it is shown again here. Its send button's file picker is owned by it.
            if (_mainWindow == null)
            {
                // Reading MainWindow here both builds the window and assigns _mainWindow, so the
                // Activate call below has a window to act on.
                IocHelper.Services.GetService<IMiDropService>().SetStartWindowHWndIntPtr(MainWindow);
            }
            _mainWindow.Activate();
        }

        private void OnSubWindowActivated(object sender, WindowActivatedEventArgs e)
        {
            LogDebug("OnSubWindowActivated:WindowActivationState-" + Enum.GetName(typeof(WindowActivationState), e.WindowActivationState));

            WindowBase subwindows = sender as WindowBase;

            UIDispathHelper.TryEnqueue(() =>
            {
                // Only a deactivation of a window that is still visible and topmost triggers
                // re-positioning. Any other activation state, including activation by code, leaves
                // the window alone.
                if (e.WindowActivationState != WindowActivationState.CodeActivated && e.WindowActivationState == WindowActivationState.Deactivated
                    && SubWindowVisible && subwindows._istopmost == true)
                {
                    PreShowSubWindow();
                }
            });
        }

        private void PreShowSubWindow()
        {
            LogHelper.Debug("MainControlService", "PreShowSubWindow", "PreShowSubWindow");
            // Places the window at 0,0 with the primary display's work-area width and height, via
            // Win32Helper.SetWindowPos.
            Win32Helper.SetWindowPos(_mainWindow, true, 0, 0, DisplayArea.Primary.WorkArea.Width , DisplayArea.Primary.WorkArea.Height);
        }

        private void LogDebug(string message)
        {
            // Messages are prefixed with the ControlCenter log constant and "-->" so they group
            // with the other control-center log lines.
            LogHelper.LoggerInstance.Debug(LogConsts.ControlCenter + "-->" + message);
        }
    }
}
