/*
 * Connects the app's WebView2 page to native code. Init configures the control, maps a virtual
 * host onto the folder that holds the packaged pages, hooks the message, window, navigation and
 * resource events, and navigates to either the packaged page or a local debug server. Page
 * messages arrive as JsQuery JSON. Requests that the internal handler does not take are recorded
 * by method in a callback manager. Native results come back through PostResponse and
 * HandleJsResponse and are posted to the page on the UI dispatcher, either to one query id or,
 * with id -1, to every id registered for that method. Icon requests under known paths are answered
 * with images read from executables or files on disk.
 */
using ContinuityApp.Helper;
using ContinuityApp.PopWindows;
using ContinuityApp.Services.Interfaces;
using ContinuityAppControlCenter.Helper;
using ContinuityAppSharedLib;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Dispatching;
using Microsoft.Web.WebView2.Core;
using SolleRa;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Media;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using ContinuityApp.WebView;
using WinRT.Interop;
using Windows.Foundation;
using Windows.Storage;
using Windows.Storage.Streams;

namespace ContinuityApp.Services.Instances
{
    /// <summary>
    /// Callers reach the instance through the app's service container, as PostResponse and
    /// OnWebMessageReceived do with GetService, so the registered instance is the one whose
    /// callback table is used.
    /// </summary>
    public class WebViewService : IWebViewService
    {
        /// <summary>
        /// Filled by HandleJsRequest, read by HandleJsResponse when it broadcasts, and pruned by
        /// HandleJsCancel.
        /// </summary>
        private readonly JsCallbackManager _jsCallbackManager = new();
        /// <summary>
        /// WebResourceRequested is only raised for URLs matching a registered filter, so this
        /// wildcard is what routes the virtual host's requests to OnWebResourceRequested; Uninit
        /// removes the same filter.
        /// </summary>
        private readonly string filterUrl = @"https://hyper-connect-windows.example/*";
        /// <summary>
        /// Only its host is read, in OnNewWindowRequested, to pick out links that belong in the
        /// online service window.
        /// </summary>
        private readonly string _online_service_url = @"https://chat.support.vendor.example/page/index/v2?tag=cn&token=YOUR_CHAT_TOKEN&groupId=P0&closedshow=1";
        /// <summary>
        /// A query id of -1 means the response goes to every callback registered for the method
        /// rather than to one query.
        /// </summary>
        private readonly long _defaultQueryId = -1;
        private List<string> _smartShareBluetoothModels = ["TM2409", "TM2411", "TM2420", "TM2421", "TM2422", "TM2423"];
        /// <summary>
        /// Mapped to the local folder in Init; the packaged page URL is built on it.
        /// </summary>
        private readonly string hostName = "hyper-connect-windows.example";

        /// <summary>
        /// Looked up by the last URL segment of system_accelerate icon requests to find the
        /// executable whose icon is served.
        /// </summary>
        private Dictionary<string, string> _sysConfig;
        /// <summary>
        /// Looked up by the last URL segment of meeting icon requests, in the same way as
        /// _sysConfig.
        /// </summary>
        private Dictionary<string, string> _meetingConfig;
        /// <summary>
        /// Set by Init; every other instance member reaches the page through it, so Init must run
        /// first.
        /// </summary>
        private CoreWebView2 _coreWebView2;

        /// <summary>
        /// Static, so shared by every instance; set from the set_login_cookies payload and written
        /// into the cookie store.
        /// </summary>
        private static string _serviceToken;
        private static string _cUserId;

        /// <summary>
        /// 2025.7.3跳转到驱动界面之后扫描驱动
        /// </summary>
        public static bool ScanDriver = false;

