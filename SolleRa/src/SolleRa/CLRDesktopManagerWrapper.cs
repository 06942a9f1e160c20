/*
 * Bridges the shared-desktop business to UI listeners. The constructor subscribes to three
 * ScreenShareDesktopBusiness.Instance events and forwards each one to every registered listener,
 * casting raw values to wrapper enums. HandleOpenApp is the only call in the other direction, and
 * it returns its result directly.
 */
using System;
using System.Collections.Generic;

using smart_share;

namespace SolleRa {
  public class CLRDesktopManagerWrapper {
    /// <summary>
    /// Set once by GetInstance; the public constructor can still create separate instances, each
    /// subscribing again.
    /// </summary>
    private static CLRDesktopManagerWrapper pWrapper = null;
    private List<CLRDesktopManagerUIInterfaceUI> pDesktopUI_;

    /// <summary>
    /// Lazily creates the shared instance without locking.
    /// </summary>
    public static CLRDesktopManagerWrapper GetInstance() {
      if (pWrapper == null) {
        pWrapper = new CLRDesktopManagerWrapper();
      }
      return pWrapper;
    }

    /// <summary>
    /// Creates the listener list and forwards each shared-desktop state, notice and pinned-app tip the native side reports.
    /// </summary>
    public CLRDesktopManagerWrapper() {
      pDesktopUI_ = new List<CLRDesktopManagerUIInterfaceUI>();
      ScreenShareDesktopBusiness.Instance.ScreenShareOpened += (state, device_id) => {
        // Iterates a copy because GetUI hands out the live list, which a listener could change
        // during the callback.
        foreach (CLRDesktopManagerUIInterfaceUI ui in GetUI().ToArray()) {
          ui.OnDeviceScreenShareOpened((ScreenShareStatesWrapper)state, device_id);
        }
      };
      ScreenShareDesktopBusiness.Instance.RunPinAppTips += type => {
        foreach (CLRDesktopManagerUIInterfaceUI ui in GetUI().ToArray()) {
          ui.OnShowRunPinAppTips((RunPinAppTipsTypeWrapper)type);
        }
      };
      ScreenShareDesktopBusiness.Instance.Notice += (notice, device_name) => {
        foreach (CLRDesktopManagerUIInterfaceUI ui in GetUI().ToArray()) {
          // Each notice calls exactly one listener method. Codes other than these seven are
          // ignored, and device_name is passed on only for the permission notice.
          switch (notice) {
            case ScreenShareDesktopBusiness.kRemoteSwitchOff: ui.OnShowRemoteSwitchOffWindow(); break;
            case ScreenShareDesktopBusiness.kPhoneAppUninstalled: ui.OnPhoneAppUninstalled(); break;
            case ScreenShareDesktopBusiness.kUnSupportScreenShare: ui.OnUnSupportScreenShare(); break;
            case ScreenShareDesktopBusiness.kMaxScreenWarning: ui.OnMaxScreenWarning(); break;
            case ScreenShareDesktopBusiness.kScreenShareConflict: ui.OnScreenShareConflict(); break;
            case ScreenShareDesktopBusiness.kScreenSharePermission: ui.OnScreenSharePermission(device_name); break;
            case ScreenShareDesktopBusiness.kAPUsed: ui.OnShowAPUsedWindow(); break;
          }
        }
      };
    }

    public void AddUI(CLRDesktopManagerUIInterfaceUI ui) {
      // Listeners are never removed; adding the same one twice doubles its callbacks.
      pDesktopUI_.Add(ui);
      GC.KeepAlive(this);
    }

    //open one of the device's apps on the shared desktop; false when the device cannot be reached
    public bool HandleOpenApp(string device_id, string package_name) {
      return ScreenShareDesktopBusiness.Instance.OpenApp(device_id, package_name);
    }

    /// <summary>
    /// Returns the live list, not a copy, so callers can change the set of listeners directly.
    /// </summary>
    public List<CLRDesktopManagerUIInterfaceUI> GetUI() {
      return pDesktopUI_;
    }
  }
}
