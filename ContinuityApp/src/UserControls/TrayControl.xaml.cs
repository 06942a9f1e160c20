/*
 * Handles the tray menu's three commands: opening the main window, opening settings and exiting
 * the app. Each command reads the privacy-consent flag first, and click events are tracked only
 * after consent. The RelayCommand attribute turns the methods into bindable commands, and exiting
 * always ends in ExitApplicationFunc.
 */
using ContinuityApp.Helper;
using ContinuityApp.PopWindows;
using ContinuityApp.Services.Instances;
using SolleRa.event_track_wrapper;

namespace ContinuityApp.UserControls;

public sealed partial class TrayControl : UserControl
{
    public TrayControl()
    {
        InitializeComponent();
    }

    [RelayCommand]
    public void OpenMainClient()
    {
        LogHelper.Info(LogConsts.AppTag, $"OpenMainClient.", nameof(OpenMainClient));
        bool IsAgreePrivacy = PrivacyService.GetInstance().IsAgreePrivacy();
        if (IsAgreePrivacy)
        {
            TrackEventPropertiesWrapper track = new TrackEventPropertiesWrapper();
            track.AddProperty("tip", "1262.1.0.1.29697");
            track.AddProperty("click_content", "打开客户端");
            OneTrackWrapper.GetInstance().TrackEvent("click", track);
        }
        // The window is shown whether or not consent was given, and it receives the consent flag.
        App.Current.StartupWindow?.ShowActivated(true, IsAgreePrivacy);
    }

    [RelayCommand]
    public void OpenSetting()
    {
        bool IsAgreePrivacy = PrivacyService.GetInstance().IsAgreePrivacy();

        LogHelper.Info(LogConsts.AppTag, $"OpenSetting.", nameof(OpenSetting));
        // The window is shown before the update and consent checks, so it appears even when the
        // settings request below is skipped.
        App.Current.StartupWindow?.ShowActivated(true, IsAgreePrivacy);
        if (IsAgreePrivacy)
        {
            // When an update is available and enforced, this returns before tracking or asking for
            // the settings page.
            if (OTAService.GetInstance().IsHasUpdata && OTAService.GetInstance().IsEnforceUpdate)
            {
                LogHelper.Debug(LogConsts.AppTag, $" OTA  OpenSetPage() ShowActivated Show Client Update Windows ", nameof(OpenSetting));
                return;
            }

            TrackEventPropertiesWrapper track = new TrackEventPropertiesWrapper();
            track.AddProperty("tip", "1262.1.0.1.29697");
            track.AddProperty("click_content", "设置");
            OneTrackWrapper.GetInstance().TrackEvent("click", track);

            var data = new JsonObject();
            // Code 0, an empty message and an empty data object make up the reply posted to the
            // web view under the register_open_set_page name.
            var message = JsonSerializer.Serialize(new JsResponseContext() { Code = 0, Message = "", Data = data });
            WebViewService.PostResponse("register_open_set_page", message, JsMethodDefine.RegisterOpenSetPageId);
            return;
        }
        LogHelper.Debug(LogConsts.AppTag, $" OTA  OpenSetPage() ShowActivated Show privacy Windows ", nameof(OpenSetting));
    }
    [RelayCommand]
    public void ExitApplication()
    {
        if (PrivacyService.GetInstance().IsAgreePrivacy())
        {
            TrackEventPropertiesWrapper track = new TrackEventPropertiesWrapper();
            track.AddProperty("tip", "1262.1.0.1.29697");
            track.AddProperty("click_content", "退出");
            OneTrackWrapper.GetInstance().TrackEvent("click", track);

            // When the exit notice is set to Open, the prompt window is shown instead of exiting
            // here.
            if (LocalSettingsHelper.ExitApplicationNoticeWindow == ButtonStatus.Open)
            {
                PopWindow.GetInstance().ShowExitPromptWindows();
            }
            else
            {
                ExitApplicationFunc();
            }
        }
        else
        {
            // Without consent the app exits at once, with no tracking and no prompt.
            ExitApplicationFunc();
        }

    }

    public void ExitApplicationFunc()
    {
        LogHelper.Info(LogConsts.AppTag, $"[ExitApp Start]", nameof(ExitApplicationFunc));
        App.Current.ExitApp();
    }
}
