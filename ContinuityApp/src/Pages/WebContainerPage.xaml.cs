/*
 * When the page loads, it sets WebView2 environment variables and checks that the WebView2 runtime
 * is installed. If the runtime is missing, it shows a modal dialog instead of continuing.
 * Otherwise it initialises the control center and the hosted WebView2 control, whose CoreWebView2
 * is handed to the IWebViewService from the app's service provider. It then may show the startup
 * window in its privacy-not-agreed state and grows and shrinks the window width by one unit. A
 * flag in GlobalHelper stops the missing-runtime dialog from being queued twice.
 */
using ContinuityApp.Services.Instances;
using ContinuityApp.Services.Interfaces;
using ContinuityAppControlCenter.Helper;
using ContinuityAppSharedLib;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using System;
using System.Threading.Tasks;
using Windows.Graphics;
using Windows.UI;

namespace ContinuityApp.Pages
{
    /// <summary>
    /// 注意：不能使用构造函数像导航到其他页一样传递参数
    /// 详见：https://learn.microsoft.com/en-us/windows/apps/develop/ui-input/web-view-2
    /// </summary>
    public sealed partial class WebContainerPage : Page
    {
        public WebContainerPage()
        {
            this.InitializeComponent();
        }

        public async Task InitWebViewAsync()
        {
            await this.WebView2Container.EnsureCoreWebView2Async();
            // Only one retry is made; the value from that retry is passed to the service whether
            // or not it is null.
            if (this.WebView2Container.CoreWebView2 == null)
            {
                LogHelper.Warn(LogConsts.AppTag, "EnsureCoreWebView2Async failed retry.", "InitWebViewAsync");
                await this.WebView2Container.EnsureCoreWebView2Async();
            }
            App.Current.Services.GetService<IWebViewService>().Init(this.WebView2Container.CoreWebView2);
        }

        private async void OnPageLoaded(object sender, RoutedEventArgs e)
        {
            await Task.Delay(20);
            LogHelper.Info(LogConsts.AppTag, "Enter OnPageLoaded");
            string webView2AdditionalBrowserArgumentsText = "--enable-features=\"msEdgeDevToolsWdpRemoteDebugging, msWebView2EnableDraggableRegions\"";
            // WebView2 reads these variables when its environment is created, so they are set
            // before InitWebViewAsync creates the CoreWebView2.
            Environment.SetEnvironmentVariable("WEBVIEW2_ADDITIONAL_BROWSER_ARGUMENTS", webView2AdditionalBrowserArgumentsText);

            // The user data folder sits under the local application data folder, in a subfolder
            // named by AppConsts.AppName.
            var webView2UserDataFolderText = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\Contoso\" + AppConsts.AppName;
            Environment.SetEnvironmentVariable("WEBVIEW2_USER_DATA_FOLDER", webView2UserDataFolderText);

            // Returning here skips InitSmartShare, the WebView2 setup and the window resize.
            if (!this.IsWebView2RuntimeAvailable())
            {
                this.ShowWebView2RuntimeNotFoundPage();
                return;
            }

            LogHelper.Debug(LogConsts.AppTag, "OnPageLoaded, Before InitSmartShare.");
            ContinuityAppControlCenter.ContinuityAppControlCenter.InitSmartShare(GlobalHelper.InitSmartShareJoinedString);
            LogHelper.Debug(LogConsts.AppTag, "OnPageLoaded, After InitSmartShare.");

            await this.InitWebViewAsync();

            var isAgreePrivacy = PrivacyService.GetInstance().IsAgreePrivacy();
            // ShowActivated runs only when privacy has not been agreed, so its second argument is
            // always false here.
            if (!isAgreePrivacy)
            {
                App.Current.StartupWindow.ShowActivated(false, isAgreePrivacy);
            }

            LogHelper.Debug(LogConsts.AppTag, "OnPageLoaded, ResizeWindow");
            // The width goes up by one and back after 10 ms, so the final size matches the start;
            // for example, 1200 becomes 1201 and then 1200 again.
            var winSize = App.Current.StartupWindow.AppWindow.Size;
            winSize.Width += 1;
            App.Current.StartupWindow.AppWindow.Resize(winSize);
            await Task.Delay(10);
            winSize.Width -= 1;
            App.Current.StartupWindow.AppWindow.Resize(winSize);
        }

        private void OnPageUnloaded(object sender, RoutedEventArgs e)
        {
            LogHelper.Info(LogConsts.AppTag, "Enter OnPageUnloaded");
        }

        private bool IsWebView2RuntimeAvailable()
        {
            try
            {
                var version = Microsoft.Web.WebView2.Core.CoreWebView2Environment.GetAvailableBrowserVersionString();
                LogHelper.Info(LogConsts.AppTag, $"GetAvailableBrowserVersion:{version}");
                // A null or empty version string counts as no runtime, and so does any exception
                // thrown by the query.
                return !string.IsNullOrEmpty(version);
            }
            catch (Exception ex)
            {
                LogHelper.Error(LogConsts.AppTag, $"GetAvailableBrowserVersion catch error:{ex.Message} {ex.StackTrace}");
                return false;
            }
        }

        private void ShowWebView2RuntimeNotFoundPage()
        {
            try
            {
                // The dialog work is queued at low priority on the UI dispatcher. Exceptions
                // raised inside the async lambda do not reach the catch below, which only sees
                // failures to enqueue.
                UIDispathHelper.TryEnqueue(async () =>
                {
                    var xamlRoot = App.Current.StartupWindow?.GetXamlRoot();
                    if (xamlRoot is not null && !GlobalHelper.IsShowWebView2NotAvailableDialog)
                    {
                        // The flag is set before ShowAsync, so later calls are ignored while the
                        // dialog is up. The exit button on WebView2NotAvailablePage clears it
                        // again.
                        GlobalHelper.IsShowWebView2NotAvailableDialog = true;
                        var content = new WebView2NotAvailablePage();
                        GlobalHelper.WebView2NotAvailableDialog.XamlRoot = xamlRoot;
                        GlobalHelper.WebView2NotAvailableDialog.Style = Application.Current.Resources["MinHeightContentDialogStyle"] as Style;
                        GlobalHelper.WebView2NotAvailableDialog.Content = content;
                        // Alpha 254 of 255 gives a nearly opaque white background.
                        GlobalHelper.WebView2NotAvailableDialog.Background = new SolidColorBrush(Color.FromArgb(254, 255, 255, 255));
                        await GlobalHelper.WebView2NotAvailableDialog.ShowAsync();
                    }
                }, DispatcherQueuePriority.Low);
            }
            catch (Exception ex)
            {
                LogHelper.Error(LogConsts.AppTag, $"-->ShowWebView2RuntimeNotFoundPage catch error:{ex.Message} {ex.StackTrace}");
            }
        }
    }
}
