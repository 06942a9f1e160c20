/*
 * Drives the native runtime's feature wrappers from the UI side and checks what comes back. Each
 * test builds a NativeWorld, registers a Recorder subclass as the wrapper's listener, and then
 * triggers an action, either by calling the wrapper or by writing a file into a device folder. It
 * then waits in WaitFor until the matching callback is queued. Every test with a listener
 * registers it before the action it waits on. The wrappers are GetInstance singletons and the
 * world sets process-wide environment variables, so the class joins the "SolleRa native"
 * collection, whose definition turns off parallel runs.
 */
using NativeLibraries;
using SolleRa;
using SolleRa.CommonSpace;
using SolleRa.event_track_wrapper;

namespace Tests.SolleRaWrappers;

/// <summary>QR-code connect, clipboard sync, radio repair, the shared desktop and its notices, a first launch's files and
/// pinned app, the service check, a conflicting install, the cloud download path and telemetry, through the 004 wrappers
/// as 001 and 005 call them.</summary>
[Collection("SolleRa native")]
public class FeatureTests
{
    /// <summary>
    /// The QR flow is checked in three steps. A code generated for request 7 must be a PNG data
    /// URI. A scan naming another PC must fail without a new device list. A scan naming this
    /// machine must succeed and leave "pad" as the most recently selected device.
    /// </summary>
    [Fact]
    public void QrCode_IsARealCode_AndOnlyItsScanSelectsTheScanningDevice()
    {
        using var world = new NativeWorld();
        var qr = new QrRecorder();
        var devices = new ConnectionRecorder();
        // Both listeners go in before any request, so no answer or device-list push is missed.
        QrCodeConnectBusinessClrWrapper.GetInstance().AddQrCodeUIWrapper(qr);
        ConnectionClrWrapper.GetInstance().AddUI(devices);

        // The request id comes back as argument 1 of "Generated", which is how the WaitFor
        // predicate picks this answer; argument 2 is the error code, expected to be 0.
        QrCodeConnectBusinessClrWrapper.GetInstance().HandleGetQrCode(7);
        var code = qr.WaitFor("Generated", c => (int)c[1] == 7);
        Assert.Equal(0, (int)code[2]);
        // Cuts the data-URI prefix off by its length with a range, then decodes the rest; every
        // PNG file begins with 0x89 followed by the letters P, N, G, which the next assertion
        // checks.
        byte[] png = Convert.FromBase64String(((string)code[3])["data:image/png;base64,".Length..]);
        Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, png[..4]);

        // Registers scan request 8 before the scan text appears; the later successful scan reports
        // device "pad", so the folder the text is written into decides which device scanned.
        QrCodeConnectBusinessClrWrapper.GetInstance().HandleRegisterQrCodeResult(8);
        File.WriteAllText(Path.Combine(world.PadFolder, "qr_scan.txt"), "continuity-qr://connect?pc=elsewhere&request=7");
        // The pc value names a machine other than this one, so request 8 must be answered with a
        // nonzero error code.
        Assert.NotEqual(0, (int)qr.WaitFor("Scanned", c => (int)c[1] == 8)[2]);
        // Single: the refused scan must not push a further device list.
        Assert.Single(devices.Lists);

