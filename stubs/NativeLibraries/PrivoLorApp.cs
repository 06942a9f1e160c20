// Stands in for the native "privolor" cloud gallery library that 003 PeltaTor wraps (C++ in the original, which cannot
// be had): its start and local cache, the web client's account events (the session cookies and the data-protection
// verification page) and the executor of the web page's JS requests. The sign-in service is a plain stand-in: the
// account is the local profile account.json (Cloud.cs); its "service_token" is the session cookie, and
// "data_protection": true asks for a verification code before the gallery opens. The code the cloud would send to the
// account's phone is written to captcha.txt in the gallery folder (PrivoLorGallery.cs); a passed verification is kept
// in the cache, CONTINUITY_NATIVE_HOME/privolor/cache. The page's settings are stored in settings.json ("privolor_js.*").
using System.Reflection;
using System.Security.Cryptography;
using System.Text.Json.Nodes;
using NativeLibraries;

namespace privolor
{
    public sealed class PrivoLorAppBusiness
    {
        public static PrivoLorAppBusiness Instance { get; } = new();

        private string command_line_ = "";
        private IntPtr main_window_;

        public static string CacheFolder => Path.Combine(NativeSettings.Home, "privolor", "cache");

        public bool Started { get; private set; }

        public void Init(string command_line)
        {
            command_line_ = command_line ?? "";
            Started = true;
            NativeSettings.Log($"privolor started: {command_line_}");
            PrivoLorWebBusiness.Instance.Report();
        }

        public void UnInit()
        {
            Started = false;
            NativeSettings.Log("privolor stopped");
        }

        public void ClearCache()
        {
            if (Directory.Exists(CacheFolder))
            {
                Directory.Delete(CacheFolder, true);
            }
        }

        public void SetMainWindow(IntPtr hwnd)
        {
            main_window_ = hwnd;
        }
    }

    public sealed class PrivoLorWebBusiness
    {
        public static PrivoLorWebBusiness Instance { get; } = new();

        /// <summary>The cloud gallery's service, which the page's requests go to.</summary>
        public const string CookieDomain = "windows-connect-app-api.example";

        private readonly object lock_ = new();
        private string? captcha_;

        public event Action<string, Dictionary<string, string>>? SetCookies;
        /// <summary>true: the verification page; false: the gallery.</summary>
        public event Action<bool>? SwitchPage;

        private static string PassedFile => Path.Combine(PrivoLorAppBusiness.CacheFolder, "verified");

        /// <summary>A signed-in account with data protection on needs a code once per cache.</summary>
        public bool NeedsVerification =>
            LocalProfile.Read() is JsonObject profile && (bool?)profile["data_protection"] == true && !File.Exists(PassedFile);

        /// <summary>Tells the web client the account's cookies and the page to show; nothing before the library is started.</summary>
        public void Report()
        {
            if (!PrivoLorAppBusiness.Instance.Started)
            {
                return;
            }
            if (LocalProfile.Read() is JsonObject profile)
            {
                SetCookies?.Invoke(CookieDomain, new Dictionary<string, string>
                {
                    ["cUserId"] = profile["user_id"]?.ToString() ?? "",
                    ["serviceToken"] = profile["service_token"]?.ToString() ?? "",
                });
            }
            ReportPage();
        }

        public void ReportPage() => SwitchPage?.Invoke(NeedsVerification);

        /// <summary>Sends a new code to the signed-in account; false when nobody is signed in.</summary>
        public bool SendCaptcha()
        {
            if (LocalProfile.Read() == null)
            {
                return false;
            }
            string code = RandomNumberGenerator.GetInt32(0, 1_000_000).ToString("D6");
            lock (lock_)
            {
                captcha_ = code;
            }
            Directory.CreateDirectory(PhotoGalleryBusiness.Folder);
            File.WriteAllText(Path.Combine(PhotoGalleryBusiness.Folder, "captcha.txt"), code);
            return true;
        }

        /// <summary>The last code sent passes, once; the pass is kept in the cache.</summary>
        public bool VerifyCaptcha(string? code)
        {
            lock (lock_)
            {
                if (captcha_ == null || code != captcha_)
                {
                    return false;
                }
                captcha_ = null;
            }
            Directory.CreateDirectory(PrivoLorAppBusiness.CacheFolder);
            File.WriteAllText(PassedFile, DateTime.Now.ToString("O"));
            return true;
        }
    }

    /// <summary>
    /// Runs the web page's requests and answers each through PostMessageToJS with {code, data, message}: the
    /// verification codes, the program version, and the page's settings (set_X stores its params and answers them,
    /// get_X and register_X answer the stored ones, and a set_X also answers register_X); any other method is refused.
    /// </summary>
    public sealed class JsNativeBridgeBusiness
    {
        public static JsNativeBridgeBusiness Instance { get; } = new();

        public event Action<string, string>? PostMessageToJS;

        public void Execute(string method, string json_params)
        {
            JsonObject parameters = JsonNode.Parse(string.IsNullOrEmpty(json_params) ? "null" : json_params) as JsonObject ?? new JsonObject();
            switch (method)
            {
                case "sendCaptcha":
                    Post(method, PrivoLorWebBusiness.Instance.SendCaptcha() ? Reply.Of(0) : Reply.Of(1, message: "not signed in"));
                    return;
                case "verifyCaptcha":
                    bool passed = PrivoLorWebBusiness.Instance.VerifyCaptcha(parameters["code"]?.ToString());
                    Post(method, passed ? Reply.Of(0) : Reply.Of(1, message: "wrong code"));
                    if (passed)
                    {
                        PrivoLorWebBusiness.Instance.ReportPage();
                    }
                    return;
                case "get_app_version":
                    string version = Assembly.GetEntryAssembly()?.GetName().Version?.ToString() ?? "";
                    Post(method, Reply.Of(0, new JsonObject { ["version"] = version }));
                    return;
            }

            string[] words = method.Split('_');
            int verb = Array.FindIndex(words, w => w is "set" or "get" or "register");
            if (verb < 0)
            {
                Post(method, Reply.Of(1, message: $"unsupported method {method}"));
                return;
            }
            string key = "privolor_js." + string.Join('_', words.Where((_, i) => i != verb));
            if (words[verb] == "set")
            {
                NativeSettings.Set(key, parameters.ToJsonString());
                Post(method, Reply.Of(0, parameters));
                words[verb] = "register";
                Post(string.Join('_', words), Reply.Of(0, parameters.DeepClone()));
                return;
            }
            Post(method, Reply.Of(0, NativeSettings.Get(key) is string stored ? JsonNode.Parse(stored) : new JsonObject()));
        }

        private void Post(string method, string response) => PostMessageToJS?.Invoke(method, response);
    }

    internal static class Reply
    {
        public static string Of(int code, JsonNode? data = null, string message = "") =>
            new JsonObject { ["code"] = code, ["data"] = data ?? new JsonObject(), ["message"] = message }.ToJsonString();
    }
}
