using System.Collections.Concurrent;
using System.Text.Json;
using System.Text.Json.Nodes;
using ContinuityAppSharedLib.WebView;
using PeltaTor;
using PrivoLor;
using PrivoLor.Helper;

namespace Tests.PrivoLorApp;

/// <summary>
/// One PrivoLor run over the native stand-in, on folders made in a temp folder: the native side's home (with the
/// signed-in account when asked) and the folder that stands for the cloud gallery. Services and the native start are
/// joined as App and the page join them (IocHelper.Init, then PrivoLorAppHelper.InitPrivoLor on Loaded).
/// </summary>
public sealed class PrivoLorWorld : IDisposable
{
    public const string Exe = @"C:\PrivoLor\PrivoLor.exe";

    public string Root { get; } = Path.Combine(Path.GetTempPath(), "privolortest-" + Guid.NewGuid().ToString("N"));
    public string Home => Path.Combine(Root, "home");
    public string Gallery => Path.Combine(Root, "gallery");
    public string Cache => Path.Combine(Home, "privolor", "cache");

    public PrivoLorWorld(bool signedIn = false, bool dataProtection = false)
    {
        Directory.CreateDirectory(Home);
        Directory.CreateDirectory(Gallery);
        if (signedIn)
        {
            var account = new JsonObject { ["user_id"] = "42", ["service_token"] = "token-42", ["data_protection"] = dataProtection };
            File.WriteAllText(Path.Combine(Home, "account.json"), account.ToJsonString());
        }
        Environment.SetEnvironmentVariable("CONTINUITY_NATIVE_HOME", Home);
        Environment.SetEnvironmentVariable("CONTINUITY_GALLERY_FOLDER", Gallery);
        IocHelper.Init();
        PrivoLorAppHelper.InitPrivoLor();
    }

    /// <summary>A photo in the cloud folder, with every byte value in it.</summary>
    public byte[] Put(string id)
    {
        byte[] bytes = Enumerable.Range(0, 512).Select(i => (byte)(i * 7)).ToArray();
        string path = Path.Combine(Gallery, id);
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        File.WriteAllBytes(path, bytes);
        return bytes;
    }

    /// <summary>A message as the page posts it (WebMessageAsJson), read as WebViewService reads it.</summary>
    public static JsQuery Query(long id, string method, string paramsJson = "{}", bool persistent = false) =>
        JsonSerializer.Deserialize<JsQuery>(
            $"{{\"mode\":0,\"data\":{{\"id\":{id},\"persistent\":{(persistent ? "true" : "false")},\"request\":{{\"method\":\"{method}\",\"params\":{paramsJson}}}}}}}",
            new JsonSerializerOptions { PropertyNameCaseInsensitive = true });

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("CONTINUITY_GALLERY_FOLDER", null);
        try { Directory.Delete(Root, true); } catch (IOException) { }
    }
}

/// <summary>What the native side posts to the page through NativeToJsWrapper.PostMessageToJS.</summary>
public sealed class PageRecorder : NativeToJsWrapper
{
    public ConcurrentQueue<(string Method, JsonNode Response)> Posts { get; } = new();

    public PageRecorder() => JSToNativeExecutorWrapper.GetInstance().AddNativeToJsCallback(this);

    public void PostMessageToJS(string method, string response) => Posts.Enqueue((method, JsonNode.Parse(response)!));

    public JsonNode Last(string method) => Posts.Last(p => p.Method == method).Response;
}

/// <summary>Stands where WebViewService registers itself (PrivoLorWebWrapper.SetUI) and records what the native side tells it.</summary>
public sealed class WebUIRecorder : PrivoLorWebUIWrapper
{
    public List<(string Domain, Dictionary<string, string> Cookies)> Cookies { get; } = new();
    public List<string> Pages { get; } = new();

    public bool SetWebViewCookies(string domain, Dictionary<string, string> cookies)
    {
        Cookies.Add((domain, cookies));
        return true;
    }

    public void SwitchToValidatePage() => Pages.Add("validate");

    public void SwitchToMainPage() => Pages.Add("main");
}

/// <summary>
/// A gallery listener registered ahead of the proxy (before the test first asks for it): the first thumbnail answer
/// runs the given request before the proxy hears of that answer, as when an answer comes late.
/// </summary>
public sealed class AnswerHeldBack : PhotoGalleryUIWrapper
{
    private Action? meanwhile;

    public AnswerHeldBack(Action meanwhile)
    {
        this.meanwhile = meanwhile;
        PhotoGalleryProxyWrapper.GetInstance().AddPhotoGalleryUI(this);
    }

    public void OnThumbnailDataReady(string file_id, bool large, string buffer) => Interlocked.Exchange(ref meanwhile, null)?.Invoke();

    public void OnDataListReady(DataListTypeWrapper type, string json) { }

    public void OnDecryptRecordKeyReady(long request_id, string json) { }
}

/// <summary>
/// A gallery listener registered after the proxy: it hands the proxy each record-key answer once more, as a native
/// side that repeats a callback before the request has taken its answer.
/// </summary>
public sealed class AnswerRepeated : PhotoGalleryUIWrapper
{
    private readonly PhotoGalleryUIWrapper proxy;

    public AnswerRepeated(PhotoGalleryUIWrapper proxy)
    {
        this.proxy = proxy;
        PhotoGalleryProxyWrapper.GetInstance().AddPhotoGalleryUI(this);
    }

    public void OnThumbnailDataReady(string file_id, bool large, string buffer) { }

    public void OnDataListReady(DataListTypeWrapper type, string json) { }

    public void OnDecryptRecordKeyReady(long request_id, string json) => proxy.OnDecryptRecordKeyReady(request_id, json);
}
