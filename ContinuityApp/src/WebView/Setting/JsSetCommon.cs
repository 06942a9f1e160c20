/*
 * Routes the page's general-settings requests inside JsRequestHandler's chain. Set methods store
 * the page's btn_switch in LocalSettingsHelper and answer with the value read back, and get
 * methods answer that value alone. Register methods only record query ids for later pushes. MiDrop
 * changes pass only when they carry the control centre's query id, and their params go unchanged
 * to the registered listener. Any exception, such as a missing "btn_switch", is logged and returns
 * false, so the request counts as unhandled.
 */
using System;
using System.Reflection;
using System.Text.Json;
using ContinuityApp.Helper;
using ContinuityAppSharedLib;

namespace ContinuityApp.WebView.Setting.Setting
{
    /// <summary>
    /// The settings the page keeps through the app: what a double click on the tray icon does and whether exiting
    /// asks first (both stored by LocalSettingsHelper), with their listeners; the listener for the function key;
    /// and the MiDrop switch, which the control centre changes and the settings page shows.
    /// </summary>
    public class JsSetCommon
    {
        /// <summary>
        /// -1 means no listener. A later register call replaces the id, so only the newest
        /// registration receives pushes.
        /// </summary>
        private long _registerExitWarnBtnQueryId = -1;
        private long _registerFunctionKeyChangedQueryId = -1;
        private long _registerMiDropStatusChangeQueryId = -1;

        private static Lazy<JsSetCommon> _instance = new(() => new JsSetCommon());
        public static JsSetCommon GetInstance()
        {
            return _instance.Value;
        }

        /// <summary>
        /// Lets code outside this class push to the exit-warning listener. Callers must check for
        /// -1 first.
        /// </summary>
        public long GetRegisterExitWarnBtnQueryId()
        {
            return _registerExitWarnBtnQueryId;
        }

        public bool Execute(JsMessage msg)
        {
            try
            {
                var method = msg.Request?.Method;
                switch (method)
                {
                    case JsMethodDefine.kSetDoubleClickTrayBtn:
                        // The answer compares the stored value with ButtonStatus.Open. A stored
                        // value of 2, for example, is reported as Close.
                        LocalSettingsHelper.DoubleClickActiveWindow = GetBtnSwitch(msg);
                        JsSetPageManage.PostButtonStatusResponse(method, LocalSettingsHelper.DoubleClickActiveWindow == ButtonStatus.Open, msg.Id);
                        return true;
                    case JsMethodDefine.kGetDoubleClickTrayBtn:
                        JsSetPageManage.PostButtonStatusResponse(method, LocalSettingsHelper.DoubleClickActiveWindow == ButtonStatus.Open, msg.Id);
                        return true;
                    case JsMethodDefine.kSetExitWarnBtn:
                        LocalSettingsHelper.ExitApplicationNoticeWindow = GetBtnSwitch(msg);
                        JsSetPageManage.PostButtonStatusResponse(method, LocalSettingsHelper.ExitApplicationNoticeWindow == ButtonStatus.Open, msg.Id);
                        return true;
                    case JsMethodDefine.kGetExitWarnBtn:
                        JsSetPageManage.PostButtonStatusResponse(method, LocalSettingsHelper.ExitApplicationNoticeWindow == ButtonStatus.Open, msg.Id);
                        return true;
                    case JsMethodDefine.kRegisterExitWarnBtn:
                        _registerExitWarnBtnQueryId = msg.Id;
                        return true;
                    case JsMethodDefine.kRegisterFunctionKeyChanged:
                        _registerFunctionKeyChangedQueryId = msg.Id;
                        return true;
                    case JsMethodDefine.kRegisterMiDropStatusChange:
                        _registerMiDropStatusChangeQueryId = msg.Id;
                        return true;
                    // Both MiDrop methods share one path, and only their query id decides whether
                    // they are handled here.
                    case JsMethodDefine.kSetMiDropStatus:
                    case JsMethodDefine.kSetMiDropControlCenterStatus:
                        // Only the control centre's switch (its PC-side request) is passed on to the settings page.
                        if (msg.Id != ControlCenterMethodDefine.PcControlQueryId)
                        {
                            // Returning false lets the later handlers in JsRequestHandler's chain
                            // try the request.
                            return false;
                        }
                        // The change is not kept when no listener is registered, so a page that
                        // registers later never sees it.
                        if (_registerMiDropStatusChangeQueryId != -1)
                        {
                            JsRequestHandler.PostResponse(JsMethodDefine.kRegisterMiDropStatusChange, JsonSerializer.Serialize(msg.Request.Params), _registerMiDropStatusChangeQueryId);
                        }
                        return true;
                    default:
                        return false;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Warn(nameof(JsSetCommon), $"-->{MethodBase.GetCurrentMethod().Name}, exception: {ex.Message}");
                return false;
            }
        }

        private static int GetBtnSwitch(JsMessage msg)
        {
            // A missing key or a non-integer value throws here, and Execute catches it.
            return JsRequestHandler.GetParams(msg).GetProperty("btn_switch").GetInt32();
        }

        /// <summary>
        /// The function key is back to its default (--resume_default_function_key): the page's listener is told.
        /// </summary>
        public void ResumeDefaultFunctionKey()
        {
            // With no listener registered, the reset is not reported. Otherwise the listener
            // receives btn_switch Open.
            if (_registerFunctionKeyChangedQueryId == -1) return;
            JsSetPageManage.PostButtonStatusResponse(JsMethodDefine.kRegisterFunctionKeyChanged, true, _registerFunctionKeyChangedQueryId);
        }
    }
}
