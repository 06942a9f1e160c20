using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using smart_share;

namespace SolleRa.CommonSpace {
  public class HwRadioWrapper : IDisposable {
    private static HwRadioWrapper pWrapper = null;
    private unsafe IHWRadioBusiness *pBusiness_;
    private unsafe IHWRadioUI *pUI_;
    private List<IHwRadioWrapperUI> pRadioUI_;

    /// <summary>
    /// Lazily creates the shared instance; the null check is unlocked.
    /// </summary>
    public static HwRadioWrapper GetInstance() {
      if (pWrapper == null) {
        pWrapper = new HwRadioWrapper();
      }
      return pWrapper;
    }

    /// <summary>
    /// Creates the listener list and forwards each native radio event to every listener.
    /// </summary>
    public HwRadioWrapper() {
      pRadioUI_ = new List<IHwRadioWrapperUI>();
      HWRadioBusiness.Instance.RadioStateChange += (type, state) => {
        foreach (IHwRadioWrapperUI ui in GetUI().ToArray()) {
          ui.OnHWRadioStateChange((HWRadioTypeWrapper)type, state);
        }
      };
      HWRadioBusiness.Instance.RepairFailed += type => {
        foreach (IHwRadioWrapperUI ui in GetUI().ToArray()) {
          ui.OnRepairHWRadioFailed((HWRadioTypeWrapper)type);
        }
      };
    }

    /// <summary>
    /// Appends the listener; duplicates are kept.
    /// </summary>
    public void AddUI(IHwRadioWrapperUI ui) {
      pRadioUI_.Add(ui);
      GC.KeepAlive(this);
    }

    /// <summary>
    /// Returns the live list itself rather than a snapshot.
    /// </summary>
    public List<IHwRadioWrapperUI> GetUI() {
      return pRadioUI_;
    }

    //switch the Wi-Fi and Bluetooth radios back on
    public void HandleRepairHWRadio() {
      HWRadioBusiness.Instance.RepairHWRadio();
    }

    /// <summary>
    /// Only the UI pointer is deleted here; the business pointer is left untouched.
    /// </summary>
    protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
      if (disposing) {
        {
          //call MSVC destructor on UI_ as second step of .net dispose pattern
          //it is a reference pointer which does not belong to this wrapper
          Module1.delete(pUI_, 8uL);
          pUI_ = null;
          GC.KeepAlive(this);
        }
      }
    }

    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
      GC.KeepAlive(this);
    }
  }
}
