/*
 * Defines the string names used to identify control center calls: get_/set_ pairs for
 * meeting-assistant settings and voiceprint enrollment, register_ names for change notifications,
 * popup and power-save names, and driver scan, repair and install actions. The names are const, so
 * the compiler copies each value into every assembly that uses it. A changed value only reaches
 * those callers after they are rebuilt.
 */
namespace ContinuityAppSharedLib;

public class ControlCenterMethodDefine {
	public const string kGetMeetingAssistantSettings = "get_meeting_assistant_settings";
	public const string kGetSubtitleTranscription = "get_subtitle_transcription";
	public const string kSetSubtitleTranscription = "set_subtitle_transcription";
	public const string kGetAINoiseCancelingMode = "get_ai_noise_canceling_mode";
	public const string kSetAINoiseCancelingMode = "set_ai_noise_canceling_mode";
	public const string kGetSpkNoiseCancelingMode = "get_spk_noise_canceling_mode";
	public const string kSetSpkNoiseCancelingMode = "set_spk_noise_canceling_mode";
	public const string kGetCenterPortrait = "get_center_portrait";
	public const string kSetCenterPortrait = "set_center_portrait";
  public const string kGetEnrollTrainData = "get_enroll_train_data";
	public const string kSetStartEnroll = "set_start_enroll";
  public const string kSetCancelEnroll = "set_cancel_enroll";
  public const string kVoiceprintRecordingPopup = "voiceprint_recording_popup";
  public const string kSetClearEnrollTrainData = "set_clear_enroll_train_data";
  public const string kGetMicrophoneStatus = "get_microphone_status";
	public const string kRegisterAINoiseCancelingModeChange = "register_ai_noise_canceling_mode_change";
	public const string kRegisterSpkNoiseCancelingModeChange = "register_spk_noise_canceling_mode_change";
	public const string kRegisterCenterPortraitChange = "register_center_portrait_change";
	public const string kfeedbackSuccessPopUp = "feedback_success_popup";
	public const string kfeedbackFailPopUp = "feedback_fail_popup";
	public const string kPopupDriverManager = "popup_driver_manager";
	public const string kRegisterIntent = "register_intent";
	/// <summary>
	/// Unlike its neighbours, this value keeps mixed case, so copy it exactly as written rather
	/// than lowercasing it.
	/// </summary>
	public const string kPopupPowerRemoveManager = "popup_PowerRemove_manager";
	public const string kPopupBattery2070 = "popup_battery_2070";
	public const string kOpenOtherAppListPopup = "open_other_app_list_popup";
	public const string kFirstPopUpPowerSave = "first_popup_powersave";
	public const string kCloseFirstPopUpPowerSave = "close_first_popup_powersave";
	public const string kOpenPowerSave = "open_powersave";
	public const string kRegisterOpenSystemOptimization = "register_open_system_optimization";
	public const string kRegisterOpenSetPage = "register_open_set_page";
	public const string kRestartMachine = "restart_machine";
	public const string kScanDrivers = "scan_drivers";
	public const string kGetDriversDetail = "get_drivers_detail";
	public const string kRepairDriver = "repair_driver";
	public const string kInstallDriver = "install_driver";
	public const string kRegisterIsScanDriver = "register_is_scan_driver";
	public const string kRegisteAutoConnectToCarNetworksBtn = "register_auto_connect_to_car_networks_btn";
	public const string kSetMiDropControlCenterStatus = "set_midrop_control_center_status";
  public const string kSetMiDropStatus = "set_midrop_status";
  
  /// <summary>
  /// These three numbers are static readonly rather than const, so callers read them at run time
  /// instead of holding a copied value. PcControlQueryId is a long (-2) while PopUpQueryId is an
  /// int (-3).
  /// </summary>
  public static readonly long PcControlQueryId = -2;
  public static readonly int MeetingAssistantErrorCode = 1;
  public static readonly int PopUpQueryId = -3;
}
