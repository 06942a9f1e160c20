/*
 * Bridges requests between web content and native code through one lazily created shared instance.
 * The private constructor registers that instance with JSToNativeExecutorWrapper as its
 * native-to-JS callback, so replies come back through PostMessageToJS. Execute serializes the
 * request's params to JSON and forwards them, with the method name, to that executor.
 * PostMessageToJS routes captcha replies to IWebViewServiceTwo and all other replies to
 * IWebViewService.
 */
using PrivoLor.Helper;
using PrivoLor.Services.Interfaces;
using PrivoLor.WebView;
using PeltaTor;
using System;
using System.Linq;
using System.Text.Json;

namespace PrivoLor.WebView
{
    public class JsPrivoLorCommonHandler : NativeToJsWrapper
    {
        private static Lazy<JsPrivoLorCommonHandler> _instance = new(() =>
        {
            return new JsPrivoLorCommonHandler();
        });

        public static JsPrivoLorCommonHandler GetInstance()
        {
            return _instance.Value;
        }

        /// <summary>
        /// call from js
        /// </summary>
        /// <returns></returns>
        private JsPrivoLorCommonHandler() : base()
        {
            JSToNativeExecutorWrapper.GetInstance().AddNativeToJsCallback(this);
        }

        public bool Execute(JsMessage msg)
        {
            try
            {
                string? method = msg.Request?.Method;
                string request = System.Text.Json.JsonSerializer.Serialize(msg.Request.Params);
                JsonElement parameters = JsonDocument.Parse(request).RootElement;
                JSToNativeExecutorWrapper.GetInstance().Execute(method, request);
                return true;
            }
            catch (Exception exp)
            {
                // Any exception, including a null Request reached through msg.Request.Params or
                // JSON that fails to parse, is reported as false instead of propagating to the
                // caller.
                return false;
            }
        }

        /// <summary>
        /// call to js
        /// </summary>
        /// <param name="method"></param>
        /// <param name="response"></param>
        public void PostMessageToJS(string method, string response)
        {
            if (method == JsMethodDefine.kVerifyCaptcha || method == JsMethodDefine.kSendCaptcha)
            {
                IocHelper.GetService<IWebViewServiceTwo>()?.PostResponse(method, response, -1);
                return;
            }
            IocHelper.GetService<IWebViewService>()?.PostResponse(method, response, -1);
        }
    }
}