        QrCodeConnectBusinessClrWrapper.GetInstance().HandleRegisterQrCodeResult(9);
        // Uri.EscapeDataString keeps a machine name with reserved characters as one query value;
        // request=7 ties the scan to the code generated above.
        File.WriteAllText(Path.Combine(world.PadFolder, "qr_scan.txt"), $"continuity-qr://connect?pc={Uri.EscapeDataString(Environment.MachineName)}&request=7");
        var scanned = qr.WaitFor("Scanned", c => (int)c[1] == 9);
        Assert.Equal((0, "pad"), ((int)scanned[2], (string)scanned[3]));
        // A successful scan pushes another device list; it may arrive on another thread, so the
        // test polls for it.
        NativeWorld.WaitUntil(() => devices.Lists.Count > 1);
        // MaxBy picks the device with the largest select_timestamp in the latest list, so "pad"
        // must have been stamped after "phone".
        Assert.Equal("pad", devices.Lists.Last().MaxBy(d => d.select_timestamp).idhash);
    }

    /// <summary>
    /// A file in the phone's clipboard folder must raise a Progress dialog naming the phone. A
    /// SyncTip dialog must follow under the same sequence id and the Progress dialog must close.
    /// Full progress must be reported, and a byte-identical copy must appear in the home clipboard
    /// folder.
    /// </summary>
    [Fact]
    public void Clipboard_OfADevice_IsCopiedWithProgress_ThenTheSyncTipShows()
    {
        using var world = new NativeWorld();
        var ui = new ClipboardRecorder();
        ClrClipboardSyncWrapper.GetInstance().AddUI(ui);
        // Offer returns the source file kept outside the device folders, used for the byte
        // comparison at the end.
        string source = world.Offer(world.PhoneFolder, "clipboard", "note.txt", 5000);

        // Argument 1 of each "Pop" is the sequence id; the later checks match on it so dialogs of
        // another sequence cannot satisfy them.
        var shown = ui.WaitFor("Pop", c => (PopUpDialogTypeWrapper)c[2] == PopUpDialogTypeWrapper.Progress);
        // Arguments 3 to 5 are the device name, the data source and text_show.
        Assert.Equal(("Phone", ClipboardSyncDataSourceWrapper.CDSW_SOURCE_PHONE, true), ((string)shown[3], (ClipboardSyncDataSourceWrapper)shown[4], (bool)shown[5]));
        ui.WaitFor("Pop", c => (int)c[1] == (int)shown[1] && (PopUpDialogTypeWrapper)c[2] == PopUpDialogTypeWrapper.SyncTip);
        // Checked without waiting, so the Progress dialog's close must already be recorded once
        // the SyncTip has been seen.
        Assert.Contains(ui.Of("Close"), c => (int)c[1] == (int)shown[1] && (PopUpDialogTypeWrapper)c[2] == PopUpDialogTypeWrapper.Progress);
        // "Progress" keeps total and transferred lengths in arguments 2 and 3; the 5000-byte file
        // must reach 5000 of 5000.
        Assert.Contains(ui.Of("Progress"), c => (ulong)c[2] == 5000 && (ulong)c[3] == 5000);
        Assert.Equal(File.ReadAllBytes(source), File.ReadAllBytes(Path.Combine(world.Home, "clipboard", "note.txt")));
    }

    [Fact]
    public void Clipboard_CancelPaste_ClosesTheProgress_WithoutACopy()
    {
        // The slow phone link keeps the 400,000-byte copy running long enough for the cancel to
        // land mid-transfer.
        using var world = new NativeWorld(phoneLinkKbps: 64);
        var ui = new ClipboardRecorder();
        ClrClipboardSyncWrapper.GetInstance().AddUI(ui);
        world.Offer(world.PhoneFolder, "clipboard", "photo.png", 400_000);

        // No dialog id is known in advance, so the sequence id is taken from the first progress
        // report.
        int seq = (int)ui.WaitFor("Progress")[1];
        ClrClipboardSyncWrapper.GetInstance().HandleCancelPaste(seq);

        ui.WaitFor("Close", c => (int)c[1] == seq);
        // A cancelled paste must close its dialog without the SyncTip that a finished copy shows.
        Assert.DoesNotContain(ui.Of("Pop"), c => (int)c[1] == seq && (PopUpDialogTypeWrapper)c[2] == PopUpDialogTypeWrapper.SyncTip);
        Assert.False(File.Exists(Path.Combine(world.Home, "clipboard", "photo.png")));
    }

    /// <summary>
    /// With wifi_on set to false before registration, the MiDrop listener must hear radio off once
    /// and no devices. The repair must then report WiFi on, tell MiDrop the radio is on, and add
    /// devices 1 and 2.
    /// </summary>
    [Fact]
    public void RadioOff_ShowsNoDevices_AndRepairTurnsItOn_WithTheDevices()
    {
        using var world = new NativeWorld();
        NativeSettings.Set("wifi_on", "false");
        var radio = new RadioRecorder();
        var drop = new MiDropRecorder();
        HwRadioWrapper.GetInstance().AddUI(radio);
        MiDropBusinessCLRWrapper.GetInstance().SetMiDropUICLRWrapperPtr(drop);
        // Assert.Single returns the only "Radio" call, and there is no wait, so that call must be
        // delivered by the time SetMiDropUICLRWrapperPtr returns.
        Assert.Equal(new object[] { "Radio", false }, Assert.Single(drop.Of("Radio")));
        Assert.Empty(drop.Of("Added"));

        HwRadioWrapper.GetInstance().HandleRepairHWRadio();

        Assert.Equal(new object[] { "State", HWRadioTypeWrapper.kHWWiFi, true }, radio.WaitFor("State"));
        drop.WaitFor("Radio", c => (bool)c[1]);
        // Order sorts the ids so the arrival order of the two devices does not matter; read
        // without waiting, so both must be added before the radio-on callback seen just above.
        Assert.Equal(new uint[] { 1, 2 }, drop.Of("Added").Select(c => ((BleDeviceInfoWrapper)c[1]).id).Order());
    }

    [Fact]
    public void SharedDesktop_OpenedOnADevice_IsReported()
    {
        using var world = new NativeWorld();
        var ui = new DesktopRecorder();
        CLRDesktopManagerWrapper.GetInstance().AddUI(ui);

        // WriteDevices gives the file a new write time, so the runtime sees pad's
        // smart_share_desktop turn true.
        world.WriteDevices(padOnline: true, padSharedDesktop: true);

        Assert.Equal(new object[] { "Opened", ScreenShareStatesWrapper.kOpened, "pad" }, ui.WaitFor("Opened"));
    }

    [Fact]
    public void SharedDesktopNotices_TheDeviceWrites_AndAnAppItLacks_ReachTheUI()
    {
        using var world = new NativeWorld();
        var ui = new DesktopRecorder();
        CLRDesktopManagerWrapper.GetInstance().AddUI(ui);

        // The notice text is written into the pad's folder, and the callback carries the pad's
        // display name "Pad" from the devices file.
        File.WriteAllText(Path.Combine(world.PadFolder, "desktop_notice.txt"), "permission");
        Assert.Equal(new object[] { "Permission", "Pad" }, ui.WaitFor("Permission"));

        // Only the pad lists com.example.notes, so asking the phone to open it returns false.
        Assert.False(CLRDesktopManagerWrapper.GetInstance().HandleOpenApp("phone", "com.example.notes"));
        // Single without waiting: the Uninstalled notice must be recorded by the time
        // HandleOpenApp returns.
        Assert.Single(ui.Of("Uninstalled"));
    }

    [Fact]
    public void AFirstLaunch_HandsItsSendMenuFilesAndPinnedApp_ToTheRuntime()
    {
        // start is false so the test can call Init itself with a command line.
        using var world = new NativeWorld(start: false);
        var drop = new MiDropRecorder();
        MiDropBusinessCLRWrapper.GetInstance().SetMiDropUICLRWrapperPtr(drop);
        string file = world.MakeFile("a b.txt", 10);

        // The command line App.OnLaunched joins for InitSmartShare, the send menu's files after its own arguments.
        LansaRaWrapper.GetInstance().Init($"--contextmenu_dropfile 1 --pin_app_info pad|com.example.notes \"{file}\"");

        // The quotes around the path keep "a b.txt" one argument despite its space; the recorded
        // call carries the file name and a count of 1.
        Assert.Equal(new object[] { "Menu", "a b.txt", 1u }, drop.WaitFor("Menu"));
        // The pin_app_info value names the pad and a package, and the package must be written into
        // the pad's open_app.txt.
        Assert.Equal("com.example.notes", File.ReadAllText(Path.Combine(world.PadFolder, "open_app.txt")).Trim());
    }

    [Fact]
    public void AServiceDown_IsShown_AndRepairReportsItBack()
    {
        using var world = new NativeWorld(start: false);
        // The setting is stored before Init so the first service check sees a service down.
        NativeSettings.Set("services_down", "1");
        var ui = new ServiceRecorder();
        ServiceCheckerCLrWrapper.GetInstance().AddUI(ui);
        LansaRaWrapper.GetInstance().Init("");
        // Checked without waiting, so the error is raised during Init.
        Assert.Equal(new object[] { "SvrError", ServiceTypeWrapper.kMiService }, Assert.Single(ui.Of("SvrError")));

        ServiceCheckerCLrWrapper.GetInstance().HandleRepairService();

        Assert.Equal(new object[] { "Repaired", ServiceTypeWrapper.kMiService }, Assert.Single(ui.Of("Repaired")));
        // A second Init must not raise another SvrError, so after the repair the runtime no longer
        // sees the service as down.
        LansaRaWrapper.GetInstance().Init("");
        Assert.Single(ui.Of("SvrError"));
    }

    [Fact]
    public void AConflictingInstall_IsReportedWhenTheRuntimeStarts()
    {
        using var world = new NativeWorld(start: false);
        NativeSettings.Set("install_conflict", "true");
        var ui = new CommonRecorder();
        CommonWrapper.GetInstance().AddUI(ui);

        LansaRaWrapper.GetInstance().Init("");

        // Single without waiting: the conflict box is raised exactly once during Init.
        Assert.Single(ui.Of("Conflict"));
    }

    [Fact]
    public void CloudDownloadPath_IsStored_AndReadBack()
    {
        using var world = new NativeWorld();
        var ui = new CloudRecorder();
        PrivoLorSettingsCLRWrapper.GetInstance().SetPrivoLorSettingsUICLRWrapperPtr(ui);
        // The picked folder lies under the world's root, so it is removed with the world.
        string picked = Path.Combine(world.Root, "cloud");
        try
        {
            Environment.SetEnvironmentVariable("CONTINUITY_PICKED_FOLDER", null);
            // With no picked folder the first selection is answered by a "Set" call with result
            // code 1.
            PrivoLorSettingsCLRWrapper.GetInstance().SelectDownloadPath();
            Assert.Equal(1, (int)ui.WaitFor("Set")[2]);

            Environment.SetEnvironmentVariable("CONTINUITY_PICKED_FOLDER", picked);
            PrivoLorSettingsCLRWrapper.GetInstance().SelectDownloadPath();
            PrivoLorSettingsCLRWrapper.GetInstance().GetDownloadPath();
        }
        finally
        {
            Environment.SetEnvironmentVariable("CONTINUITY_PICKED_FOLDER", null);
        }

        // Index 1 is the second "Set" call, the one made after a folder was picked; result code 0
        // with the picked path.
        Assert.Equal(new object[] { "Set", picked, 0 }, ui.Of("Set")[1]);
        Assert.Equal(new object[] { "Get", picked, 0 }, ui.WaitFor("Get"));
        // JSON text writes each backslash as two, so the path is searched for in that escaped
        // form; for example, a path "C:\x" appears as "C:\\x" in settings.json.
        Assert.Contains(picked.Replace("\\", "\\\\"), File.ReadAllText(Path.Combine(world.Home, "settings.json")));
    }

    /// <summary>
    /// Only the event tracked between enabling and disabling may be written. It becomes one JSON
    /// line in track-events.jsonl holding the event name and both properties. The count comes back
    /// as a long, so its type survives the round trip.
    /// </summary>
    [Fact]
    public void Telemetry_IsRecordedOnlyWhileEnabled()
    {
        using var world = new NativeWorld();
        var properties = new TrackEventPropertiesWrapper();
        properties.AddProperty("tip", "1262.13.0.1.29777");
        properties.AddProperty("count", 3L);
        string file = Path.Combine(world.Home, "track-events.jsonl");

        // Tracking starts disabled here, so "before" must leave no line.
        OneTrackWrapper.GetInstance().TrackEvent("before", properties);
        OneTrackWrapper.GetInstance().SetEnableTrack(true);
        OneTrackWrapper.GetInstance().TrackEvent("click", properties);
        OneTrackWrapper.GetInstance().SetEnableTrack(false);
        OneTrackWrapper.GetInstance().TrackEvent("after", properties);

        string line = Assert.Single(File.ReadAllLines(file));
        var json = System.Text.Json.Nodes.JsonNode.Parse(line)!;
        Assert.Equal(("click", "1262.13.0.1.29777", 3L), ((string)json["event"]!, (string)json["properties"]!["tip"]!, (long)json["properties"]!["count"]!));
    }
}

