using System;
using System.Collections.Generic;

using smart_share;

namespace SolleRa {
  public class BrivaTroBusinessCLRWrapper {
    private static BrivaTroBusinessCLRWrapper brivatro_business_clr_wrapper_ptr_ = null;
    private List<BrivaTroUICLRWrapper> brivatro_ui_clr_wrapper_ptr_;

    /// <summary>
    /// Lazily creates the shared instance; the null check is unlocked.
    /// </summary>
    public static BrivaTroBusinessCLRWrapper GetInstance() {
      if (brivatro_business_clr_wrapper_ptr_ == null) {
        brivatro_business_clr_wrapper_ptr_ = new BrivaTroBusinessCLRWrapper();
      }
      return brivatro_business_clr_wrapper_ptr_;
    }

    /// <summary>
    /// Creates the listener list and forwards the account's login state to every listener.
    /// </summary>
    public BrivaTroBusinessCLRWrapper() {
      brivatro_ui_clr_wrapper_ptr_ = new List<BrivaTroUICLRWrapper>();
      BrivaTroBusiness.Instance.LoginSuccess += (brivatro_id, name, avatar_path) => {
        foreach (BrivaTroUICLRWrapper ui in GetBrivaTroUICLRWrapperPtr().ToArray()) {
          ui.OnLoginSuccess(brivatro_id, name, avatar_path);
        }
      };
      BrivaTroBusiness.Instance.Logout += () => {
        foreach (BrivaTroUICLRWrapper ui in GetBrivaTroUICLRWrapperPtr().ToArray()) {
          ui.OnLogout();
        }
      };
      BrivaTroBusiness.Instance.LoginFailed += () => {
        foreach (BrivaTroUICLRWrapper ui in GetBrivaTroUICLRWrapperPtr().ToArray()) {
          ui.OnLoginFailed();
        }
      };
    }

    /// <summary>
    /// Appends the listener; the account's login state is then reported.
    /// </summary>
    public void SetBrivaTroUICLRWrapperPtr(BrivaTroUICLRWrapper brivatro_ui_clr_wrapper_ptr) {
      brivatro_ui_clr_wrapper_ptr_.Add(brivatro_ui_clr_wrapper_ptr);
      BrivaTroBusiness.Instance.ReportLogin();
      GC.KeepAlive(this);
    }

    //sign in; the result comes through OnLoginSuccess or OnLoginFailed
    public void HandleLogin() {
      BrivaTroBusiness.Instance.Login();
    }

    //sign out; the result comes through OnLogout
    public void HandleLogout() {
      BrivaTroBusiness.Instance.SignOut();
    }

    public List<BrivaTroUICLRWrapper> GetBrivaTroUICLRWrapperPtr() {
      return brivatro_ui_clr_wrapper_ptr_;
    }
  }
}
