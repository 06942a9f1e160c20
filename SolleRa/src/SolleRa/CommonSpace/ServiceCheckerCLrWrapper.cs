/*
 * Bridges the native service checker to managed listeners: a shared instance subscribes once to
 * the business singleton's three events and relays each to every listener in the list that AddUI
 * fills and GetUI returns, converting service values to ServiceTypeWrapper. Repair requests go
 * straight to the business, whose outcome comes back as a RepairServiceSuccess event relayed like
 * the others.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using smart_share;

namespace SolleRa.CommonSpace {
  public partial class ServiceCheckerCLrWrapper : IDisposable {
    private static ServiceCheckerCLrWrapper pWrapper_ = null;
    private unsafe IServiceCheckerBusiness *pBusiness_;
    private unsafe IServiceCheckerUI *pUI_;
    private List<IServiceCheckerWrapperUI> pServiceUI_;

    public static ServiceCheckerCLrWrapper GetInstance() {
      if (pWrapper_ == null) {
        pWrapper_ = new ServiceCheckerCLrWrapper();
      }
      return pWrapper_;
    }

    /// <summary>
    /// Creates the listener list and forwards each native service event to every listener.
    /// </summary>
    public ServiceCheckerCLrWrapper() {
      pServiceUI_ = new List<IServiceCheckerWrapperUI>();
      ServiceCheckerBusiness.Instance.ServiceStateChange += status => {
        // The relay walks a ToArray snapshot, so a listener that calls AddUI during a callback
        // doesn't break the loop; the new listener is first called on the next event.
        foreach (IServiceCheckerWrapperUI ui in GetUI().ToArray()) {
          ui.OnMiServiceStateChange(status);
        }
      };
      ServiceCheckerBusiness.Instance.ShowSvrError += service => {
        foreach (IServiceCheckerWrapperUI ui in GetUI().ToArray()) {
          ui.OnShowSvrError((ServiceTypeWrapper)service);
        }
      };
      ServiceCheckerBusiness.Instance.RepairServiceSuccess += service => {
        foreach (IServiceCheckerWrapperUI ui in GetUI().ToArray()) {
          ui.OnRepairServiceSuccess((ServiceTypeWrapper)service);
        }
      };
    }

    public void AddUI(IServiceCheckerWrapperUI ui) {
      pServiceUI_.Add(ui);
      GC.KeepAlive(this);
    }

    public List<IServiceCheckerWrapperUI> GetUI() {
      return pServiceUI_;
    }

    //restart the services found down
    public void HandleRepairService() {
      ServiceCheckerBusiness.Instance.RepairService();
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
