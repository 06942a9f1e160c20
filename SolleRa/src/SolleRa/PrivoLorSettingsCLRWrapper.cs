/*
 * Relays settings requests to PrivoLorSettingsBusiness.Instance and returns nothing. Results
 * arrive through six completion events, each forwarded with its result_code to every registered
 * listener. Which request leads to which callback is decided by the business; this class only
 * relays, and it does not interpret result codes. Listeners must therefore be registered before a
 * request if they need its answer.
 */
using System;
using System.Collections.Generic;

using privolor;

namespace SolleRa {
  public class PrivoLorSettingsCLRWrapper {
    /// <summary>
    /// Set once by GetInstance; the public constructor still allows separate instances, each with
    /// its own listeners and subscriptions.
    /// </summary>
    private static PrivoLorSettingsCLRWrapper privolor_settings_clr_wrapper_ptr_ = null;
    private List<PrivoLorSettingsUICLRWrapper> privolor_settings_ui_clr_wrapper_ptr_;
    private PrivoLorSettingsBusiness privolor_settings_business_;

    /// <summary>
    /// Lazily creates the shared instance; the null check is unlocked.
    /// </summary>
    public static PrivoLorSettingsCLRWrapper GetInstance() {
      if (privolor_settings_clr_wrapper_ptr_ == null) {
        privolor_settings_clr_wrapper_ptr_ = new PrivoLorSettingsCLRWrapper();
      }
      return privolor_settings_clr_wrapper_ptr_;
    }

    /// <summary>
    /// Creates the listener list; every request below is answered through the listeners.
    /// </summary>
    public PrivoLorSettingsCLRWrapper() {
      privolor_settings_ui_clr_wrapper_ptr_ = new List<PrivoLorSettingsUICLRWrapper>();
      privolor_settings_business_ = PrivoLorSettingsBusiness.Instance;
      // Each handler is subscribed once per instance, and result_code goes to the listener
      // unchanged.
      privolor_settings_business_.OpenPrivoLorAppDone += result_code => Notify(ui => ui.OnOpenPrivoLorApp(result_code));
      privolor_settings_business_.GetDownloadPathDone += (dir_path, result_code) => Notify(ui => ui.OnGetDownloadPath(dir_path, result_code));
      privolor_settings_business_.SetDownloadPathDone += (dir_path, result_code) => Notify(ui => ui.OnSetDownloadPath(dir_path, result_code));
      privolor_settings_business_.GetCloudSpaceSizeDone += (total, free, result_code) => Notify(ui => ui.OnGetCloudSpaceSize(total, free, result_code));
      privolor_settings_business_.OpenBrowerDone += result_code => Notify(ui => ui.OnOpenBrower(result_code));
      privolor_settings_business_.GetUserInfoDone += (user_id, data_center, result_code) => Notify(ui => ui.OnGetUserInfo(user_id, data_center, result_code));
    }

    private void Notify(Action<PrivoLorSettingsUICLRWrapper> call) {
      // Goes through the getter and iterates a copy, so a listener that changes the live list
      // during a callback does not break the loop.
      foreach (PrivoLorSettingsUICLRWrapper ui in GetPrivoLorSettingsUICLRWrapperPtr().ToArray()) {
        call(ui);
      }
    }

    /// <summary>
    /// Despite the Set name, this appends: earlier listeners stay registered, and adding one twice
    /// doubles its callbacks.
    /// </summary>
    public void SetPrivoLorSettingsUICLRWrapperPtr(PrivoLorSettingsUICLRWrapper privolor_settings_ui_clr_wrapper_ptr) {
      privolor_settings_ui_clr_wrapper_ptr_.Add(privolor_settings_ui_clr_wrapper_ptr);
      GC.KeepAlive(this);
    }

    /// <summary>
    /// Returns the live list, not a copy.
    /// </summary>
    public List<PrivoLorSettingsUICLRWrapper> GetPrivoLorSettingsUICLRWrapperPtr() {
      return privolor_settings_ui_clr_wrapper_ptr_;
    }

    public void GetDownloadPath() {
      privolor_settings_business_.GetDownloadPath();
    }

    //let the user choose the download folder
    public void SelectDownloadPath() {
      privolor_settings_business_.SelectDownloadPath();
    }

    //back to the default download folder
    public void ResetDownloadPath() {
      privolor_settings_business_.ResetDownloadPath();
    }

    public void GetCloudSpaceSize() {
      privolor_settings_business_.GetCloudSpaceSize();
    }

    public void OpenPrivoLorApp() {
      privolor_settings_business_.OpenPrivoLorApp();
    }

    public void OpenBrowerClientCenter(string url, bool privolor_login) {
      // The url and privolor_login flag are passed to the business unchanged.
      privolor_settings_business_.OpenBrowerClientCenter(url, privolor_login);
    }

    public void GetAccountInfo() {
      privolor_settings_business_.GetAccountInfo();
    }

    public void NetWorkChanged(bool is_connect) {
      // This only reports connectivity to the business; nothing in this class reacts to it.
      privolor_settings_business_.NetWorkChanged(is_connect);
    }
  }
}
