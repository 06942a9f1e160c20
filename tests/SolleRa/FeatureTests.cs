using SolleRa;
using SolleRa.event_track_wrapper;

namespace Tests.SolleRaWrappers;

/// <summary>QR-code connect, the cloud download path and telemetry, through the 004 wrappers.</summary>
[Collection("SolleRa native")]
public class FeatureTests
{
    [Fact]
    public void QrCode_IsARealCode_AndOnlyItsScanSelectsTheScanningDevice()
    {
        using var world = new NativeWorld();
        var qr = new QrRecorder();
        var devices = new ConnectionRecorder();
        QrCodeConnectBusinessClrWrapper.GetInstance().AddQrCodeUIWrapper(qr);
        ConnectionClrWrapper.GetInstance().AddUI(devices);

        QrCodeConnectBusinessClrWrapper.GetInstance().HandleGetQrCode(7);
        var code = qr.WaitFor("Generated", c => (int)c[1] == 7);
        Assert.Equal(0, (int)code[2]);
        byte[] png = Convert.FromBase64String(((string)code[3])["data:image/png;base64,".Length..]);
        Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, png[..4]);

        QrCodeConnectBusinessClrWrapper.GetInstance().HandleRegisterQrCodeResult(8);
        File.WriteAllText(Path.Combine(world.PadFolder, "qr_scan.txt"), "continuity-qr://connect?pc=elsewhere&request=7");
        Assert.NotEqual(0, (int)qr.WaitFor("Scanned", c => (int)c[1] == 8)[2]);
        Assert.Single(devices.Lists);

        QrCodeConnectBusinessClrWrapper.GetInstance().HandleRegisterQrCodeResult(9);
        File.WriteAllText(Path.Combine(world.PadFolder, "qr_scan.txt"), $"continuity-qr://connect?pc={Uri.EscapeDataString(Environment.MachineName)}&request=7");
        var scanned = qr.WaitFor("Scanned", c => (int)c[1] == 9);
        Assert.Equal((0, "pad"), ((int)scanned[2], (string)scanned[3]));
        NativeWorld.WaitUntil(() => devices.Lists.Count > 1);
        Assert.Equal("pad", devices.Lists.Last().MaxBy(d => d.select_timestamp).idhash);
    }

    [Fact]
    public void CloudDownloadPath_IsStored_AndReadBack()
    {
        using var world = new NativeWorld();
        var ui = new CloudRecorder();
        PrivoLorSettingsCLRWrapper.GetInstance().SetPrivoLorSettingsUICLRWrapperPtr(ui);
        string picked = Path.Combine(world.Root, "cloud");
        try
        {
            Environment.SetEnvironmentVariable("CONTINUITY_PICKED_FOLDER", null);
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

        Assert.Equal(new object[] { "Set", picked, 0 }, ui.Of("Set")[1]);
        Assert.Equal(new object[] { "Get", picked, 0 }, ui.WaitFor("Get"));
        Assert.Contains(picked.Replace("\\", "\\\\"), File.ReadAllText(Path.Combine(world.Home, "settings.json")));
    }

    [Fact]
    public void Telemetry_IsRecordedOnlyWhileEnabled()
    {
        using var world = new NativeWorld();
        var properties = new TrackEventPropertiesWrapper();
        properties.AddProperty("tip", "1262.13.0.1.29777");
        properties.AddProperty("count", 3L);
        string file = Path.Combine(world.Home, "track-events.jsonl");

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

public sealed class QrRecorder : Recorder, QrCodeConnectUIClrWrapper
{
    public void OnGenerateQrCodeResult(int qr_request_id, int err_code, string qr_code) => Add("Generated", qr_request_id, err_code, qr_code);
    public void OnScanQrCodeResult(int qr_request_id, int err_code, string device_id) => Add("Scanned", qr_request_id, err_code, device_id);
}

public sealed class CloudRecorder : Recorder, PrivoLorSettingsUICLRWrapper
{
    public void OnOpenPrivoLorApp(int result_code) => Add("OpenApp", result_code);
    public void OnGetDownloadPath(string dir_path, int result_code) => Add("Get", dir_path, result_code);
    public void OnSetDownloadPath(string dir_path, int result_code) => Add("Set", dir_path, result_code);
    public void OnGetCloudSpaceSize(ulong total, ulong free, int result_code) => Add("Space", total, free, result_code);
    public void OnOpenBrower(int result_code) => Add("Browser", result_code);
    public void OnGetUserInfo(string user_id, string data_center, int result_code) => Add("User", user_id, data_center, result_code);
}
