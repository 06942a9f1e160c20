/*
 * Sets up and tears down each test's world for the native runtime, and supplies the polling the
 * tests rely on. NativeWorld writes settings, optional consent and the devices file under a unique
 * temp root, and points the runtime at them through CONTINUITY_DEVICES_FILE and
 * CONTINUITY_NATIVE_HOME. It then starts the runtime unless told not to. Tests change device state
 * by rewriting the devices file or by copying files into device folders. Recorder queues each UI
 * callback as an object array led by a name, and WaitFor polls that queue through WaitUntil
 * because callbacks may arrive on other threads.
 */
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Text.Json.Nodes;
using SolleRa;

namespace Tests.SolleRaWrappers;

/// <summary>
/// One run of the 004 runtime over the native stand-in, on a device data file and folders made in a temp folder:
/// device 1 "Phone" (phone, slow link when asked) and device 2 "Pad" (pad, with the app com.example.notes), both online.
/// The user's consent is stored unless consent is false, and the runtime is started (InitSmartShare's
/// LansaRaWrapper.Init) unless start is false.
/// </summary>
public sealed class NativeWorld : IDisposable
{
    /// <summary>
    /// The "N" format gives 32 hex digits without dashes, so each world gets its own root and a
    /// folder left by a failed delete cannot clash with the next world.
    /// </summary>
    public string Root { get; } = Path.Combine(Path.GetTempPath(), "solltest-" + Guid.NewGuid().ToString("N"));
    public string Home => Path.Combine(Root, "home");
    public string Downloads => Path.Combine(Root, "downloads");
    public string PhoneFolder => Path.Combine(Root, "phone");
    public string PadFolder => Path.Combine(Root, "pad");
    public string DataFile => Path.Combine(Root, "devices.json");
    /// <summary>
    /// Shared by all worlds and raised on each devices-file write, so each write gets a later time
    /// than the previous one.
    /// </summary>
    private static int stamp_;

    public NativeWorld(int phoneLinkKbps = 0, bool start = true, bool consent = true)
    {
        Directory.CreateDirectory(Home);
        Directory.CreateDirectory(PhoneFolder);
        Directory.CreateDirectory(PadFolder);
        // Received files are expected in the download_folder named here.
        File.WriteAllText(Path.Combine(Home, "settings.json"), new JsonObject { ["download_folder"] = Downloads }.ToJsonString());
        if (consent)
        {
            // The consent record is written as-is when consent is true; with consent false no
            // privacy file exists.
            File.WriteAllText(Path.Combine(Home, "privacy.json"), """{"37":{"version":"v20250819","agree":true}}""");
        }
        // The devices file is written before the environment variables and the start, so the
        // runtime's first read already finds both devices.
        WriteDevices(padOnline: true, phoneLinkKbps);
        Environment.SetEnvironmentVariable("CONTINUITY_DEVICES_FILE", DataFile);
        Environment.SetEnvironmentVariable("CONTINUITY_NATIVE_HOME", Home);
        if (start)
        {
            LansaRaWrapper.GetInstance().Init("");
        }
    }

    /// <summary>
    /// Rewriting the whole file is how tests change device state. The phone is id 1 with idhash
    /// "phone" and the pad is id 2 with idhash "pad". Each folder value matches the last part of
    /// PhoneFolder and PadFolder.
    /// </summary>
    public void WriteDevices(bool padOnline, int phoneLinkKbps = 0, bool padSharedDesktop = false)
    {
        var devices = new JsonArray
        {
            new JsonObject { ["id"] = 1, ["idhash"] = "phone", ["name"] = "Phone", ["type"] = "phone", ["online"] = true, ["folder"] = "phone", ["link_kbps"] = phoneLinkKbps },
            new JsonObject { ["id"] = 2, ["idhash"] = "pad", ["name"] = "Pad", ["type"] = "pad", ["online"] = padOnline, ["folder"] = "pad", ["smart_share_desktop"] = padSharedDesktop,
                ["apps"] = new JsonArray { new JsonObject { ["name"] = "Notes", ["package"] = "com.example.notes" } } },
        };
        File.WriteAllText(DataFile, new JsonObject { ["devices"] = devices }.ToJsonString());
        // The write time is a fixed base plus one minute per write, so the first write gets base
        // plus 1 minute and the second base plus 2. Each rewrite thus carries a later time,
        // however quickly the writes follow one another.
        File.SetLastWriteTimeUtc(DataFile, new DateTime(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMinutes(++stamp_));
    }

    public string MakeFile(string name, int size)
    {
        // Made files go under Root/src, outside every device folder, so making one triggers
        // nothing on the native side.
        string path = Path.Combine(Root, "src", name);
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        var bytes = new byte[size];
        // Random content means a byte comparison fails if a copy was taken from any other file.
        Random.Shared.NextBytes(bytes);
        File.WriteAllBytes(path, bytes);
        return path;
    }

    /// <summary>A device puts a file in one of its subfolders (outgoing, mirror, ...): written aside, then moved in.</summary>
    public string Offer(string deviceFolder, string kind, string name, int size)
    {
        string source = MakeFile(name, size);
        string target = Path.Combine(deviceFolder, kind, name);
        Directory.CreateDirectory(Path.GetDirectoryName(target)!);
        // File.Copy without overwrite throws if the target already exists; the source stays where
        // it is, which is why its path is returned for comparison.
        File.Copy(source, target);
        return source;
    }

    /// <summary>
    /// Checks the condition first and the clock after it, so a condition that is already true never
    /// fails; otherwise it polls every 20 ms until the limit, 15 seconds by default, then fails the
    /// test.
    /// </summary>
    public static void WaitUntil(Func<bool> condition, int seconds = 15)
    {
        var clock = Stopwatch.StartNew();
        while (!condition())
        {
            Assert.True(clock.Elapsed.TotalSeconds < seconds, "timed out waiting for the native callbacks");
            Thread.Sleep(20);
        }
    }

    public void Dispose()
    {
        // The runtime is stopped before its folders are deleted; an IOException from the delete,
        // such as a file still held open, is ignored so disposal never fails the test.
        LansaRaWrapper.GetInstance().UnInit();
        try { Directory.Delete(Root, true); } catch (IOException) { }
    }
}

/// <summary>Records what the native side tells the UI: each call as its name and arguments.</summary>
public class Recorder
{
    public ConcurrentQueue<object[]> Calls { get; } = new();

