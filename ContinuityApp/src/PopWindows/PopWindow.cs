using System;
using ContinuityApp.Pages;
using ContinuityAppControlCenter.Helper;
using ContinuityAppSharedLib;
using Microsoft.UI.Xaml;

namespace ContinuityApp.PopWindows
{
    /// <summary>
    /// The app's own small windows outside the main window: the prompt before exiting from the tray, the notice
    /// that the app could not start its function key (AppRunWarnPage), and the online-service page.
    /// </summary>
    public class PopWindow
    {
        private static readonly Lazy<PopWindow> _instance = new(() => new PopWindow());
        private ExitPromptWindow _exitPromptWindow;
        private Window _appStartFailedWindow;
        private Window _onlineServiceWindow;

        public static PopWindow GetInstance()
        {
            return _instance.Value;
        }

        /// <summary>
        /// One prompt at a time; a second call brings the open one forward.
        /// </summary>
        public void ShowExitPromptWindows()
        {
            if (_exitPromptWindow == null)
            {
                _exitPromptWindow = new ExitPromptWindow();
                _exitPromptWindow.Closed += (s, e) => _exitPromptWindow = null;
            }
            _exitPromptWindow.Activate();
        }

        public void CloseExitPromptWindows()
        {
            _exitPromptWindow?.Close();
        }

        public void ShowAppStartFailedWindow()
        {
            if (_appStartFailedWindow == null)
            {
                _appStartFailedWindow = new Window()
                {
                    Title = ResourcesHelper.MainResources("AppProductName"),
                    Content = new AppRunWarnPage(),
                };
                _appStartFailedWindow.Closed += (s, e) => _appStartFailedWindow = null;
            }
            _appStartFailedWindow.Activate();
        }

        /// <summary>
        /// The online-service page, signed in with the cookies the main page handed over (the same WebView2 profile).
        /// </summary>
        public void ShowOnlineServiceWindow(string url)
        {
            if (_onlineServiceWindow == null)
            {
                var page = new WebOnlineServicePage();
                _onlineServiceWindow = new Window()
                {
                    Title = ResourcesHelper.MainResources("AppProductName"),
                    Content = page,
                };
                _onlineServiceWindow.Closed += (s, e) =>
                {
                    page.Close();
                    _onlineServiceWindow = null;
                };
            }
            ((WebOnlineServicePage)_onlineServiceWindow.Content).SetSource(url);
            _onlineServiceWindow.Activate();
        }
    }
}
