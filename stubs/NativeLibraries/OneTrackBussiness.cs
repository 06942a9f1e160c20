// Stands in for the native continuity library: "event_track", the usage telemetry. While enabled (settings.json,
// track_enabled; off until the user agrees) each event is recorded as one JSON line in track-events.jsonl under
// CONTINUITY_NATIVE_HOME; nothing is sent anywhere.
using System.Text.Json.Nodes;
using NativeLibraries;

namespace event_track
{
    public sealed class OneTrackBussiness
    {
        public static OneTrackBussiness Instance { get; } = new();

        private readonly object lock_ = new();

        public static string EventsFile => Path.Combine(NativeSettings.Home, "track-events.jsonl");

        public bool Enabled => NativeSettings.GetBool("track_enabled", false);

        public void SetEnableTrack(bool enable) => NativeSettings.Set("track_enabled", enable ? "true" : "false");

        public void TrackEvent(string event_name, IDictionary<string, string> str, IDictionary<string, long> int64,
                               IDictionary<string, double> dbl, IDictionary<string, bool> flags)
        {
            if (!Enabled)
            {
                return;
            }
            var properties = new JsonObject();
            foreach (var p in str) properties[p.Key] = p.Value;
            foreach (var p in int64) properties[p.Key] = p.Value;
            foreach (var p in dbl) properties[p.Key] = p.Value;
            foreach (var p in flags) properties[p.Key] = p.Value;
            var line = new JsonObject { ["time"] = DateTime.Now.ToString("O"), ["event"] = event_name, ["properties"] = properties };
            lock (lock_)
            {
                File.AppendAllText(EventsFile, line.ToJsonString() + Environment.NewLine);
            }
        }
    }
}
