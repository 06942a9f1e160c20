/*
 * Hosts two WebView2 controls, and only one of them is visible at a time. Each control initializes
 * on its own Loaded event and passes its CoreWebView2 to a separate service taken from IocHelper.
 * The first control sets process environment variables for browser arguments and the user data
 * folder before its core is created. Unloading the page uninitializes both services.
 */
using PrivoLor.Services.Interfaces;
using Microsoft.UI.Composition;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using System;
using System.Diagnostics;
using System.Net.Http;
using System.Runtime.Loader;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using PrivoLor.WebView;
using Microsoft.Windows.AppLifecycle;
using Windows.Storage;
using PrivoLor.Helper;


namespace PrivoLor.Views.Pages
{
    public sealed partial class WebContainerPage : Page
    {

        private readonly string AppName = "PrivoLor";

        public WebContainerPage()
        {
            this.InitializeComponent();
            Loaded += WebContainerPage_Loaded;
            Unloaded += WebContainerPage_Unloaded;
            // 确保 WebView2 在加载完成后初始化
            WebView2Container.Loaded += WebView_Loaded;
            // The async lambda is an async void handler. InitializeWebView2AsyncTwo catches its
            // own exceptions, so none escape here.
            WebView2ContainerTwo.Loaded += async (s, e) => await InitializeWebView2AsyncTwo();
        }

        /// <summary>
        /// true shows the second control, false the first; the other is collapsed, not destroyed.
        /// </summary>
        public void ShowDataProtectView(bool visable)
        {
            if (visable)
            {
                WebView2Container.Visibility = Visibility.Collapsed;
                WebView2ContainerTwo.Visibility = Visibility.Visible;
            }
            else
            {
                WebView2Container.Visibility = Visibility.Visible;
                WebView2ContainerTwo.Visibility = Visibility.Collapsed;
            }
        }

        private void WebContainerPage_Loaded(object sender, RoutedEventArgs e)
        {
            PrivoLorAppHelper.InitPrivoLor();
        }

        private async void WebView_Loaded(object sender, RoutedEventArgs e)
        {           
            await InitializeWebView2Async();
        }

        private async Task InitializeWebView2Async()
        {
            try
            {
                // Initialize CoreWebView2
                Environment.SetEnvironmentVariable("WEBVIEW2_ADDITIONAL_BROWSER_ARGUMENTS",
                    "--enable-features=\"msEdgeDevToolsWdpRemoteDebugging, msWebView2EnableDraggableRegions\"");

                // Example: LocalApplicationData\Fabrikam\PrivoLor holds cookies and cache for the
                // whole app.
                var webCache = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Fabrikam\\" + AppName;
                Environment.SetEnvironmentVariable("WEBVIEW2_USER_DATA_FOLDER", webCache);
                LogHelper.Info(LogConsts.AppTag, "web_cache=" + webCache);
                // The environment variables set above are process-wide and are read when the
                // WebView2 environment is created, so they have to be set before this call.
                await WebView2Container.EnsureCoreWebView2Async();
                var webViewService = IocHelper.GetService<IWebViewService>();
                // If the core or the service is missing, the control stays unbound and no error is
                // raised.
                if (WebView2Container.CoreWebView2 != null && webViewService != null)
                {    
                    webViewService.Init(WebView2Container.CoreWebView2);
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, and the page carries on with an unbound control.
                LogHelper.Error("WebContainerPage", "-WebView2 initialization failed: " + ex.Message + " " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Sets no environment variables of its own, so its environment uses whatever process
        /// variables exist when it is created.
        /// </summary>
        private async Task InitializeWebView2AsyncTwo()
        {
            try
            {
                await WebView2ContainerTwo.EnsureCoreWebView2Async();
                var webViewService = IocHelper.GetService<IWebViewServiceTwo>();
                if (WebView2ContainerTwo.CoreWebView2 != null && webViewService != null)
                {
                    webViewService.Init(WebView2ContainerTwo.CoreWebView2);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error("WebContainerPage", "-WebView2 initialization failed: " + ex.Message + " " + ex.StackTrace);
            }
        }
        

        private void WebContainerPage_Unloaded(object sender, RoutedEventArgs e)
        {
            // Both services are uninitialized whichever control was visible, and ?. skips a
            // service that is not registered.
            IocHelper.GetService<IWebViewService>()?.Uninit();
            IocHelper.GetService<IWebViewServiceTwo>()?.Uninit();
        }
    }
}
