// Stands in for the native continuity library: the "lanvira" file-transfer business (send files to a nearby device,
// receive the files a device offers). Devices come from DeviceStore; a send really copies each file in chunks into
// the device's folder, a received offer is copied from the device's outgoing/ folder into the download folder.
// Values cross to the wrapper as plain numbers in the native order (the wrapper casts them to its enums).
using NativeLibraries;
using smart_share;

namespace lanvira
{
    public sealed class TaskInfo
    {
        public uint DeviceId;
        public ushort TaskId;
        public ushort FileCount;
        public ushort Nounce;
        public byte Channel;
        public string DeviceName = "";
        public string FilePath = "";
        public int TaskType;
        public ulong FilesTotalSize;
        public List<string> Files = new();
        public string ThumbnailPath = "";
    }

    public sealed class BleDeviceInfo
    {
        public uint Id;
        public string Name = "";
        public bool BusyWithMe;
        public byte ReceiveState;
        public byte SendState;
        public bool FoundByLyraBroadcast;
        public bool FoundByLyraService;
        public bool Discovered;
        public int DeviceType;
        public int Rssi;
    }

    /// <summary>Native task states, types, errors and dialogs, by value.</summary>
    public static class Native
    {
        public const int kWaitInQueue = 0, kWaitReceive = 2, kConnecting = 3, kFileReceiving = 4, kFileSending = 5,
                         kFailed = 6, kCancelled = 8, kRejected = 11, kDone = 12;
        public const int kSend = 0, kReceive = 1, kMenu = 4;
        public const int kDiskFull = 1, kFileDeleted = 2, kFileOpenFailed = 3, kFileError = 4;
        public const int kFilePathNotExist = 1;
        public const byte kReceiving = 32, kSending = 16;

        public static int Error(TransferFault fault) => fault switch
        {
            TransferFault.Missing => kFileDeleted,
            TransferFault.Unreadable => kFileOpenFailed,
            TransferFault.DiskFull => kDiskFull,
            _ => kFileError,
        };
    }

    public sealed class LanviRaBusiness
    {
        public static LanviRaBusiness Instance { get; } = new();

        private sealed class Job
        {
            public TaskInfo Info = new();
            public List<(string From, string Name)> Sources = new();
            public CancellationTokenSource Cts = new();
            public bool Started;
        }

        private readonly object lock_ = new();
        private readonly Dictionary<(uint, ushort), Job> jobs_ = new();
        private ushort next_task_id_;
        private byte[]? thumbnail_;
        private List<string> menu_files_ = new();
        private string last_received_ = "";

        public event Action<BleDeviceInfo>? DeviceAdded;
        public event Action<uint>? DeviceRemoved;
        public event Action<BleDeviceInfo>? DeviceUpdated;
        public event Action? RefreshDeviceDiscoveryPage;
        public event Action<bool>? HwRadioStateChanged;
        public event Action<string, uint, bool, List<string>>? ShowFromMenuWindow;
        public event Action<TaskInfo>? TaskCreated;
        public event Action<TaskInfo, BleDeviceInfo>? TaskArrived;
        public event Action<TaskInfo>? TaskSucceeded;
        public event Action<int, int, ushort, uint>? TaskStateChanged;
        public event Action<bool>? ChangeTaskReceivingStatus;
        public event Action<uint, ushort, bool, int>? TaskFailed;
        public event Action<uint, ushort, ulong, ulong, uint>? UpdateProgress;
        public event Action<int, uint>? ShowPopDialog;

        private LanviRaBusiness()
        {
            DeviceStore.DevicesChanged += OnDevicesChanged;
            DeviceStore.FilesOffered += (device, kind, files) =>
            {
                if (kind == "outgoing")
                {
                    Offer(device, files);
                }
            };
            HWRadioBusiness.Instance.RadioChanged += on =>
            {
                HwRadioStateChanged?.Invoke(on);
                if (on)
                {
                    Devices().ForEach(d => DeviceAdded?.Invoke(d));
                }
            };
        }

        public string DownloadFolder => NativeSettings.Get("download_folder") ?? NativeSettings.DefaultDownloadFolder;

        /// <summary>Starts a session: forgets earlier tasks and reports the devices in range.</summary>
        public void Start()
        {
            CancelAll();
            if (!HWRadioBusiness.Instance.RadioOn)
            {
                HwRadioStateChanged?.Invoke(false);
                return;
            }
            Devices().ForEach(d => DeviceAdded?.Invoke(d));
        }

        /// <summary>The devices in range now (none while the radio is off).</summary>
        public List<BleDeviceInfo> Devices() =>
            HWRadioBusiness.Instance.RadioOn ? DeviceStore.Devices.FindAll(d => d.Online).ConvertAll(d => ToBleDeviceInfo(d)) : new();