/// <summary>
/// Each answer is recorded with the request id first, so predicates read it at index 1 and the
/// error code at index 2.
/// </summary>
public sealed class QrRecorder : Recorder, QrCodeConnectUIClrWrapper
{
    public void OnGenerateQrCodeResult(int qr_request_id, int err_code, string qr_code) => Add("Generated", qr_request_id, err_code, qr_code);
    public void OnScanQrCodeResult(int qr_request_id, int err_code, string device_id) => Add("Scanned", qr_request_id, err_code, device_id);
}

/// <summary>
/// Every callback is recorded with its result code as the last item.
/// </summary>
public sealed class CloudRecorder : Recorder, PrivoLorSettingsUICLRWrapper
{
    public void OnOpenPrivoLorApp(int result_code) => Add("OpenApp", result_code);
    public void OnGetDownloadPath(string dir_path, int result_code) => Add("Get", dir_path, result_code);
    public void OnSetDownloadPath(string dir_path, int result_code) => Add("Set", dir_path, result_code);
    public void OnGetCloudSpaceSize(ulong total, ulong free, int result_code) => Add("Space", total, free, result_code);
    public void OnOpenBrower(int result_code) => Add("Browser", result_code);
    public void OnGetUserInfo(string user_id, string data_center, int result_code) => Add("User", user_id, data_center, result_code);
}

