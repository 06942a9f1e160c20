/*
 * Routes PrivoLor requests from the web view to the native settings wrapper and carries the
 * replies back. Execute matches the request method name, stores the message id in a field kept for
 * that kind of request and starts the native call. When the native side answers, the matching
 * PostRegister method wraps the result code and JSON text into a JsResponseContext. It then posts
 * that through WebViewService under the same method name and stored id. Those stored ids are the
 * only state the two halves share, so a reply can only be routed after a request of its kind has
 * been recorded.
 */
using SolleRa;
using System;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using ContinuityApp.Services.Instances;
using ContinuityAppSharedLib;

namespace ContinuityApp.WebView
{
    internal class JsPrivoLorHandler
    {
        /// <summary>
        /// Each of these fields holds the message id of the latest request of one kind. -1 means
        /// none has been received yet, and the matching callback then does nothing. A new request
        /// overwrites the id, and posting a reply does not reset it, so every later reply of that
        /// kind goes out under the most recent id.
        /// </summary>
        private long _registerGetCloudDoadPathStatusId = -1;
        private long _registerSetCloudDoadPathStatusId = -1;
        private long _registerOpenBrowserStatusId = -1;
        private long _registerGetAccountInfoStatusId = -1;
        private long _registerOPenCloudAppStatusId = -1;
        private long _registerGetUserInfoStatusId= -1;
        /// <summary>
        /// Lazy uses its default thread-safe mode here, so the constructor runs once even if the
        /// first GetInstance calls come from several threads.
        /// </summary>
        private static Lazy<JsPrivoLorHandler> _instance = new(() => new JsPrivoLorHandler());
        public static JsPrivoLorHandler GetInstance()
        {
            return _instance.Value;
        }

