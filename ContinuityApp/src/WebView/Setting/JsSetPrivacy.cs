using System;
using System.Reflection;
using ContinuityApp.Services.Instances;
using ContinuityApp.ViewModels;
using ContinuityAppSharedLib;

namespace ContinuityApp.WebView.Setting
{
    /// <summary>
    /// The page's privacy requests: the listener for the consent, the check at start that shows the privacy
    /// statement until it is agreed, and the settings page's withdrawal of consent. PrivacyViewModel answers them
    /// under the ids kept here.
    /// </summary>
    public class JsSetPrivacy
    {
        /// <summary>
        /// The result that answers popup_privacy, sent as its number.
        /// </summary>
        public enum PopupPrivacyResult
        {
            kReject,
            kOther,
        }

        /// <summary>
        /// Where the privacy statement is shown.
        /// </summary>
        public enum UIType
        {
            kFirstSetup,
        }

        public enum PrivacyState
        {
            kNone,
            kPrivacyWithdrawAgree,
        }

        public const string kShowPrivacyAgreePopup = "show_privacy_agree_popup";

        public static long RegisterPrivacyAgreeId = -1;
        public static long ChecktPrivacyStatusId = -1;
        public static long PopupPrivacyId = -1;

        private static Lazy<JsSetPrivacy> _instance = new(() => new JsSetPrivacy());
        public static JsSetPrivacy GetInstance()
        {
            return _instance.Value;
        }

        public bool Execute(JsMessage msg)
        {
            try
            {
                var method = msg.Request?.Method;
                switch (method)
                {
                    case JsMethodDefine.kRegisterPrivacyAgree:
                        RegisterPrivacyAgreeId = msg.Id;
                        PrivacyViewModel.GetInstance().PostAgreeDateToWeb(method, PrivacyService.GetInstance().IsAgreePrivacy(), msg.Id);
                        return true;
                    case kShowPrivacyAgreePopup:
                        // Without consent the statement is shown, and the user's choice answers.
                        ChecktPrivacyStatusId = msg.Id;
                        if (PrivacyService.GetInstance().IsAgreePrivacy())
                        {
                            PrivacyViewModel.GetInstance().PostAgreeDateToWeb(method, true, msg.Id);
                        }
                        else
                        {
                            _ = PrivacyService.GetInstance().ShowPrivacyWindowsAsync();
                        }
                        return true;
                    case JsMethodDefine.kPopupPrivacy:
                        // Withdrawal: answered kReject once the consent is withdrawn.
                        PopupPrivacyId = msg.Id;
                        PrivacyService.GetInstance().ShowWithdrawConsentTipWindows();
                        return true;
                    default:
                        return false;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Warn(nameof(JsSetPrivacy), $"-->{MethodBase.GetCurrentMethod().Name}, exception: {ex.Message}");
                return false;
            }
        }
    }
}
