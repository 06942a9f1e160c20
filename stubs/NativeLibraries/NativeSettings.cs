// Stands in for the native continuity library: its settings store and log. The native side kept its own settings
// on this PC; here they live in a small JSON file under the folder that CONTINUITY_NATIVE_HOME names.
using System.Text.Json.Nodes;

namespace NativeLibraries
{
    public static class NativeSettings
    {
        /// <summary>Environment variable naming the device data file (default: NativeLibraries/devices.json beside the program).</summary>
        public const string DevicesFileVariable = "CONTINUITY_DEVICES_FILE";
        /// <summary>Environment variable naming the folder of this PC's stored state (settings.json, logs, telemetry, profile, update feed).</summary>
        public const string HomeVariable = "CONTINUITY_NATIVE_HOME";
        /// <summary>Environment variable naming the folder the stand-in folder picker answers with (the user's choice in the dialog).</summary>
        public const string PickedFolderVariable = "CONTINUITY_PICKED_FOLDER";

        private static readonly object lock_ = new();

        public static string DevicesFile =>
            Environment.GetEnvironmentVariable(DevicesFileVariable) is { Length: > 0 } path
                ? path
                : Path.Combine(AppContext.BaseDirectory, "NativeLibraries", "devices.json");

        public static string Home
        {
            get
            {
                string home = Environment.GetEnvironmentVariable(HomeVariable) is { Length: > 0 } path
                    ? path
                    : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ContinuityApp", "NativeLibraries");
                Directory.CreateDirectory(home);
                return home;
            }
        }

        public static string DefaultDownloadFolder =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads", "ContinuityApp");

        public static string? Get(string key)
        {
            lock (lock_)
            {
                return Load()[key]?.ToString();
            }
        }

        public static bool GetBool(string key, bool fallback) =>
            bool.TryParse(Get(key), out bool value) ? value : fallback;

        public static void Set(string key, string value)
        {
            lock (lock_)
            {
                JsonObject settings = Load();
                settings[key] = value;
                File.WriteAllText(Path.Combine(Home, "settings.json"), settings.ToJsonString());
            }
        }

        private static JsonObject Load()
        {
            string file = Path.Combine(Home, "settings.json");
            return File.Exists(file) ? JsonNode.Parse(File.ReadAllText(file)) as JsonObject ?? new JsonObject() : new JsonObject();
        }

        internal static bool LogEnabled;

        internal static void Log(string message)
        {
            if (!LogEnabled)
            {
                return;
            }
            try
            {
                string folder = Path.Combine(Home, "logs");
                Directory.CreateDirectory(folder);
                lock (lock_)
                {
                    File.AppendAllText(Path.Combine(folder, "native.log"), $"{DateTime.Now:O} {message}{Environment.NewLine}");
                }
            }
            catch (IOException)
            {
            }
        }

        /// <summary>Opens a file, folder or address with the shell (the native side did the same on Windows).</summary>
        internal static bool ShellOpen(string target)
        {
            try
            {
                using var process = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(target) { UseShellExecute = true });
                return true;
            }
            catch (Exception e)
            {
                Log($"open {target} failed: {e.Message}");
                return false;
            }
        }
    }
}