        /// <summary>
        /// Order matters here: settings and handlers are applied before the host mapping and the
        /// navigation, so the first page load already raises the hooked events.
        /// </summary>
        public void Init(CoreWebView2 coreWebView2)
        {
            LogHelper.Debug(LogConsts.AppTag, "WebViewService, Enter Init.");
            _coreWebView2 = coreWebView2;

            // Turns off browser shortcuts, the status bar, swipe navigation and zooming so the
            // page behaves as fixed app UI.
            _coreWebView2.Settings.AreBrowserAcceleratorKeysEnabled = false;
            _coreWebView2.Settings.IsStatusBarEnabled = false;
            _coreWebView2.Settings.IsSwipeNavigationEnabled = false;
            _coreWebView2.Settings.IsPinchZoomEnabled = false;
            _coreWebView2.Settings.IsZoomControlEnabled = false;

            _coreWebView2.WebMessageReceived += OnWebMessageReceived;
            _coreWebView2.AddWebResourceRequestedFilter(filterUrl, CoreWebView2WebResourceContext.All);
            _coreWebView2.NewWindowRequested += OnNewWindowRequested;
            _coreWebView2.NavigationStarting += OnNavigationStarting;
            _coreWebView2.NavigationCompleted += OnNavigationCompleted;
            _coreWebView2.ProcessFailed += _coreWebView2_ProcessFailed;
            _coreWebView2.Environment.BrowserProcessExited += Environment_BrowserProcessExited;

            // Sent to the page as the _locale query parameter on either URL.
            string language = LansaRaWrapper.GetInstance().HandleGetSystemLanguage();

            string mainModuleFileName = Process.GetCurrentProcess().MainModule.FileName;
            // If the executable path is empty, Init stops here with handlers attached but no host
            // mapping and no navigation, so the view stays blank.
            if (string.IsNullOrEmpty(mainModuleFileName))
            {
                LogHelper.Debug("WebViewService", "-> Get process main module name is null");
                return;
            }
            // For an executable at C:\App\app.exe this gives C:\App\dist, and the mapping below
            // points the host at C:\App.
            string distFolder = Path.Combine(Directory.GetParent(mainModuleFileName)?.FullName, "dist");

            // The page is dist/index.html under the host, so the host is the folder that holds dist.
            _coreWebView2.SetVirtualHostNameToFolderMapping(hostName, Path.GetDirectoryName(distFolder), CoreWebView2HostResourceAccessKind.Allow);
            _coreWebView2.AddWebResourceRequestedFilter(filterUrl, CoreWebView2WebResourceContext.All);
            // Icon requests under the host go to OnWebResourceRequested from this point on.
            _coreWebView2.WebResourceRequested += OnWebResourceRequested;

            string path = string.Empty;
            // With the debug mark open, the page is loaded from a dev server on port 3000 instead
            // of the packaged index.html.
            if (LocalSettingsHelper.WebDebugMark == ButtonStatus.Open)
            {
                path = $"http://hyper-connect-windows.example:3000?_locale={language}";//特性网页， 本地连接
                LogHelper.Debug(LogConsts.AppTag, $"WebViewService, WebDebugMark path {path}");
            }
            else
            {
                path = $"https://{hostName}/dist/index.html?_locale={language}";//仓库本地网页
                LogHelper.Debug(LogConsts.AppTag, $"WebViewService, dist path {path}");
            }
            // DevTools and the default context menu stay at WebView2 defaults unless the debug
            // menu mark is Close.
            if (LocalSettingsHelper.WebDebugMenuMark == ButtonStatus.Close)
            {
                _coreWebView2.Settings.AreDevToolsEnabled = false;
                _coreWebView2.Settings.AreDefaultContextMenusEnabled = false;
                LogHelper.Debug(LogConsts.AppTag, $"WebViewService, WebDebugMenuMark close");
            }
            _coreWebView2.Navigate(path);
        }

        /// <summary>
        /// Only logs whether the browser process exited normally or failed; nothing is restarted.
        /// </summary>
        private void Environment_BrowserProcessExited(CoreWebView2Environment sender, CoreWebView2BrowserProcessExitedEventArgs args)
        {
            LogHelper.Debug(LogConsts.AppTag, "Environment_BrowserProcessExited");
            if (args.BrowserProcessExitKind == CoreWebView2BrowserProcessExitKind.Failed)
            {
                LogHelper.Debug(LogConsts.AppTag, "Webview 异常退出");
            }
            else
            {
                LogHelper.Debug(LogConsts.AppTag, "Webview 正常退出");
            }
        }

