/*
 * Collects process-level startup helpers. These cover command-line parsing into CommandArgs, file
 * logger setup, tray setup, and handing dropped files or pin-app data to a window found by title
 * through Win32Helper's copy-data calls. They also launch a bundled search executable and send
 * bridge requests raised on the PC side. MainHelper is a lazily created singleton:
 * ProcessCommandLine parses into its Args field, while ProcessActivateCommandLine parses into a
 * local and acts on it at once. PC-side requests are wrapped as persistent JsMessages and handed
 * to the web view service. The registry helpers read and write HKCU values and write the default
 * when a subkey is missing.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.IO.MemoryMappedFiles;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using CommandLine;
using ContinuityApp.PopWindows;
using ContinuityApp.Services.Interfaces;
using ContinuityAppSharedLib;
using ContinuityApp.Services.Instances;
using static ContinuityAppSharedLib.ButtonStatus;
using ContinuityApp.Services.UtilService;
using Microsoft.Extensions.DependencyInjection;
using System.Text.Json;
using ContinuityApp.WebView.Setting.Setting;
using ContinuityApp.WebView;
using NLog;
using NLog.Config;
using SolleRa.CommonSpace;

namespace ContinuityApp.Helper
{
    /// <summary>
    /// new CommandArgs() sets PageIntent to -1 and PinAppInfo to an empty string.
    /// default(CommandArgs) leaves them 0 and null, so create it with new.
    /// </summary>
    public struct CommandArgs
    {
        public bool IsFromDropMenu;
        public bool IsAutoRun;
        public bool IsScanDriver;
        public bool IsOpenControlCenter;
        public bool IsReserveChargingProtectOff;
        public bool IsResetFunctionKey;
        public bool IsResumeDefaultFunctionKey;
        public string PinAppInfo;
        public int PageIntent;


        public CommandArgs()
        {
            IsFromDropMenu = false;
            IsAutoRun = false;
            IsScanDriver = false;
            IsOpenControlCenter = false;
            IsReserveChargingProtectOff = false;
            IsResetFunctionKey = false;
            IsResumeDefaultFunctionKey = false;
            PinAppInfo = "";
            PageIntent = -1;
        }
    }

    /// <summary>
    /// Option model for CommandLineParser. contextmenu_dropfile and AutoRun take integers that
    /// count as set when nonzero, and the other options are switches, a string or an int.
    /// </summary>
    public class Options
    {
        [Option("contextmenu_dropfile", Required = false, HelpText = "contextmenu_dropfile.")]
        public int IsFromDropMenu { get; set; }

        [Option("AutoRun", Required = false, HelpText = "AutoRun")]
        public int IsAutoRun { get; set; }

        [Option("scan_driver", Required = false, HelpText = "scan_driver")]
        public bool IsScanDriver { get; set; }

        [Option("open_controlcenter", Required = false, HelpText = "open_controlcenter")]
        public bool IsOpenControlCenter { get; set; }

        [Option("reserve_ChargingProtectOff", Required = false, HelpText = "reserve_ChargingProtectOff")]
        public bool IsReserveChargingProtectOff { get; set; }

        [Option("reset_function_key", Required = false, HelpText = "reset_function_key")]
        public bool IsResetFunctionKey { get; set; }

        [Option("resume_default_function_key", Required = false, HelpText = "resume_default_function_key")]
        public bool IsResumeDefaultFunctionKey { get; set; }
        [Option("pin_app_info", Required = false, HelpText = "pin_app_info")]

        public string PinAppInfo { get; set; }
        [Option('i', "intent", Required = false, HelpText = "intent to fe page")]
        public int PageIntent { get; set; }
    }

    public class MainHelper
    {
        /// <summary>
        /// Lazy builds one thread-safe instance on the first GetInstance call.
        /// </summary>
        private static readonly Lazy<MainHelper> _instance = new Lazy<MainHelper>(() => new MainHelper());
        public CommandArgs Args;

        public static MainHelper GetInstance()
        {
            return _instance.Value;
        }

        public static void Init()
        {
        }

        public static void InitTray()
        {
           // The order is the tray service first, then its tray window, then promoting the icon in
           // the notification-area settings.
           App.Current.Services.GetService<ITrayService>().Init();
           TrayControlWrapper.GetInstance().InitTrayWindow();
           EnsureTrayIconVisible();
        }

        public static void UnInitTray()
        {
        }

        public static bool GetMiDropFileMapping(out string files)
        {
            MemoryMappedFile mmf = null;
            try
            {
                // Try to open the file.
                mmf = MemoryMappedFile.OpenExisting("Local\\MiDropFileMappingObject");

                using MemoryMappedViewAccessor accessor = mmf.CreateViewAccessor(0, 0, MemoryMappedFileAccess.Read);
                // Offset 0 and size 0 map the whole object. The bytes are decoded as UTF-16, and
                // only the text before the first NUL is kept, so the writer must end the list with
                // one.
                byte[] array = new byte[accessor.Capacity];
                accessor.ReadArray(0, array, 0, array.Length);
                string mappedText = Encoding.Unicode.GetString(array);
                files = mappedText.Substring(0, mappedText.IndexOf('\0'));
                mmf?.Dispose();

                return true;
            }
            catch (System.IO.FileNotFoundException)
            {
                files = "";
                return false;
            }
        }

        /// <summary>
        /// The running instance is found by its window title "ZalneRen" with no class name. The
        /// message type marks the payload as a file list.
        /// </summary>
        public static void SendMiDropFilesCopyData(in string files)
        {
            var windowName = "ZalneRen";
            string windowClass = null;
            var msg = TcpReceiveMessageTyps.kMessageTypes_DropFiles;
            Win32Helper.SendCopyData(windowClass, windowName, files, msg);
        }
        /// <summary>
        /// Goes to the same window title as the file-list sender, but with the pin-app message type
        /// so the receiver can tell the payloads apart.
        /// </summary>
        public static void SendRunPinAppCopyData(in string pin_app_info)
        {
            var windowName = "ZalneRen";
            string windowClass = null;
            var msg = TcpReceiveMessageTyps.kMessageTypes_PinApp;
            Win32Helper.SendCopyData(windowClass, windowName, pin_app_info, msg);
        }
        public static void SendCopyDataToWindow(IntPtr hWnd, string strContent, int messageId)
        {
            // Targets a known handle instead of finding the window by title as the two senders
            // above do. strContent is passed by ref as the helper's signature needs.
            Win32Helper.SendCopyDataByHwnd(hWnd, ref strContent, messageId);
        }

        public static void InitLogger()
        {
            try
            {
                // Every exception in this method is caught and ignored, so startup goes on even if
                // LogHelper.Init was never reached.
                LoggingConfiguration config = new LoggingConfiguration();
                // Logs go under the all-users application-data folder, so every account on the
                // machine writes to the same directory.
                string logPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\MI\\ContinuityApp\\Log";
                if (!System.IO.Directory.Exists(logPath))
                {
                    System.IO.Directory.CreateDirectory(logPath);

                }
                var fileTarget = new NLog.Targets.FileTarget("logfile")
                {
                    Layout = NLog.Layouts.Layout.FromString("${longdate} [${threadid}] ${level:uppercase=true} ${message} ${exception:format=tostring}"),
                    FileName = logPath + "\\ContinuityApp_Log.txt",
                };
                // AutoFlush writes each line at once. Not keeping the file open lets several
                // processes append to the same file.
                fileTarget.AutoFlush = true;
                fileTarget.MaxArchiveFiles = 10;
                // 2097152 bytes is 2 MiB. Past that size the file is archived, and at most 10
                // archives are kept.
                fileTarget.ArchiveAboveSize = 2097152;
                fileTarget.KeepFileOpen = false;
                // Debug through Fatal from every logger name goes to the file.
                config.AddRule(LogLevel.Debug, LogLevel.Fatal, fileTarget, "*");
                LogManager.Configuration = config;
                LogHelper.Init(LogManager.GetCurrentClassLogger());
            }
            catch (System.Exception ex)
            {

            }
        }

        bool ParseCommandLineToArgs(string[] cmdLine, ref CommandArgs args)
        {
            try
            {
                // Parsing runs only when some argument begins with "--". Otherwise args keeps what
                // the caller passed and true is returned. A null array throws here and ends in the
                // catch, which returns false and leaves args untouched.
                int firstLongOptionIndex = cmdLine.ToList().FindIndex(s => s.StartsWith("--"));
                if (firstLongOptionIndex < 0)
                {
                    return true;
                }

                CommandArgs tempArgs = new CommandArgs();
                // WithParsed runs only when parsing succeeds. After a parse error, tempArgs keeps
                // its constructor defaults, still replaces args, and true is returned.
                Parser.Default.ParseArguments<Options>(cmdLine)
                     .WithParsed(o =>
                      {
                          tempArgs.IsFromDropMenu = (o.IsFromDropMenu != 0);
                          tempArgs.IsAutoRun = o.IsAutoRun != 0;
                          tempArgs.IsScanDriver = o.IsScanDriver;
                          tempArgs.IsOpenControlCenter = o.IsOpenControlCenter;
                          tempArgs.IsReserveChargingProtectOff = o.IsReserveChargingProtectOff;
                          tempArgs.IsResetFunctionKey = o.IsResetFunctionKey;
                          tempArgs.IsResumeDefaultFunctionKey = o.IsResumeDefaultFunctionKey;
                          tempArgs.PinAppInfo = o.PinAppInfo;
                          tempArgs.PageIntent = o.PageIntent;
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

        public void ProcessActivateCommandLine(string[] argArray)
        {
            LogHelper.Debug(LogConsts.AppTag, $"ProcessActivateCommandLine, args: {string.Join(" ", argArray ?? Array.Empty<string>())}");
            CommandArgs args = new CommandArgs();
            // The parse result is not checked, so after a failure args stays as constructed.
            ParseCommandLineToArgs(argArray, ref args);

            bool isAgreePrivacy = PrivacyService.GetInstance().IsAgreePrivacy();
            // Precedence is reset function key, then resume default function key, then showing the
            // main window, and only one of them runs.
            if (args.IsResetFunctionKey)
            {
                PopWindow.GetInstance().ShowAppStartFailedWindow();
            }
            else if (args.IsResumeDefaultFunctionKey)
            {
                WebView.Setting.Setting.JsSetCommon.GetInstance().ResumeDefaultFunctionKey();
            }
            else
            {
                App.Current.StartupWindow?.ShowActivated(true, isAgreePrivacy);
            }
        }

        public void ProcessCommandLine(string[] cmdArgs)
        {
            // Parses straight into the Args field, so a later call replaces the earlier results.
            ParseCommandLineToArgs(cmdArgs, ref this.Args);
        }

        public static void LaunchAISearchAsync(string arg)
        {
            LogHelper.Info(LogConsts.AppTag, "LaunchAISearchAsync, arg: " + arg);
            var path = AppDomain.CurrentDomain.BaseDirectory + "Search\\BratelixAISearch.exe";
            if (System.IO.File.Exists(path))
            {
                // The start runs on the thread pool so the caller does not wait. When the
                // executable is missing, nothing is launched and only the first log line is
                // written.
                Task.Run(() =>
                {
                    var process = Process.Start(new ProcessStartInfo()
                    {
                        FileName = path,
                        UseShellExecute = true,
                        Arguments = arg
                    });
                    LogHelper.Info(LogConsts.AppTag, $"LaunchAISearchAsync, id: {process?.Id}");
                });
            }
        }

        public void ProcessCommandLineAfterStartup()
        {
            LaunchAISearchAsync("--activate_service");
        }

        static bool EnsureTrayIconVisible()
        {
            bool bEnsureTrayIconVisibleSucceed = false;
            try
            {
                // Once the icon has been promoted for this executable path, later calls return
                // false at once without touching the registry.
                if (string.Compare(LocalSettingsHelper.TrayPath, GlobalHelper.GetInstance().ExePath) == 0)
                {
                    LogHelper.Debug(LogConsts.AppTag, $"EnsureTrayIconVisible, return.");
                    return bEnsureTrayIconVisibleSucceed;
                }
                Microsoft.Win32.RegistryKey? registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Control Panel\\NotifyIconSettings", true);
                if (registryKey != null)
                {
                    string[] subNames = registryKey.GetSubKeyNames();
                    foreach (string subName in subNames)
                    {
                        var subReg = registryKey.OpenSubKey(subName, true);
                        string? exePath = subReg?.GetValue("ExecutablePath") as string;
                        if (exePath != null)
                        {
                            // Only the text after the last '}' is compared with the end of
                            // ExePath. With no '}', LastIndexOf gives -1, the +1 makes it 0, and
                            // the whole path is compared.
                            string subPath = exePath.Substring(exePath.LastIndexOf("}") + 1);
                            if (GlobalHelper.GetInstance().ExePath.EndsWith(subPath))
                            {
                                // The first matching entry gets IsPromoted set to 1, and saving
                                // TrayPath makes later calls skip the scan.
                                subReg?.SetValue("IsPromoted", 1);
                                LocalSettingsHelper.TrayPath = GlobalHelper.GetInstance().ExePath;
                                bEnsureTrayIconVisibleSucceed = true;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                LogHelper.Error(LogConsts.AppTag, "EnsureTrayIconVisible, exception: " + exp.Message);
            }

            return bEnsureTrayIconVisibleSucceed;
        }

        public void ResetChargingProtect()
        {
            LogHelper.Info(LogConsts.AppTag, "恢复充电保护");
            // Builds {"mode":0} as JSON text, the same shape SendPcControlRequest receives in
            // Params, and parses it back into the request's dictionary. Id -1 is the negative
            // query id used for PC-side requests.
            var value = JsonSerializer.Serialize(new Dictionary<string, object>
            {
                ["mode"] = 0
            });
            var jsPcControlMessage = new JsPcControlMessage()
            {
                Id = -1,
                Method = "set_charging_protect",
                Params = value,
            };
            var request = new JsRequest();
            if (jsPcControlMessage.Params != null)
            {
                request.Params = JsonSerializer.Deserialize<Dictionary<string, object>>(jsPcControlMessage.Params.ToString());
            }
            request.Method = jsPcControlMessage.Method;
            var msg = new JsMessage()
            {
                Id = jsPcControlMessage.Id,
                Request = request,
                Persistent = true
            };
            App.Current.Services.GetService<IWebViewService>().SendRequest(msg);
        }

        /// <summary>
        /// A request raised on the PC side (a JsPcControlMessage as JSON text, with its negative query id) goes into
        /// the bridge as a persistent request, as ResetChargingProtect's does.
        /// </summary>
        public void SendPcControlRequest(string jsonMessage)
        {
            var jsPcControlMessage = JsonSerializer.Deserialize<JsPcControlMessage>(jsonMessage);
            var request = new JsRequest();
            if (jsPcControlMessage.Params != null)
            {
                // Params is JSON text that becomes the request's dictionary. When Params is null,
                // request.Params is left unset.
                request.Params = JsonSerializer.Deserialize<Dictionary<string, object>>(jsPcControlMessage.Params);
            }
            request.Method = jsPcControlMessage.Method;
            var msg = new JsMessage()
            {
                Id = jsPcControlMessage.Id,
                Request = request,
                Persistent = true
            };
            // When no web view service is registered, the request is dropped.
            App.Current.Services.GetService<IWebViewService>()?.SendRequest(msg);
        }

        /// <summary>
        /// Creates the HKCU subkey when it is missing. How the value is stored follows
        /// RegistryKey.SetValue: ints become DWORDs and most other types become strings.
        /// </summary>
        public static void WriteCurUserSubKeyNameValue(string strSubkeyPath, string Name, object value)
        {
            Microsoft.Win32.RegistryKey? registryKey = null;
            try
            {
                registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(strSubkeyPath, true);
                if (registryKey == null)
                {
                    registryKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(strSubkeyPath, true);
                }

                registryKey?.SetValue(Name, value);
            }
            finally
            {
                registryKey?.Dispose();
            }
        }

        public static T ReadSubKeyValueFromCurUserWithDefault<T>(string strSubkey, string key, T defaultValue)
        {
            T value = defaultValue;
            Microsoft.Win32.RegistryKey? registryKey = null;
            try
            {
                registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(strSubkey);
                // A missing subkey is created holding the default, and the default is returned.
                // When the subkey exists but lacks the value, the default is returned and not
                // written. Unlike LocalSettingsHelper, a null default gets no special handling.
                if (registryKey == null)
                {
                    WriteCurUserSubKeyNameValue(strSubkey, key, defaultValue);
                    return value;
                }

                value = (T)Convert.ChangeType(registryKey.GetValue(key, defaultValue), typeof(T));
            }
            finally
            {
                registryKey?.Dispose();
            }

            return value;
        }
    }
}
