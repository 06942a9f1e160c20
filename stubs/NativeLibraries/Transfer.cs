// Stands in for the native continuity library: the data path of a transfer. Files really are read and written in
// chunks; a device's link speed (link_kbps in the data file) paces the copy as the wireless link did.
namespace NativeLibraries
{
    public enum TransferFault
    {
        Missing,
        Unreadable,
        WriteFailed,
        DiskFull,
    }

    public sealed class TransferException : Exception
    {
        public TransferFault Fault { get; }

        public TransferException(TransferFault fault, string message, Exception? inner = null) : base(message, inner)
        {
            Fault = fault;
        }
    }

    public static class Transfer
    {
        public const int ChunkSize = 64 * 1024;

        /// <summary>Total size of the files that exist now (a missing file counts 0).</summary>
        public static ulong TotalSize(IEnumerable<string> files) =>
            (ulong)files.Where(File.Exists).Sum(f => new FileInfo(f).Length);

        /// <summary>Files to send for a list of paths: a folder gives all its files, named relative to its parent.</summary>
        public static List<(string From, string Name)> Expand(IEnumerable<string> paths)
        {
            var files = new List<(string, string)>();
            foreach (string path in paths)
            {
                if (Directory.Exists(path))
                {
                    string root = Path.GetDirectoryName(Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar)) ?? "";
                    files.AddRange(Directory.EnumerateFiles(path, "*", SearchOption.AllDirectories).Select(f => (f, Path.GetRelativePath(root, f))));
                }
                else
                {
                    files.Add((path, Path.GetFileName(path)));
                }
            }
            return files;
        }

        /// <summary>A path in folder for name that does not exist yet: "a.txt", then "a (1).txt", ...</summary>
        public static string FreePath(string folder, string name)
        {
            string path = Path.Combine(folder, name);
            for (int i = 1; File.Exists(path); i++)
            {
                path = Path.Combine(folder, Path.GetDirectoryName(name) ?? "", $"{Path.GetFileNameWithoutExtension(name)} ({i}){Path.GetExtension(name)}");
            }
            return path;
        }

        /// <summary>
        /// Copies each (from, name) pair in chunks to a free path for name in folder and reports (done, total,
        /// seconds left) after each chunk; returns the paths written. Throws TransferException for a missing,
        /// unreadable or unwritable file and OperationCanceledException on cancel; the file being written then is
        /// removed.
        /// </summary>
        public static List<string> Copy(IReadOnlyList<(string From, string Name)> files, string folder, ulong total, int linkKbps,
                                        Action<ulong, ulong, uint> progress, CancellationToken token)
        {
            var clock = System.Diagnostics.Stopwatch.StartNew();
            var written = new List<string>();
            ulong done = 0;
            var buffer = new byte[ChunkSize];
            foreach ((string from, string name) in files)
            {
                token.ThrowIfCancellationRequested();
                string to = FreePath(folder, name);
                FileStream source;
                try
                {
                    source = new FileStream(from, FileMode.Open, FileAccess.Read, FileShare.Read);
                }
                catch (Exception e) when (e is FileNotFoundException || e is DirectoryNotFoundException)
                {
                    throw new TransferException(TransferFault.Missing, $"{from} not found", e);
                }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
                {
                    throw new TransferException(TransferFault.Unreadable, $"{from} cannot be read", e);
                }
                using (source)
                {
                    FileStream target;
                    try
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(to)!);
                        target = new FileStream(to, FileMode.CreateNew, FileAccess.Write);
                    }
                    catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
                    {
                        throw new TransferException(TransferFault.WriteFailed, $"{to} cannot be written", e);
                    }
                    bool complete = false;
                    try
                    {
                        using (target)
                        {
                            int read;
                            while (true)
                            {
                                try
                                {
                                    read = source.Read(buffer, 0, buffer.Length);
                                }
                                catch (IOException e)
                                {
                                    throw new TransferException(TransferFault.Unreadable, $"{from} cannot be read", e);
                                }
                                if (read == 0)
                                {
                                    break;
                                }
                                try
                                {
                                    target.Write(buffer, 0, read);
                                }
                                catch (IOException e)
                                {
                                    bool full = (e.HResult & 0xFFFF) == 0x70 || (e.HResult & 0xFFFF) == 0x27;
                                    throw new TransferException(full ? TransferFault.DiskFull : TransferFault.WriteFailed, $"{to} cannot be written", e);
                                }
                                done += (ulong)read;
                                if (linkKbps > 0)
                                {
                                    double due = done / 1024.0 / linkKbps;
                                    double wait = due - clock.Elapsed.TotalSeconds;
                                    if (wait > 0)
                                    {
                                        token.WaitHandle.WaitOne(TimeSpan.FromSeconds(wait));
                                    }
                                }
                                token.ThrowIfCancellationRequested();
                                double rate = done / Math.Max(clock.Elapsed.TotalSeconds, 0.001);
                                progress(done, Math.Max(total, done), (uint)(Math.Max(total, done) - done) / (uint)Math.Max(rate, 1));
                            }
                        }
                        complete = true;
                        written.Add(to);
                    }
                    finally
                    {
                        if (!complete)
                        {
                            File.Delete(to);
                        }
                    }
                }
            }
            return written;
        }
    }
}
