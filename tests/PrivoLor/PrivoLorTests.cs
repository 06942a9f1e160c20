using System.Reflection;
using System.Text;
using System.Text.Json.Nodes;
using ContinuityAppSharedLib.WebView;
using PeltaTor;
using PrivoLor;
using PrivoLor.Helper;
using PrivoLor.Services.Interfaces;

namespace Tests.PrivoLorApp;

/// <summary>The PrivoLor jobs through its services as App joins them, over the native stand-in.</summary>
[Collection("SolleRa native")]
public class PrivoLorTests
{
    [Fact]
    public void Start_TakesDataCenterAndLanguage_AndAPlainLaunchKeepsTheDefaults()
    {
        MainHelper.ProcessCommandLine(new[] { PrivoLorWorld.Exe, "--DataCenter", "SG", "-l", "en-US" });
        Assert.Equal(("SG", "en-US", false), (MainHelper.Args.DataCenter, MainHelper.Args.Language, MainHelper.Args.IsDestroyCache));

        // Parsing again with only the executable path must leave both values null, so no value is
        // carried over from the previous parse.
        MainHelper.ProcessCommandLine(new[] { PrivoLorWorld.Exe });
        Assert.Equal((null, null), (MainHelper.Args.DataCenter, MainHelper.Args.Language));
    }

    [Fact]
    public void SecondLaunch_HandsItsArgumentsToTheRunningInstance()
    {
        // A plain first launch is parsed first, so the values checked below can only come from the
        // activation.
        MainHelper.ProcessCommandLine(new[] { PrivoLorWorld.Exe });

        // The redirected activation's Arguments, split as App.OnAppActivated splits them.
        MainHelper.ProcessActivateCommandLine($"{PrivoLorWorld.Exe} --DataCenter SG --Language en-US".Split(' '));

        Assert.Equal(("SG", "en-US"), (MainHelper.Args.DataCenter, MainHelper.Args.Language));
    }

    [Fact]
    public void DestroyCache_ClearsTheCache()
    {
        using var world = new PrivoLorWorld(signedIn: true);
        Directory.CreateDirectory(world.Cache);
        File.WriteAllText(Path.Combine(world.Cache, "verified"), "");

        MainHelper.ProcessCommandLine(new[] { PrivoLorWorld.Exe, "--DestroyCache" });
        Assert.True(MainHelper.Args.IsDestroyCache);
        // Cache lies under Home, which the constructor gives the native side through
        // CONTINUITY_NATIVE_HOME, so this removes the folder the test filled.
        PrivoLorAppHelper.ClearMiCache();

        Assert.False(Directory.Exists(world.Cache));
    }

    [Fact]
    public void JsBridge_HandlesWindowRequestsLocally_AndAnswersTheRestThroughTheExecutor()
    {
        using var world = new PrivoLorWorld();
        var page = new PageRecorder();
        var web = IocHelper.GetService<IWebViewService>();

        // Request 1 is persistent, and its id is the one the window-active registration must keep.
        web.HandleJsQuery(PrivoLorWorld.Query(1, "register_window_active_change", persistent: true));
        web.HandleJsQuery(PrivoLorWorld.Query(2, "set_minimize_to_tray_status", "{\"status\":1}"));
        web.HandleJsQuery(PrivoLorWorld.Query(3, "get_minimize_to_tray_status"));

        Assert.Equal(1, JsWindowRequest.GetInstance().GetRegisterWindowActiveChangeQueryId());
        // The window request is answered locally, so nothing for it reaches the page.
        Assert.DoesNotContain(page.Posts, p => p.Method == "register_window_active_change");
        // The status of 1 stored by request 2 comes back through the executor in the answer to
        // request 3.
        Assert.Equal(1, (int)page.Last("get_minimize_to_tray_status")["data"]!["status"]!);
    }

