// Stands in for the native continuity library: device discovery and the devices themselves. A device is a plain
// stand-in listed in the JSON data file that CONTINUITY_DEVICES_FILE names (see data/README.md): its folder on this
// machine stands for its storage, and files it puts in the folder's outgoing/, mirror/ or clipboard/ subfolders are
// what it offers to this PC. The store re-reads the file when it changes and watches those folders.
using System.Text.Json;

namespace smart_share
{
    public sealed class DeviceRecord
    {
        public uint Id;
        public string IdHash = "";
        public string Name = "";
        /// <summary>Native device type numbering: 0 PC, 1 phone, 2 pad, 3 Apple phone, 4 Apple pad, 5 Apple PC.</summary>
        public int Type;
        public bool Online;
        public string Folder = "";
        public bool SameAccount = true;
        public bool ShareOn = true;
        public bool SmartShareDesktop;
        public bool IsHistory;
        public bool IsLowerOs3;
        /// <summary>Throughput of the link to the device in KB/s (0 = as fast as the disk).</summary>
        public int LinkKbps;
        public string ModelName = "";
        public List<AppRecord> Apps = new();
        /// <summary>Order of the last selection (higher is more recent); 0 = never selected.</summary>
        public ushort SelectStamp;

        public string Describe() => $"{Name}|{Type}|{Online}|{SameAccount}|{ShareOn}|{SmartShareDesktop}|{IsHistory}|{IsLowerOs3}";
    }

    public sealed record AppRecord(string Name, string Package, string Icon);

    public static class DeviceStore
    {
        private static readonly string[] type_names = { "pc", "phone", "pad", "apple_phone", "apple_pad", "apple_pc" };
        private static readonly object lock_ = new();
        private static readonly object poll_lock_ = new();
        private static List<DeviceRecord> devices_ = new();
        private static Timer? timer_;
        private static DateTime file_time_;
        private static readonly Dictionary<string, (long, DateTime)> seen_ = new();
        private static readonly HashSet<string> offered_ = new();

        /// <summary>Raised with the list before and after the data file changed.</summary>
        public static event Action<IReadOnlyList<DeviceRecord>, IReadOnlyList<DeviceRecord>>? DevicesChanged;
        /// <summary>Raised when a device has put finished files in one of its subfolders ("outgoing", "mirror", "clipboard").</summary>
        public static event Action<DeviceRecord, string, List<string>>? FilesOffered;
        /// <summary>Raised when a device has scanned a QR code: it writes the text it read to qr_scan.txt in its folder.</summary>
        public static event Action<DeviceRecord, string>? QrCodeScanned;
        /// <summary>Raised when a device tells of its shared desktop: it writes the notice to desktop_notice.txt in its folder.</summary>
        public static event Action<DeviceRecord, string>? DesktopNotice;

        public static bool Running => timer_ != null;

        public static List<DeviceRecord> Devices
        {
            get
            {
                lock (lock_)
                {
                    return new List<DeviceRecord>(devices_);
                }
            }
        }

        public static DeviceRecord? Find(uint id) => Devices.Find(d => d.Id == id);

        public static DeviceRecord? Find(string idhash) => Devices.Find(d => d.IdHash == idhash);

        public static void Start()
        {
            Stop();
            lock (lock_)
            {
                devices_ = Read(out file_time_);
                seen_.Clear();
                offered_.Clear();
            }
            timer_ = new Timer(_ => Poll(), null, 200, 200);
        }

        public static void Stop()
        {
            timer_?.Dispose();
            timer_ = null;
        }