public sealed class ClipboardRecorder : Recorder, ClrClipboardSyncWrapperUI
{
    /// <summary>
    /// text_show is left out of "Progress", so those records hold the name, sequence id, total and
    /// transferred length only.
    /// </summary>
    public void OnTransferProgress(int sequence_id, ulong total_len, ulong transferred_len, bool text_show) => Add("Progress", sequence_id, total_len, transferred_len);
    public void OnPopUpClipboardSyncDialog(int sequence_id, PopUpDialogTypeWrapper type, string device_name, ClipboardSyncDataSourceWrapper source, bool text_show) => Add("Pop", sequence_id, type, device_name, source, text_show);
    public void OnCloseClipboardSyncDialog(int sequence_id, PopUpDialogTypeWrapper type) => Add("Close", sequence_id, type);
}

public sealed class RadioRecorder : Recorder, IHwRadioWrapperUI
{
    /// <summary>
    /// Records the radio type and its new state, in that order after the name.
    /// </summary>
    public void OnHWRadioStateChange(HWRadioTypeWrapper type, bool state) => Add("State", type, state);
    public void OnRepairHWRadioFailed(HWRadioTypeWrapper type) => Add("RepairFailed", type);
}

public sealed class CommonRecorder : Recorder, ICommonWrapperUI
{
    public void OnPowerResume() => Add("Resume");
    public void OnPowerSuspend() => Add("Suspend");
    public void OnNetWorkChanage(bool is_connect) => Add("Network", is_connect);
    /// <summary>
    /// Shares the name "Conflict" with DesktopRecorder, but each recorder has its own queue, so the
    /// two never mix.
    /// </summary>
    public void OnShowConflictBox() => Add("Conflict");
}

