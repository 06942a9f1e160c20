/*
 * Forwards clipboard-sync events from ClipboardSyncBusiness to every registered listener: transfer
 * progress, opening a dialog and closing it. All of them carry the sequence_id of one sync.
 * HandleCancelPaste sends that same id back to the business.
 */
using System;
using System.Collections.Generic;

using smart_share;

namespace SolleRa {
  public class ClrClipboardSyncWrapper {
    private static ClrClipboardSyncWrapper pWrapper = null;
    private List<ClrClipboardSyncWrapperUI> pClipboardUI_;

    /// <summary>
    /// Lazily creates the shared instance without locking.
    /// </summary>
    public static ClrClipboardSyncWrapper GetInstance() {
      if (pWrapper == null) {
        pWrapper = new ClrClipboardSyncWrapper();
      }
      return pWrapper;
    }

    /// <summary>
    /// Creates the listener list and forwards each native clipboard event to every listener.
    /// </summary>
    public ClrClipboardSyncWrapper() {
      pClipboardUI_ = new List<ClrClipboardSyncWrapperUI>();
      ClipboardSyncBusiness business = ClipboardSyncBusiness.Instance;
      // Progress values are passed on unchanged.
      business.TransferProgress += (sequence_id, total, transferred, text_show) => {
        foreach (ClrClipboardSyncWrapperUI ui in GetUI().ToArray()) {
          ui.OnTransferProgress(sequence_id, total, transferred, text_show);
        }
      };
      business.PopUpDialog += (sequence_id, type, device_name, source, text_show) => {
        foreach (ClrClipboardSyncWrapperUI ui in GetUI().ToArray()) {
          // The closing event casts its type to the same PopUpDialogTypeWrapper, so a listener can
          // match a close to the dialog it opened by sequence_id and type.
          ui.OnPopUpClipboardSyncDialog(sequence_id, (PopUpDialogTypeWrapper)type, device_name, (ClipboardSyncDataSourceWrapper)source, text_show);
        }
      };
      business.CloseDialog += (sequence_id, type) => {
        foreach (ClrClipboardSyncWrapperUI ui in GetUI().ToArray()) {
          ui.OnCloseClipboardSyncDialog(sequence_id, (PopUpDialogTypeWrapper)type);
        }
      };
    }

    public void AddUI(ClrClipboardSyncWrapperUI ui) {
      // No removal exists, and a duplicate add doubles the callbacks.
      pClipboardUI_.Add(ui);
      GC.KeepAlive(this);
    }

    public List<ClrClipboardSyncWrapperUI> GetUI() {
      return pClipboardUI_;
    }

    //stop the transfer of one clipboard sync
    public void HandleCancelPaste(int sequence_id) {
      ClipboardSyncBusiness.Instance.CancelPaste(sequence_id);
    }
  }
}