    [Fact]
    public async Task GalleryProxy_AnswersListsThumbnailsCoversAndRecordKeys_FromTheCloudFolder()
    {
        using var world = new PrivoLorWorld();
        byte[] photo = world.Put("photos/Trip/a.jpg");
        world.Put("photos/b.jpg");
        world.Put("recycle/c.jpg");
        // The stored key is the raw base64 text, which the two URL forms below must both
        // reproduce.
        File.WriteAllText(Path.Combine(world.Gallery, "record_keys.json"), "{\"ab+cd==\":\"key-1\"}");
        var gallery = IocHelper.GetService<IPhotoGalleryProxyService>();
        var latin1 = Encoding.GetEncoding("ISO-8859-1");

        JsonArray list = JsonNode.Parse(await gallery.GetAllFileListAsync())!["data"]!["list"]!.AsArray();
        // Only the photos folder is listed; the file under recycle appears only in the deleted
        // list.
        Assert.Equal(new[] { "photos/Trip/a.jpg", "photos/b.jpg" }, list.Select(p => (string)p!["id"]!));
        // The recycle bin as the page asks for it: the function WebViewService serves its URL with.
        var urls = (Dictionary<string, Func<Task<byte[]>>>)typeof(PrivoLor.Services.Instances.WebViewService)
            .GetField("UrlFuncDictionary", BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(IocHelper.GetService<IWebViewService>())!;
        JsonArray deleted = JsonNode.Parse(await urls["https://windows-connect-app-api.example/photo/deleted/list"]())!["data"]!["list"]!.AsArray();
        Assert.Equal(new[] { "recycle/c.jpg" }, deleted.Select(p => (string)p!["id"]!));

        // The page's thumbnail URL, read as WebViewService reads it; the image bytes come back whole.
        var (path, query) = UrlHelper.ParseUrl("https://windows-connect-app-api.example/thumb?id=photos%2FTrip%2Fa.jpg&size=large");
        Assert.Equal("thumb", path);
        // Put writes 512 bytes of i * 7 (mod 256), which covers every byte value, and Latin-1 maps
        // each byte to one char, so equal bytes mean no value was lost or re-encoded.
        Assert.Equal(photo, latin1.GetBytes(await gallery.GetThumbnailDataAsync(query["id"], query["size"] == "large")));
        Assert.Equal(photo, latin1.GetBytes(await gallery.GetGalleryCoverDataAsync("Trip")));

        // A base64 value reaches the cloud intact, sent raw or escaped.
        foreach (string url in new[] { "params=ab+cd==", "params=ab%2Bcd%3D%3D" })
        {
            // A raw "+" in a query can be read as a space, so this checks that both forms still
            // give "ab+cd==".
            var parameters = UrlHelper.ParseQueryParameters("https://windows-connect-app-api.example/note/decryptRecordKey?" + url);
            JsonNode answer = JsonNode.Parse(await gallery.DecryptRecordKeyAsync(7, parameters["params"]))!;
            Assert.Equal("key-1", (string)answer["data"]!["record_key"]!);
        }
        // The native side repeats the answer before the request has taken it: the request still gets it.
        new AnswerRepeated((PhotoGalleryUIWrapper)gallery);
        // AnswerRepeated, registered after the proxy, hands request 8's answer to the proxy a
        // second time, and the request must still resolve to key-1.
        Assert.Equal("key-1", (string)JsonNode.Parse(await gallery.DecryptRecordKeyAsync(8, "ab+cd=="))!["data"]!["record_key"]!);
    }

    [Fact]
    public async Task TwoRequestsOfOneThumbnail_AtOnce_BothComplete()
    {
        using var world = new PrivoLorWorld();
        byte[] photo = world.Put("photos/a.jpg");
        // Set only from AnswerHeldBack's callback, so the second request exists only once the
        // first thumbnail answer reaches the listeners.
        Task<string> second = null!;
        // The second request goes out before the first one's answer reaches the proxy.
        new AnswerHeldBack(() => second = IocHelper.GetService<IPhotoGalleryProxyService>().GetThumbnailDataAsync("photos/a.jpg", false));
        Task<string> first = IocHelper.GetService<IPhotoGalleryProxyService>().GetThumbnailDataAsync("photos/a.jpg", false);

        // The ten-second cap makes a request that never completes fail the test instead of hanging
        // it.
        string[] thumbnails = await Task.WhenAll(first, second).WaitAsync(TimeSpan.FromSeconds(10));
        Assert.All(thumbnails, t => Assert.Equal(photo, Encoding.Latin1.GetBytes(t)));
    }

    [Fact]
    public void Cookies_OfTheSignedInAccount_AreSetOnTheWebUI()
    {
        using var world = new PrivoLorWorld(signedIn: true);
        var ui = new WebUIRecorder();

        PrivoLorWebWrapper.GetInstance().SetUI(ui);

        // The one cookie set comes from account.json, written by PrivoLorWorld with user_id 42 and
        // service_token token-42.
        var (domain, cookies) = Assert.Single(ui.Cookies);
        Assert.Equal("windows-connect-app-api.example", domain);
        Assert.Equal(("42", "token-42"), (cookies["cUserId"], cookies["serviceToken"]));
        Assert.Equal(new[] { "main" }, ui.Pages);
    }

    [Fact]
    public void DataProtection_ShowsTheVerificationPage_UntilTheCodeSentIsEntered()
    {
        using var world = new PrivoLorWorld(signedIn: true, dataProtection: true);
        var ui = new WebUIRecorder();
        var page = new PageRecorder();
        PrivoLorWebWrapper.GetInstance().SetUI(ui);
        // With data_protection true, SetUI shows only the verification page and does not switch to
        // main.
        Assert.Equal(new[] { "validate" }, ui.Pages);

        // The verification page lives in the second web view.
        var auth = IocHelper.GetService<IWebViewServiceTwo>();
        auth.HandleJsQuery(PrivoLorWorld.Query(1, "sendCaptcha"));
        Assert.Equal(0, (int)page.Last("sendCaptcha")["code"]!);
        string code = File.ReadAllText(Path.Combine(world.Gallery, "captcha.txt"));

        auth.HandleJsQuery(PrivoLorWorld.Query(3, "verifyCaptcha", $"{{\"code\":\"{code}\"}}"));
        Assert.Equal(0, (int)page.Last("verifyCaptcha")["code"]!);
        // Main is shown only after the code is verified, after the validate page.
        Assert.Equal(new[] { "validate", "main" }, ui.Pages);
    }
}
