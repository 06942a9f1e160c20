using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using lyra_cast;

namespace SolleRa {
  public class MirrorFileDropBusinessCLRWrapper : IDisposable {
    private static MirrorFileDropBusinessCLRWrapper pWrapper = null;
    private unsafe IMirrorFileDropBusiness *pBusiness_;
    private unsafe IMirrorFileDropUI *pUI_;
    private List<IMirrorFileDropUICLRWrapper> pMirrorUI_;

    /// <summary>
    /// Lazily creates the shared instance without locking.
    /// </summary>
    public static MirrorFileDropBusinessCLRWrapper GetInstance() {
      if (pWrapper == null) {
        pWrapper = new MirrorFileDropBusinessCLRWrapper();
      }
      return pWrapper;
    }

    /// <summary>
    /// Appends the listener; entries are never removed here.
    /// </summary>
    public void AddUI(IMirrorFileDropUICLRWrapper ui_ptr) {
      pMirrorUI_.Add(ui_ptr);
      GC.KeepAlive(this);
    }

    public List<IMirrorFileDropUICLRWrapper> GetUI() {
      return pMirrorUI_;
    }

    /// <summary>
    /// Disposing releases nothing, so the native pointers stay as they are.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
    }

    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
      GC.KeepAlive(this);
    }
  }
}
