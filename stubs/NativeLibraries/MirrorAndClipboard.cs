// Stands in for the native continuity library: the "lyra_cast" mirror file drop (files a phone or pad drops while
// its screen is mirrored, put by the device in its mirror/ folder) and clipboard sync (a device's clipboard content,
// put in its clipboard/ folder, is copied to this PC's clipboard stand-in, the clipboard/ folder under
// CONTINUITY_NATIVE_HOME). Both really copy in chunks and report progress; cancel stops them.
using NativeLibraries;
using smart_share;

namespace lyra_cast
{
    public sealed class MirrorFileDropBusiness
    {
        public static MirrorFileDropBusiness Instance { get; } = new();

        /// <summary>Native task states and failure kinds, by value.</summary>
        public const int kFailed = 6, kCancelled = 8, kDone = 12;
        public const int MOther = 2;

        private readonly Dictionary<ulong, CancellationTokenSource> tasks_ = new();
        private ulong next_task_id_;

        public event Action<int, string, string, ulong, string[]>? ShowMirrorPopDialog;
        public event Action<string, ulong, ulong, ulong, uint>? UpdateProgress;
        public event Action<int, ulong, string, int>? MirrorTaskStateChanged;

        private MirrorFileDropBusiness()
        {
            DeviceStore.FilesOffered += (device, kind, files) =>
            {
                if (kind == "mirror")
                {
                    Drop(device, files);
                }
            };
        }

        private void Drop(DeviceRecord device, List<string> files)
        {
            var cts = new CancellationTokenSource();
            ulong task_id;
            lock (tasks_)
            {
                task_id = ++next_task_id_;
                tasks_[task_id] = cts;
            }
            string root = Path.Combine(device.Folder, "mirror");
            var sources = files.ConvertAll(f => (f, Path.GetRelativePath(root, f)));
            int type = device.Type == 2 || device.Type == 4 ? 1 : 0;
            ShowMirrorPopDialog?.Invoke(type, device.IdHash, device.Name, task_id, sources.Select(s => s.Item2).ToArray());
            Task.Run(() =>
            {
                int state = kDone, fail = 0;
                try
                {
                    Transfer.Copy(sources, LanviRaFolder(), Transfer.TotalSize(files), device.LinkKbps,
                        (done, total, left) => UpdateProgress?.Invoke(device.IdHash, task_id, done, total, left), cts.Token);
                }
                catch (OperationCanceledException)
                {
                    state = kCancelled;
                }
                catch (TransferException e)
                {
                    NativeSettings.Log($"mirror task {task_id} failed: {e.Message}");
                    (state, fail) = (kFailed, MOther);
                }
                lock (tasks_)
                {
                    tasks_.Remove(task_id);
                }
                MirrorTaskStateChanged?.Invoke(state, task_id, device.IdHash, fail);
            });
        }

        private static string LanviRaFolder() => lanvira.LanviRaBusiness.Instance.DownloadFolder;

        public void CancelTask(string device_id, ulong task_id)
        {
            lock (tasks_)
            {
                if (tasks_.TryGetValue(task_id, out CancellationTokenSource? cts))
                {
                    cts.Cancel();
                }
            }
        }

        public void CancelAll()
        {
            lock (tasks_)
            {
                tasks_.Values.ToList().ForEach(c => c.Cancel());
            }
        }
    }
}

namespace smart_share
{
    public sealed class ClipboardSyncBusiness
    {
        public static ClipboardSyncBusiness Instance { get; } = new();

        /// <summary>Native dialog types and data sources, by value.</summary>
        public const int SyncTip = 0, Progress = 1, DeletedTip = 4;
        public const int SourcePhone = 0, SourcePad = 1, SourcePc = 2;

        private readonly Dictionary<int, CancellationTokenSource> pastes_ = new();
        private int next_sequence_id_;

        public event Action<int, ulong, ulong, bool>? TransferProgress;
        public event Action<int, int, string, int, bool>? PopUpDialog;
        public event Action<int, int>? CloseDialog;

        private ClipboardSyncBusiness()
        {
            DeviceStore.FilesOffered += (device, kind, files) =>
            {
                if (kind == "clipboard")
                {
                    files.ForEach(f => Sync(device, f));
                }
            };
        }

        /// <summary>Where the synced content lands (this PC's clipboard, in the stand-in).</summary>
        public static string ClipboardFolder => Path.Combine(NativeSettings.Home, "clipboard");

        private void Sync(DeviceRecord device, string file)
        {
            var cts = new CancellationTokenSource();
            int seq;
            lock (pastes_)
            {
                seq = ++next_sequence_id_;
                pastes_[seq] = cts;
            }
            int source = device.Type == 0 || device.Type == 5 ? SourcePc : device.Type == 2 || device.Type == 4 ? SourcePad : SourcePhone;
            bool text = Path.GetExtension(file).Equals(".txt", StringComparison.OrdinalIgnoreCase);
            PopUpDialog?.Invoke(seq, Progress, device.Name, source, text);
            Task.Run(() =>
            {
                try
                {
                    Transfer.Copy(new[] { (file, Path.GetFileName(file)) }, ClipboardFolder, Transfer.TotalSize(new[] { file }), device.LinkKbps,
                        (done, total, _) => TransferProgress?.Invoke(seq, total, done, text), cts.Token);
                    CloseDialog?.Invoke(seq, Progress);
                    PopUpDialog?.Invoke(seq, SyncTip, device.Name, source, text);
                }
                catch (OperationCanceledException)
                {
                    CloseDialog?.Invoke(seq, Progress);
                }
                catch (TransferException e)
                {
                    NativeSettings.Log($"clipboard {seq} failed: {e.Message}");
                    CloseDialog?.Invoke(seq, Progress);
                    PopUpDialog?.Invoke(seq, DeletedTip, device.Name, source, text);
                }
                lock (pastes_)
                {
                    pastes_.Remove(seq);
                }
            });
        }

        public void CancelPaste(int sequence_id)
        {
            lock (pastes_)
            {
                if (pastes_.TryGetValue(sequence_id, out CancellationTokenSource? cts))
                {
                    cts.Cancel();
                }
            }
        }
    }
}
