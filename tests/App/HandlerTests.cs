/*
 * Each test builds a NativeWorld and registers a recorder with a wrapper singleton. It then posts
 * page queries through StartAndBridgeTests.Send on a new WebViewService. The native side is driven
 * by files written under world.Home or world.PadFolder. Each recorder keeps the callbacks it
 * receives as named entries, and the test waits for the entry it needs or reads it back. Element 0
 * of an entry is passed to Add as its name, and the callback's arguments follow from element 1.
 */
using System.Text.Json;
using System.Text.Json.Nodes;
using ContinuityApp.Services.Instances;
using SolleRa;
using SolleRa.FeedbackSpace;
using Tests.SolleRaWrappers;

namespace Tests.App;

/// <summary>
/// Each handler's requests, posted as the page posts them, go through the bridge's message handling to their wrapper
/// over the native stand-in; the native answer comes back to the wrapper's listeners (001's services in the app, which
/// hand it to the handler's Post methods; recorders here, where the web view's posting needs WinRT).
/// </summary>
[Collection("SolleRa native")]
public class HandlerTests
{
    /// <summary>
    /// Builds a mode 0 query with persistent false. The id and method are spliced in as they are,
    /// and the params are serialized, with null giving {}. For example, Send(41, "switch_device",
    /// new { device_id = "pad" }) posts
    /// ..."id":41,..."method":"switch_device","params":{"device_id":"pad"}.
    /// </summary>
    private static void Send(long id, string method, object? paras = null) =>
        StartAndBridgeTests.Send(new WebViewService(),
            "{\"mode\":0,\"data\":{\"id\":" + id + ",\"persistent\":false,\"request\":{\"method\":\"" + method + "\",\"params\":" + JsonSerializer.Serialize(paras ?? new { }) + "}}}");

    [Fact]
    public void QrCode_IsAskedUnderTheQueryId_AndTheScanIsAnsweredUnderItsOwn()
    {
        using var world = new NativeWorld();
        var qr = new QrRecorder();
        QrCodeConnectBusinessClrWrapper.GetInstance().AddQrCodeUIWrapper(qr);

        Send(31, "get_qr_code");
        // The QR code is generated under query id 31 with result 0.
        Assert.Equal(0, (int)qr.WaitFor("Generated", c => (int)c[1] == 31)[2]);

        Send(32, "register_qr_code_result");
        // A qr_scan.txt in the pad's folder acts as the pad's scan. Its link carries this
        // machine's escaped name and request=31, the id of the get_qr_code query, while the result
        // arrives under 32, the id of the registration.
        File.WriteAllText(Path.Combine(world.PadFolder, "qr_scan.txt"), $"continuity-qr://connect?pc={Uri.EscapeDataString(Environment.MachineName)}&request=31");
        var scanned = qr.WaitFor("Scanned", c => (int)c[1] == 32);
        Assert.Equal((0, "pad"), ((int)scanned[2], (string)scanned[3]));
    }

    [Fact]
    public void SwitchDevice_SelectsIt_ItsAppListIsReported_AndOpenAppReachesTheDevice()
    {
        using var world = new NativeWorld();
        var devices = new ConnectionRecorder();
        var apps = new AppsRecorder();
        ConnectionClrWrapper.GetInstance().AddUI(devices);
        RecentAppsBusinessCLRWrapper.GetInstance().SetRecentAppsUICLRWrapperPtr(apps);

        Send(41, "switch_device", new { device_id = "pad" });
        NativeWorld.WaitUntil(() => devices.Lists.Count > 1);
        // After the switch, at least a second device list must come. In the newest list, the entry
        // with the latest select_timestamp must be pad.
        Assert.Equal("pad", devices.Lists.Last().MaxBy(d => d.select_timestamp).idhash);

        Send(42, "set_device_for_shared_desktop_recent_app_list", new { device_id = "phone" });
        // The app list is reported for phone, the device the request names, although pad was just
        // selected.
        apps.WaitFor("Apps", c => (string)c[1] == "phone");

        Send(43, "open_app_shared_desktop", new { device_id = "pad", app_id = "com.example.notes" });
        // The file is read right after Send with no wait, so open_app.txt must already be written
        // when Send returns.
        Assert.Equal("com.example.notes", File.ReadAllText(Path.Combine(world.PadFolder, "open_app.txt")).Trim());
    }

