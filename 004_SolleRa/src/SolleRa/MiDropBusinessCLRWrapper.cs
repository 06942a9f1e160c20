using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using lanvira;

namespace SolleRa {
  public partial class MiDropBusinessCLRWrapper : IDisposable {
    private unsafe ILanviRaBusiness *lanvira_business_ptr_;
    private unsafe ILanviRaUI *lanvira_ui_ptr_;
    private static MiDropBusinessCLRWrapper lanvira_business_clr_wrapper_ptr_ = null;
    private List<MiDropUICLRWrapper> lanvira_ui_clr_wrapper_ptr_;

    /// <summary>
    /// Lazily creates one shared instance on first call; the null check is not locked, so
    /// concurrent first calls could each construct one.
    /// </summary>
    public static MiDropBusinessCLRWrapper GetInstance() {
      if (lanvira_business_clr_wrapper_ptr_ == null) {
        lanvira_business_clr_wrapper_ptr_ = new MiDropBusinessCLRWrapper();
      }
      return lanvira_business_clr_wrapper_ptr_;
    }

    /// <summary>
    /// Listeners are appended, never replaced or deduplicated; adding the same wrapper twice keeps
    /// both entries.
    /// </summary>
    public void SetMiDropUICLRWrapperPtr(MiDropUICLRWrapper lanvira_ui_clr_wrapper_ptr) {
      lanvira_ui_clr_wrapper_ptr_.Add(lanvira_ui_clr_wrapper_ptr);
      GC.KeepAlive(this);
    }

    /// <summary>
    /// Returns the live list, not a copy, so callers see later additions and can change it.
    /// </summary>
    public List<MiDropUICLRWrapper> GetMiDropUICLRWrapperPtr() {
      return lanvira_ui_clr_wrapper_ptr_;
    }

    /// <summary>
    /// Native release runs only on explicit Dispose, never from a finalizer path.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
      if (disposing) {
        ReleaseNative();
      }
    }

    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
      GC.KeepAlive(this);
    }
  }
}