        private static List<DeviceRecord> Read(out DateTime time)
        {
            string file = NativeLibraries.NativeSettings.DevicesFile;
            var list = new List<DeviceRecord>();
            time = File.Exists(file) ? File.GetLastWriteTimeUtc(file) : DateTime.MinValue;
            if (!File.Exists(file))
            {
                NativeLibraries.NativeSettings.Log($"device data file {file} not found");
                return list;
            }
            string baseDir = Path.GetDirectoryName(Path.GetFullPath(file)) ?? "";
            using JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file));
            foreach (JsonElement e in doc.RootElement.GetProperty("devices").EnumerateArray())
            {
                var d = new DeviceRecord
                {
                    Id = e.GetProperty("id").GetUInt32(),
                    Name = Str(e, "name"),
                    Type = Math.Max(0, Array.IndexOf(type_names, Str(e, "type").ToLowerInvariant())),
                    Online = Bool(e, "online", false),
                    Folder = Path.GetFullPath(Path.Combine(baseDir, Str(e, "folder"))),
                    SameAccount = Bool(e, "same_account", true),
                    ShareOn = Bool(e, "share_on", true),
                    SmartShareDesktop = Bool(e, "smart_share_desktop", false),
                    IsHistory = Bool(e, "history", false),
                    IsLowerOs3 = Bool(e, "lower_os3", false),
                    ModelName = Str(e, "model_name"),
                    LinkKbps = e.TryGetProperty("link_kbps", out JsonElement k) ? k.GetInt32() : 0,
                };
                d.IdHash = e.TryGetProperty("idhash", out JsonElement h) ? h.GetString() ?? "" : d.Id.ToString();
                if (e.TryGetProperty("apps", out JsonElement apps))
                {
                    foreach (JsonElement a in apps.EnumerateArray())
                    {
                        d.Apps.Add(new AppRecord(Str(a, "name"), Str(a, "package"), Str(a, "icon")));
                    }
                }
                list.Add(d);
            }
            return list;
        }

        private static string Str(JsonElement e, string name) =>
            e.TryGetProperty(name, out JsonElement v) ? v.GetString() ?? "" : "";

        private static bool Bool(JsonElement e, string name, bool fallback) =>
            e.TryGetProperty(name, out JsonElement v) ? v.GetBoolean() : fallback;

        private static void Poll()
        {
            if (!Monitor.TryEnter(poll_lock_))
            {
                return;
            }
            try
            {
                string file = NativeLibraries.NativeSettings.DevicesFile;
                if (File.Exists(file) && File.GetLastWriteTimeUtc(file) != file_time_)
                {
                    List<DeviceRecord> before = Devices;
                    List<DeviceRecord> after = Read(out DateTime time);
                    foreach (DeviceRecord d in after)
                    {
                        d.SelectStamp = before.Find(b => b.Id == d.Id)?.SelectStamp ?? 0;
                    }
                    lock (lock_)
                    {
                        devices_ = after;
                        file_time_ = time;
                    }
                    DevicesChanged?.Invoke(before, after);
                }
                foreach (DeviceRecord d in Devices.FindAll(d => d.Online))
                {
                    foreach (string kind in new[] { "outgoing", "mirror", "clipboard" })
                    {
                        List<string> ready = ReadyFiles(Path.Combine(d.Folder, kind));
                        if (ready.Count > 0)
                        {
                            FilesOffered?.Invoke(d, kind, ready);
                        }
                    }
                    foreach ((string name, Action<DeviceRecord, string>? written) in new[] { ("qr_scan.txt", QrCodeScanned), ("desktop_notice.txt", DesktopNotice) })
                    {
                        string written_file = Path.Combine(d.Folder, name);
                        if (ReadyFiles(d.Folder, written_file).Count > 0)
                        {
                            string text = File.ReadAllText(written_file).Trim();
                            File.Delete(written_file);
                            written?.Invoke(d, text);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                NativeLibraries.NativeSettings.Log($"device poll failed: {e.Message}");
            }
            finally
            {
                Monitor.Exit(poll_lock_);
            }
        }

        /// <summary>Files that have not changed since the last poll and were not offered yet.</summary>
        private static List<string> ReadyFiles(string folder, string? only = null)
        {
            var ready = new List<string>();
            if (!Directory.Exists(folder))
            {
                return ready;
            }
            IEnumerable<string> files = only != null
                ? (File.Exists(only) ? new[] { only } : Array.Empty<string>())
                : Directory.EnumerateFiles(folder, "*", SearchOption.AllDirectories);
            foreach (string path in files)
            {
                var info = new FileInfo(path);
                (long, DateTime) stamp = (info.Length, info.LastWriteTimeUtc);
                string key = $"{path}|{stamp.Item1}|{stamp.Item2.Ticks}";
                if (offered_.Contains(key))
                {
                    continue;
                }
                if (seen_.TryGetValue(path, out var last) && last == stamp)
                {
                    offered_.Add(key);
                    ready.Add(path);
                }
                else
                {
                    seen_[path] = stamp;
                }
            }
            return ready;
        }

        /// <summary>Marks a device as the most recently selected one.</summary>
        public static bool Select(string idhash)
        {
            lock (lock_)
            {
                DeviceRecord? d = devices_.Find(x => x.IdHash == idhash);
                if (d == null)
                {
                    return false;
                }
                d.SelectStamp = (ushort)(devices_.Max(x => x.SelectStamp) + 1);
                return true;
            }
        }
    }
}