    [Fact]
    public void SignInAndOut_ReachTheAccount()
    {
        using var world = new NativeWorld();
        var account = new AccountRecorder();
        BrivaTroBusinessCLRWrapper.GetInstance().SetBrivaTroUICLRWrapperPtr(account);

        File.WriteAllText(Path.Combine(world.Home, "account.json"), """{"user_id":"u1","name":"Ann","avatar":""}""");
        Send(52, "request_logout");
        // Two OnLogout calls are counted right after Send with no wait.
        Assert.Equal(2, account.Of("Logout").Count);
        Send(53, "request_login");
        // The login's user id comes from the account.json written above.
        Assert.Equal("u1", account.WaitFor("Success")[1]);
    }

    [Fact]
    public void Feedback_TypesImageAndReport_ReachTheServer_WithThePagesFields()
    {
        using var world = new NativeWorld();
        var feedback = new FeedbackRecorder();
        FeedbackBusinessCLRWrapper.GetInstance().SetFeedbackUICLRWrapperPtr(feedback);

        File.WriteAllText(Path.Combine(world.Home, "feedback-types.json"), """[{"tag_id":3,"tag_content":"Transfer"}]""");
        Send(62, "register_feedback_type_list");
        // The Types entry with result 0 is the one wanted. Its list holds the single tag from
        // feedback-types.json.
        var types = feedback.WaitFor("Types", c => (int)c[2] == 0);
        Assert.Equal(3, Assert.Single((List<FeedbackTypeWrapper>)types[1]).tag_id);

        Send(63, "upload_to_fds", new { imagePath = world.MakeFile("shot.png", 64) });
        var image = feedback.WaitFor("Image");
        // Element 1, the upload URL, is a file URI whose local path must exist. Element 2, the
        // download URL, is what add_feedback passes back as imagePath.
        Assert.True(File.Exists(new Uri((string)image[1]).LocalPath));

        Send(64, "add_feedback", new { tagId = 3, content = "files stop at 99%", contactInfo = "ann@example.com", imagePath = (string)image[2] });
        var added = feedback.WaitFor("Added");
        // The stored record is named after the tag from the Added callback. The page's tagId and
        // contactInfo come out as tag_id and contact_info.
        var stored = JsonNode.Parse(File.ReadAllText(Path.Combine(world.Home, "feedback", (string)added[1] + ".json")))!;
        Assert.Equal((3, "files stop at 99%", "ann@example.com"), ((int)stored["tag_id"]!, (string)stored["content"]!, (string)stored["contact_info"]!));
    }
}

public sealed class AppsRecorder : Recorder, RecentAppsUICLRWrapper
{
    /// <summary>
    /// Records the device id and the app count, not the list itself.
    /// </summary>
    public void OnAppsDataList(AppsInfoWrapper app_lists) => Add("Apps", app_lists.device_id, app_lists.apps_list.Count());
}

public sealed class AccountRecorder : Recorder, BrivaTroUICLRWrapper
{
    public void OnLoginExpose() => Add("Expose");
    public void OnBrivaTroToBeConfirmed(string brivatro_id, string name, string avatar_path) => Add("Confirm", brivatro_id);
    public void OnShowDisconnectWarning() => Add("Warning");
    public void OnLoginSuccess(string brivatro_id, string name, string avatar_path) => Add("Success", brivatro_id, name);
    public void OnLogout() => Add("Logout");
    public void OnLoginFailed() => Add("Failed");
}

public sealed class FeedbackRecorder : Recorder, FeedbackUICLRWrapper
{
    /// <summary>
    /// ToList copies the types when the callback runs, which lets the test cast element 1 to
    /// List&lt;FeedbackTypeWrapper&gt;.
    /// </summary>
    public void OnTypeListCallback(IEnumerable<FeedbackTypeWrapper> type_list, int result) => Add("Types", type_list.ToList(), result);
    public void OnAddDataCallback(string tag, int result) => Add("Added", tag, result);
    public void OnImageUrlCallback(string upload_url, string download_url, int result) => Add("Image", upload_url, download_url, result);
    public void OnHistoryCallback(string history, int result) => Add("History", history, result);
    public void OnPopVerifyWnd() => Add("Verify");
}
