using System;
using System.Collections.Generic;
using System.Linq;

using smart_share;

namespace SolleRa {
  public class ConnectionClrWrapper {
    private static ConnectionClrWrapper pWrapper = null;
    private List<ConnectionUIWrapper> pConnectionUI_;

    /// <summary>
    /// Lazily creates the shared instance without locking.
    /// </summary>
    public static ConnectionClrWrapper GetInstance() {
      if (pWrapper == null) {
        pWrapper = new ConnectionClrWrapper();
      }
      return pWrapper;
    }

    /// <summary>
    /// Creates the listener list and forwards each device list the native side reports to every listener.
    /// </summary>
    public ConnectionClrWrapper() {
      pConnectionUI_ = new List<ConnectionUIWrapper>();
      ConnectionBusiness.Instance.DeviceListChanged += devices => {
        foreach (ConnectionUIWrapper ui in GetUI().ToArray()) {
          ui.OnUpdateDeviceList(ToWrapper(devices));
        }
      };
    }

    private static List<DeviceInfoWrapper> ToWrapper(List<DeviceRecord> devices) {
      return devices.Select(device => new DeviceInfoWrapper {
        device_type = (CDeviceTypeWrapper)device.Type,
        same_account = device.SameAccount,
        found_by_lyra = device.SameAccount,
        idhash = device.IdHash,
        model_code = device.ModelName,
        model_name = device.ModelName,
        name = device.Name,
        market_name = device.Name,
        select_timestamp = device.SelectStamp,
        share_on = device.ShareOn,
        smart_share_desktop = device.SmartShareDesktop,
        is_history = device.IsHistory,
        is_online = device.Online,
        is_lower_os3 = device.IsLowerOs3
      }).ToList();
    }

    /// <summary>
    /// Appends the listener and tells it the current device list at once.
    /// </summary>
    public void AddUI(ConnectionUIWrapper ui) {
      pConnectionUI_.Add(ui);
      ui.OnUpdateDeviceList(ToWrapper(ConnectionBusiness.Instance.Devices()));
      GC.KeepAlive(this);
    }

    public List<ConnectionUIWrapper> GetUI() {
      return pConnectionUI_;
    }

    //make the device (its idhash) the most recently selected one
    public void HandleUpdateSelectDevice(string device_id) {
      ConnectionBusiness.Instance.UpdateSelectDevice(device_id);
    }
  }
}