        /// <summary>
        /// Maps the failure kind to a log label and records the reason and exit code; no recovery
        /// is attempted.
        /// </summary>
        private void _coreWebView2_ProcessFailed(CoreWebView2 sender, CoreWebView2ProcessFailedEventArgs args)
        {
            string failedKind;
            switch (args.ProcessFailedKind)
            {
                case CoreWebView2ProcessFailedKind.BrowserProcessExited:
                    failedKind = "浏览器进程退出";
                    break;
                case CoreWebView2ProcessFailedKind.RenderProcessExited:
                    failedKind = "渲染进程退出";
                    break;
                case CoreWebView2ProcessFailedKind.RenderProcessUnresponsive:
                    failedKind = "渲染进程无响应";
                    break;
                case CoreWebView2ProcessFailedKind.FrameRenderProcessExited:
                    failedKind = "渲染进程意外退出";
                    break;
                case CoreWebView2ProcessFailedKind.UtilityProcessExited:
                    failedKind = "实用程序意外退出";
                    break;
                default:
                    failedKind = $"其他进程意外退出:{args.ProcessFailedKind}";
                    break;
            }
            LogHelper.Debug(LogConsts.AppTag, $"_coreWebView2_ProcessFailed," +
                $"进程失败类型：{failedKind}," +
                $"失败原因：{args.Reason}, " +
                $"ExitCode:{args.ExitCode}");
        }

        /// <summary>
        /// Detaches the page handlers and the resource filter but keeps the CoreWebView2 reference,
        /// so Reload can still reach the control.
        /// </summary>
        public void Uninit()
        {
            _coreWebView2.WebMessageReceived -= OnWebMessageReceived;

            _coreWebView2.WebResourceRequested -= OnWebResourceRequested;
            _coreWebView2.NewWindowRequested -= OnNewWindowRequested;
            _coreWebView2.NavigationStarting -= OnNavigationStarting;
            _coreWebView2.NavigationCompleted -= OnNavigationCompleted;

            _coreWebView2.RemoveWebResourceRequestedFilter(filterUrl, CoreWebView2WebResourceContext.All);
        }

        /// <summary>
        /// Only Request and Cancel modes are acted on; any other mode is ignored.
        /// </summary>
        public void HandleJsQuery(JsQuery query)
        {
            switch (query.Mode)
            {
                case QueryMode.Request:
                    HandleJsRequest(query.Data);
                    break;
                case QueryMode.Cancel:
                    HandleJsCancel(query.Data);
                    break;
            }
        }

        /// <summary>
        /// With query_id -1, each id registered for the method receives the same body, and the
        /// method returns true. For example, ids 4 and 7 registered for one method yield two
        /// messages with Ids 4 and 7. Any other id gets a single message, after which the method
        /// falls through to return false.
        /// </summary>
        public bool HandleJsResponse(string method, string response, long query_id, int error_code)
        {
            try
            {
                LogHelper.Debug(LogConsts.AppTag, $"HandleJsResponse, method: {method}, response size : {response.Count()}, id: {query_id}");
                if (query_id == _defaultQueryId)
                {
                    // If nothing is registered for the method, the ids array is null and the
                    // response is dropped.
                    _jsCallbackManager.GetId(method, out long[] callbackids);
                    if (callbackids == null)
                    {
                        return false;
                    }
                    foreach (var callbackid in callbackids)
                    {
                        JsResponse rsp1 = new()
                        {
                            Id = callbackid,
                            Status = 0,
                            Response = JsonSerializer.Deserialize<Object>(response, (JsonSerializerOptions)null),
                        };
                        PostJsResponse(rsp1);
                    }
                    return true;
                }
                else
                {
                    JsResponse rsp = new()
                    {
                        Id = query_id,
                        Status = 0,
                        Response = JsonSerializer.Deserialize<Object>(response, (JsonSerializerOptions)null),
                    };
                    PostJsResponse(rsp);
                }
            }
            catch (Exception e)
            {
                LogHelper.Error($"{LogConsts.AppTag}", "HandleJsResponse:" + e.Message + e.StackTrace, "HandleJsResponse");
            }
            return false;
        }

