// Stands in for the native continuity library: the device-list features of "smart_share": the connection list and
// the selected device, QR-code connect, a device's recent apps and its shared desktop (state and notices). All of them read the
// devices from DeviceStore (the data file) and report changes as the file changes.
using NativeLibraries;
using QRCoder;

namespace smart_share
{
    public sealed class ConnectionBusiness
    {
        public static ConnectionBusiness Instance { get; } = new();

        public event Action<List<DeviceRecord>>? DeviceListChanged;

        private ConnectionBusiness()
        {
            DeviceStore.DevicesChanged += (_, after) => DeviceListChanged?.Invoke(new List<DeviceRecord>(after));
        }

        public List<DeviceRecord> Devices() => DeviceStore.Devices;

        /// <summary>The runtime has started: the device list read at the start is reported.</summary>
        public void Start() => DeviceListChanged?.Invoke(DeviceStore.Devices);

        public void UpdateSelectDevice(string device_id)
        {
            if (DeviceStore.Select(device_id))
            {
                DeviceListChanged?.Invoke(DeviceStore.Devices);
            }
        }
    }

    /// <summary>
    /// A QR code carries "continuity-qr://connect?pc=NAME&amp;request=ID". A device that scans it writes that text to
    /// qr_scan.txt in its folder; the scan is answered to each registered result request with the device's id.
    /// </summary>
    public sealed class QrCodeConnectBusiness
    {
        public static QrCodeConnectBusiness Instance { get; } = new();

        private readonly List<string> codes_ = new();
        private readonly List<int> result_requests_ = new();

        public event Action<int, int, string>? QrCodeGenerated;
        public event Action<int, int, string>? QrCodeScanned;

        private QrCodeConnectBusiness()
        {
            DeviceStore.QrCodeScanned += OnScanned;
        }

        public static string Payload(int qr_request_id) =>
            $"continuity-qr://connect?pc={Uri.EscapeDataString(Environment.MachineName)}&request={qr_request_id}";

        public void GenerateQrCode(int qr_request_id)
        {
            string payload = Payload(qr_request_id);
            try
            {
                byte[] png = PngByteQRCodeHelper.GetQRCode(payload, QRCodeGenerator.ECCLevel.M, 8);
                lock (codes_)
                {
                    codes_.Add(payload);
                }
                QrCodeGenerated?.Invoke(qr_request_id, 0, "data:image/png;base64," + Convert.ToBase64String(png));
            }
            catch (Exception e)
            {
                NativeSettings.Log($"qr code {qr_request_id} failed: {e.Message}");
                QrCodeGenerated?.Invoke(qr_request_id, 1, "");
            }
        }

        public void RegisterQrCodeResult(int qr_request_id)
        {
            lock (codes_)
            {
                result_requests_.Add(qr_request_id);
            }
        }

        private void OnScanned(DeviceRecord device, string text)
        {
            int err;
            List<int> requests;
            lock (codes_)
            {
                err = codes_.Remove(text) ? 0 : 1;
                requests = new List<int>(result_requests_);
                result_requests_.Clear();
            }
            if (requests.Count == 0 && int.TryParse(text[(text.LastIndexOf('=') + 1)..], out int generated))
            {
                requests.Add(generated);
            }
            requests.ForEach(r => QrCodeScanned?.Invoke(r, err, device.IdHash));
        }
    }

    public sealed class RecentAppsBusiness
    {
        public static RecentAppsBusiness Instance { get; } = new();

        public event Action<string, List<AppRecord>>? AppsDataList;

        private RecentAppsBusiness()
        {
            DeviceStore.DevicesChanged += (before, after) =>
            {
                foreach (DeviceRecord d in after.Where(a => a.Online && a.Apps.Count > 0))
                {
                    DeviceRecord? old = before.FirstOrDefault(b => b.Id == d.Id && b.Online);
                    if (old == null || !old.Apps.SequenceEqual(d.Apps))
                    {
                        AppsDataList?.Invoke(d.IdHash, d.Apps);
                    }
                }
            };
        }

        public void Start() => DeviceStore.Devices.FindAll(d => d.Online && d.Apps.Count > 0).ForEach(d => AppsDataList?.Invoke(d.IdHash, d.Apps));

        /// <summary>The device whose recent apps the shared desktop lists: its list is reported at once.</summary>
        public void SetDevice(string device_id)
        {
            DeviceRecord? d = DeviceStore.Find(device_id);
            AppsDataList?.Invoke(device_id, d != null && d.Online ? d.Apps : new List<AppRecord>());
        }
    }