public sealed class DesktopRecorder : Recorder, CLRDesktopManagerUIInterfaceUI
{
    /// <summary>
    /// The state comes before the device id, matching the array the shared-desktop test compares.
    /// </summary>
    public void OnDeviceScreenShareOpened(ScreenShareStatesWrapper state, string device_id) => Add("Opened", state, device_id);
    public void OnShowRemoteSwitchOffWindow() => Add("RemoteSwitchOff");
    public void OnPhoneAppUninstalled() => Add("Uninstalled");
    public void OnMaxScreenWarning() => Add("MaxScreen");
    public void OnUnSupportScreenShare() => Add("Unsupported");
    public void OnScreenShareConflict() => Add("Conflict");
    public void OnScreenSharePermission(string device_name) => Add("Permission", device_name);
    public void OnShowAPUsedWindow() => Add("APUsed");
    public void OnShowRunPinAppTips(RunPinAppTipsTypeWrapper type) => Add("PinAppTips", type);
}

public sealed class ServiceRecorder : Recorder, IServiceCheckerWrapperUI
{
    public void OnMiServiceStateChange(bool service_status) => Add("State", service_status);
    public void OnShowMiServiceError() => Add("MiServiceError");
    /// <summary>
    /// Records which service failed, so tests compare the whole array against a ServiceTypeWrapper
    /// value.
    /// </summary>
    public void OnShowSvrError(ServiceTypeWrapper service_name) => Add("SvrError", service_name);
    public void OnRepairServiceSuccess(ServiceTypeWrapper service_name) => Add("Repaired", service_name);
}
