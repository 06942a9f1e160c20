/*
 * Hosts the main web view and bridges it to native code. Init configures the CoreWebView2, wires
 * its events, maps a virtual host to the local web folder (or points at a debug server) and
 * navigates, and it must run before any other member uses _coreWebView2. Resource requests
 * matching the filter are answered natively: the list endpoints by exact URL, record-key
 * decryption and images by substring. Each answer is computed off the UI thread under a deferral
 * and assigned back on the UI thread. Script messages enter through HandleJsQuery, HandleJsRequest
 * records callback ids in _jsCallbackManager, and PostResponse and HandleJsResponse later look
 * those ids up and post JSON replies to the page.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Microsoft.UI.Dispatching;
using Microsoft.Web.WebView2.Core;
using PrivoLor.Helper;
using PrivoLor.Services.Interfaces;
using PrivoLor.WebView;
using PeltaTor;
using Windows.Storage.Streams;

namespace PrivoLor.Services.Instances
{
    /// <summary>
    /// Serves as both the web view service and the UI side handed to PrivoLorWebWrapper in Init, so
    /// the wrapper's replies reach PostResponse and the page-switch methods here.
    /// </summary>
    public class WebViewService : IWebViewService, PrivoLorWebUIWrapper
    {
        /// <summary>
        /// Protected so a derived service can assign its own view in an overridden Init; it stays
        /// null until Init runs, which is why later calls use ?. or check for null.
        /// </summary>
        protected CoreWebView2 _coreWebView2 = null;
        /// <summary>
        /// Maps method names to the query ids still waiting for a reply; filled by HandleJsRequest,
        /// trimmed by HandleJsCancel, read by HandleJsResponse.
        /// </summary>
        private readonly JsCallbackManager _jsCallbackManager = new JsCallbackManager();
        /// <summary>
        /// Virtual host name that Init maps onto the local web folder, so the page loads over https
        /// from disk.
        /// </summary>
        private readonly string hostName = "windows-connect-app.example";
        /// <summary>
        /// Wildcard filter handed to AddWebResourceRequestedFilter; only requests whose URI matches
        /// it reach OnWebResourceRequested.
        /// </summary>
        private readonly string filterUrl = "https://windows-connect-app*";
        /// <summary>
        /// This and the next two URLs are matched exactly as dictionary keys, so any added query
        /// string or trailing slash makes the request miss the native handler.
        /// </summary>
        private readonly string getPhotoListUrl = "https://windows-connect-app-api.example/photo/list";
        private readonly string getTransferListUrl = "https://windows-connect-app-api.example/transfer/list";
        private readonly string getDeleteListUrl = "https://windows-connect-app-api.example/photo/deleted/list";
        /// <summary>
        /// This and the next two URLs are matched with Contains, so query parameters such as id and
        /// size may follow them.
        /// </summary>
        private readonly string thumbnailUrl = "https://windows-connect-app-api.example/thumb";
        private readonly string albumCoverUrl = "https://windows-connect-app-api.example/album/cover";
        private readonly string decryptRecordKeyUrl = "https://windows-connect-app-api.example/note/decryptRecordKey";
        /// <summary>
        /// Exact request URL to the producer of that endpoint's JSON body; built once in the
        /// constructor and only read afterwards.
        /// </summary>
        private readonly Dictionary<string, Func<Task<byte[]>>> UrlFuncDictionary;
        /// <summary>
        /// Query id that means "reply to every id registered for this method" rather than one
        /// specific caller.
        /// </summary>
        private readonly long _defaultQueryId = -1L;
        /// <summary>
        /// Counter for decrypt requests, raised with Interlocked.Increment so concurrent resource
        /// requests each get a distinct id.
        /// </summary>
        private long _requestId = 0;
        /// <summary>
        /// Directory of the running executable, set in Init; it stays null if Init returns early,
        /// and GetFilePathByID then yields an empty string.
        /// </summary>
        private string exeFolder;
        
        /// <summary>
        /// Fills the exact-match table once, pairing each list URL with the method that produces
        /// its bytes.
        /// </summary>
        public WebViewService()
        {
            UrlFuncDictionary = new Dictionary<string, Func<Task<byte[]>>>()
            {
                { getPhotoListUrl, GetPhotoList },
                { getTransferListUrl, GetTransferList },
                { getDeleteListUrl, GetDeleteList }
            };
        }

        // 初始化Web服务
        public virtual void Init(CoreWebView2 coreWebView2)
        {
            // The body runs inside try/finally, so the leave log is written even when setup throws
            // or returns early.
            LogHelper.Debug("WebViewService", "->WebViewService, Enter Init.");
            try
            {
                // Kept first, because every later step and every event handler reaches the view
                // through this field.
                _coreWebView2 = coreWebView2;

                // 配置WebView2设置
                _coreWebView2.Settings.AreBrowserAcceleratorKeysEnabled = false;
                // Hides browser chrome and gestures so the page behaves like an embedded app
                // screen.
                _coreWebView2.Settings.IsStatusBarEnabled = false;
                _coreWebView2.Settings.IsSwipeNavigationEnabled = false;
                _coreWebView2.Settings.IsPinchZoomEnabled = false;
                _coreWebView2.Settings.IsZoomControlEnabled = false;
                // 添加自定义User-Agent标识
                _coreWebView2.Settings.UserAgent += " WindowsHyperConnect/1.0.0";

                // 注册事件处理器
                _coreWebView2.WebMessageReceived += OnWebMessageReceived;
                // Events are attached before the early return below, so a view whose executable
                // path cannot be read still has handlers but no navigation and no resource filter.
                _coreWebView2.NewWindowRequested += OnNewWindowRequested;
                _coreWebView2.NavigationStarting += OnNavigationStarting;
                _coreWebView2.NavigationCompleted += OnNavigationCompleted;
                _coreWebView2.ProcessFailed += CoreWebView2_ProcessFailed;
                _coreWebView2.Environment.BrowserProcessExited += Environment_BrowserProcessExited;
                // Registers this instance as the wrapper's UI target before any page loads, so
                // replies from the wrapper can be routed here.
                PrivoLorWebWrapper.GetInstance().SetUI(this);

                // 获取程序所在目录
                var exeFullPath = Process.GetCurrentProcess()?.MainModule?.FileName;
                // Without the executable path the web folder cannot be located, so Init stops here
                // and the view never navigates.
                if (string.IsNullOrEmpty(exeFullPath))
                {
                    LogHelper.Debug("WebViewService", $"-> Get process main module name is null");
                    return;
                }

                // Directory.GetParent returns null for a root path, so exeFolder may be null and
                // Path.Combine would then throw into the catch below.
                exeFolder = Directory.GetParent(exeFullPath)?.FullName;
                var privolorDistPath = Path.Combine(exeFolder, "privolor_dist");

                // Both branches below set the base URI, and the same query string is appended to
                // either.
                string initUri = string.Empty;
                // 设置v页面启动参数
                var language = GlobalHelper.Language;
                var dataCenter = GlobalHelper.DataCenter;
                // With Language "en" and DataCenter "1" this gives "?_locale=en&dataCenter=1".
                var param = string.Format("?_locale={0}&dataCenter={1}", language, dataCenter);

                // 本地调试地址
                if (LocalSettingsHelper.PrivolorWebDebugMark == ButtonStatus.Open)
                {
                    // The debug branch loads a development server and skips the virtual host
                    // mapping, so local web files are not served.
                    initUri = string.Format("http://windows-connect-app.example:8080" );
                    LogHelper.Debug(LogConsts.AppTag, $"WebViewService, PrivolorWebDebugMark uri {initUri}");
                }
                else
                {
                    // From here on, requests to the virtual host are read from the privolor_dist
                    // folder beside the executable.
                    _coreWebView2.SetVirtualHostNameToFolderMapping(hostName, privolorDistPath,
                    CoreWebView2HostResourceAccessKind.Allow);
                    initUri = string.Format("https://{0}/index.html", hostName);
                    LogHelper.Debug(LogConsts.AppTag, $"WebViewService, dist uri {initUri}");
                }

                initUri += param;

                // 关闭webview右键菜单和F12等调试功能
                if (LocalSettingsHelper.PrivolorWebDebugMenuMark == ButtonStatus.Close)
                {
                    // Only the Close setting turns these off; any other value keeps dev tools and
                    // context menus available.
                    _coreWebView2.Settings.AreDevToolsEnabled = false;
                    _coreWebView2.Settings.AreDefaultContextMenusEnabled = false;
                    LogHelper.Debug(LogConsts.AppTag, "WebViewService, PrivolorWebDebugMenuMark close");
                }

                // 配置资源请求拦截器
                _coreWebView2.AddWebResourceRequestedFilter(filterUrl, CoreWebView2WebResourceContext.All);
                // Filter and handler together decide which requests are intercepted; Uninit
                // removes both with the same arguments.
                _coreWebView2.WebResourceRequested += OnWebResourceRequested;

                // 导航到初始页面
                _coreWebView2?.Navigate(initUri);
            }
            catch (Exception e)
            {
                // Any exception skips every remaining step, so the view may be partly configured
                // and not navigated.
                LogHelper.Error("WebViewService", $"->WebViewService catch error:{e.Message} {e.StackTrace}");
            }
            finally
            {
                // Runs on both normal and exceptional exits.
                LogHelper.Debug("WebViewService", "->WebViewService, Leave Init.");
            }
        }

        // Web消息处理
        protected void OnWebMessageReceived(CoreWebView2 sender, CoreWebView2WebMessageReceivedEventArgs args)
        {
            // WebMessageAsJson is the message as JSON text; the page is expected to send a
            // JsQuery-shaped object.
            var messageJson = args.WebMessageAsJson;
            if (messageJson is not null)
            {
                // Case-insensitive matching lets the page send camelCase names such as "mode" and
                // "data" into the PascalCase properties.
                var ops = new System.Text.Json.JsonSerializerOptions { PropertyNameCaseInsensitive = true };
                HandleJsQuery(System.Text.Json.JsonSerializer.Deserialize<JsQuery>(messageJson, ops));
            }
        }

        // 生成HTTP响应头
        private string GenerateResponseHeaders(string contentType, int contentLength)
        {
            // Builds a newline-separated header block as CreateWebResourceResponse expects. For
            // JSON of 42 bytes it yields "Content-Length: 42\nContent-Type: application/json;
            // charset=utf-8\nCache-Control: no-cache\nAccess-Control-Allow-Origin:
            // *\nX-Resources-Server: privolor-local".
            string headers = string.Empty;
            headers += $"Content-Length: {contentLength}";

            if (contentType == "application/json")
            {
                // JSON gets no-cache so each list request goes back to the native handler instead
                // of a cached copy.
                headers += "\n" + $"Content-Type: {contentType}; " + "charset=utf-8";
                headers += "\n" + "Cache-Control: no-cache";
            }
            else if (contentType == "image/jpeg")
            {
                headers += "\n" + $"Content-Type: {contentType}";
                // JPEG responses are cached for the given max-age in seconds, so a repeated
                // thumbnail request can be served without reaching this handler.
                headers += "\n" + "Cache-Control: max-age=31535000";
            }
            // Content types other than the two above get only the length, CORS and server headers.
            headers += "\n" + "Access-Control-Allow-Origin: *";
            headers += "\n" + "X-Resources-Server: privolor-local";
            return headers;
        }

        // 事件处理
        private void OnWebResourceRequested(CoreWebView2 sender, CoreWebView2WebResourceRequestedEventArgs args)
        {
            // The three blocks below are tried in order and each returns once matched; a URL
            // matching none gets no response and WebView2 handles the request itself.
            var requestUrl = args.Request.Uri;
            try
            {
                // 处理JSON数据请求
                if (UrlFuncDictionary.ContainsKey(requestUrl))
                {
                    // Exact lookup; a URL that differs in any character falls through to the
                    // substring checks below.
                    var taskFunc = UrlFuncDictionary[requestUrl];
                    // Captured while still on the UI thread, so the response can later be assigned
                    // back on that thread.
                    var scheduler = TaskScheduler.FromCurrentSynchronizationContext();
                    // The deferral makes WebView2 wait for args.Response until Complete is called,
                    // which lets the body be produced asynchronously.
                    var deferral = args.GetDeferral();
                    // Producing the body runs on the thread pool so the UI thread is not blocked
                    // while the data is fetched.
                    _ = Task.Run(async () =>
                    {
                        try
                        {
                            var buffer = await taskFunc();
                            // Wraps the bytes read-only as the WinRT stream type that
                            // CreateWebResourceResponse needs.
                            var responseStream = new MemoryStream(buffer, false).AsRandomAccessStream();
                            // WebView2 objects belong to the UI thread, so the response is built
                            // and assigned through the captured scheduler.
                            await Task.Factory.StartNew(() =>
                            {
                                args.Response = _coreWebView2?.Environment.CreateWebResourceResponse(
                                    responseStream, 200, "OK", GenerateResponseHeaders("application/json", buffer.Length));
                            }, CancellationToken.None, TaskCreationOptions.None, scheduler);
                        }
                        catch (Exception e)
                        {
                            LogHelper.Error("WebViewService", $"->OnWebResourceRequested get json response catch error:{e.Message} {e.StackTrace}");
                            await Task.Factory.StartNew(() =>
                            {
                                // Any failure while fetching or assigning becomes a bodyless 404
                                // so the page receives an answer.
                                args.Response = _coreWebView2?.Environment.CreateWebResourceResponse(
                                       null, 404, "Not Found", "");
                            }, CancellationToken.None, TaskCreationOptions.None, scheduler);
                        }
                        finally
                        {
                            // Runs in every case, so the page's request never waits forever.
                            deferral.Complete();
                        }
                    });
                    return;
                }

                // IDecryptRecordKey加密数据返回
                if (requestUrl.Contains(decryptRecordKeyUrl))
                {
                    // The id is taken before the parameter check, so a rejected request still
                    // consumes one.
                    var reqId = Interlocked.Increment(ref _requestId);
                    var parameters = UrlHelper.ParseQueryParameters(requestUrl);
                    // Without a "params" query value no deferral is taken and no response is set.
                    if (!parameters.ContainsKey("params"))
                    {
                        LogHelper.Error("WebViewService", $"->OnWebResourceRequested url:{requestUrl} params not match");
                        return;
                    }

                    var scheduler = TaskScheduler.FromCurrentSynchronizationContext();
                    var deferral = args.GetDeferral();
                    _ = Task.Run(async () =>
                    {
                        try
                        {
                            // The raw "params" value and the per-request id are passed through to
                            // the gallery service.
                            var buffer = await DecryptRecordKey(reqId, parameters["params"]);
                            var responseStream = new MemoryStream(buffer, false).AsRandomAccessStream();
                            await Task.Factory.StartNew(() =>
                            {
                                args.Response = _coreWebView2?.Environment.CreateWebResourceResponse(
                                    responseStream, buffer.Length != 0 ? 200 : 500, "OK", GenerateResponseHeaders("application/json", buffer.Length));
                            }, CancellationToken.None, TaskCreationOptions.None, scheduler);
                        }
                        catch (Exception e)
                        {
                            LogHelper.Error("WebViewService", $"->OnWebResourceRequested decrypt key catch error:{e.Message} {e.StackTrace}");
                            await Task.Factory.StartNew(() =>
                            {
                                args.Response = _coreWebView2?.Environment.CreateWebResourceResponse(
                                       null, 404, "Not Found", "");
                            }, CancellationToken.None, TaskCreationOptions.None, scheduler);
                        }
                        finally
                        {
                            deferral.Complete();
                        }
                    });
                    return;
                }

                // 处理Thumb图片请求(Get Cloud Thumb)
                if (requestUrl.Contains(thumbnailUrl) || requestUrl.Contains(albumCoverUrl))
                {
                    // Splits the URL into a path such as "thumb" or "album/cover" and its query
                    // parameters, which choose the producer below.
                    var (path, parameters) = UrlHelper.ParseUrl(requestUrl);
                    var id = "";
                    var func = default(Func<string, Task<byte[]>>);
                    // For "thumb", size selects the producer: "large" maps to GetLargePhotoByID
                    // and "small" to GetSmallPhotoByID.
                    if (path == "thumb")
                    {
                        id = parameters["id"];
                        var size = parameters["size"];
                        if (size == "large")
                        {
                            func = GetLargePhotoByID;
                        }

                        if (size == "small")
                        {
                            func = GetSmallPhotoByID;
                        }
                    }
                    // 相册封面
                    else if (path == "album/cover")
                    {
                        // Album covers ignore size; only the id is read.
                        id = parameters["id"];
                        func = GetAlbumCover;
                    }
                    else
                    {
                        LogHelper.Debug("WebViewService", $"->OnWebResourceRequested url:{requestUrl} path not match");
                        return;
                    }

                    // Reached when size is neither "large" nor "small", for example "medium": no
                    // deferral, no response.
                    if (func == null)
                    {
                        LogHelper.Debug("WebViewService", $"->OnWebResourceRequested get function is null by url:{requestUrl}");
                        return;
                    }
                    // Same deferral-and-scheduler pattern as the JSON branches, but with JPEG
                    // headers.
                    var scheduler = TaskScheduler.FromCurrentSynchronizationContext();
                    var deferral = args.GetDeferral();
                    _ = Task.Run(async () =>
                    {
                        try
                        {
                            var buffer = await func(id);
                            var responseStream = new MemoryStream(buffer, false).AsRandomAccessStream();
                            await Task.Factory.StartNew(() =>
                            {
                                args.Response = _coreWebView2?.Environment.CreateWebResourceResponse(
                                    responseStream, buffer.Length != 0 ? 200 : 500, "OK", GenerateResponseHeaders("image/jpeg", buffer.Length));
                            }, CancellationToken.None, TaskCreationOptions.None, scheduler);
                        }
                        catch (Exception e)
                        {
                            LogHelper.Error("WebViewService", $"->OnWebResourceRequested get image from cloud by id:{id} catch error:{e.Message} {e.StackTrace}");
                            await Task.Factory.StartNew(() =>
                            {
                                args.Response = _coreWebView2?.Environment.CreateWebResourceResponse(
                                       null, 404, "Not Found", "");
                            }, CancellationToken.None, TaskCreationOptions.None, scheduler);
                        }
                        finally
                        {
                            deferral.Complete();
                        }
                    });
                }
            }
            catch (Exception e)
            {
                // Catches failures raised before a background task starts; if that happens after
                // GetDeferral, the deferral is never completed.
                LogHelper.Error("WebViewService", $"->OnWebResourceRequested catch error:{e.Message} {e.StackTrace}");
            }
        }

        /// <summary>
        /// Links that would open a new window never open one inside the app.
        /// </summary>
        private void OnNewWindowRequested(CoreWebView2 sender, CoreWebView2NewWindowRequestedEventArgs args)
        {
            // 在系统默认浏览器中打开链接
            if (Uri.TryCreate(args.Uri, UriKind.Absolute, out Uri target)
                && (target.Scheme == Uri.UriSchemeHttp || target.Scheme == Uri.UriSchemeHttps))
            {
                // Only absolute http and https URIs are handed to the shell, which opens them in
                // the default browser.
                Process.Start(new ProcessStartInfo
                {
                    FileName = target.AbsoluteUri,
                    UseShellExecute = true,
                });
            }
            // Set on every path, so other schemes and malformed URIs are dropped silently instead
            // of opening a WebView2 window.
            args.Handled = true;
        }

        private void OnNavigationStarting(CoreWebView2 sender, CoreWebView2NavigationStartingEventArgs args)
        {
            LogHelper.Debug("PrivoLor", "OnNavigationStarting");
        }

        private void OnNavigationCompleted(CoreWebView2 sender, CoreWebView2NavigationCompletedEventArgs args)
        {
            LogHelper.Info("PrivoLor", "[Test StartApp End]");
            // A failed navigation is only logged, and the splash is hidden either way so the
            // window does not stay stuck on it.
            if (!args.IsSuccess)
            {
                LogHelper.Error("WebViewService", $"navigate error:{args.WebErrorStatus}");
            }
            // Fires after every navigation, including the one started by Reload.
            App.Current.StartupWindow.HideSplash();
        }

        private void CoreWebView2_ProcessFailed(CoreWebView2 sender, CoreWebView2ProcessFailedEventArgs args)
        {
            // Maps the failure kind to a readable label for the log; kinds not listed fall to the
            // default arm with their enum name.
            var failedKind = args.ProcessFailedKind switch
            {
                CoreWebView2ProcessFailedKind.BrowserProcessExited => "浏览器进程退出",
                CoreWebView2ProcessFailedKind.RenderProcessExited => "渲染进程退出",
                CoreWebView2ProcessFailedKind.RenderProcessUnresponsive => "渲染进程无响应",
                CoreWebView2ProcessFailedKind.FrameRenderProcessExited => "渲染进程意外退出",
                CoreWebView2ProcessFailedKind.UtilityProcessExited => "实用程序意外退出",
                _ => $"其他进程意外退出:{args.ProcessFailedKind}"
            };

            // This handler only logs; it does not recreate or reload the view.
            LogHelper.Debug("PrivoLor", $"_coreWebView2_ProcessFailed,进程失败类型：{failedKind}," +
                $"失败原因：{args.Reason}, ExitCode:{args.ExitCode}");
        }

        private void Environment_BrowserProcessExited(CoreWebView2Environment sender, CoreWebView2BrowserProcessExitedEventArgs args)
        {
            LogHelper.Debug("WebViewService", $"Environment_BrowserProcessExited");
            // Failed means the browser process ended abnormally; every other kind is logged as a
            // normal exit.
            if (args.BrowserProcessExitKind == CoreWebView2BrowserProcessExitKind.Failed)
            {
                LogHelper.Debug("WebViewService", $"Webview 异常退出");
                return;
            }
            LogHelper.Debug("WebViewService", $"Webview 正常退出");
        }

        // 清理资源
        public virtual void Uninit()
        {
            // Uninit is a no-op when Init never stored a view.
            if (_coreWebView2 is null)
            {
                return;
            }

            // Detaches the handlers so events from this view no longer reach this instance.
            _coreWebView2.WebMessageReceived -= OnWebMessageReceived;
            _coreWebView2.WebResourceRequested -= OnWebResourceRequested;
            _coreWebView2.NewWindowRequested -= OnNewWindowRequested;
            _coreWebView2.NavigationStarting -= OnNavigationStarting;
            _coreWebView2.NavigationCompleted -= OnNavigationCompleted;

            // Must match the filter string and context used in Init for WebView2 to remove it.
            _coreWebView2.RemoveWebResourceRequestedFilter(filterUrl, CoreWebView2WebResourceContext.All);
        }

        // WebView2交互消息分发处理
        public void HandleJsQuery(JsQuery query)
        {
            // Request and Cancel are routed below; any other mode is ignored.
            switch (query.Mode)
            {
                case QueryMode.Request:
                    HandleJsRequest(query.Data);
                    break;
                case QueryMode.Cancel:
                    HandleJsCancel(query.Data);
                    break;
                default:
                    break;
            }
        }

        // 处理JS发入的Request请求消息
        private void HandleJsRequest(JsMessage msg)
        {
            // All three must be present, because the callback entry below needs the method name
            // and the persistent flag.
            if (msg.Request == null || msg.Persistent == null || msg.Request.Method == null)
            {
                LogHelper.Error(LogConsts.AppTag, $"HandleJsRequest, method is null Or persistent is null , id: {msg.Id}");
                return;
            }

            LogHelper.Debug(LogConsts.AppTag, $"HandleJsRequest, method: {msg.Request.Method}, persistent: {msg.Persistent.Value}, id: {msg.Id}");

            // Requests handled internally are answered there and never registered for a later
            // reply.
            if (JsRequestHandler.HandleInternalRequest(msg))
            {
                return;
            }

            // Registered before Execute so that a reply produced while Execute is still running
            // can already find this id.
            _jsCallbackManager.Add(msg.Request.Method, msg.Id, msg.Persistent.Value);

            JsPrivoLorCommonHandler.GetInstance().Execute(msg);
        }

        // 处理JS发入的Cancel请求消息
        private void HandleJsCancel(JsMessage msg)
        {
            LogHelper.Debug(LogConsts.AppTag, $"HandleJsCancel,id: {msg.Id}");
            // Removes the id so later broadcast replies for its method no longer reach it.
            _jsCallbackManager.RemoveId(msg.Id);
        }

        // 处理Web发给APP的回复,返回true表示已按方法名回复所有登记的queryId
        public bool HandleJsResponse(string method,  string response, long query_id, int error_code)
        {
            try
            {
                // 不打印包含用户id的回复
                if (method != "listenMediaChange")
                {
                    // The body is converted to UTF-16 only for the log; the reply is posted from
                    // the original response string.
                    var body = StringConverterHelper.Utf8ToUtf16(response);
                    // Bodies mentioning "userid" in any case are not logged, and listenMediaChange
                    // replies are never logged.
                    if (body.Contains("userid", StringComparison.OrdinalIgnoreCase) == false)
                    {
                        LogHelper.Debug(LogConsts.AppTag, $"HandleJsResponse, method: {method}, response: {body}, id: {query_id}");
                    }
                }

                // -1 marks a broadcast: the same payload is sent once to every id registered for
                // the method.
                if (query_id == _defaultQueryId)
                {
                    //get 函数查询返回多条数据，一条一条的回FE
                    _jsCallbackManager.GetId(method, out var ids);
                    // No registered ids means nobody is waiting, so nothing is posted and false is
                    // returned.
                    if (ids == null)
                    {
                        return false;
                    }

                    foreach (var id in ids)
                    {
                        // Each id gets its own JsResponse with Status 0 and the parsed JSON, so
                        // the page can match replies by id.
                        var rsp = new JsResponse
                        {
                            Id = id,
                            Status = 0,
                            Response = System.Text.Json.JsonSerializer.Deserialize<dynamic>(response)
                        };
                        PostJsResponse(rsp);
                    }

                    // True only on this path; a single reply falls through and returns false after
                    // posting.
                    return true;
                }

                // A specific query id gets exactly one reply; PostResponse's default id of 0 also
                // lands here.
                var singleRsp = new JsResponse
                {
                    Id = query_id,
                    Status = 0,
                    Response = System.Text.Json.JsonSerializer.Deserialize<dynamic>(response)
                };
                PostJsResponse(singleRsp);
                
            }
            catch (Exception e)
            {
                LogHelper.Error(LogConsts.AppTag, $"HandleJsResponse catch error:{e.Message} {e.StackTrace}");
            }
            return false;
        }

        // 发送消息到前端
        private void PostJsResponse(JsResponse rsp)
        {
            try
            {
                // Serialization and posting run on the UI thread at low priority, as
                // PostWebMessageAsJson requires the view's thread.
                UIDispathHelper.TryEnqueue(() =>
                {
                    string webmsg = System.Text.Json.JsonSerializer.Serialize(rsp);
                    // If the view is gone when the queued work runs, the message is dropped.
                    _coreWebView2?.PostWebMessageAsJson(webmsg);
                }, DispatcherQueuePriority.Low);
            }
            catch (Exception ex)
            {
                LogHelper.Error(LogConsts.AppTag, $"PostJsResponse:" + ex.Message + ex.StackTrace + ex.HResult);
            }
        }

        public void HandleCookiesEvent(string method, string response)
        {
        }

        /// <summary>
        /// Returns true as soon as the work is queued, before any cookie has actually been written.
        /// </summary>
        public bool SetWebViewCookies(string domain, Dictionary<string, string> cookies)
        {
            if (_coreWebView2 == null)
            {
                LogHelper.Error("WebViewService", "SetWebViewCookies: _coreWebView2 is null.");
                return false;
            }
            UIDispathHelper.TryEnqueue(() =>
            {
                var cookieMgr = _coreWebView2.CookieManager;
                foreach (var d in cookies)
                {
                    var name = d.Key;
                    var value = d.Value;
                    // Each pair becomes a cookie for the given domain with path "/";
                    // AddOrUpdateCookie replaces a cookie with the same name, domain and path.
                    var cookie = cookieMgr.CreateCookie(name, value, domain, "/");
                    {
                        cookieMgr.AddOrUpdateCookie(cookie);
                    }
                }
            }, DispatcherQueuePriority.Low);

            return true;
        }

        public void SwitchToValidatePage()
        {
            // Both page-switch methods only toggle the startup window's verification view; this
            // web view is not navigated.
            App.Current.StartupWindow.ShowDataProtectionCodeVerification(isShow: true);
        }

        public void SwitchToMainPage()
        {
            App.Current.StartupWindow.ShowDataProtectionCodeVerification(isShow: false);
        }

        // 从C#向前端发起请求
        public void SendRequest(JsMessage msg)
        {
            // Native-side requests go through the same path as messages from the page, including
            // callback registration.
            HandleJsRequest(msg);
        }

        // 重新加载WebView
        public void Reload()
        {
            LogHelper.Info(LogConsts.AppTag, "WebViewService Reload.");
            // Reloading fires OnNavigationCompleted again, which hides the splash once more.
            _coreWebView2?.Reload();
        }

        // 从C#向前端发送响应包
        public void PostResponse(string method, string response, long query_id = 0)
        {
            try
            {
                // Once the app signals exit, replies are dropped instead of being posted to a view
                // that may be closing.
                if (App.Current.ExitSignal)
                {
                    return;
                }
                // Status is always 0 here; the error code argument is fixed at 0.
                HandleJsResponse(method, response, query_id, 0);
            }
            catch (Exception ex)
            {
                LogHelper.Error(LogConsts.AppTag, "->WebViewService PostResponse catch exeption: " + ex.Message + " " + ex.StackTrace);
            }
        }

       private string GetFilePathByID(string id)
        {
            // Returns an empty string until Init has recorded the executable folder.
            if (string.IsNullOrEmpty(exeFolder))
            {
                return string.Empty;
            }
            // With exeFolder "C:\App" and id "42" this gives "C:\App\photos\42.jpg".
            return Path.Combine(exeFolder, $"photos\\{id}.jpg");
        }

        /// <summary>
        /// The gallery service is resolved on every call; when it is missing the result is zero
        /// bytes rather than an exception.
        /// </summary>
        private async Task<byte[]> GetPhotoList()
        {
            IPhotoGalleryProxyService photoGalleryProxyService = IocHelper.GetService<IPhotoGalleryProxyService>();
            string json = string.Empty;
            if (photoGalleryProxyService != null)
            {
                json = await photoGalleryProxyService.GetAllFileListAsync();
            }
            // The JSON text becomes UTF-8 bytes, matching the charset=utf-8 header sent with it.
            return System.Text.Encoding.UTF8.GetBytes(json);
        }

        private async Task<byte[]> GetTransferList()
        {
            IPhotoGalleryProxyService photoGalleryProxyService = IocHelper.GetService<IPhotoGalleryProxyService>();
            string json = string.Empty;
            if (photoGalleryProxyService != null)
            {
                json = await photoGalleryProxyService.GetTransferListAsync();
            }
            return System.Text.Encoding.UTF8.GetBytes(json);
        }

        /// <summary>
        /// Returns the recycle-bin listing served for the deleted-photo URL.
        /// </summary>
        private async Task<byte[]> GetDeleteList()
        {
            IPhotoGalleryProxyService photoGalleryProxyService = IocHelper.GetService<IPhotoGalleryProxyService>();
            string json = string.Empty;
            if (photoGalleryProxyService != null)
            {
                json = await photoGalleryProxyService.GetRecycleFileListAsync();
            }
            return System.Text.Encoding.UTF8.GetBytes(json);
        }

        private async Task<byte[]> GetLargePhotoByID(string id)
        {
            IPhotoGalleryProxyService photoGalleryProxyService = IocHelper.GetService<IPhotoGalleryProxyService>();
            string imageData = string.Empty;
            if (photoGalleryProxyService != null)
            {
                imageData = await photoGalleryProxyService.GetThumbnailDataAsync(id, true);
            }
            // ISO-8859-1 turns each char in 0 to 255 into one byte of the same value, so a string
            // that carries raw image bytes as chars becomes those bytes again.
            return System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(imageData);
        }

        /// <summary>
        /// Same as the large variant, but asks the service for the small thumbnail.
        /// </summary>
        private async Task<byte[]> GetSmallPhotoByID(string id)
        {
            IPhotoGalleryProxyService photoGalleryProxyService = IocHelper.GetService<IPhotoGalleryProxyService>();
            string imageData = string.Empty;
            if (photoGalleryProxyService != null)
            {
                imageData = await photoGalleryProxyService.GetThumbnailDataAsync(id, false);
            }
            return System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(imageData);
        }

        /// <summary>
        /// Same byte conversion as the thumbnails, fetching the album cover by id.
        /// </summary>
        private async Task<byte[]> GetAlbumCover(string id)
        {
            IPhotoGalleryProxyService photoGalleryProxyService = IocHelper.GetService<IPhotoGalleryProxyService>();
            string imageData = string.Empty;
            if (photoGalleryProxyService != null)
            {
                imageData = await photoGalleryProxyService.GetGalleryCoverDataAsync(id);
            }
            return System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(imageData);
        }

        /// <summary>
        /// The request id from OnWebResourceRequested is passed on so the service can tell
        /// concurrent decrypt calls apart.
        /// </summary>
        private async Task<byte[]> DecryptRecordKey(long requestId, string param)
        {
            IPhotoGalleryProxyService photoGalleryProxyService = IocHelper.GetService<IPhotoGalleryProxyService>();
            string json = string.Empty;
            if (photoGalleryProxyService != null)
            {
                json = await photoGalleryProxyService.DecryptRecordKeyAsync(requestId, param);
            }
            // An empty string from the service gives an empty buffer, which the caller reports as
            // status 500.
            return System.Text.Encoding.UTF8.GetBytes(json);
        }
    }
}
