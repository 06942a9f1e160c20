using System.Text.Json;
using System.Text.Json.Nodes;
using ContinuityApp.Services.Instances;
using ContinuityApp.WebView.Setting;
using ContinuityApp.WebView.Setting.Setting;
using ContinuityAppSharedLib;
using Microsoft.Extensions.DependencyInjection;

namespace ContinuityApp.WebView
{
    internal class JsRequestHandler
    {
        /// <summary>
        /// Window commands are handled first, then JsWindowRequest, then the handler that owns the method. False
        /// means none handled it, and the request is parked until a response for its method comes.
        /// </summary>
        public static bool HandleInternalRequest(JsMessage msg)
        {
            string? method = msg.Request?.Method;

            if (HandleWindowRequest(method))
            {
                return true;
            }

            if (JsWindowRequest.GetInstance().Execute(msg))
            {
                return true;
            }

            // The page hands over the signed-in user's cookies, which the online-service page needs.
            if (method == JsMethodDefine.kSetLoginCookie || method == JsMethodDefine.kDeleteLoginCookie)
            {
                App.Current.Services.GetService<IWebViewService>()?.HandleCookiesEvent(method, JsonSerializer.Serialize(msg.Request.Params));
                return true;
            }

            return JsAccountRequest.GetInstance().Execute(msg)
                || JsDeviceHandler.GetInstance().Execute(msg)
                || JsSmartShareHandler.GetInstance().Execute(msg)
                || JsFeedbackHandler.GetInstance().Execute(msg)
                || JsPrivoLorHandler.GetInstance().Execute(msg)
                || JsSetCommon.GetInstance().Execute(msg)
                || JsSetPageManage.GetInstance().Execute(msg)
                || JsSetPrivacy.GetInstance().Execute(msg);
        }

        /// <summary>
        /// The request's params as one JSON element (an empty object when it has none).
        /// </summary>
        internal static JsonElement GetParams(JsMessage msg)
        {
            return JsonDocument.Parse(JsonSerializer.Serialize(msg.Request.Params ?? new())).RootElement;
        }

        /// <summary>
        /// Answers the page under the method and query id: the code and the data (JSON object text; empty means
        /// none) in a JsResponseContext with an empty message.
        /// </summary>
        internal static void PostResponse(string method, string data, long query_id, int code = 0)
        {
            var response = new JsResponseContext()
            {
                Code = code,
                Data = string.IsNullOrWhiteSpace(data) ? null : JsonNode.Parse(data)?.AsObject(),
                Message = ""
            };
            WebViewService.PostResponse(method, JsonSerializer.Serialize(response), query_id);
        }

        private static bool HandleWindowRequest(string? method)
        {
            switch (method)
            {
                case JsMethodDefine.kWindowEventMinimize:
                    {
                        if (App.Current.StartupWindow != null)
                        {
                            Win32Helper.ShowWindowMinimize(App.Current.StartupWindow);
                        }

                        return true;
                    }
                // Close only hides the window: the app keeps running in the tray.
                case JsMethodDefine.kWindowEventClose:
                    {
                        App.Current?.StartupWindow?.AppWindow.Hide();
                        return true;
                    }
                default:
                    return false;
            }
        }
    }
}
