/*
 * Bridges the native mirror file-drop business to managed listeners. The shared instance
 * subscribes to three business events in its constructor and relays each to every listener in the
 * list that AddUI fills and GetUI returns, casting native enum values to the wrapper enums.
 * Cancelling a task goes straight to the business, which reports the change back as a
 * MirrorTaskStateChanged event.
 */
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
    private MirrorFileDropBusiness business_;

    public static MirrorFileDropBusinessCLRWrapper GetInstance() {
      if (pWrapper == null) {
        pWrapper = new MirrorFileDropBusinessCLRWrapper();
      }
      return pWrapper;
    }

    /// <summary>
    /// Creates the listener list and forwards each native event to every listener.
    /// </summary>
    public MirrorFileDropBusinessCLRWrapper() {
      pMirrorUI_ = new List<IMirrorFileDropUICLRWrapper>();
      business_ = MirrorFileDropBusiness.Instance;
      business_.ShowMirrorPopDialog += (type, device_id, device_name, task_id, file_list) => {
        // Looping over a ToArray snapshot lets a listener add another during the callback without
        // breaking the enumeration; the new one is reached from the next event.
        foreach (IMirrorFileDropUICLRWrapper ui in GetUI().ToArray()) {
          ui.OnShowMirrorPopDialog((MirrorDeviceTypeWrapper)type, device_id, device_name, task_id, file_list);
        }
      };
      business_.UpdateProgress += (device_id, task_id, current, total, seconds) => {
        foreach (IMirrorFileDropUICLRWrapper ui in GetUI().ToArray()) {
          ui.OnUpdateProgress(device_id, task_id, current, total, seconds);
        }
      };
      business_.MirrorTaskStateChanged += (state, task_id, device_id, fail) => {
        foreach (IMirrorFileDropUICLRWrapper ui in GetUI().ToArray()) {
          // State and fail reason are cast by number, so the wrapper enums must match the native
          // numbering.
          ui.OnMirrorTaskStateChanged((MirrorTaskStateWrapper)state, task_id, device_id, (MirrorFileFailWrapper)fail);
        }
      };
    }

    public void AddUI(IMirrorFileDropUICLRWrapper ui_ptr) {
      pMirrorUI_.Add(ui_ptr);
      GC.KeepAlive(this);
    }

    public List<IMirrorFileDropUICLRWrapper> GetUI() {
      return pMirrorUI_;
    }

    //cancel a mirror drop; the listeners then get MirrorTaskStateWrapper.kCancelled
    public void HandleCancelTask(string device_id, UInt64 task_id, [MarshalAs(UnmanagedType.U1)] bool user_cancel) {
      business_.CancelTask(device_id, task_id);
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
    }

    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
      GC.KeepAlive(this);
    }
  }
}
