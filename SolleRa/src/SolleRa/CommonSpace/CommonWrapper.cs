using System;
using System.Collections.Generic;

using smart_share;

namespace SolleRa.CommonSpace {
  public class CommonWrapper {
    private static CommonWrapper pWrapper = null;
    private List<ICommonWrapperUI> pCommonUI_;

    /// <summary>
    /// Lazily creates the shared instance; the null check is unlocked.
    /// </summary>
    public static CommonWrapper GetInstance() {
      if (pWrapper == null) {
        pWrapper = new CommonWrapper();
      }
      return pWrapper;
    }

    /// <summary>
    /// Creates the listener list and forwards network changes and a conflicting install to every listener.
    /// </summary>
    public CommonWrapper() {
      pCommonUI_ = new List<ICommonWrapperUI>();
      CommonBusiness.Instance.NetworkChanged += is_connect => {
        foreach (ICommonWrapperUI ui in GetUI().ToArray()) {
          ui.OnNetWorkChanage(is_connect);
        }
      };
      CommonBusiness.Instance.ShowConflictBox += () => {
        foreach (ICommonWrapperUI ui in GetUI().ToArray()) {
          ui.OnShowConflictBox();
        }
      };
    }

    public void AddUI(ICommonWrapperUI ui) {
      pCommonUI_.Add(ui);
      GC.KeepAlive(this);
    }

    public List<ICommonWrapperUI> GetUI() {
      return pCommonUI_;
    }

    //tell the native side whether the main window is active
    public void HandleSetWindowActived(bool actived) {
      CommonBusiness.Instance.SetWindowActived(actived);
    }
  }
}