    protected void Add(params object[] call) => Calls.Enqueue(call);

    /// <summary>
    /// Returns a snapshot of the matching calls in arrival order, so callers can count or index it
    /// while new calls are still being queued.
    /// </summary>
    public List<object[]> Of(string name) => Calls.Where(c => (string)c[0] == name).ToList();

    /// <summary>
    /// Returns the first matching call, including calls recorded before WaitFor was called; a null
    /// match accepts any call with that name.
    /// </summary>
    public object[] WaitFor(string name, Func<object[], bool>? match = null)
    {
        object[]? hit = null;
        // The condition stores the found call in hit as a side effect, so once WaitUntil returns,
        // hit holds it.
        NativeWorld.WaitUntil(() => (hit = Of(name).FirstOrDefault(c => match == null || match(c))) != null);
        return hit!;
    }
}

/// <summary>
/// Positions matter to the tests: "Progress" keeps device, task, current and total; "State" keeps
/// state, type, task and device; "Failed" keeps device, task, receive flag and error.
/// </summary>
public sealed class MiDropRecorder : Recorder, MiDropUICLRWrapper
{
    public void OnDeviceAdded(BleDeviceInfoWrapper info) => Add("Added", info);
    public void OnDeviceRemoved(uint device_id) => Add("Removed", device_id);
    public void OnDeviceUpdated(BleDeviceInfoWrapper info) => Add("Updated", info);
    public void OnDeviceRssiChanged(ushort device_id, int rssi) => Add("Rssi", device_id, rssi);
    public void OnRefreshDeviceDiscoveryPage() => Add("Refresh");
    public void OnHWRadioStateChanged(bool on) => Add("Radio", on);
    public void OnShowFromMenuWindow(string file_name, uint file_count, bool folder, List<string> send_file_list) => Add("Menu", file_name, file_count);
    public void OnTaskCreated(TaskInfoWrapper info) => Add("Created", info);
    public void OnTaskArrived(TaskInfoWrapper info, BleDeviceInfoWrapper device_info) => Add("Arrived", info, device_info);
    public void OnTaskSucceeded(TaskInfoWrapper info) => Add("Succeeded", info);
    public void OnTaskStateChanged(TaskStateWrapper state, TaskTypeWrapper type, ushort task_id, uint device_id) => Add("State", state, type, task_id, device_id);
    public void OnChangeTaskReceivingStatus(bool recv) => Add("Receiving", recv);
    public void OnNotStartedTaskRemoved(BleDeviceInfoWrapper device_info) => Add("NotStartedRemoved", device_info);
    public void OnTaskFailed(uint device_id, ushort task_id, bool receive, MiDropErrorWrapper error) => Add("Failed", device_id, task_id, receive, error);
    public void OnUpdateProgress(uint device_id, ushort task_id, ulong current_progress, ulong total_progress, uint remained_seconds) => Add("Progress", device_id, task_id, current_progress, total_progress);
    public void OnShowPopDialog(DialogTypeWrapper type, uint device_id) => Add("Dialog", type, device_id);
    public void OnUpdateTaskInfo(uint device_id, ushort task_id, uint file_count, string file_path) => Add("TaskInfo", device_id, task_id);
    public void OnUpdateCurTaskToBoundDevice(TaskInfoWrapper info, TaskStateWrapper state) => Add("Bound", info, state);
    public void OnHideAllTips() => Add("HideTips");

    /// <summary>
    /// The states of one task in arrival order, picked by the task id at index 3 of each "State"
    /// record.
    /// </summary>
    public List<TaskStateWrapper> States(ushort task) =>
        Of("State").Where(c => (ushort)c[3] == task).Select(c => (TaskStateWrapper)c[1]).ToList();
}

/// <summary>
/// DisableParallelization keeps this collection from running alongside any other; both test classes
/// join it because they share the wrapper singletons and environment variables.
/// </summary>
[CollectionDefinition("SolleRa native", DisableParallelization = true)]
public class NativeCollection { }