        /// <summary>
        /// Only the two login methods act; set copies the user id and token from the payload into
        /// cookies, and delete removes them using the same names, domains and path.
        /// </summary>
        public void HandleCookiesEvent(string method, string response)
        {
            if (method == "set_login_cookies")
            {
                JsCookieResponse jsonobj = JsonSerializer.Deserialize<JsCookieResponse>(response);
                _cUserId = jsonobj.CUserId;
                _serviceToken = jsonobj.ServiceToken;

                var cookieManager = _coreWebView2.CookieManager;
                // The token cookie is scoped to the chat service host and the user id cookie to
                // the parent domain, so the online service window can read both.
                var newcookie = cookieManager.CreateCookie("serviceToken", _serviceToken, "chat.support.vendor.example", "/");
                cookieManager.AddOrUpdateCookie(newcookie);

                var newcookie2 = cookieManager.CreateCookie("cUserId", _cUserId, ".vendor.example", "/");
                cookieManager.AddOrUpdateCookie(newcookie2);
            }
            else if (method == "delete_login_cookies")
            {
                _coreWebView2.CookieManager.DeleteCookiesWithDomainAndPath("serviceToken", "chat.support.vendor.example", "/");
                _coreWebView2.CookieManager.DeleteCookiesWithDomainAndPath("cUserId", ".vendor.example", "/");
            }
        }

        /// <summary>
        /// Lets native code feed a message through the same path as a page request, including
        /// registration in the callback table.
        /// </summary>
        public void SendRequest(JsMessage msg)
        {
            HandleJsRequest(msg);
        }

        public void Reload()
        {
            LogHelper.Info(LogConsts.AppTag, "WebViewService Reload.");
            // Does nothing if Init has not run, because the control reference is still null.
            _coreWebView2?.Reload();
        }

        /// <summary>
        /// Static entry point for native code: it does nothing once the app's exit signal is set,
        /// resolves the service from the container, and logs any exception instead of throwing. The
        /// default id 0 addresses query 0, not a broadcast.
        /// </summary>
        public static void PostResponse(string method, string response, long query_id = 0)
        {
            try
            {
                if (App.Current.ExitSignal == true)
                    return;
                var service = App.Current.Services.GetService<IWebViewService>();
                _ = service?.HandleJsResponse(method, response, query_id, 0);
            }
            catch (Exception ex)
            {
                LogHelper.Error(LogConsts.AppTag, MethodBase.GetCurrentMethod().Name + ", exeption: " + ex.Message, "PostResponse");
            }
        }

        /// <summary>
        /// The interface call forwards to the static method, so both routes resolve the service
        /// from the container.
        /// </summary>
        void IWebViewService.PostResponse(string method, string response, long query_id)
        {
            PostResponse(method, response, query_id);
        }

        /// <summary>
        /// For a response such as {"code":0,"data":{"a":1}}, this returns the element {"a":1}; a
        /// missing data property throws KeyNotFoundException.
        /// </summary>
        public static JsonElement GetDataFromResponse(string response)
        {
            JsonElement jsonObj = JsonDocument.Parse(response).RootElement;
            return JsonDocument.Parse(JsonSerializer.Serialize(jsonObj.GetProperty("data"))).RootElement;
        }

        /// <summary>
        /// Sends the page to a page of its own (intent 3: the drivers, after --scan_driver; any other from
        /// --intent), through its register_intent listener.
        /// </summary>
        public static void HandleScanDriverBusiness(int intent = 3)
        {
            // The payload carries the intent number and an empty msg inside a code-0 envelope.
            var respondData = new JsonObject()
            {
                {"intent", intent },
                {"msg","" },
            };
            string scanDriverResp = JsonSerializer.Serialize(new JsResponseContext { Code = 0, Data = respondData, Message = "" });
            // Queued at low priority on the UI dispatcher, with id -1 so every callback registered
            // under the register_intent method receives it.
            UIDispathHelper.TryEnqueue(() =>
            {
                PostResponse(ControlCenterMethodDefine.kRegisterIntent, scanDriverResp, -1);
            }, DispatcherQueuePriority.Low);
        }

        private void OnRasterizationScaleChanged(CoreWebView2Controller sender, object args)
        {
            var hWnd = WindowNative.GetWindowHandle(App.Current.StartupWindow).ToInt64();            
        }