        private BleDeviceInfo ToBleDeviceInfo(DeviceRecord d)
        {
            List<Job> busy;
            lock (lock_)
            {
                busy = jobs_.Values.Where(j => j.Info.DeviceId == d.Id && j.Started).ToList();
            }
            return new BleDeviceInfo
            {
                Id = d.Id,
                Name = d.Name,
                BusyWithMe = busy.Count > 0,
                ReceiveState = busy.Any(j => j.Info.TaskType == Native.kSend) ? Native.kReceiving : (byte)0,
                SendState = busy.Any(j => j.Info.TaskType == Native.kReceive) ? Native.kSending : (byte)0,
                FoundByLyraBroadcast = true,
                FoundByLyraService = d.SameAccount,
                Discovered = true,
                DeviceType = d.Type,
                Rssi = -50,
            };
        }

        private void OnDevicesChanged(IReadOnlyList<DeviceRecord> before, IReadOnlyList<DeviceRecord> after)
        {
            if (!HWRadioBusiness.Instance.RadioOn)
            {
                return;
            }
            bool changed = false;
            foreach (DeviceRecord old in before.Where(b => b.Online && !after.Any(a => a.Id == b.Id && a.Online)))
            {
                CancelTask(old.Id, 0, true);
                DeviceRemoved?.Invoke(old.Id);
                changed = true;
            }
            foreach (DeviceRecord d in after.Where(a => a.Online))
            {
                DeviceRecord? old = before.FirstOrDefault(b => b.Id == d.Id && b.Online);
                if (old == null)
                {
                    DeviceAdded?.Invoke(ToBleDeviceInfo(d));
                    changed = true;
                }
                else if (old.Describe() != d.Describe())
                {
                    DeviceUpdated?.Invoke(ToBleDeviceInfo(d));
                    changed = true;
                }
            }
            if (changed)
            {
                RefreshDeviceDiscoveryPage?.Invoke();
            }
        }

        private ushort NextTaskId()
        {
            lock (lock_)
            {
                next_task_id_ = (ushort)(next_task_id_ == ushort.MaxValue ? 1 : next_task_id_ + 1);
                return next_task_id_;
            }
        }

        public void SetSendThumbnailData(byte[]? data)
        {
            thumbnail_ = data;
        }

        /// <summary>The Explorer "send to" menu handed over files: shown in the send window, sent by CreateSendTaskFromMenu.</summary>
        public void ShowFromMenu(List<string> files)
        {
            menu_files_ = files;
            ShowFromMenuWindow?.Invoke(Path.GetFileName(files[0].TrimEnd(Path.DirectorySeparatorChar)), (uint)files.Count, Directory.Exists(files[0]), new List<string>(files));
        }

        public void CreateSendTaskFromMenu(uint device_id)
        {
            if (menu_files_.Count > 0)
            {
                CreateSendTask(device_id, menu_files_, Path.GetDirectoryName(menu_files_[0]) ?? "", Native.kMenu);
            }
        }

        public void CreateSendTask(uint device_id, List<string> paths, string parent_path, int from)
        {
            DeviceRecord? device = DeviceStore.Find(device_id);
            if (device == null || !device.Online || paths.Count == 0)
            {
                NativeSettings.Log($"send to {device_id} dropped: device not in range or no file");
                return;
            }
            var job = new Job { Sources = Transfer.Expand(paths), Started = true };
            job.Info = new TaskInfo
            {
                DeviceId = device_id,
                TaskId = NextTaskId(),
                FileCount = (ushort)job.Sources.Count,
                DeviceName = device.Name,
                FilePath = paths.Count == 1 ? paths[0] : parent_path,
                TaskType = Native.kSend,
                FilesTotalSize = Transfer.TotalSize(job.Sources.Select(s => s.From)),
                Files = job.Sources.ConvertAll(s => s.Name),
            };
            if (thumbnail_ != null)
            {
                string folder = Path.Combine(NativeSettings.Home, "thumbnails");
                Directory.CreateDirectory(folder);
                job.Info.ThumbnailPath = Path.Combine(folder, $"send_{job.Info.TaskId}.png");
                File.WriteAllBytes(job.Info.ThumbnailPath, thumbnail_);
            }
            lock (lock_)
            {
                jobs_[(device_id, job.Info.TaskId)] = job;
            }
            TaskCreated?.Invoke(job.Info);
            TaskStateChanged?.Invoke(Native.kWaitInQueue, Native.kSend, job.Info.TaskId, device_id);
            Task.Run(() => Run(job, device, device.Folder, Native.kFileSending));
        }

        private void Offer(DeviceRecord device, List<string> files)
        {
            string outgoing = Path.Combine(device.Folder, "outgoing");
            var job = new Job { Sources = files.ConvertAll(f => (f, Path.GetRelativePath(outgoing, f))) };
            job.Info = new TaskInfo
            {
                DeviceId = device.Id,
                TaskId = NextTaskId(),
                FileCount = (ushort)files.Count,
                Nounce = (ushort)Random.Shared.Next(1, ushort.MaxValue),
                Channel = 1,
                DeviceName = device.Name,
                FilePath = job.Sources[0].Name,
                TaskType = Native.kReceive,
                FilesTotalSize = Transfer.TotalSize(files),
                Files = job.Sources.ConvertAll(s => s.Name),
            };
            lock (lock_)
            {
                jobs_[(device.Id, job.Info.TaskId)] = job;
            }
            TaskArrived?.Invoke(job.Info, ToBleDeviceInfo(device));
            TaskStateChanged?.Invoke(Native.kWaitReceive, Native.kReceive, job.Info.TaskId, device.Id);
        }

