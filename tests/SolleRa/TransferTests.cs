/*
 * Tests device discovery, file sending and receiving, mirror drops and the web page's device list
 * through the native wrappers. Each test starts a NativeWorld and registers a recorder. It then
 * either calls a wrapper to send, or offers a file by copying it into a device's outgoing or
 * mirror folder. It waits for the callbacks and compares bytes on disk. Device 1 is the phone and
 * device 2 the pad, so the id passed to a call picks the folder a send lands in.
 */
using SolleRa;

namespace Tests.SolleRaWrappers;

/// <summary>The control centre's device and file-transfer jobs, through the 004 wrappers as 001 calls them.</summary>
[Collection("SolleRa native")]
public class TransferTests
{
    /// <summary>
    /// Called after the world is built, so the runtime is already started when the single MiDrop
    /// listener is set.
    /// </summary>
    private static MiDropRecorder Register()
    {
        var ui = new MiDropRecorder();
        MiDropBusinessCLRWrapper.GetInstance().SetMiDropUICLRWrapperPtr(ui);
        return ui;
    }

    [Fact]
    public void Send_CopiesEachFileIntoTheDevice_WithProgressAndSuccess()
    {
        using var world = new NativeWorld();
        var ui = Register();
        // The sizes 300,000 and 10 add up to 300,010, the total expected in the task info and in
        // the last progress report.
        string a = world.MakeFile("a.bin", 300_000), b = world.MakeFile("b.txt", 10);

        // Device 2 is the pad, so both files must arrive in PadFolder.
        MiDropBusinessCLRWrapper.GetInstance().HandleCreateSendTask(2, new List<string> { a, b }, Path.GetDirectoryName(a)!, TaskFromTypeWrapper.kAdd);

        var created = (TaskInfoWrapper)ui.WaitFor("Created")[1];
        Assert.Equal((2u, (ushort)2, 300_010ul, TaskTypeWrapper.kSend), (created.device_id, created.file_count, created.files_total_size, created.task_type));
        var done = (TaskInfoWrapper)ui.WaitFor("Succeeded")[1];
        ui.WaitFor("State", c => (TaskStateWrapper)c[1] == TaskStateWrapper.kDone);
        Assert.Equal(created.task_id, done.task_id);
        // Compared as an exact sequence, so any extra, missing or reordered state fails the test.
        Assert.Equal(new[] { TaskStateWrapper.kWaitInQueue, TaskStateWrapper.kConnecting, TaskStateWrapper.kFileSending, TaskStateWrapper.kDone }, ui.States(created.task_id));
        Assert.Contains(ui.Of("Progress"), c => (ulong)c[3] == 300_010 && (ulong)c[4] == 300_010);
        Assert.Equal(File.ReadAllBytes(a), File.ReadAllBytes(Path.Combine(world.PadFolder, "a.bin")));
        Assert.Equal(File.ReadAllBytes(b), File.ReadAllBytes(Path.Combine(world.PadFolder, "b.txt")));
    }

    [Fact]
    public void Cancel_StopsASendMidway_AndLeavesNoPartFile()
    {
        // The slow link applies to the phone, device 1, and with 2,000,000 bytes the send is still
        // running when the cancel arrives.
        using var world = new NativeWorld(phoneLinkKbps: 256);
        var ui = Register();
        string big = world.MakeFile("big.bin", 2_000_000);

        MiDropBusinessCLRWrapper.GetInstance().HandleCreateSendTask(1, new List<string> { big }, "", TaskFromTypeWrapper.kAdd);
        var progress = ui.WaitFor("Progress");
        // Index 2 of a "Progress" record is the task id.
        MiDropBusinessCLRWrapper.GetInstance().HandleCancelTask(1, (ushort)progress[2], false);

        ui.WaitFor("State", c => (TaskStateWrapper)c[1] == TaskStateWrapper.kCancelled && (ushort)c[3] == (ushort)progress[2]);
        Assert.Empty(ui.Of("Succeeded"));
        // A cancelled send must leave nothing, not even part of the file, in the phone's folder.
        Assert.False(File.Exists(Path.Combine(world.PhoneFolder, "big.bin")));
    }

