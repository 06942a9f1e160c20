/*
 * Receives CommonBusinessMessage instances sent on the default weak-reference messenger under the
 * CommonBusinessMessage.MessageToke token, and turns each business type into one host action. The
 * actions are showing a tip window, posting a result to the web page through a JS handler
 * singleton, opening the settings page, or forwarding a PC control request. Construction registers
 * the instance, so one must exist before senders publish. It must also stay referenced, because
 * the messenger holds recipients weakly. Message fields are passed on unchanged, and which of
 * Param, Code and Id a case reads depends on its type.
 */
using CommunityToolkit.Mvvm.Messaging;
using ContinuityAppControlCenter.EventMessage;
using ContinuityApp.WebView;
using ContinuityApp.Services.Instances;
using ContinuityApp.WebView.Setting;

namespace ContinuityApp.Helper
{
    /// <summary>
    /// Receive handles one message at a time on the thread that sent it. A business type with no
    /// case below is ignored without any log.
    /// </summary>
    public class CommonBusinessRecipient : IRecipient<CommonBusinessMessage>
    {
        public CommonBusinessRecipient()
        {
            // Because registration uses the token, only messages sent with the same token arrive
            // here. A second instance of this class would register separately and act on each
            // message again.
            WeakReferenceMessenger.Default.Register<CommonBusinessMessage, string>(this, CommonBusinessMessage.MessageToke);
        }
        public void Receive(CommonBusinessMessage message)
        {
            switch (message.CurBusinessType)
            {
                case CommonBusinessMessage.BusinessType.PopUpInstallConflictTip:
                    {
                        InstallConfictTipService.GetInstance().ShowInstallConfictTipWindows();
                        break;
                    }
                case CommonBusinessMessage.BusinessType.PopWhiteUserTip:
                    {
                        InstallConfictTipService.GetInstance().ShowWhiteUserTipWindows();
                        break;
                    }
                case CommonBusinessMessage.BusinessType.OnAccountLoginEvent:
                    {
                        // A login event answers three web queries, login, logout and
                        // login-changed, in that order, all with the same Param payload.
                        JsAccountRequest.GetInstance().PostRequestLoginResponse(message.Param);
                        JsAccountRequest.GetInstance().PostRequestLogoutResponse(message.Param);
                        JsAccountRequest.GetInstance().PostLoginChangedResponse(message.Param);
                        break;
                    }
                case CommonBusinessMessage.BusinessType.PostDeviceListToWeb:
                    {
                        // The device list, app list, network, feedback and share-status cases each
                        // forward Param alone to one handler method.
                        JsDeviceHandler.GetInstance().PostDeviceListResponse(message.Param);
                        break;
                    }
                case CommonBusinessMessage.BusinessType.PostAppListToWeb:
                    {
                        JsDeviceHandler.GetInstance().PostApplistResponse(message.Param);
                        break;
                    }
                case CommonBusinessMessage.BusinessType.OnNetworkChangeEvent:
                    {
                        JsSmartShareHandler.GetInstance().PostNetworkChangeResponse(message.Param);
                        break;
                    }
                case CommonBusinessMessage.BusinessType.PostGenerateQrCodeResultToWeb:
                    {
                        // Generating a QR code sends the payload with its result code and request
                        // id. The scan case below has no payload and reports only Code and Id.
                        JsDeviceHandler.GetInstance().PostGetQrCodeResponse(message.Param, message.Code, message.Id);
                        break;
                    }
                case CommonBusinessMessage.BusinessType.PostScanQrCodeResultToWeb:
                    {
                        JsDeviceHandler.GetInstance().PostRegisterQrCodeResultResponse(message.Code, message.Id);
                        break;
                    }
                case CommonBusinessMessage.BusinessType.PostFeedbackTypeListToWeb:
                    {
                        JsFeedbackHandler.GetInstance().PostFeedbackTypeListResponse(message.Param);
                        break;
                    }
                case CommonBusinessMessage.BusinessType.PostFeedbackAddResultToWeb:
                    {
                        JsFeedbackHandler.GetInstance().PostAddFeedbackResultResponse(message.Param);
                        break;
                    }
                case CommonBusinessMessage.BusinessType.postFeedbackUploadToFdsResultToWeb:
                    {
                        JsFeedbackHandler.GetInstance().PostUploadFdsUrlResponse(message.Param);
                        break;
                    }
                case CommonBusinessMessage.BusinessType.PostSmartShareStatusToWeb:
                    {
                        JsDeviceHandler.GetInstance().PostRegisterSharedDesktopStatusResponse(message.Param);
                        break;
                    }
                case CommonBusinessMessage.BusinessType.PostOPenPrivoLorAppToWeb:
                    {
                        // The JsPrivoLorHandler cases all pass Code with Param and never an Id.
                        JsPrivoLorHandler.GetInstance().PostRegisterOPenPrivoLorAppResponse(message.Param, message.Code);
                        break;
                    }
                case CommonBusinessMessage.BusinessType.PostCloudAccountToWeb:
                    {
                        JsPrivoLorHandler.GetInstance().PostRegisterGetAccountInfoResponse(message.Param, message.Code);
                        break;
                    }
                case CommonBusinessMessage.BusinessType.PostCloudSpaceSizeToWeb:
                    {
                        JsPrivoLorHandler.GetInstance().PostRegisterGetCloudSPaceResponse(message.Param, message.Code);
                        break;
                    }
                case CommonBusinessMessage.BusinessType.PostCloudGetDownloadPathToWeb:
                    {
                        JsPrivoLorHandler.GetInstance().PostRegisterGetCloudDoadPathResponse(message.Param, message.Code);
                        break;
                    }
                case CommonBusinessMessage.BusinessType.PostCloudSetDownloadPathToWeb:
                    {
                        JsPrivoLorHandler.GetInstance().PostRegisterSetCloudDoadPathResponse(message.Param, message.Code);
                        break;
                    }
                case CommonBusinessMessage.BusinessType.PostOPenBrowserToWeb:
                    {
                        JsPrivoLorHandler.GetInstance().PostRegisterOPenBrowserResponse(message.Param, message.Code);
                        break;
                    }
                case CommonBusinessMessage.BusinessType.OpenClientSettingPage:
                    {
                        // The control centre's settings button: the main window opens on its settings page, as the
                        // tray's "settings" opens it (without consent the privacy statement shows instead).
                        bool isAgreePrivacy = PrivacyService.GetInstance().IsAgreePrivacy();
                        // The window is shown before the settings request is posted, and the post
                        // is skipped without consent. StartupWindow may be null, in which case
                        // nothing is shown but the post still goes out when consent is given.
                        App.Current.StartupWindow?.ShowActivated(true, isAgreePrivacy);
                        if (isAgreePrivacy)
                        {
                            // The body is an empty JSON object, and the id is the fixed one
                            // JsMethodDefine pairs with kRegisterOpenSetPage.
                            JsRequestHandler.PostResponse(JsMethodDefine.kRegisterOpenSetPage, "{}", JsMethodDefine.RegisterOpenSetPageId);
                        }
                        break;
                    }
                case CommonBusinessMessage.BusinessType.MiDropWindowBusiness:
                    {
                        // A share window has closed. The host keeps nothing of it, so it is only
                        // logged.
                        LogHelper.Debug(LogConsts.AppTag, "Receive, MiDrop window closed");
                        break;
                    }
                case CommonBusinessMessage.BusinessType.MiDropStatusBussiness:
                    {
                        // The control centre switched MiDrop: its PC-side request (a JsPcControlMessage) goes into
                        // the bridge, and the settings page hears of it.
                        MainHelper.GetInstance().SendPcControlRequest(message.Param);
                        break;
                    }
            }
        }
    }
}
