using System;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using ContinuityApp.Services.Instances;
using ContinuityApp.ViewModels;
using ContinuityAppSharedLib;

namespace ContinuityApp.WebView.Setting
{
    /// <summary>
    /// The settings page's own requests: the listener that opens it (the tray's "settings"), the update check and
    /// the listener for the app's update state; and the switch answers every settings request gives.
    /// </summary>
    public class JsSetPageManage
    {
        private static Lazy<JsSetPageManage> _instance = new(() => new JsSetPageManage());
        public static JsSetPageManage GetInstance()
        {
            return _instance.Value;
        }

        public bool Execute(JsMessage msg)
        {
            try
            {
                switch (msg.Request?.Method)
                {
                    case JsMethodDefine.kRegisterOpenSetPage:
                        JsMethodDefine.RegisterOpenSetPageId = msg.Id;
                        return true;
                    case JsMethodDefine.kCkeckUpdateState:
                        // Answered by OTAViewModel once the update server has answered.
                        OTAViewModel.GetInstance()._queryId = msg.Id;
                        OTAService.GetInstance().ManualCheckUpdate();
                        return true;
                    case JsMethodDefine.kRegisterAppUpdateStatusChange:
                        OTAViewModel.GetInstance()._queryIdForAppStatusChange = msg.Id;
                        // An update offered before the page registered is reported at once.
                        if (OTAService.GetInstance().IsHasUpdata)
                        {
                            OTAViewModel.GetInstance().PostAutoInstallUpdateAndStartUpCheckUpdateResponse(1);
                        }
                        return true;
                    default:
                        return false;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Warn(nameof(JsSetPageManage), $"-->{MethodBase.GetCurrentMethod().Name}, exception: {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// Answers a switch: code 0 with btn_switch ButtonStatus.Open (1) for true and ButtonStatus.Close (0) for
        /// false, under the given method and query id.
        /// </summary>
        public static void PostButtonStatusResponse(string method, bool status, long query_id)
        {
            var data = new JsonObject();
            if (status)
            {
                LogHelper.Debug(LogConsts.AppTag, "SetPageManage, method:" + method + ", btn_switch: ButtonStatus.Open");
                data["btn_switch"] = ButtonStatus.Open;
            }
            else
            {
                LogHelper.Debug(LogConsts.AppTag, "SetPageManage, method:" + method + ", btn_switch: ButtonStatus.Close");
                data["btn_switch"] = ButtonStatus.Close;
            }

            var response = new JsResponseContext()
            {
                Code = 0,
                Data = data,
                Message = "",
            };
            WebViewService.PostResponse(method, JsonSerializer.Serialize(response), query_id);
        }
    }
}
