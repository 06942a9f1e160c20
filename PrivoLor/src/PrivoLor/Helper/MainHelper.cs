using System;
using CommandLine;
using NLog;
using NLog.Config;

namespace PrivoLor.Helper
{
    /// <summary>
    /// Parsed launch switches. A missing DataCenter or Language stays null, so the defaults in
    /// GlobalHelper are kept.
    /// </summary>
    public struct CommandArgs
    {
        public string? DataCenter;
        public string? Language;
        public bool IsDestroyCache;
    }

    /// <summary>
    /// Option set for CommandLineParser, e.g. "PrivoLor.exe --DataCenter CN -l en-US" or
    /// "PrivoLor.exe --DestroyCache".
    /// </summary>
    public class Options
    {
        [Option('d', "DataCenter", Required = false, HelpText = "DataCenter")]
        public string? DataCenter { get; set; }

        [Option('l', "Language", Required = false, HelpText = "Language")]
        public string? Language { get; set; }

        [Option("DestroyCache", Required = false, HelpText = "DestroyCache")]
        public bool IsDestroyCache { get; set; }
    }

    public class MainHelper
    {
        public static CommandArgs Args;

        public static void InitLogger()
        {
            try
            {
                LoggingConfiguration config = new LoggingConfiguration();
                string logPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\MI\\PrivoLor\\Log";
                if (!System.IO.Directory.Exists(logPath))
                {
                    System.IO.Directory.CreateDirectory(logPath);
                }
                var fileTarget = new NLog.Targets.FileTarget("logfile")
                {
                    Layout = NLog.Layouts.Layout.FromString("${longdate} [${threadid}] ${level:uppercase=true} ${message} ${exception:format=tostring}"),
                    FileName = logPath + "\\PrivoLor_Log.txt",
                };
                fileTarget.AutoFlush = true;
                fileTarget.MaxArchiveFiles = 10;
                fileTarget.ArchiveAboveSize = 2097152;
                config.AddRule(LogLevel.Debug, LogLevel.Fatal, fileTarget, "*");
                LogManager.Configuration = config;
                LogHelper.Init(LogManager.GetCurrentClassLogger());
            }
            catch (System.Exception ex)
            {

            }
        }

        /// <summary>
        /// Values that are not options (the executable path first) are skipped; on a parse error
        /// args become the defaults. Returns false only when an exception is thrown.
        /// </summary>
        static bool ParseCommandLineToArgs(string[] cmdLine, ref CommandArgs args)
        {
            try
            {
                CommandArgs tempArgs = new CommandArgs();
                Parser.Default.ParseArguments<Options>(cmdLine)
                     .WithParsed(o =>
                      {
                          tempArgs.DataCenter = o.DataCenter;
                          tempArgs.Language = o.Language;
                          tempArgs.IsDestroyCache = o.IsDestroyCache;
                      });
                args = tempArgs;
                return true;
            }
            catch (Exception ex)
            {
                LogHelper.Error(LogConsts.AppTag, "ParseCommandLine, exception: " + ex.Message);
            }
            return false;
        }

        public static void ProcessCommandLine(string[] cmdArgs)
        {
            ParseCommandLineToArgs(cmdArgs, ref Args);
        }

        /// <summary>
        /// Handles the arguments of a later launch, which the running instance receives as its
        /// activation; they replace the startup switches in Args.
        /// </summary>
        public static void ProcessActivateCommandLine(string[] argArray)
        {
            LogHelper.Debug(LogConsts.AppTag, $"ProcessActivateCommandLine, args: {string.Join(" ", argArray ?? Array.Empty<string>())}");
            ParseCommandLineToArgs(argArray, ref Args);
        }
    }
}
