// Stands in for the native "privolor" cloud gallery library that 003 PeltaTor wraps, and for the cloud gallery server
// behind it (neither can be had): a plain stand-in over a folder on this machine, CONTINUITY_GALLERY_FOLDER (default
// CONTINUITY_NATIVE_HOME/gallery). photos/ holds the gallery (a subfolder is an album: its name is the group id and its
// first photo the cover), recycle/ the deleted photos, transfer/ the photos being transferred; record_keys.json maps
// an encrypted note record key (as the page sends it) to the key. Lists are JSON from the files there; a photo's id is
// its path under the folder. Thumbnails and covers are the files' bytes, handed over as a string of one char per byte.
// Every request is answered, with an empty buffer or an error code when there is nothing to give.
using System.Text;
using System.Text.Json.Nodes;
using NativeLibraries;

namespace privolor
{
    public sealed class PhotoGalleryBusiness
    {
        public static PhotoGalleryBusiness Instance { get; } = new();

        /// <summary>Environment variable naming the folder that stands for the cloud gallery.</summary>
        public const string FolderVariable = "CONTINUITY_GALLERY_FOLDER";

        /// <summary>The folder of each list type: all files, recycle bin, transfers.</summary>
        private static readonly string[] ListFolders = { "photos", "recycle", "transfer" };

        public static string Folder =>
            Environment.GetEnvironmentVariable(FolderVariable) is { Length: > 0 } path ? path : Path.Combine(NativeSettings.Home, "gallery");

        public event Action<int, string>? DataListReady;
        public event Action<string, bool, string>? ThumbnailDataReady;
        public event Action<long, string>? DecryptRecordKeyReady;

        public void GetDataList(int type)
        {
            string root = Path.Combine(Folder, ListFolders[type]);
            var list = new JsonArray();
            if (Directory.Exists(root))
            {
                foreach (string file in Directory.EnumerateFiles(root, "*", SearchOption.AllDirectories).Order(StringComparer.Ordinal))
                {
                    var info = new FileInfo(file);
                    list.Add(new JsonObject
                    {
                        ["id"] = Path.GetRelativePath(Folder, file).Replace('\\', '/'),
                        ["name"] = info.Name,
                        ["size"] = info.Length,
                        ["modify_time"] = new DateTimeOffset(info.LastWriteTimeUtc).ToUnixTimeMilliseconds(),
                        ["group_id"] = (Path.GetDirectoryName(Path.GetRelativePath(root, file)) ?? "").Replace('\\', '/'),
                    });
                }
            }
            DataListReady?.Invoke(type, Reply.Of(0, new JsonObject { ["list"] = list }));
        }

        public void GetThumbnailData(string file_id, bool large)
        {
            ThumbnailDataReady?.Invoke(file_id, large, Bytes(Inside(file_id)));
        }

        public void GetGalleryCoverData(string group_id)
        {
            string? album = Inside(Path.Combine(ListFolders[0], group_id));
            string? cover = album != null && Directory.Exists(album) ? Directory.EnumerateFiles(album).Order(StringComparer.Ordinal).FirstOrDefault() : null;
            ThumbnailDataReady?.Invoke(group_id, false, Bytes(cover));
        }

        public void DecryptRecordKey(long request_id, string param)
        {
            string file = Path.Combine(Folder, "record_keys.json");
            string? key = File.Exists(file) ? (JsonNode.Parse(File.ReadAllText(file)) as JsonObject)?[param ?? ""]?.ToString() : null;
            DecryptRecordKeyReady?.Invoke(request_id, key != null
                ? Reply.Of(0, new JsonObject { ["record_key"] = key })
                : Reply.Of(1, message: "record key not found"));
        }

        /// <summary>The file's bytes as one char per byte (Latin-1); "" for no file.</summary>
        private static string Bytes(string? path) =>
            path != null && File.Exists(path) ? Encoding.Latin1.GetString(File.ReadAllBytes(path)) : "";

        /// <summary>The full path of a name inside the gallery folder; null for a name that leads outside it.</summary>
        private static string? Inside(string name)
        {
            string root = Path.GetFullPath(Folder);
            string path = Path.GetFullPath(Path.Combine(root, name ?? ""));
            return path.StartsWith(root + Path.DirectorySeparatorChar, StringComparison.Ordinal) ? path : null;
        }
    }
}
