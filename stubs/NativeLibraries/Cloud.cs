// Stands in for the native continuity library: the account (BrivaTro sign-in) and the "privolor" cloud settings.
// The sign-in service and the cloud are plain stand-ins: the signed-in user is the local profile account.json under
// CONTINUITY_NATIVE_HOME ({"user_id", "name", "avatar", "data_center", "cloud_total", "cloud_used"}; no file, or
// signed_out in settings.json, = signed out). The cloud download path is really stored (settings.json, privolor_download_path).
using System.Text.Json.Nodes;
using NativeLibraries;

namespace NativeLibraries
{
    public static class LocalProfile
    {
        public static JsonObject? Read()
        {
            string file = Path.Combine(NativeSettings.Home, "account.json");
            return File.Exists(file) && !NativeSettings.GetBool("signed_out", false) ? JsonNode.Parse(File.ReadAllText(file)) as JsonObject : null;
        }
    }
}

namespace smart_share
{
    public sealed class BrivaTroBusiness
    {
        public static BrivaTroBusiness Instance { get; } = new();

        public event Action<string, string, string>? LoginSuccess;
        public event Action? Logout;
        public event Action? LoginFailed;

        /// <summary>The sign-in service is a stand-in: signing in succeeds when this PC holds a profile.</summary>
        public void Login()
        {
            NativeSettings.Set("signed_out", "false");
            if (LocalProfile.Read() == null)
            {
                LoginFailed?.Invoke();
                return;
            }
            ReportLogin();
        }

        /// <summary>Signs out; the profile stays on this PC for the next sign-in.</summary>
        public void SignOut()
        {
            NativeSettings.Set("signed_out", "true");
            Logout?.Invoke();
        }

        /// <summary>Reports the login state of the local profile.</summary>
        public void ReportLogin()
        {
            JsonObject? profile = LocalProfile.Read();
            if (profile == null)
            {
                Logout?.Invoke();
                return;
            }
            LoginSuccess?.Invoke(profile["user_id"]?.ToString() ?? "", profile["name"]?.ToString() ?? "", profile["avatar"]?.ToString() ?? "");
        }
    }
}

namespace privolor
{
    public sealed class PrivoLorSettingsBusiness
    {
        public static PrivoLorSettingsBusiness Instance { get; } = new();

        private bool online_ = true;

        public event Action<int>? OpenPrivoLorAppDone;
        public event Action<string, int>? GetDownloadPathDone;
        public event Action<string, int>? SetDownloadPathDone;
        public event Action<ulong, ulong, int>? GetCloudSpaceSizeDone;
        public event Action<int>? OpenBrowerDone;
        public event Action<string, string, int>? GetUserInfoDone;

        public static string DefaultDownloadPath =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads", "PrivoLor");

        public string DownloadPath => NativeSettings.Get("privolor_download_path") ?? DefaultDownloadPath;

        public void GetDownloadPath() => GetDownloadPathDone?.Invoke(DownloadPath, 0);

        /// <summary>The folder dialog is a stand-in: the chosen folder is CONTINUITY_PICKED_FOLDER (unset = cancelled).</summary>
        public void SelectDownloadPath()
        {
            string? picked = Environment.GetEnvironmentVariable(NativeSettings.PickedFolderVariable);
            if (string.IsNullOrEmpty(picked))
            {
                SetDownloadPathDone?.Invoke(DownloadPath, 1);
                return;
            }
            Store(picked);
        }

        public void ResetDownloadPath() => Store(DefaultDownloadPath);

        private void Store(string path)
        {
            try
            {
                Directory.CreateDirectory(path);
                NativeSettings.Set("privolor_download_path", path);
                SetDownloadPathDone?.Invoke(path, 0);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                SetDownloadPathDone?.Invoke(DownloadPath, 1);
            }
        }

        /// <summary>The cloud answers only while the network is up and someone is signed in.</summary>
        public void GetCloudSpaceSize()
        {
            JsonObject? profile = LocalProfile.Read();
            if (!online_ || profile == null)
            {
                GetCloudSpaceSizeDone?.Invoke(0, 0, 1);
                return;
            }
            ulong total = (ulong?)profile["cloud_total"] ?? 0, used = (ulong?)profile["cloud_used"] ?? 0;
            GetCloudSpaceSizeDone?.Invoke(total, total - Math.Min(used, total), 0);
        }

        public void GetAccountInfo()
        {
            JsonObject? profile = LocalProfile.Read();
            GetUserInfoDone?.Invoke(profile?["user_id"]?.ToString() ?? "", profile?["data_center"]?.ToString() ?? "", profile == null ? 1 : 0);
        }

        public void OpenPrivoLorApp() =>
            OpenPrivoLorAppDone?.Invoke(NativeSettings.ShellOpen(Path.Combine(AppContext.BaseDirectory, "PrivoLor.exe")) ? 0 : 1);

        public void OpenBrowerClientCenter(string url, bool privolor_login) =>
            OpenBrowerDone?.Invoke(NativeSettings.ShellOpen(url) ? 0 : 1);

        public void NetWorkChanged(bool is_connect)
        {
            online_ = is_connect;
        }
    }
}
