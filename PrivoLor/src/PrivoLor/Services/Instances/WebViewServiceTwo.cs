using System;
using System.IO;
using Microsoft.Web.WebView2.Core;
using PrivoLor.Helper;
using PrivoLor.Services.Interfaces;

namespace PrivoLor.Services.Instances
{
    /// <summary>
    /// The page's second web view: the data-protection verification (auth) page, shown while the
    /// native side asks for a code. It speaks the same JS bridge as the main view with query ids of
    /// its own (sendCaptcha and verifyCaptcha replies and closeAuthPage come here); it is not the
    /// native side's web UI and serves no gallery data.
    /// </summary>
    public class WebViewServiceTwo : WebViewService, IWebViewServiceTwo
    {
        private readonly string hostName = "windows-connect-app.example";
        private readonly string authRoute = "#/auth";

        public override void Init(CoreWebView2 coreWebView2)
        {
            LogHelper.Debug("WebViewServiceTwo", "->WebViewServiceTwo, Enter Init.");
            try
            {
                _coreWebView2 = coreWebView2;
                _coreWebView2.Settings.AreBrowserAcceleratorKeysEnabled = false;
                _coreWebView2.Settings.IsStatusBarEnabled = false;
                _coreWebView2.Settings.IsSwipeNavigationEnabled = false;
                _coreWebView2.Settings.IsPinchZoomEnabled = false;
                _coreWebView2.Settings.IsZoomControlEnabled = false;
                _coreWebView2.Settings.UserAgent += " WindowsHyperConnect/1.0.0";
                _coreWebView2.WebMessageReceived += OnWebMessageReceived;

                // The same web files as the main view, on the page's auth route.
                var initUri = "http://windows-connect-app.example:8080/";
                if (LocalSettingsHelper.PrivolorWebDebugMark != ButtonStatus.Open)
                {
                    _coreWebView2.SetVirtualHostNameToFolderMapping(hostName,
                        Path.Combine(AppContext.BaseDirectory, "privolor_dist"), CoreWebView2HostResourceAccessKind.Allow);
                    initUri = string.Format("https://{0}/index.html", hostName);
                }
                initUri += string.Format("?_locale={0}&dataCenter={1}{2}", GlobalHelper.Language, GlobalHelper.DataCenter, authRoute);
                LogHelper.Debug(LogConsts.AppTag, $"WebViewServiceTwo, uri {initUri}");

                if (LocalSettingsHelper.PrivolorWebDebugMenuMark == ButtonStatus.Close)
                {
                    _coreWebView2.Settings.AreDevToolsEnabled = false;
                    _coreWebView2.Settings.AreDefaultContextMenusEnabled = false;
                }

                _coreWebView2.Navigate(initUri);
            }
            catch (Exception e)
            {
                LogHelper.Error("WebViewServiceTwo", $"->WebViewServiceTwo catch error:{e.Message} {e.StackTrace}");
            }
        }

        public override void Uninit()
        {
            if (_coreWebView2 is null)
            {
                return;
            }

            _coreWebView2.WebMessageReceived -= OnWebMessageReceived;
        }
    }
}
