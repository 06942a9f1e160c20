/*
 * Bridges the native recent-apps business to managed listeners. The shared instance subscribes to
 * the business's app-list event and, for each list, builds one AppsInfoWrapper that all listeners
 * share. Listeners join through SetRecentAppsUICLRWrapperPtr, and HandleSetDevice picks the device
 * whose apps then arrive through that event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

using smart_share;

namespace SolleRa {
  public partial class RecentAppsBusinessCLRWrapper : IDisposable {
    unsafe IRecentAppsBusiness *recent_apps_business_ptr_;
    unsafe IRecentAppsUI *recent_apps_ui_ptr_;
    List<RecentAppsUICLRWrapper> recent_apps_ui_clr_wrapper_ptr_;
    static RecentAppsBusinessCLRWrapper recent_apps_business_clr_wrapper_ptr_ = null;

    public static RecentAppsBusinessCLRWrapper GetInstance() {
      if (recent_apps_business_clr_wrapper_ptr_ == null) {
        recent_apps_business_clr_wrapper_ptr_ = new RecentAppsBusinessCLRWrapper();
      }
      return recent_apps_business_clr_wrapper_ptr_;
    }

    /// <summary>
    /// Creates the listener list and forwards each device's app list to every listener.
    /// </summary>
    public RecentAppsBusinessCLRWrapper() {
      recent_apps_ui_clr_wrapper_ptr_ = new List<RecentAppsUICLRWrapper>();
      RecentAppsBusiness.Instance.AppsDataList += (device_id, apps) => {
        // The wrapper is built once per event and the same object goes to every listener, so a
        // listener that changes it changes what later listeners see. Each app keeps its order and
        // maps its name, package and icon.
        AppsInfoWrapper info = new AppsInfoWrapper {
          device_id = device_id,
          apps_list = apps.Select(app => new AppDataWrapper { app_name = app.Name, package_name = app.Package, icon_data = app.Icon }).ToList()
        };
        // A ToArray snapshot is walked, so a listener added during the callback is first reached
        // with the next list.
        foreach (RecentAppsUICLRWrapper ui in GetRecentAppsUICLRWrapperPtr().ToArray()) {
          ui.OnAppsDataList(info);
        }
      };
    }

    public void SetRecentAppsUICLRWrapperPtr(RecentAppsUICLRWrapper recent_apps_ui_clr_wrapper_ptr) {
      recent_apps_ui_clr_wrapper_ptr_.Add(recent_apps_ui_clr_wrapper_ptr);
      GC.KeepAlive(this);
    }

    //choose the device whose recent apps are listed; its list comes through OnAppsDataList
    public void HandleSetDevice(string device_id) {
      RecentAppsBusiness.Instance.SetDevice(device_id);
    }

    public List<RecentAppsUICLRWrapper> GetRecentAppsUICLRWrapperPtr() {
      return recent_apps_ui_clr_wrapper_ptr_;
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
      if (disposing) {
        ReleaseNative();
      }
    }

    private void ReleaseNative() {
      GC.KeepAlive(this);
    }

    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
      GC.KeepAlive(this);
    }
  }
}