        private void OnNewWindowRequested(CoreWebView2 sender, CoreWebView2NewWindowRequestedEventArgs args)
        {
            // Only absolute http and https links are handed to the default browser. Handled is set
            // for every request, so the page never opens a WebView window of its own. The online
            // service opens in the app's own window, where the page's login cookies are.
            if (Uri.TryCreate(args.Uri, UriKind.Absolute, out Uri target)
                && target.Host == new Uri(_online_service_url).Host)
            {
                // Opens the full absolute URI, including its path and query, in the app's online
                // service window.
                PopWindow.GetInstance().ShowOnlineServiceWindow(target.AbsoluteUri);
            }
            else if (Uri.TryCreate(args.Uri, UriKind.Absolute, out target)
                && (target.Scheme == Uri.UriSchemeHttp || target.Scheme == Uri.UriSchemeHttps))
            {
                // UseShellExecute lets the shell open the URL with the default browser; without
                // it, Process.Start would try to run the URL as an executable.
                var startInfo = new ProcessStartInfo()
                {
                    FileName = target.AbsoluteUri,
                    UseShellExecute = true
                };
                Process.Start(startInfo);
            }
            args.Handled = true;
        }

        /// <summary>
        /// A message with no request or no persistence flag is logged and dropped. If the internal
        /// handler does not take the request, the method name, id and flag are stored so that a
        /// later HandleJsResponse can answer it.
        /// </summary>
        private void HandleJsRequest(JsMessage msg)
        {
            if (msg.Request == null || msg.Persistent == null)
            {
                LogHelper.Error(LogConsts.AppTag, $"HandleJsRequest, method is null Or persistent is null , id: {msg.Id}", "HandleJsRequest");
                return;
            }
            LogHelper.Debug(LogConsts.AppTag, $"HandleJsRequest, method: {msg.Request.Method}, persistent: {msg.Persistent.Value}, id: {msg.Id}", "HandleJsRequest");
            if (!JsRequestHandler.HandleInternalRequest(msg))
            {
                _jsCallbackManager.Add(msg.Request.Method, msg.Id, msg.Persistent.Value);

            }
        }

        /// <summary>
        /// Removes the registration for the given id, so later broadcasts for its method skip it.
        /// </summary>
        private void HandleJsCancel(JsMessage msg)
        {
            LogHelper.Debug(LogConsts.AppTag, $"HandleJsCancel,id: {msg.Id}", "HandleJsCancel");
            _jsCallbackManager.RemoveId(msg.Id);
        }

        /// <summary>
        /// Property names are matched case-insensitively. A null message is ignored, and the query
        /// is dispatched through the container's instance rather than through this one.
        /// </summary>
        private void OnWebMessageReceived(CoreWebView2 sender, CoreWebView2WebMessageReceivedEventArgs args)
        {
            string jsonstr = args.WebMessageAsJson;
            if (jsonstr != null)
            {
                var options = new JsonSerializerOptions { PropertyNameCaseInsensitive = true };
                JsQuery query = JsonSerializer.Deserialize<JsQuery>(jsonstr, options);

                var service = App.Current.Services.GetService<IWebViewService>();
                service?.HandleJsQuery(query);
            }
        }

