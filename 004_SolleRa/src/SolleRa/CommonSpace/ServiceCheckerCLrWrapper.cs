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

    /// <summary>
    /// Lazily creates the shared instance without locking.
    /// </summary>
    public static ServiceCheckerCLrWrapper GetInstance() {
      if (pWrapper_ == null) {
        pWrapper_ = new ServiceCheckerCLrWrapper();
      }
      return pWrapper_;
    }

    /// <summary>
    /// Appends the listener; duplicates are kept.
    /// </summary>
    public void AddUI(IServiceCheckerWrapperUI ui) {
      pServiceUI_.Add(ui);
      GC.KeepAlive(this);
    }

    /// <summary>
    /// Returns the live list itself.
    /// </summary>
    public List<IServiceCheckerWrapperUI> GetUI() {
      return pServiceUI_;
    }

    /// <summary>
    /// Native release runs only on explicit Dispose.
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
