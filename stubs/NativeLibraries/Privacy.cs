// Stands in for the native privacy-authorisation library ("miprivacy") that 006 PrivacyClrWrapper wraps: the consent
// an app was given to its privacy statement, by app id and statement version, really stored on this PC in
// privacy.json under CONTINUITY_NATIVE_HOME ({"<app id>": {"version", "agree", "time"}}), and its log.
using System.Text.Json.Nodes;
using NativeLibraries;

namespace miprivacy
{
    public sealed class Authorization
    {
        public static Authorization Instance { get; } = new();

        private static readonly object lock_ = new();

        /// <summary>Raised with the app id, the statement version and the consent each time a consent is stored.</summary>
        public event Action<int, string, bool>? AuthorizationChanged;

        private static string PrivacyFile => Path.Combine(NativeSettings.Home, "privacy.json");

        /// <summary>True only when the app agreed to this very version of its statement.</summary>
        public bool IsAuthorized(int app_id, string version)
        {
            lock (lock_)
            {
                JsonObject? entry = Load()[app_id.ToString()] as JsonObject;
                return entry != null && entry["version"]?.ToString() == version && ((bool?)entry["agree"] ?? false);
            }
        }

        /// <summary>True while an app's agreement is stored (the continuity runtime starts only then).</summary>
        public bool IsAnyAuthorized()
        {
            lock (lock_)
            {
                return Load().Any(entry => (bool?)entry.Value?["agree"] ?? false);
            }
        }

        /// <summary>Stores the consent; false when it could not be written.</summary>
        public bool SetAuthorization(int app_id, string version, bool agree)
        {
            try
            {
                lock (lock_)
                {
                    JsonObject all = Load();
                    all[app_id.ToString()] = new JsonObject { ["version"] = version, ["agree"] = agree, ["time"] = DateTime.Now.ToString("O") };
                    File.WriteAllText(PrivacyFile, all.ToJsonString());
                }
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                NativeSettings.Log($"privacy consent of {app_id} not stored: {e.Message}");
                return false;
            }
            NativeSettings.Log($"privacy consent of {app_id} ({version}): {agree}");
            AuthorizationChanged?.Invoke(app_id, version, agree);
            return true;
        }

        private static JsonObject Load() =>
            File.Exists(PrivacyFile) ? JsonNode.Parse(File.ReadAllText(PrivacyFile)) as JsonObject ?? new JsonObject() : new JsonObject();
    }
}

public static unsafe partial class Module1
{
    public static void InitPrivacyLog()
    {
        NativeSettings.LogEnabled = true;
        NativeSettings.Log("privacy log started");
    }

    /// <summary>Lets go of the authorisation interface; the consents stay stored.</summary>
    public static void ReleaseAuthorization()
    {
        NativeSettings.Log("privacy authorization released");
    }
}
