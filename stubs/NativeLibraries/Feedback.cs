// Stands in for the native continuity library: the feedback business of "smart_share" and the feedback server it
// talks to. The server is a plain stand-in under CONTINUITY_NATIVE_HOME: the feedback types it offers are
// feedback-types.json (an array of {module_id, wide_tag_id, tag_id, wide_tag_sort, tag_status, show_type, sort,
// is_enable_log, wide_tag_content, tag_content}; no file = the server cannot be reached), each feedback sent is stored
// as feedback/<tag>.json, and an uploaded image is kept in feedback/images/ and answered with its address. The users the
// server allows are feedback-allow-list.json (an array of user ids; no file = everyone): anyone else is asked to verify.
using System.Text.Json;
using System.Text.Json.Nodes;
using NativeLibraries;

namespace smart_share
{
    public sealed class FeedbackTypeRecord
    {
        public int module_id { get; set; }
        public int wide_tag_id { get; set; }
        public int tag_id { get; set; }
        public int wide_tag_sort { get; set; }
        public int tag_status { get; set; }
        public int show_type { get; set; }
        public int sort { get; set; }
        public bool is_enable_log { get; set; }
        public string wide_tag_content { get; set; } = "";
        public string tag_content { get; set; } = "";
    }

    public sealed class FeedbackBusiness
    {
        public static FeedbackBusiness Instance { get; } = new();

        public event Action<List<FeedbackTypeRecord>, int>? TypeListDone;
        public event Action<string, int>? AddDataDone;
        public event Action<string, string, int>? ImageUrlDone;
        public event Action? PopVerifyWnd;

        private static string Folder => Path.Combine(NativeSettings.Home, "feedback");

        /// <summary>The runtime has started: a signed-in user the server's allow-list does not name (or no user) is asked to verify.</summary>
        public void Start()
        {
            string file = Path.Combine(NativeSettings.Home, "feedback-allow-list.json");
            try
            {
                string? user = LocalProfile.Read()?["user_id"]?.ToString();
                if (File.Exists(file) && !(JsonSerializer.Deserialize<List<string>>(File.ReadAllText(file)) ?? new()).Contains(user ?? ""))
                {
                    PopVerifyWnd?.Invoke();
                }
            }
            catch (Exception e) when (e is IOException || e is JsonException)
            {
                NativeSettings.Log($"feedback allow-list not read: {e.Message}");
            }
        }

        public void GetTypeList()
        {
            string file = Path.Combine(NativeSettings.Home, "feedback-types.json");
            try
            {
                TypeListDone?.Invoke(JsonSerializer.Deserialize<List<FeedbackTypeRecord>>(File.ReadAllText(file)) ?? new(), 0);
            }
            catch (Exception e) when (e is IOException || e is JsonException)
            {
                NativeSettings.Log($"feedback types not read: {e.Message}");
                TypeListDone?.Invoke(new List<FeedbackTypeRecord>(), 1);
            }
        }

        /// <summary>Sends one feedback (its fields as the page filled them); the tag names it on the server.</summary>
        public void AddData(JsonObject data, bool upload_log)
        {
            string tag = DateTime.Now.ToString("yyyyMMddHHmmssfff");
            try
            {
                Directory.CreateDirectory(Folder);
                string log = Path.Combine(NativeSettings.Home, "logs", "native.log");
                if (upload_log && File.Exists(log))
                {
                    data["log"] = File.ReadAllText(log);
                }
                File.WriteAllText(Path.Combine(Folder, tag + ".json"), data.ToJsonString());
                AddDataDone?.Invoke(tag, 0);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                NativeSettings.Log($"feedback not stored: {e.Message}");
                AddDataDone?.Invoke("", 1);
            }
        }

        public void UploadImage(string path)
        {
            try
            {
                string images = Path.Combine(Folder, "images");
                Directory.CreateDirectory(images);
                string target = Path.Combine(images, Guid.NewGuid().ToString("N") + Path.GetExtension(path));
                File.Copy(path, target);
                string url = new Uri(target).AbsoluteUri;
                ImageUrlDone?.Invoke(url, url, 0);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException)
            {
                NativeSettings.Log($"feedback image not uploaded: {e.Message}");
                ImageUrlDone?.Invoke("", "", 1);
            }
        }
    }
}