        /// <summary>
        /// Returns true when the method name is known and its native call was started. Returns
        /// false for an unknown name, for a null Request (method is then null and matches nothing),
        /// or when anything inside throws.
        /// </summary>
        public bool Execute(JsMessage msg)
        {
            try
            {
                 var method = msg.Request?.Method;
                 var msgId = msg.Id;
            if (method == "get_privolor_gallery_download_path")
            {
                // The id is stored before the native call, so a reply delivered during that call
                // still finds it.
                _registerGetCloudDoadPathStatusId = msgId;
                    PrivoLorSettingsCLRWrapper.GetInstance().GetDownloadPath();

                return true;
            }

            if (method == "set_privolor_gallery_download_path")
            {
                _registerSetCloudDoadPathStatusId = msgId;
                    PrivoLorSettingsCLRWrapper.GetInstance().SelectDownloadPath();

                return true;
            }
            if (method == "get_privolor_user_info")
            {
                // Sends a space-size query but records the user-info id. The reply comes back
                // through PostRegisterGetCloudSPaceResponse under "get_privolor_user_info".
                _registerGetUserInfoStatusId = msgId;
                    PrivoLorSettingsCLRWrapper.GetInstance().GetCloudSpaceSize();

                return true;
            }

            if (method == "open_privolor_app")
            {
                _registerOPenCloudAppStatusId = msgId;
                    PrivoLorSettingsCLRWrapper.GetInstance().OpenPrivoLorApp();

                return true;
            }
            if(method== "open_browser")
            {
                _registerOpenBrowserStatusId = msgId;
                // The params are serialized and re-parsed so they can be read as a JsonElement
                // whatever type they hold. A missing "url" or "privolor_login" throws
                // KeyNotFoundException. A non-boolean "privolor_login" throws
                // InvalidOperationException. Both are caught below and return false.
                var jsonStr = JsonSerializer.Serialize(msg.Request.Params);
                var jsonDoc = JsonDocument.Parse(jsonStr);
                var root = jsonDoc.RootElement;
                // ToString on a JsonElement gives the plain value for a JSON string and the raw
                // JSON text for a number or other kind, so a non-string url is passed on as text.
                var url = root.GetProperty("url").ToString();
                var privolorLogin= root.GetProperty("privolor_login").GetBoolean();

                    PrivoLorSettingsCLRWrapper.GetInstance().OpenBrowerClientCenter(url, privolorLogin);
                return true;
            }

            if (method == "getAccountInfo")
            {
                    _registerGetAccountInfoStatusId = msgId;


                    PrivoLorSettingsCLRWrapper
                        .GetInstance()
                        .GetAccountInfo();

                return true;
            }
            return false;
            }
            catch(Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Callback from the native component for "get_privolor_gallery_download_path". It wraps the
        /// result code and JSON payload into a JsResponseContext with an empty Message.
        /// </summary>
        public void PostRegisterGetCloudDoadPathResponse(string data, int result_code)
        {
            // Drops the reply when no request of this kind has been recorded.
            if (_registerGetCloudDoadPathStatusId == -1) return;

            LogHelper.Debug(this.GetType().Name, "-->" + MethodBase.GetCurrentMethod().Name + ", data: " + data);

            JsResponseContext response = new()
            {
                Code = result_code,
                Data = string.IsNullOrWhiteSpace(data) ? null : JsonNode.Parse(data)?.AsObject(),
                Message = ""
            };

            var responseStr = JsonSerializer.Serialize(response);

            // The method name posted here must equal the request's method string, since the reply
            // is paired by name and id.
            WebViewService.PostResponse("get_privolor_gallery_download_path", responseStr!, _registerGetCloudDoadPathStatusId);
        }

        public void PostRegisterSetCloudDoadPathResponse(string data, int result_code)
        {
            // Same early return as the getter. The data here is whatever path the native picker
            // reports for the chosen folder.
            if (_registerSetCloudDoadPathStatusId == -1) return;


            LogHelper.Debug(this.GetType().Name, "-->" + MethodBase.GetCurrentMethod().Name + ", data: " + data);

            JsResponseContext response = new()
            {
                Code = result_code,
                Data = string.IsNullOrWhiteSpace(data) ? null : JsonNode.Parse(data)?.AsObject(),
                Message = ""
            };

            var responseStr = JsonSerializer.Serialize(response);



            WebViewService.PostResponse("set_privolor_gallery_download_path", responseStr!, _registerSetCloudDoadPathStatusId);
        }
        /// <summary>
        /// Answers the request sent as "get_privolor_user_info", so it reads the user-info id
        /// rather than a space-size id.
        /// </summary>
        public void PostRegisterGetCloudSPaceResponse(string data,int result_code)
        {
            if (_registerGetUserInfoStatusId == -1) return;

            LogHelper.Debug(this.GetType().Name, "-->" + MethodBase.GetCurrentMethod().Name + ", data: " + data);

            JsResponseContext response = new()
            {
                Code = result_code,
                Data = string.IsNullOrWhiteSpace(data) ? null : JsonNode.Parse(data)?.AsObject(),
                Message = ""
            };

            var responseStr = JsonSerializer.Serialize(response);

             
            WebViewService.PostResponse("get_privolor_user_info", responseStr!, _registerGetUserInfoStatusId);
        }
        public void PostRegisterOPenBrowserResponse(string data,int result_code)
        {
            // The reply is keyed to the id saved before the url and login flag were read. A failed
            // parse in Execute still leaves that id set, so a later callback can post under it.
            if (_registerOpenBrowserStatusId == -1) return;

            LogHelper.Debug(this.GetType().Name, "-->" + MethodBase.GetCurrentMethod().Name + ", data: " + data);

            JsResponseContext response = new()
            {
                Code = result_code,
                Data = string.IsNullOrWhiteSpace(data) ? null : JsonNode.Parse(data)?.AsObject(),
                Message = ""
            };

            var responseStr = JsonSerializer.Serialize(response);

            WebViewService.PostResponse("open_browser", responseStr!, _registerOpenBrowserStatusId);
        }
        public void PostRegisterOPenPrivoLorAppResponse(string data, int result_code)
        {
            // Follows the same pattern as the other callbacks, with its own id and method name.
            if (_registerOPenCloudAppStatusId == -1) return;

            LogHelper.Debug(this.GetType().Name, "-->" + MethodBase.GetCurrentMethod().Name + ", data: " + data);


            JsResponseContext response = new()
            {
                Code = result_code,
                Data = string.IsNullOrWhiteSpace(data) ? null : JsonNode.Parse(data)?.AsObject(),
                Message = ""
            };

            var responseStr = JsonSerializer.Serialize(response);

            WebViewService.PostResponse("open_privolor_app", responseStr!, _registerOPenCloudAppStatusId);
        }
            
        public void PostRegisterGetAccountInfoResponse(string data, int result_code)
        {
            if (_registerGetAccountInfoStatusId == -1) return;

            // Logs only the character count, via LINQ Count over the string, instead of the
            // account payload itself.
            LogHelper.Debug(this.GetType().Name, $"-->{MethodBase.GetCurrentMethod().Name}, data size: {data.Count()}");

            JsResponseContext response = new()
            {
                Code = result_code,
                Data =  string.IsNullOrWhiteSpace(data) ? null : JsonNode.Parse(data)?.AsObject(),
                Message = ""
            };

            var responseStr = JsonSerializer.Serialize(response);

            // This name is camel-case, unlike the others, and matches the "getAccountInfo" string
            // tested in Execute.
            WebViewService.PostResponse("getAccountInfo", responseStr!, _registerGetAccountInfoStatusId);
        }
    }
}