        /// <summary>
        /// Routes by path substring, and the resource name is the text after the last slash. A
        /// request that matches no route, or an unknown name, gets no response set here.
        /// </summary>
        private async void OnWebResourceRequested(CoreWebView2 sender, CoreWebView2WebResourceRequestedEventArgs args)
        {
            Deferral deferral = null;
            try
            {
                string url = args.Request.Uri;

                if(url.Contains("/system_accelerate/icons/"))
                {
                    // For example, a URL ending in /system_accelerate/icons/foo.exe looks up
                    // foo.exe in _sysConfig.
                    string appName = url.Substring(url.LastIndexOf("/") + 1);
                    if (_sysConfig.TryGetValue(appName, out var app_path))
                    {
                        GetExeIconAndSendResourceResponse(args, app_path);
                    }

                }
                else if (url.Contains("/rubbish_cleanup/icons/"))
                {
                    string pngName = url.Substring(url.LastIndexOf("/") + 1);
                    string iconFolder = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "rubbish_cleanup"));
                    string iconPath = Path.GetFullPath(Path.Combine(iconFolder, pngName));
                    // GetFullPath resolves any .. segments, and the separator-terminated prefix
                    // check keeps the file inside rubbish_cleanup. A name that resolves outside it
                    // returns without setting a response.
                    if (!iconPath.StartsWith(iconFolder + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                    {
                        return;
                    }
                    deferral = args.GetDeferral(); // 获得一个defer对象，防止异步提前返回空响应
                    var storagefile = await StorageFile.GetFileFromPathAsync(iconPath);
                    IRandomAccessStreamWithContentType stream = await storagefile.OpenReadAsync();

                    // WebView2 takes headers as a single "Name: value" text block.
                    string reponseHeader = $"Content-Type: {"image/jpeg"}";
                    args.Response = _coreWebView2.Environment.CreateWebResourceResponse(stream, 200, "OK", reponseHeader);
                    deferral.Complete();
                    // Cleared after completing so the catch block does not complete the same
                    // deferral a second time.
                    deferral = null;
                }
                else if (url.Contains("/meeting/icons/"))
                {
                    string exeName = url.Substring(url.LastIndexOf("/") + 1);
                    if (_meetingConfig.TryGetValue(exeName, out var path))
                    {
                        GetExeIconAndSendResourceResponse(args, path);
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.Error(LogConsts.AppTag, MethodBase.GetCurrentMethod().Name + ", exeption: " + e.Message, "OnWebResourceRequested");
                // A missing file makes GetFileFromPathAsync throw, and the catch block then
                // completes the deferral if one was taken.
                deferral?.Complete();
            }
        }

        private void OnNavigationStarting(CoreWebView2 sender, CoreWebView2NavigationStartingEventArgs args)
        {
            LogHelper.Debug(LogConsts.AppTag, $"OnNavigationStarting");
        }

        /// <summary>
        /// Extracts the icon associated with the executable and saves it as PNG into a memory
        /// stream, then sets that stream as the response. The deferral is taken and completed at
        /// once because all of the work is synchronous.
        /// </summary>
        private void GetExeIconAndSendResourceResponse(CoreWebView2WebResourceRequestedEventArgs args, string exePath)
        {
            Icon icon = Icon.ExtractAssociatedIcon(exePath);
            MemoryStream iconStream = new MemoryStream();
            icon.ToBitmap().Save(iconStream, System.Drawing.Imaging.ImageFormat.Png);

            string reponseHeader = $"Content-Type: {"image/jpeg"}";
            args.Response = _coreWebView2.Environment.CreateWebResourceResponse(iconStream.AsRandomAccessStream(), 200, "OK", reponseHeader);
            args.GetDeferral().Complete();
        }

        /// <summary>
        /// Serializing and posting both run later on the UI thread at low priority. The try block
        /// only covers the enqueueing, so an exception inside the queued work is not caught here.
        /// </summary>
        private void PostJsResponse(JsResponse rsp)
        {
            try
            {
                UIDispathHelper.TryEnqueue(() =>
                {
                    var jsonstr = JsonSerializer.Serialize<JsResponse>(rsp);
                    _coreWebView2?.PostWebMessageAsJson(jsonstr);
                }, DispatcherQueuePriority.Low);
            }
            catch (Exception e)
            {
                LogHelper.Error(LogConsts.AppTag, "PostJsResponse:" + e.Message + e.StackTrace + e.HResult, "PostJsResponse");
            }
        }

        /// <summary>
        /// Runs after every completed navigation, reloads included. ScanDriver sends intent 3;
        /// otherwise a positive page intent from the startup arguments is sent. ScanDriver is not
        /// reset here, so each reload sends it again.
        /// </summary>
        private void OnNavigationCompleted(CoreWebView2 sender, CoreWebView2NavigationCompletedEventArgs args)
        {
            LogHelper.Info(LogConsts.AppTag, "[Test StartApp End]");
            if (ScanDriver)
            {
                HandleScanDriverBusiness();
            }
            else if (MainHelper.GetInstance().Args.PageIntent > 0)
            {
                HandleScanDriverBusiness(MainHelper.GetInstance().Args.PageIntent);
            }
        }
    }
}
