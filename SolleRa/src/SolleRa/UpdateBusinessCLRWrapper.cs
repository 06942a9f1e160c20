using System;
using System.Runtime.InteropServices;

namespace SolleRa {
  public class UpdateBusinessCLRWrapper : IDisposable {
    private unsafe smart_share.IUpdateBusiness *update_business_ptr_;
    private unsafe smart_share.IUpdateUI *update_ui_ptr_;
    static private UpdateBusinessCLRWrapper update_business_clr_wrapper_ptr_ = null;
    private UpdateUICLRWrapper update_ui_clr_wrapper_ptr_;

    /// <summary>
    /// Lazily creates the shared instance with an unlocked null check.
    /// </summary>
    public static UpdateBusinessCLRWrapper GetInstance() {
      if (update_business_clr_wrapper_ptr_ == null) {
        update_business_clr_wrapper_ptr_ = new UpdateBusinessCLRWrapper();
      }
      return update_business_clr_wrapper_ptr_;
    }

    /// <summary>
    /// Forwards the update business's results to the listener, when one is set.
    /// </summary>
    public UpdateBusinessCLRWrapper() {
      smart_share.UpdateBusiness.Instance.AutoInstallUpdate += (version, change_logs, can_skip) => update_ui_clr_wrapper_ptr_?.OnAutoInstallUpdate(version, change_logs, can_skip);
      smart_share.UpdateBusiness.Instance.ManualRequestPackege += (result, path) => update_ui_clr_wrapper_ptr_?.OnManualRequestPackege(result, path);
      smart_share.UpdateBusiness.Instance.ManualCheckUpdateDone += (version, change_logs, can_skip) => update_ui_clr_wrapper_ptr_?.OnManualCheckUpdate(version, change_logs, can_skip);
      smart_share.UpdateBusiness.Instance.ManualCheckTimeout += () => update_ui_clr_wrapper_ptr_?.OnManualCheckTimeout();
    }

    /// <summary>
    /// Overwrites the single held listener; null clears it.
    /// </summary>
    public void SetUpdateUICLRWrapperPtr(UpdateUICLRWrapper update_ui_clr_wrapper_ptr) {
      update_ui_clr_wrapper_ptr_ = update_ui_clr_wrapper_ptr;
      if (update_ui_clr_wrapper_ptr_ != null) {
        smart_share.UpdateBusiness.Instance.CheckUpdate();
      }
    }

    //the user's check for an update; the answer comes through OnManualCheckUpdate or OnManualCheckTimeout
    public void HandleManualCheckUpdate() {
      smart_share.UpdateBusiness.Instance.ManualCheckUpdate();
    }

    //download the offered package; the result comes through OnManualRequestPackege
    public void HandleRequestPackege() {
      smart_share.UpdateBusiness.Instance.RequestPackege();
    }

    //start the installer of the downloaded package (downloading it first if needed)
    public void HandleInstallPackege() {
      smart_share.UpdateBusiness.Instance.InstallPackege();
    }

    public UpdateUICLRWrapper GetUpdateUICLRWrapperPtr() {
      return update_ui_clr_wrapper_ptr_;
    }

    /// <summary>
    /// Only the UI pointer is deleted; the business pointer is not released here.
    /// </summary>
    protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
      if (disposing) {
        //call MSVC destructor on UI_ as second step of .net dispose pattern
        //it is a reference pointer which does not belong to this wrapper
        Module1.delete(update_ui_ptr_, 8uL);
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
