/*
 * Answers the page's network requests. A status query is answered at once from
 * NetworkInterface.GetIsNetworkAvailable under that request's own id. A change registration only
 * stores its id, so PostNetworkChangeResponse can push later updates under it. Unknown methods and
 * exceptions return false.
 */
using System;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Text.Json.Nodes;
using ContinuityAppSharedLib;

namespace ContinuityApp.WebView
{
    /// <summary>
    /// The page's network requests: the current status, and the listener that 001's common service feeds on each
    /// change (OnNetworkChangeEvent). Both answer {"status": 1 or 0}.
    /// </summary>
    internal class JsSmartShareHandler
    {
        /// <summary>
        /// -1 until the page registers, and a later registration replaces the earlier id.
        /// </summary>
        private long _registerNetworkChangeId = -1;

        private static Lazy<JsSmartShareHandler> _instance = new(() => new JsSmartShareHandler());
        public static JsSmartShareHandler GetInstance()
        {
            return _instance.Value;
        }

        public bool Execute(JsMessage msg)
        {
            try
            {
                switch (msg.Request?.Method)
                {
                    case JsMethodDefine.kRegisterNetworkChange:
                        _registerNetworkChangeId = msg.Id;
                        return true;
                    case JsMethodDefine.kGetNetworkStatus:
                        // 1 when a network is available and 0 otherwise; this id is not stored,
                        // because the answer goes out immediately.
                        var data = new JsonObject { ["status"] = NetworkInterface.GetIsNetworkAvailable() ? 1 : 0 };
                        JsRequestHandler.PostResponse(JsMethodDefine.kGetNetworkStatus, data.ToJsonString(), msg.Id);
                        return true;
                    default:
                        return false;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Warn(GetType().Name, $"-->{MethodBase.GetCurrentMethod().Name}, exception: {ex.Message}");
                return false;
            }
        }

        public void PostNetworkChangeResponse(string param)
        {
            // Change notifications that arrive before any registration are dropped.
            if (_registerNetworkChangeId == -1) return;
            JsRequestHandler.PostResponse(JsMethodDefine.kRegisterNetworkChange, param, _registerNetworkChangeId);
        }
    }
}