        public void ReceiveTask(ushort task_id, uint device_id, uint file_count, ushort nounce, byte channel)
        {
            Job? job;
            lock (lock_)
            {
                jobs_.TryGetValue((device_id, task_id), out job);
                if (job == null || job.Started || job.Info.Nounce != nounce)
                {
                    NativeSettings.Log($"receive {device_id}/{task_id} refused: no such offer");
                    return;
                }
                job.Started = true;
            }
            DeviceRecord? device = DeviceStore.Find(device_id);
            string folder = DownloadFolder;
            try
            {
                Directory.CreateDirectory(folder);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                Remove(job);
                ShowPopDialog?.Invoke(Native.kFilePathNotExist, device_id);
                return;
            }
            Task.Run(() => Run(job, device, folder, Native.kFileReceiving));
        }

        public void RejectTask(ushort task_id, uint device_id)
        {
            Job? job;
            lock (lock_)
            {
                if (!jobs_.TryGetValue((device_id, task_id), out job) || job.Started)
                {
                    return;
                }
                jobs_.Remove((device_id, task_id));
            }
            TaskStateChanged?.Invoke(Native.kRejected, Native.kReceive, task_id, device_id);
        }

        /// <summary>Cancels one task of the device, or all of them; task 0 with all=false cancels nothing.</summary>
        public void CancelTask(uint device_id, ushort task_id, bool all)
        {
            List<Job> hit;
            lock (lock_)
            {
                hit = jobs_.Values.Where(j => j.Info.DeviceId == device_id && (all || j.Info.TaskId == task_id)).ToList();
            }
            foreach (Job job in hit)
            {
                if (job.Started)
                {
                    job.Cts.Cancel();
                }
                else
                {
                    Remove(job);
                    TaskStateChanged?.Invoke(Native.kCancelled, job.Info.TaskType, job.Info.TaskId, device_id);
                }
            }
        }

        public void CancelAll()
        {
            List<uint> devices;
            lock (lock_)
            {
                devices = jobs_.Keys.Select(k => k.Item1).Distinct().ToList();
            }
            devices.ForEach(d => CancelTask(d, 0, true));
        }

        private void Remove(Job job)
        {
            lock (lock_)
            {
                jobs_.Remove((job.Info.DeviceId, job.Info.TaskId));
            }
        }

        private void Run(Job job, DeviceRecord? device, string folder, int running_state)
        {
            TaskInfo info = job.Info;
            bool receive = info.TaskType == Native.kReceive;
            if (device != null)
            {
                DeviceUpdated?.Invoke(ToBleDeviceInfo(device));
            }
            if (receive)
            {
                ChangeTaskReceivingStatus?.Invoke(true);
            }
            try
            {
                TaskStateChanged?.Invoke(Native.kConnecting, info.TaskType, info.TaskId, info.DeviceId);
                TaskStateChanged?.Invoke(running_state, info.TaskType, info.TaskId, info.DeviceId);
                List<string> written = Transfer.Copy(job.Sources, folder, info.FilesTotalSize, device?.LinkKbps ?? 0,
                    (done, total, left) => UpdateProgress?.Invoke(info.DeviceId, info.TaskId, done, total, left), job.Cts.Token);
                if (receive)
                {
                    last_received_ = written.Count == 1 ? written[0] : folder;
                    info.FilePath = last_received_;
                }
                Remove(job);
                TaskSucceeded?.Invoke(info);
                TaskStateChanged?.Invoke(Native.kDone, info.TaskType, info.TaskId, info.DeviceId);
            }
            catch (OperationCanceledException)
            {
                Remove(job);
                TaskStateChanged?.Invoke(Native.kCancelled, info.TaskType, info.TaskId, info.DeviceId);
            }
            catch (TransferException e)
            {
                NativeSettings.Log($"task {info.DeviceId}/{info.TaskId} failed: {e.Message}");
                Remove(job);
                TaskStateChanged?.Invoke(Native.kFailed, info.TaskType, info.TaskId, info.DeviceId);
                TaskFailed?.Invoke(info.DeviceId, info.TaskId, receive, Native.Error(e.Fault));
            }
            finally
            {
                if (receive)
                {
                    ChangeTaskReceivingStatus?.Invoke(false);
                }
                if (device != null)
                {
                    DeviceUpdated?.Invoke(ToBleDeviceInfo(device));
                }
            }
        }

        public void OpenDownloadFolder() => NativeSettings.ShellOpen(Directory.CreateDirectory(DownloadFolder).FullName);

        public void ExecuteFile() => NativeSettings.ShellOpen(last_received_.Length > 0 ? last_received_ : DownloadFolder);

        /// <summary>Opens the Windows settings page for wireless display (Miracast).</summary>
        public void OpenMiracastSettings() => NativeSettings.ShellOpen("ms-settings:project");
    }
}
