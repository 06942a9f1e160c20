// Stands in for the native continuity library: its exported entry points, the ones the 004 wrappers call
// (Module1.* in the decompiled glue). Starting the runtime starts the stand-in engines beside this file.
using System.Globalization;
using System.Runtime.InteropServices;
using NativeLibraries;

public static unsafe partial class Module1
{
    public static void InitLansaRaLog()
    {
        NativeSettings.LogEnabled = true;
        NativeSettings.Log("log started");
    }

    /// <summary>Starts every feature while the user's consent is stored (Privacy.cs), and, on Windows, the runtime's window.
    /// Paths on the command line are files handed over to the program, and --pin_app_info a pinned app to run; a later
    /// launch hands its files and pinned app to the window (NativeWindow).</summary>
    public static void InitLansaRa(string command_line)
    {
        if (miprivacy.Authorization.Instance.IsAnyAuthorized())
        {
            EnalbeLorroTraRuntime();
        }
        if (OperatingSystem.IsWindows())
        {
            NativeWindow.Start();
        }
        List<string> args = Split(command_line);
        List<string> files = args.FindAll(a => File.Exists(a) || Directory.Exists(a));
        if (files.Count > 0)
        {
            lanvira.LanviRaBusiness.Instance.ShowFromMenu(files);
        }
        int pin_app = args.IndexOf("--pin_app_info") + 1;
        if (pin_app > 0 && pin_app < args.Count)
        {
            smart_share.ScreenShareDesktopBusiness.Instance.RunPinApp(args[pin_app]);
        }
    }

    public static void UnInitLansaRa()
    {
        DisableLorroTraRuntime();
        if (OperatingSystem.IsWindows())
        {
            NativeWindow.Stop();
        }
    }

    public static void WindowVisibilityChange(bool visible)
    {
        NativeSettings.Log($"window visible: {visible}");
    }

    /// <summary>Stops discovery and every transfer (the user withdrew consent); true when the runtime is off.</summary>
    public static bool DisableLorroTraRuntime()
    {
        smart_share.DeviceStore.Stop();
        lanvira.LanviRaBusiness.Instance.CancelAll();
        lyra_cast.MirrorFileDropBusiness.Instance.CancelAll();
        return !smart_share.DeviceStore.Running;
    }

    public static void EnalbeLorroTraRuntime()
    {
        smart_share.DeviceStore.Start();
        smart_share.ConnectionBusiness.Instance.Start();
        lanvira.LanviRaBusiness.Instance.Start();
        smart_share.RecentAppsBusiness.Instance.Start();
        smart_share.ScreenShareDesktopBusiness.Instance.Start();
        smart_share.ServiceCheckerBusiness.Instance.Start();
        smart_share.CommonBusiness.Instance.Start();
        smart_share.FeedbackBusiness.Instance.Start();
    }

    public static void SetPowerSaveMode(bool enabled)
    {
        NativeSettings.Set("power_save_mode", enabled ? "true" : "false");
    }

    public static string GetSystemLanguage() => CultureInfo.CurrentUICulture.Name;

    /// <summary>The telemetry business object; the wrapper keeps the pointer and releases it with delete.</summary>
    public static event_track.IOneTrackBussiness* CreateOneTrackBussiness()
    {
        _ = event_track.OneTrackBussiness.Instance;
        return (event_track.IOneTrackBussiness*)NativeMemory.AllocZeroed(1);
    }

    public static void delete(void* pointer, ulong size)
    {
        NativeMemory.Free(pointer);
    }

    private static List<string> Split(string command_line)
    {
        var args = new List<string>();
        var current = new System.Text.StringBuilder();
        bool quoted = false;
        foreach (char c in command_line ?? "")
        {
            if (c == '"')
            {
                quoted = !quoted;
            }
            else if (char.IsWhiteSpace(c) && !quoted)
            {
                if (current.Length > 0)
                {
                    args.Add(current.ToString());
                    current.Clear();
                }
            }
            else
            {
                current.Append(c);
            }
        }
        if (current.Length > 0)
        {
            args.Add(current.ToString());
        }
        return args;
    }
}
