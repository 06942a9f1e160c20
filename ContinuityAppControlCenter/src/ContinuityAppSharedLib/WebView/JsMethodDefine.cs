/*
 * Defines the JSON shapes of a page's request and of a cookie reply, plus the fixed command names
 * that pages and the native side exchange. System.Text.Json reads a JsQuery by matching the keys
 * "mode" and "data" to its properties, and a JsCookieResponse by "cuser_id" and "service_token".
 * Each command constant is compile-time text, so callers compare the incoming method name against
 * it by exact, case-sensitive string equality. The two static fields are the only mutable state,
 * and every user in the process shares them.
 */
using System.Text.Json;

namespace ContinuityAppSharedLib.WebView
{
    /// <summary>
    /// The envelope a page sends: the query mode plus the message payload.
    /// </summary>
    public struct JsQuery
    {
        /// <summary>
        /// JsonPropertyName overrides any naming policy, and matching is case-sensitive by default,
        /// so the key must be exactly "mode".
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("mode")]
        public QueryMode Mode { get; set; }
        /// <summary>
        /// JsQuery is a struct, so if "data" is missing, Data keeps the default value of its type
        /// instead of causing an error.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("data")]
        public JsMessage Data { get; set; }
    }

    /// <summary>
    /// 返回Cookies信息
    /// </summary>
    public struct JsCookieResponse
    {
        /// <summary>
        /// The JSON keys are snake_case and differ from the property names, so renaming these
        /// properties keeps the wire format, but changing the attribute text does not.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("cuser_id")]
        public string? CUserId { get; set; }
        /// <summary>
        /// Both properties are nullable, so a reply that lacks either key reads back as null, not
        /// as an empty string.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("service_token")]
        public string? ServiceToken { get; set; }
    }

    /// <summary>
    /// The command names shared by pages and the native side. The string values are the wire
    /// protocol, so renaming a constant is safe but changing a value breaks any page that sends it.
    /// </summary>
    public class JsMethodDefine
    {
        /// <summary>
        /// Static and mutable, so every user of this class shares one value; both start at zero.
        /// </summary>
        public static long RegisterOpenSystemOptimizatId = 0L;
        /// <summary>
        /// Both fields are public, non-readonly and unsynchronised, and nothing in this class
        /// writes them. They share the words of kRegisterOpenSystemOptimization and
        /// kRegisterOpenSetPage, but no code here links a field to its constant.
        /// </summary>
        public static long RegisterOpenSetPageId = 0L;

        /// <summary>
        /// These two names are handled directly by the window code and are never passed to the
        /// native engine.
        /// </summary>
        public const string kWindowEventMinimize = "window_event_minimize";
        /// <summary>
        /// Const values are copied into callers when those callers compile, so a changed value only
        /// takes effect once each caller is rebuilt.
        /// </summary>
        public const string kWindowEventClose = "window_event_close";
        /// <summary>
        /// This "register_" name sits beside a matching set_ and get_ pair, which gives three names
        /// for one setting.
        /// </summary>
        public const string kRegisterWindowActiveChange = "register_window_active_change";
        public const string kSetWindowActiveStatus = "set_window_active";
        public const string kGetWindowActiveStatus = "get_window_active_status";
        public const string kSetMinimizeToTray = "set_minimize_to_tray_status";
        /// <summary>
        /// Identifiers and values differ in wording here: the identifier says "Tray", while the
        /// value ends in "_status".
        /// </summary>
        public const string kGetMinimizeToTray = "get_minimize_to_tray_status";
        /// <summary>
        /// Names starting with "register_" are presumably paired with JsCallbackManager entries
        /// that expect later replies, but that pairing is not enforced here.
        /// </summary>
        public const string kRegisterCloseClientWindow = "register_close_client_window";
        public const string kCloseClientWindow = "close_client_window";
        public const string kHideNativeShade = "hide_native_shade";
        public const string kRequestLogin = "request_login";
        public const string kRequestLogout = "request_logout";
        public const string kRegisterLoginChanged = "register_login_changed";
        /// <summary>
        /// The identifier is singular ("Cookie") but the value is plural ("cookies"). Match on the
        /// value.
        /// </summary>
        public const string kSetLoginCookie = "set_login_cookies";
        public const string kDeleteLoginCookie = "delete_login_cookies";
        public const string kSetDoubleClickTrayBtn = "set_double_click_tray_btn";
        public const string kGetDoubleClickTrayBtn = "get_double_click_tray_btn";
        public const string kSetExitWarnBtn = "set_exit_warn_btn";
        public const string kGetExitWarnBtn = "get_exit_warn_btn";
        public const string kRegisterExitWarnBtn = "register_exit_warn_btn";
        public const string kRegisterFunctionKeyChanged = "register_function_key_changed";
        /// <summary>
        /// These three identifiers leave out the "ai" that their values contain. For example,
        /// kSelectSearchPath sends "select_ai_search_path".
        /// </summary>
        public const string kSelectSearchPath = "select_ai_search_path";
        public const string kRequestSearchPath = "request_ai_search_path";
        public const string kResetSearchPath = "reset_ai_search_path";
        public const string kSetAiSearchSwitchBtn = "set_ai_search_switch_btn";
        public const string kGetAiSearchSwitchBtn = "get_ai_search_switch_btn";
        public const string kSetAiIndexPathOption = "set_ai_index_path_option";
        public const string kGetAiIndexPathOption = "get_ai_index_path_option";
        public const string kSetTimingOfCreateIndexOption = "set_timing_of_create_index_option";
        public const string kGetTimingOfCreateIndexOption = "get_timing_of_create_index_option";
        /// <summary>
        /// The screen mirroring names and the screen extension names below form parallel sets that
        /// differ only in their "screen_mirroring_" or "screen_extension_" prefix.
        /// </summary>
        public const string kScreenMirroringSetPadSidebarPosition = "screen_mirroring_set_pad_sidebar_position";
        public const string kScreenMirroringGetPadSidebarPosition = "screen_mirroring_get_pad_sidebar_position";
        public const string kSetScreenRatio = "set_screen_ratio";
        public const string kGetScreenRatio = "get_screen_ratio";
        public const string kScreenMirroringSetAudio = "screen_mirroring_set_screen_audio";
        public const string kScreenMirroringGetAudio = "screen_mirroring_get_screen_audio";
        public const string kScreenMirroringRegisterAudio = "screen_mirroring_register_screen_audio";
        public const string kScreenExtensionSetPadSidebarPosition = "screen_extension_set_pad_sidebar_position";
        public const string kScreenExtensionGetPadSidebarPosition = "screen_extension_get_pad_sidebar_position";
        /// <summary>
        /// The identifier has no "Set", but its value starts with "set_", and it has no get_
        /// partner.
        /// </summary>
        public const string kScreenArrangementBtn = "set_screen_arrangement_btn";
        public const string kScreenExtensionSetAudio = "screen_extension_set_screen_audio";
        public const string kScreenExtensionGetAudio = "screen_extension_get_screen_audio";
        public const string kScreenExtensionRegisterAudio = "screen_extension_register_screen_audio";
        public const string kSetScreenEdgeShortcutConnectionBtn = "set_screen_edge_shortcut_connection_btn";
        public const string kGetScreenEdgeShortcutConnectionBtn = "get_screen_edge_shortcut_connection_btn";
        public const string kSetScreenArrangementOption = "set_screen_arrangement_option";
        public const string kGetScreenArrangementOption = "get_screen_arrangement_option";
        public const string kRegisterScreenArrangementOption = "register_screen_arrangement_option";
        public const string kSetDeviceName = "set_device_name";
        public const string kGetDeviceName = "get_device_name";
        /// <summary>
        /// The identifier ends in "Btn" but the value "set_download_path" does not, while its
        /// partners kGetDownloadPath and kRegisterDownloadPath match their values.
        /// </summary>
        public const string kSetDownloadPathBtn = "set_download_path";
        public const string kGetDownloadPath = "get_download_path";
        public const string kRegisterDownloadPath = "register_download_path";
        /// <summary>
        /// The value writes "midrop" as one lowercase word, which is what pages must send.
        /// </summary>
        public const string kSetMiDropStatus = "set_midrop_status";
        public const string kGetMiDropStatus = "get_midrop_status";
        public const string kSetMiDropControlCenterStatus = "set_midrop_control_center_status";
        public const string kRegisterMiDropStatusChange = "register_midrop_status_change";
        public const string kSetApplicationRelayBtn = "set_application_relay_btn";
        public const string kGetApplicationRelayBtn = "get_application_relay_btn";
        public const string kSetCrossDeviceNotificationBtn = "set_cross_device_notification_btn";
        public const string kGetCrossDeviceNotificationBtn = "get_cross_device_notification_btn";
        public const string kSetEarphoneConnectBtn = "set_earphone_connect_btn";
        public const string kGetEarphoneConnectBtn = "get_earphone_connect_btn";
        public const string kSetShareDesktopBtn = "set_share_desktop_btn";
        public const string kGetShareDesktopBtn = "get_share_desktop_btn";
        /// <summary>
        /// In the value, "virtualnavi" is one word, so it is not split as the identifier's casing
        /// suggests.
        /// </summary>
        public const string kSetShareHideTitlebarAndVirtualNaviBtn = "set_share_hide_titlebar_and_virtualnavi_btn";
        public const string kGetShareHideTitlebarAndVirtualNaviBtn = "get_share_hide_titlebar_and_virtualnavi_btn";
        public const string kSetShareDesktopBackToPrevious = "set_share_desktop_back_to_previous";
        public const string kGetShareDesktopBackToPrevious = "get_share_desktop_back_to_previous";
        public const string kSetShareDesktopBackToDesktop = "set_share_desktop_back_to_desktop";
        public const string kGetShareDesktopBackToDesktop = "get_share_desktop_back_to_desktop";
        public const string kSetShareDesktopCutoverToRecentTasks = "set_share_desktop_cutover_to_recent_tasks";
        public const string kGetShareDesktopCutoverToRecentTasks = "get_share_desktop_cutover_to_recent_tasks";
        /// <summary>
        /// Unlike the set and get pairs above, this default-value name has no get_ partner here.
        /// </summary>
        public const string kSetShareDesktopDefaultValue = "set_share_desktop_default_value";
        /// <summary>
        /// This constant's identifier starts with a capital K, unlike the others, so a search for
        /// "kCheck" will not find it.
        /// </summary>
        public const string KCheckShortcutKeyConflicts = "check_shortcut_key_conflicts";
        /// <summary>
        /// The three auto-connect names form a set, get and register trio. The register identifier
        /// is spelled kRegisteAutoConnectToCarNetworksBtn, while its value begins with "register_".
        /// </summary>
        public const string kSetAutoConnectToCarNetworksBtn = "set_auto_connect_to_car_networks_btn";
        public const string kGetAutoConnectToCarNetworksBtn = "get_auto_connect_to_car_networks_btn";
        public const string kRegisteAutoConnectToCarNetworksBtn = "register_auto_connect_to_car_networks_btn";
        public const string kSetCrossDeviceClipboardBtn = "set_cross_device_clipboard_btn";
        public const string kGetCrossDeviceClipboardBtn = "get_cross_device_clipboard_btn";
        public const string kSetShowClipboardTrayBtn = "set_show_clipboard_tray_btn";
        public const string kGetShowClipboardTrayBtn = "get_show_clipboard_tray_btn";
        public const string kSetCrossDeviceClipboardDefaultValue = "set_cross_device_clipboard_default_value";
        /// <summary>
        /// Here the get comes before the set, which is the reverse of the order used elsewhere.
        /// Order has no effect, because each constant stands alone.
        /// </summary>
        public const string kGetOpenClipboardKey = "get_open_clipboard_key";
        public const string kSetOpenClipboardKey = "set_open_clipboard_key";
        /// <summary>
        /// The value splits "blue_tooth" into two words.
        /// </summary>
        public const string kEnableSmartShareBlueTooth = "enable_smart_share_blue_tooth";
        public const string kVoiceprintRecordingPopup = "voiceprint_recording_popup";
        /// <summary>
        /// The one-shot get and the register name share the "enroll_train_data" suffix, so a reply
        /// arriving later can be sent on the register name.
        /// </summary>
        public const string kGetEnrollTrainData = "get_enroll_train_data";
        public const string kRegisterEnrollTrainData = "register_enroll_train_data";
        public const string kOpenDeviceCenter = "open_device_center";
        public const string kOpenFileTransfer = "open_file_transfer";
        public const string kOpenSharedDesktop = "open_shared_desktop";
        /// <summary>
        /// The identifier says "Active" but the value says "activate_shared_desktop".
        /// </summary>
        public const string kActiveSharedDesktop = "activate_shared_desktop";
        public const string kOpenScreenMirroring = "open_screen_mirroring";
        public const string kOpenNetworkCollaboration = "open_network_collaboration";
        public const string kOpenKeyboardAndMouseShare = "open_keyboard_and_mouse_share";
        public const string kGetSmartShareNoticeError = "get_smart_share_notice_error";
        public const string kFixSmartShareNotice = "fix_smart_share_notice";
        public const string kRegisterSmartShareServiceError = "register_smart_share_service_error";
        public const string kFixSmartShareService = "fix_smart_share_service";
        public const string kIgnoreSmartShareService = "ignore_smart_share_service";
        /// <summary>
        /// Like "check_shortcut_key_conflicts", this uses a "check_" prefix rather than get_ or
        /// set_.
        /// </summary>
        public const string kCheckEarphoneConnectionButton = "check_earphone_connection_button";
        /// <summary>
        /// The value keeps its own spelling and casing, and pages must send exactly this text.
        /// </summary>
        public const string kSetPrioritizeLanConnectionBtn = "set_prioritilize_lan_connectBtn";
        /// <summary>
        /// The get value repeats the same spelling and casing as its set partner, so both must be
        /// sent exactly as written.
        /// </summary>
        public const string kGetPrioritizeLanConnectionBtn = "get_prioritilize_lan_connectBtn";
        public const string kRegisterOpenSystemOptimization = "register_open_system_optimization";
        public const string kRegisterOpenSetPage = "register_open_set_page";
        public const string kRegisterPrivacyAgree = "register_privacy_agree";
        public const string kPopupPrivacy = "popup_privacy";
        /// <summary>
        /// The identifier is spelled differently from its value "check_update_state"; match on the
        /// value.
        /// </summary>
        public const string kCkeckUpdateState = "check_update_state";
        /// <summary>
        /// This pairs with "check_update_state" above: the check asks once, and this name carries
        /// later status changes.
        /// </summary>
        public const string kRegisterAppUpdateStatusChange = "register_app_update_status_change";
        public const string kInstallDriver = "install_driver";
        public const string kRegisterIsScanDriver = "register_is_scan_driver";
        public const string kRegisterDeviceList = "register_device_list";
        public const string kSwitchDevice = "switch_device";
        public const string kTrackEvent = "track_event";
        public const string kEnableTrack = "enable_track";
        /// <summary>
        /// The register name reports changes, while "get_network_status" returns the current state
        /// on request.
        /// </summary>
        public const string kRegisterNetworkChange = "register_network_change";
        public const string kGetNetworkStatus = "get_network_status";
        public const string kSetJsLog = "set_js_log";
        /// <summary>
        /// The identifier suggests a getter, but the value starts with "set_device_for_"; pages
        /// send the value.
        /// </summary>
        public const string kGetAppList = "set_device_for_shared_desktop_recent_app_list";
        /// <summary>
        /// The value names the shared desktop's recent app list, which the identifier leaves out.
        /// </summary>
        public const string kRegisterAppList = "register_shared_desktop_recent_app_list";
        /// <summary>
        /// The value ends in "_shared_desktop", so it opens an app through the shared desktop path,
        /// not in general.
        /// </summary>
        public const string kOpenApp = "open_app_shared_desktop";
        public const string kRegisterSharedDesktopStatus = "register_shared_desktop_status";
        /// <summary>
        /// A "get_" request followed by a "register_…_result" name, so the result can come back
        /// after the request returns.
        /// </summary>
        public const string kGetQrCode = "get_qr_code";
        public const string kRegisterQrCodeResult = "register_qr_code_result";
        public const string kGetAppVersion = "get_app_version";
        /// <summary>
        /// The identifier reads "Get", while pages send a "register_" name.
        /// </summary>
        public const string kGetFeedbackTypeList = "register_feedback_type_list";
        /// <summary>
        /// The value is "upload_to_fds" as written.
        /// </summary>
        public const string kUploadToFds = "upload_to_fds";
        public const string kAddFeedback = "add_feedback";
        /// <summary>
        /// Both identifiers drop the "_switch" that their values end with.
        /// </summary>
        public const string kGetUserExperiencePlan = "get_user_experience_plan_switch";
        public const string kSetUserExperiencePlan = "set_user_experience_plan_switch";
        /// <summary>
        /// These three names are camelCase, unlike the snake_case names above. Their replies go to
        /// a separate web view service.
        /// </summary>
        public const string kCloseAuthPage = "closeAuthPage";
        /// <summary>
        /// PostMessageToJS compares against this value and "sendCaptcha" only, with ordinal
        /// equality. So a reply named "closeAuthPage", or a captcha name in other casing such as
        /// "verifycaptcha", goes to the main web view service instead.
        /// </summary>
        public const string kVerifyCaptcha = "verifyCaptcha";
        public const string kSendCaptcha = "sendCaptcha";
    }

}
