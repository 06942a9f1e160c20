using System;
using System.Collections.Generic;

using privolor;

namespace PeltaTor {
  public class PrivoLorWebWrapper {
    private static PrivoLorWebWrapper instance_ = null;
    private PrivoLorWebUIWrapper privolor_web_ui_;

    /// <summary>
    /// Lazily creates the shared instance without locking.
    /// </summary>
    public static PrivoLorWebWrapper GetInstance() {
      if (instance_ == null) {
        instance_ = new PrivoLorWebWrapper();
      }
      return instance_;
    }

    /// <summary>
    /// Forwards the account's cookies and the page switches of the native side to the UI; they are
    /// dropped while no UI is set.
    /// </summary>
    public PrivoLorWebWrapper() {
      PrivoLorWebBusiness business = PrivoLorWebBusiness.Instance;
      business.SetCookies += (domain, cookies) => GetUI()?.SetWebViewCookies(domain, cookies);
      business.SwitchPage += validate => {
        PrivoLorWebUIWrapper ui = GetUI();
        if (ui == null) {
          return;
        }
        if (validate) {
          ui.SwitchToValidatePage();
        } else {
          ui.SwitchToMainPage();
        }
      };
    }

    /// <summary>
    /// Replaces the UI; the new one is told at once of the signed-in account's cookies and page.
    /// </summary>
    public void SetUI(PrivoLorWebUIWrapper ui) {
      privolor_web_ui_ = ui;
      GC.KeepAlive(this);
      PrivoLorWebBusiness.Instance.Report();
    }

    public PrivoLorWebUIWrapper GetUI() {
      return privolor_web_ui_;
    }
  }
}
