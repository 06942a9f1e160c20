/*
 * Bridges QR-code connection between the native business and managed listeners. GetInstance builds
 * the internal Impl subclass, which subscribes to the business's generated and scanned events and
 * forwards each result to a copy of the listener list. Each request carries a caller-chosen id
 * that comes back with its result, so a listener can match answers to requests. A successful scan
 * also makes the scanned device the selected one on the connection wrapper.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SolleRa {
  public class QrCodeConnectBusinessClrWrapper : IDisposable {
    private static QrCodeConnectBusinessClrWrapper qr_biz_clr_wrapper_ = null;
    private List<QrCodeConnectUIClrWrapper> qr_ui_clr_wrapper_list_ = new List<QrCodeConnectUIClrWrapper>();

    public static QrCodeConnectBusinessClrWrapper GetInstance() {
      if (qr_biz_clr_wrapper_ == null) {
        // Double-checked creation under a lock on the Impl type, so concurrent first calls create
        // one Impl and subscribe to the business once.
        lock (typeof(QrCodeConnectBusinessClrWrapperImpl)) {
          if (qr_biz_clr_wrapper_ == null) {
            qr_biz_clr_wrapper_ = new QrCodeConnectBusinessClrWrapperImpl();
          }
        }
      }
      return qr_biz_clr_wrapper_;
    }

    public QrCodeConnectBusinessClrWrapper() {
    }

    public void AddQrCodeUIWrapper(QrCodeConnectUIClrWrapper ui_clr_wrapper) {
      if (ui_clr_wrapper != null) {
        // The lock object is the list's Type, the same one GetQrCodeUIWrapperList takes, so adding
        // and copying never run at once.
        lock (qr_ui_clr_wrapper_list_.GetType()) {
          qr_ui_clr_wrapper_list_.Add(ui_clr_wrapper);
        }
        GC.KeepAlive(this);
      }
    }

    public List<QrCodeConnectUIClrWrapper> GetQrCodeUIWrapperList() {
      List<QrCodeConnectUIClrWrapper> ui_list = null;
      lock (qr_ui_clr_wrapper_list_.GetType()) {
        // Returns a copy, so callers iterate without the lock and a later AddQrCodeUIWrapper
        // doesn't change a list already handed out.
        ui_list = new List<QrCodeConnectUIClrWrapper>(qr_ui_clr_wrapper_list_);
      }
      GC.KeepAlive(this);
      return ui_list;
    }

    //request a QR code for this PC; the result comes through OnGenerateQrCodeResult
    public void HandleGetQrCode(Int32 qr_request_id) {
      smart_share.QrCodeConnectBusiness.Instance.GenerateQrCode(qr_request_id);
    }

    //ask to be told when a device scans the code; the result comes through OnScanQrCodeResult
    public void HandleRegisterQrCodeResult(Int32 qr_request_id) {
      smart_share.QrCodeConnectBusiness.Instance.RegisterQrCodeResult(qr_request_id);
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
    }

    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
      GC.KeepAlive(this);
    }
  }

  internal class QrCodeConnectBusinessClrWrapperImpl : QrCodeConnectBusinessClrWrapper, QrCodeConnectUIClrWrapper {
    /// <summary>
    /// The Impl is the native side's UI: the business reports its results here.
    /// </summary>
    public QrCodeConnectBusinessClrWrapperImpl() {
      smart_share.QrCodeConnectBusiness.Instance.QrCodeGenerated += OnGenerateQrCodeResult;
      smart_share.QrCodeConnectBusiness.Instance.QrCodeScanned += OnScanQrCodeResult;
    }

    public virtual void OnGenerateQrCodeResult(int qr_request_id, int err_code, string qr_code) {
      List<QrCodeConnectUIClrWrapper> ui_list = GetQrCodeUIWrapperList();
      for (int i = 0; i < ui_list.Count; i++) {
        ui_list[i].OnGenerateQrCodeResult(qr_request_id, err_code, qr_code);
      }
      GC.KeepAlive(this);
    }

    public virtual void OnScanQrCodeResult(int qr_request_id, int err_code, string device_id) {
      List<QrCodeConnectUIClrWrapper> ui_list = GetQrCodeUIWrapperList();
      for (int i = 0; i < ui_list.Count; i++) {
        ui_list[i].OnScanQrCodeResult(qr_request_id, err_code, device_id);
      }
      // An err_code of 0 counts as success: only then does the scanned device id become the
      // selected device, after all listeners were told.
      if (err_code == 0) {
        ConnectionClrWrapper.GetInstance().HandleUpdateSelectDevice(device_id);
      }
      GC.KeepAlive(this);
    }
  }
}
