using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json.Nodes;
using ContinuityAppSharedLib;
using SolleRa;

namespace ContinuityApp.WebView
{
    /// <summary>
    /// The page's device requests: the device list and the selected device, the QR code that connects a device, and
    /// the shared desktop (its state, a device's recent apps, opening one of them). The native business answers
    /// through 001's device, QR-code, recent-apps and phone services, whose messages reach the Post methods.
    /// </summary>
    internal class JsDeviceHandler
    {
        private long _registerDeviceListId = -1;
        private long _registerAppListId = -1;
        private long _registerSharedDesktopStatusId = -1;
        /// <summary>
        /// The latest device list and shared-desktop state, for a page that registers after they were reported.
        /// </summary>
        private string _deviceList;
        private string _sharedDesktopStatus;

        private static Lazy<JsDeviceHandler> _instance = new(() => new JsDeviceHandler());
        public static JsDeviceHandler GetInstance()
        {
            return _instance.Value;
        }

        /// <summary>
        /// True when the method is a device request; false otherwise, or when handling it threw (for example a
        /// missing "device_id").
        /// </summary>
        public bool Execute(JsMessage msg)
        {
            try
            {
                var method = msg.Request?.Method;
                switch (method)
                {
                    case JsMethodDefine.kRegisterDeviceList:
                        _registerDeviceListId = msg.Id;
                        if (_deviceList != null)
                        {
                            PostDeviceListResponse(_deviceList);
                        }
                        return true;
                    case JsMethodDefine.kSwitchDevice:
                        // The new selection comes back as a new device list.
                        ConnectionClrWrapper.GetInstance().HandleUpdateSelectDevice(JsRequestHandler.GetParams(msg).GetProperty("device_id").GetString());
                        JsRequestHandler.PostResponse(method, "", msg.Id);
                        return true;
                    case JsMethodDefine.kGetQrCode:
                        // The query id is the QR request id, so the result comes back under it.
                        QrCodeConnectBusinessClrWrapper.GetInstance().HandleGetQrCode((int)msg.Id);
                        return true;
                    case JsMethodDefine.kRegisterQrCodeResult:
                        QrCodeConnectBusinessClrWrapper.GetInstance().HandleRegisterQrCodeResult((int)msg.Id);
                        return true;
                    case JsMethodDefine.kGetAppList:
                        // The device's apps come back on the recent-app-list listener.
                        RecentAppsBusinessCLRWrapper.GetInstance().HandleSetDevice(JsRequestHandler.GetParams(msg).GetProperty("device_id").GetString());
                        JsRequestHandler.PostResponse(method, "", msg.Id);
                        return true;
                    case JsMethodDefine.kRegisterAppList:
                        _registerAppListId = msg.Id;
                        return true;
                    case JsMethodDefine.kRegisterSharedDesktopStatus:
                        _registerSharedDesktopStatusId = msg.Id;
                        if (_sharedDesktopStatus != null)
                        {
                            PostRegisterSharedDesktopStatusResponse(_sharedDesktopStatus);
                        }
                        return true;
                    case JsMethodDefine.kOpenApp:
                        {
                            var paras = JsRequestHandler.GetParams(msg);
                            bool opened = CLRDesktopManagerWrapper.GetInstance().HandleOpenApp(paras.GetProperty("device_id").GetString(), paras.GetProperty("app_id").GetString());
                            JsRequestHandler.PostResponse(method, "", msg.Id, opened ? 0 : 1);
                            return true;
                        }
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

        public void PostDeviceListResponse(string param)
        {
            _deviceList = param;
            if (_registerDeviceListId == -1) return;
            JsRequestHandler.PostResponse(JsMethodDefine.kRegisterDeviceList, param, _registerDeviceListId);
        }

        public void PostApplistResponse(string param)
        {
            if (_registerAppListId == -1) return;
            JsRequestHandler.PostResponse(JsMethodDefine.kRegisterAppList, param, _registerAppListId);
        }

        /// <summary>
        /// id is the QR request id, which is the page's query id.
        /// </summary>
        public void PostGetQrCodeResponse(string param, int code, int id)
        {
            JsRequestHandler.PostResponse(JsMethodDefine.kGetQrCode, param, id, code);
        }

        public void PostRegisterQrCodeResultResponse(int code, int id)
        {
            JsRequestHandler.PostResponse(JsMethodDefine.kRegisterQrCodeResult, "", id, code);
        }

        public void PostRegisterSharedDesktopStatusResponse(string param)
        {
            _sharedDesktopStatus = param;
            if (_registerSharedDesktopStatusId == -1) return;
            JsRequestHandler.PostResponse(JsMethodDefine.kRegisterSharedDesktopStatus, param, _registerSharedDesktopStatusId);
        }
    }
}
