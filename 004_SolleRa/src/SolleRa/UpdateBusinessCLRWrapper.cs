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
    /// Overwrites the single held listener; null clears it.
    /// </summary>
    public void SetUpdateUICLRWrapperPtr(UpdateUICLRWrapper update_ui_clr_wrapper_ptr) {
      update_ui_clr_wrapper_ptr_ = update_ui_clr_wrapper_ptr;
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