    [Fact]
    public void MissingFile_FailsTheSend_WithFileDeleted()
    {
        using var world = new NativeWorld();
        var ui = Register();

        // The file is never created, so the send must fail with kFileDeleted.
        MiDropBusinessCLRWrapper.GetInstance().HandleCreateSendTask(1, new List<string> { Path.Combine(world.Root, "gone.jpg") }, world.Root, TaskFromTypeWrapper.kFileDrag);

        var failed = ui.WaitFor("Failed");
        // Index 1 is the device, index 3 the receive flag (false for a send) and index 4 the
        // error.
        Assert.Equal((1u, false, MiDropErrorWrapper.kFileDeleted), ((uint)failed[1], (bool)failed[3], (MiDropErrorWrapper)failed[4]));
        Assert.Contains(TaskStateWrapper.kFailed, ui.States((ushort)failed[2]));
        Assert.Empty(ui.Of("Succeeded"));
    }

    [Fact]
    public void OfferedFile_ReceivedIntoTheDownloadFolder()
    {
        using var world = new NativeWorld();
        var ui = Register();
        // A file copied into the phone's outgoing folder must show up as an arriving receive task
        // for device 1, named "Phone".
        string source = world.Offer(world.PhoneFolder, "outgoing", "photo.jpg", 150_000);

        var arrived = ui.WaitFor("Arrived");
        var info = (TaskInfoWrapper)arrived[1];
        Assert.Equal((1u, (ushort)1, TaskTypeWrapper.kReceive, "Phone"), (info.device_id, info.file_count, info.task_type, ((BleDeviceInfoWrapper)arrived[2]).name));
        // Receiving needs the arrived task's id, device, file count, nounce and channel handed
        // back unchanged.
        MiDropBusinessCLRWrapper.GetInstance().HandleReceiveTask(info.task_id, info.device_id, info.file_count, info.nounce, info.channel);

        var done = (TaskInfoWrapper)ui.WaitFor("Succeeded")[1];
        // The folder comes from the download_folder the world wrote into settings.json.
        Assert.Equal(world.Downloads, MiDropBusinessCLRWrapper.GetInstance().GetDownloadFolder());
        Assert.Equal(Path.Combine(world.Downloads, "photo.jpg"), done.file_path);
        Assert.Equal(File.ReadAllBytes(source), File.ReadAllBytes(done.file_path));
        Assert.Contains(TaskStateWrapper.kFileReceiving, ui.States(info.task_id));
    }

    [Fact]
    public void RejectedOffer_IsNotReceived()
    {
        using var world = new NativeWorld();
        var ui = Register();
        world.Offer(world.PadFolder, "outgoing", "doc.pdf", 1000);
        var info = (TaskInfoWrapper)ui.WaitFor("Arrived")[1];

        MiDropBusinessCLRWrapper.GetInstance().HandleRejectTask(info.task_id, info.device_id);
        ui.WaitFor("State", c => (TaskStateWrapper)c[1] == TaskStateWrapper.kRejected);
        // Receive is asked for after the rejection, to check that a rejected offer stays rejected.
        MiDropBusinessCLRWrapper.GetInstance().HandleReceiveTask(info.task_id, info.device_id, info.file_count, info.nounce, info.channel);

        // No callback marks that nothing happened, so the test gives the runtime a short while
        // before checking for the absence of the file.
        Thread.Sleep(300);
        Assert.False(File.Exists(Path.Combine(world.Downloads, "doc.pdf")));
        Assert.Empty(ui.Of("Succeeded"));
    }

    [Fact]
    public void Discovery_ReportsDevicesInRange_AndOneLeaving()
    {
        using var world = new NativeWorld();
        var ui = Register();
        // Read without waiting: both devices must be reported by the time the listener is set.
        Assert.Equal(new uint[] { 1, 2 }, ui.Of("Added").Select(c => ((BleDeviceInfoWrapper)c[1]).id).Order());
        Assert.Equal(DeviceTypeWrapper.Pad, ui.Of("Added").Select(c => (BleDeviceInfoWrapper)c[1]).Single(d => d.id == 2).device_type);

        // Turning the pad offline must produce a removal of id 2 and then a page refresh.
        world.WriteDevices(padOnline: false);

        Assert.Equal(2u, (uint)ui.WaitFor("Removed")[1]);
        ui.WaitFor("Refresh");
    }