    public sealed class ScreenShareDesktopBusiness
    {
        public static ScreenShareDesktopBusiness Instance { get; } = new();

        /// <summary>Native shared-desktop states, by value.</summary>
        public const int kClosed = 0, kOpened = 1;

        public event Action<int, string>? ScreenShareOpened;
        /// <summary>Native tips for a pinned app that cannot be run, by value.</summary>
        public const int kDeviceNotFound = 0, kNotSameAccount = 2;
        public event Action<int>? RunPinAppTips;
        /// <summary>Native shared-desktop notices, by value, raised with the device's name.</summary>
        public const int kRemoteSwitchOff = 0, kPhoneAppUninstalled = 1, kUnSupportScreenShare = 2, kMaxScreenWarning = 3,
                         kScreenShareConflict = 4, kScreenSharePermission = 5, kAPUsed = 6;
        public event Action<int, string>? Notice;
        /// <summary>The notices a device writes to desktop_notice.txt in its folder, by the text it writes.</summary>
        private static readonly Dictionary<string, int> written_notices_ = new()
        {
            ["max_screen"] = kMaxScreenWarning, ["conflict"] = kScreenShareConflict, ["permission"] = kScreenSharePermission, ["ap_used"] = kAPUsed,
        };

        private ScreenShareDesktopBusiness()
        {
            DeviceStore.DevicesChanged += (before, after) =>
            {
                foreach (DeviceRecord d in after)
                {
                    bool was = before.Any(b => b.Id == d.Id && b.Online && b.SmartShareDesktop);
                    bool now = d.Online && d.SmartShareDesktop;
                    if (was != now)
                    {
                        ScreenShareOpened?.Invoke(now ? kOpened : kClosed, d.IdHash);
                    }
                    if (was && d.Online && !now)
                    {
                        Notice?.Invoke(kRemoteSwitchOff, d.Name);
                    }
                }
            };
            DeviceStore.DesktopNotice += (d, text) =>
            {
                if (written_notices_.TryGetValue(text, out int notice))
                {
                    Notice?.Invoke(notice, d.Name);
                }
                else
                {
                    NativeSettings.Log($"unknown shared-desktop notice of {d.Name}: {text}");
                }
            };
        }

        public void Start() => DeviceStore.Devices.FindAll(d => d.Online && d.SmartShareDesktop).ForEach(d => ScreenShareOpened?.Invoke(kOpened, d.IdHash));

        /// <summary>A pinned app's shortcut was run ("device_id|package"): the app opens on the device's shared desktop, or the tip says why not.</summary>
        public void RunPinApp(string pin_app_info)
        {
            string[] parts = pin_app_info.Split('|');
            DeviceRecord? d = parts.Length == 2 ? DeviceStore.Find(parts[0]) : null;
            if (d != null && d.Online && !d.SameAccount)
            {
                RunPinAppTips?.Invoke(kNotSameAccount);
            }
            else if (d == null || !d.Online || (Supports(d, parts[1]) && !OpenApp(parts[0], parts[1])))
            {
                RunPinAppTips?.Invoke(kDeviceNotFound);
            }
        }

        /// <summary>Opens one of the device's apps on the shared desktop: the device is told through open_app.txt in its folder.</summary>
        public bool OpenApp(string device_id, string package_name)
        {
            DeviceRecord? d = DeviceStore.Find(device_id);
            if (d == null || !d.Online || !Supports(d, package_name))
            {
                return false;
            }
            try
            {
                File.AppendAllText(Path.Combine(d.Folder, "open_app.txt"), package_name + Environment.NewLine);
                return true;
            }
            catch (IOException e)
            {
                NativeSettings.Log($"open {package_name} on {device_id} failed: {e.Message}");
                return false;
            }
        }

        /// <summary>A device whose system is too old has no shared desktop, and an app not among its apps is not installed:
        /// the notice tells which.</summary>
        private bool Supports(DeviceRecord d, string package_name)
        {
            int notice = d.IsLowerOs3 ? kUnSupportScreenShare : d.Apps.Any(a => a.Package == package_name) ? -1 : kPhoneAppUninstalled;
            if (notice >= 0)
            {
                Notice?.Invoke(notice, d.Name);
            }
            return notice < 0;
        }
    }
}
