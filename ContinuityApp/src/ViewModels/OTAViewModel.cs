/*
 * Drives the update dialog through one lazily created view model and reports the user's choice to
 * the web page. Its commands start the update, acknowledge the prompt or decline, then hide the
 * shared OTA dialog. Starting and declining also close the lower-right update toast and record a
 * click event. Replies are JSON wrapped in a JsResponseContext with Code 0. check_update_state
 * replies carry _queryId, and register_app_update_status_change replies carry
 * _queryIdForAppStatusChange. The commands only read the public fields and UpdateVersion, so these
 * must hold the current request's values before a button is pressed.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using SolleRa.event_track_wrapper;
using SolleRa;
using ContinuityApp.Enums;
using ContinuityApp.Services.Instances;
using ContinuityApp.WebView;
using System;
using ContinuityAppControlCenter.Services.UI.MainView.Interfaces;
using System.Text.Json;
using System.Text.Json.Nodes;
using ContinuityAppSharedLib;

namespace ContinuityApp.ViewModels
{
    public partial class OTAViewModel : ObservableObject
    {

        private static Lazy<OTAViewModel> _instance = new Lazy<OTAViewModel>(()=> 
           new OTAViewModel());
        /// <summary>
        /// Query id of the pending check_update_state request. PostResponseToWeb and
        /// PostManualCheckUpdateResponse both reply under it.
        /// </summary>
        public long _queryId;
        /// <summary>
        /// Query id used only by PostAutoInstallUpdateAndStartUpCheckUpdateResponse for
        /// register_app_update_status_change replies.
        /// </summary>
        public long _queryIdForAppStatusChange;
        public string _currentVersion = "";
        private string _updateVersion = "";
        public int _updateStatus;
        /// <summary>
        /// Picks which reply OTAUpdateButton sends. OTAUpdateButton resets it to true after each
        /// press, so a false value affects a single press only.
        /// </summary>
        public bool _isToSettingPage = true;
        /// <summary>
        /// When true, the update button calls HandleRequestPackege; when false, it calls
        /// HandleInstallPackege.
        /// </summary>
        public bool _isManualUpdate = true;


        public static OTAViewModel GetInstance()
        {
            return _instance.Value;
        }


        OTAState _otaState;
        private string _otaUpdateContent = "";

        public OTAState OTAState
        {
            get { return _otaState; }
            set => SetProperty(ref _otaState, value);
        }
        public string OTAUpdateContent
        {
            get { return _otaUpdateContent; }
            set => SetProperty(ref _otaUpdateContent, value);
        }
        public string UpdateVersion
        {
            get { return _updateVersion; }
            set => SetProperty(ref _updateVersion, value);
        }


        [RelayCommand]
        void OTAUpdateButton()
        {
            if (_isManualUpdate == true)
            {
                UpdateBusinessCLRWrapper.GetInstance().HandleRequestPackege();
            }
            else
            {
                UpdateBusinessCLRWrapper.GetInstance().HandleInstallPackege();
            }
            LogHelper.Debug(LogConsts.AppTag,
                $" OTA " +
                $" OTAUpdateButton And " +
                $"updated version " +
                $":{OTAViewModel.GetInstance().UpdateVersion}" +
                $" update_status:1");

            // Clears the pending-update flag whichever package call ran, before the page is
            // answered.
            OTAService.GetInstance().IsHasUpdata = false;
            // True sends app_status 3 on the status-change channel with to_setting_page set. False
            // sends update_status 1 with UpdateVersion on check_update_state.
            if (_isToSettingPage == true)
            {
                PostAutoInstallUpdateAndStartUpCheckUpdateResponse(3);

            }
            else
            {
                PostManualCheckUpdateResponse();
            }
            _isToSettingPage = true;
            // Records the click with fixed tip, click_content and app_name properties through the
            // tracking wrapper.
            SolleRa.event_track_wrapper.TrackEventPropertiesWrapper properties = new SolleRa.event_track_wrapper.TrackEventPropertiesWrapper();

            properties.AddProperty("tip", "1262.13.0.1.29777");
            properties.AddProperty("click_content", "立即更新");
            properties.AddProperty("app_name", "示例桌面助手");
            OneTrackWrapper.GetInstance().TrackEvent("click", properties);
            GlobalHelper.OTAContentDialog.Hide();
            // Resolves the toast service from the IoC container. The ?. skips closing the toast
            // when no service is registered, because GetService then returns null.
            Microsoft.Extensions.DependencyInjection.ServiceProviderServiceExtensions.GetService<INotifyToastUIService>(ContinuityAppControlCenter.Helper.IocHelper.Services)?.CloseToast(OTAService.GetInstance().UpdateWindowOnLowerRightCornerModel);
        }
        [RelayCommand]
        void OTAPromptConfirmButton()
        {
            // Acknowledging reports status 2 with the current version, the same reply the prompt
            // cancel button sends.
            PostResponseToWeb(2, _currentVersion);
            GlobalHelper.OTAContentDialog.Hide();
            LogHelper.Debug(LogConsts.AppTag,
                $" OTA " +
                $" OTAPromptConfirmButton" +
                $" CurrentVersion is " + _currentVersion);
        }
        [RelayCommand]
        void OTACancelUpdateButton()
        {
            // Declining reports status 0 with the current version. It then closes both the dialog
            // and the toast, as the update button does.
            PostResponseToWeb(0, _currentVersion);
            GlobalHelper.OTAContentDialog.Hide();
            LogHelper.Debug(LogConsts.AppTag,
                $" OTA " +
                $" OTACancelUpdateButton " +
                $" CurrentVersion is " + _currentVersion);
            SolleRa.event_track_wrapper.TrackEventPropertiesWrapper properties = new SolleRa.event_track_wrapper.TrackEventPropertiesWrapper();
            properties.AddProperty("tip", "1262.13.0.1.29777");
            properties.AddProperty("click_content", "暂不更新");
            properties.AddProperty("app_name", "示例桌面助手");
            OneTrackWrapper.GetInstance().TrackEvent("click", properties);
            Microsoft.Extensions.DependencyInjection.ServiceProviderServiceExtensions.GetService<INotifyToastUIService>(ContinuityAppControlCenter.Helper.IocHelper.Services)?.CloseToast(OTAService.GetInstance().UpdateWindowOnLowerRightCornerModel);
        }
        [RelayCommand]
        void OTAPromptCancelButton()
        {
            PostResponseToWeb(2, _currentVersion);
            GlobalHelper.OTAContentDialog.Hide();
            LogHelper.Debug(LogConsts.AppTag,
                $" OTA " +
                $" OTAPromptCancelButton" +
                $" CurrentVersion is " + _currentVersion);
        }
        /// <summary>
        /// Example: PostResponseToWeb(2, "1.0") sends Code 0, an empty Message and Data holding
        /// update_status 2 and version 1.0 under check_update_state.
        /// </summary>
        public void PostResponseToWeb(int update_status, string version)
        {
            var json = new JsonObject
            {
                { "update_status", update_status },
                { "version", version }
            };
            var context = new JsResponseContext
            {
                Code = 0,
                Data = json,
                Message = ""
            };
            string messageContent = JsonSerializer.Serialize(context);

            WebViewService.PostResponse("check_update_state", messageContent, _queryId);
        }
        /// <summary>
        /// Same reply shape as PostResponseToWeb, but update_status is fixed at 1 and the version
        /// comes from UpdateVersion, not _currentVersion.
        /// </summary>
        public void PostManualCheckUpdateResponse()
        {
            var json = new JsonObject
            {
                { "update_status", 1 },
                { "version", UpdateVersion }
            };
            var context = new JsResponseContext
            {
                Code = 0,
                Data = json,
                Message = ""
            };
            string messageContent = JsonSerializer.Serialize(context);

            WebViewService.PostResponse("check_update_state", messageContent, _queryId);
        }
        /// <summary>
        /// Unlike the check replies, this one uses the app_status key and always sets
        /// to_setting_page true. It goes out on the status-change channel with its own query id.
        /// </summary>
        public void PostAutoInstallUpdateAndStartUpCheckUpdateResponse(int status)
        {
            var json = new JsonObject
            {
                { "app_status", status },
                { "version", UpdateVersion },
                { "to_setting_page", true }
            };
            var context = new JsResponseContext
            {
                Code = 0,
                Data = json,
                Message = ""
            };
            string messageContent = JsonSerializer.Serialize(context);

            WebViewService.PostResponse("register_app_update_status_change", messageContent, _queryIdForAppStatusChange);
        }
    }
}