    [Fact]
    public void MirrorDrop_IsCopiedWithProgress_ToDone()
    {
        using var world = new NativeWorld();
        var ui = new MirrorRecorder();
        MirrorFileDropBusinessCLRWrapper.GetInstance().AddUI(ui);
        string source = world.Offer(world.PadFolder, "mirror", "shot.png", 70_000);

        var shown = ui.WaitFor("Pop");
        // A "Pop" record holds type, device id, task id and file list, and this drop carries only
        // shot.png.
        Assert.Equal((MirrorDeviceTypeWrapper.MPad, "pad", "shot.png"), ((MirrorDeviceTypeWrapper)shown[1], (string)shown[2], ((string[])shown[4]).Single()));
        // The task id at index 2 of "State" must equal the one the pop-up announced at index 3.
        ui.WaitFor("State", c => (MirrorTaskStateWrapper)c[1] == MirrorTaskStateWrapper.kDone && (ulong)c[2] == (ulong)shown[3]);
        Assert.Contains(ui.Of("Progress"), c => (ulong)c[3] == 70_000);
        // Mirror drops are copied into the download folder.
        Assert.Equal(File.ReadAllBytes(source), File.ReadAllBytes(Path.Combine(world.Downloads, "shot.png")));
    }

    [Fact]
    public void DeviceList_ForTheWebPage_AndSelectingADevice()
    {
        // start is false so the listener goes in before Init, keeping the same order as the app.
        using var world = new NativeWorld(start: false);
        var ui = new ConnectionRecorder();
        // As InitSmartShare: IocHelper.Init registers DeviceUIService, then the runtime starts.
        ConnectionClrWrapper.GetInstance().AddUI(ui);
        LansaRaWrapper.GetInstance().Init("");

        // The test reads the second list pushed, index 1, so it waits until there are at least
        // two.
        NativeWorld.WaitUntil(() => ui.Lists.Count > 1);
        var first = ui.Lists[1];
        // The order follows the devices file: phone first, then pad.
        Assert.Equal(new[] { "phone", "pad" }, first.Select(d => d.idhash));
        Assert.Equal((CDeviceTypeWrapper.Pad, "Pad", true), (first[1].device_type, first[1].name, first[1].is_online));

        ConnectionClrWrapper.GetInstance().HandleUpdateSelectDevice("pad");

        NativeWorld.WaitUntil(() => ui.Lists.Count > 2);
        var after = ui.Lists.Last();
        // After selection the pad's select_timestamp must be later than the phone's.
        Assert.True(after[1].select_timestamp > after[0].select_timestamp);
    }
}

public sealed class MirrorRecorder : Recorder, IMirrorFileDropUICLRWrapper
{
    public void OnShowMirrorPopDialog(MirrorDeviceTypeWrapper type, string device_id, string device_name, ulong task_id, string[] file_list) => Add("Pop", type, device_id, task_id, file_list);
    public void OnUpdateProgress(string device_id, ulong task_id, ulong current_progress, ulong total_progress, uint remained_seconds) => Add("Progress", device_id, task_id, current_progress, total_progress);
    public void OnMirrorTaskStateChanged(MirrorTaskStateWrapper state, ulong task_id, string device_id, MirrorFileFailWrapper fail) => Add("State", state, task_id, device_id, fail);
}

public sealed class ConnectionRecorder : ConnectionUIWrapper
{
    public List<List<DeviceInfoWrapper>> Lists { get; } = new();

    /// <summary>
    /// The lock guards the list because pushes may come from another thread while the test reads
    /// Count, and ToList keeps a copy taken at call time.
    /// </summary>
    public void OnUpdateDeviceList(IEnumerable<DeviceInfoWrapper> device_info_list)
    {
        lock (Lists) Lists.Add(device_info_list.ToList());
    }
}
