/*
 * Defines a request message for the CommunityToolkit messenger whose asynchronous reply is a
 * Business result. The sender fills in the business type, text parameter, code and id before
 * sending.
 */
using ContinuityAppControlCenter.Helper;

namespace ContinuityAppControlCenter.EventMessage
{
    public class CommonBusinessMessage : CommunityToolkit.Mvvm.Messaging.Messages.AsyncRequestMessage<Business>
    {
        /// <summary>
        /// Static and not readonly, so an assignment anywhere changes this value for every user of
        /// the class.
        /// </summary>
        public static string MessageToke = "CommonBusinessMessage";

        /// <summary>
        /// The numbers are explicit. A value stored or passed as an int keeps its meaning only
        /// while existing members keep their numbers, so new members belong at the end.
        /// </summary>
        public enum BusinessType
        {
            OpenClientWindow = 0,
            OpenClientSettingPage = 1,
            MiDropWindowBusiness = 2,
            HandleMeetingAssistantService = 3,
            OpenClientSystemOptimization = 4,
            NotifyScreenArrangementOption = 5,
            NotifyWebBusiness = 6,
            ExitPcManager = 7,
            ContinueRunPcManager = 8,
            MiDropStatusBussiness = 9,
            PopUpInstallConflictTip = 10,
            PopWhiteUserTip = 11,
            PostAppListToWeb = 12,
            PostDeviceListToWeb = 13,
            PostSmartShareStatusToWeb = 14,
            OnAccountLoginEvent = 15,
            OnNetworkChangeEvent = 16,
            PostGenerateQrCodeResultToWeb = 17,
            PostScanQrCodeResultToWeb = 18,
            PostFeedbackTypeListToWeb = 19,
            PostFeedbackAddResultToWeb = 20,
            postFeedbackUploadToFdsResultToWeb = 21,
            PostOPenPrivoLorAppToWeb = 22,
            PostCloudSpaceSizeToWeb = 23,
            PostCloudGetDownloadPathToWeb = 24,
            PostCloudSetDownloadPathToWeb = 25,
            PostOPenBrowserToWeb = 26,
            PostCloudAccountToWeb = 27,
        }

        /// <summary>
        /// Names which of the BusinessType operations this request concerns.
        /// </summary>
        public BusinessType CurBusinessType
        {
            set;
            get;
        }

        public string Param
        {
            set;
            get;
        }

        public int Code
        {
            set;
            get;
        }

        public int Id
        {
            set;
            get;
        }
    }
}
