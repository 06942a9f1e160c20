using System;
using System.Runtime.InteropServices;

using smart_share;

namespace SolleRa.CommonSpace {
  public class TrayControlWrapper : IDisposable {
    private static TrayControlWrapper pWrapper = null;
    private unsafe ITrayControlBusiness *pBusiness_;
    private unsafe ITrayControlUI *pUI_;
    private ITrayControlWrapperUI pTrayUI_;

    /// <summary>
    /// Lazily creates the shared instance with an unlocked null check.
    /// </summary>
    public static TrayControlWrapper GetInstance() {
      if (pWrapper == null) {
        pWrapper = new TrayControlWrapper();
      }
      return pWrapper;
    }

    /// <summary>
    /// Forwards the tray icon's clicks to the listener, when one is set.
    /// </summary>
    public TrayControlWrapper() {
      TrayControlBusiness.Instance.OpenTrayBox += (x, y) => pTrayUI_?.OnOpenTrayBox(x, y);
      TrayControlBusiness.Instance.OpenControlCenter += () => pTrayUI_?.OnOpenControlCenter();
      TrayControlBusiness.Instance.TrayDoubleClick += () => pTrayUI_?.OnTrayDoubleClick();
    }

    /// <summary>
    /// Replaces any earlier listener; only one is held.
    /// </summary>
    public void AddUI(ITrayControlWrapperUI ui) {
      pTrayUI_ = ui;
    }

    public ITrayControlWrapperUI GetUI() {
      return pTrayUI_;
    }

    //create the tray icon
    public void InitTrayWindow() {
      TrayControlBusiness.Instance.InitTrayWindow();
    }

    //redraw the tray icon for the current system theme
    public void HandleUpdateThemeTray() {
      TrayControlBusiness.Instance.UpdateThemeTray();
    }

    /// <summary>
    /// Only the UI pointer is deleted; the business pointer is left alone.
    /// </summary>
    protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
      if (disposing) {
        //call MSVC destructor on UI_ as second step of .net dispose pattern
        //it is a reference pointer which does not belong to this wrapper
        Module1.delete(pUI_, 8uL);
        pUI_ = null;
        GC.KeepAlive(this);
      }
    }

    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
      GC.KeepAlive(this);
    }
  }
}
