/*
 * Runs the application as a single instance. The constructor sets up logging, dispatching,
 * services and the activation handler. OnLaunched then parses the command line into shared
 * settings and claims a fixed instance key. A second process forwards its activation to the first
 * one and kills itself. The first process either clears a cache and exits, or builds the main
 * window once. Later activations re-run command-line handling and bring the stored window handle
 * forward. Closing that window ends the process through ExitApp.
 */
using PrivoLor.Helper;
using PrivoLor.Services.Interfaces;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media.Animation;
using System;
using System.Diagnostics;
using System.Runtime;
using Microsoft.Windows.AppLifecycle;
using PrivoLor.PrivoLor_XamlTypeInfo;
using Microsoft.Windows.Globalization;
using Windows.ApplicationModel.Activation;

// To learn more about WinUI, the WinUI project structure,
// and more about our project templates, see: http://aka.ms/winui-project-info.

namespace PrivoLor;

/// <summary>
/// Provides application-specific behavior to supplement the default Application class.
/// </summary>
public partial class App : Application, IJsWindowHost
{
    /// <summary>
    /// AppInstance.FindOrRegisterForKey uses this key, so every process launched with it resolves
    /// to the one instance that holds the registration.
    /// </summary>
    private const string SingleInstanceKey = "mipccontinuity-pcprivolor";

    /// <summary>
    /// 程序启动窗口，与<see cref="_isMainBusinessInit"/>是相对的关系
    /// </summary>
    private MainWindow _startupWindow = null;

    /// <summary>
    /// 是否初始化了主业务，这里用于防止重复初始化主窗口
    /// </summary>
    private bool _isMainBusinessInit = false;

    #region Win32相关方法

    /// <summary>
    /// 程序主窗口句柄
    /// </summary>
    public static nint MainWindowHandle { get; private set; }

    [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
    private static extern bool SetForegroundWindow(nint hWnd);

    [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "ShowWindow")]
    private static extern bool ShowWindow(nint hWnd, int nCmdShow);

    [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "IsIconic")]
    private static extern bool IsIconic(nint hWnd);

    /// <summary>
    /// These are ShowWindow commands. SW_SHOW displays the window at its current size and position,
    /// and SW_RESTORE returns a minimized window to its previous size.
    /// </summary>
    private const int SW_SHOW = 5;
    private const int SW_RESTORE = 9;

    /// <summary>
    /// Brings the main window forward; a window the page closed (hidden) or that is minimized is shown
    /// again first.
    /// </summary>
    private static void BringToFront(nint hWnd)
    {
        // A minimized window is restored rather than just shown, and a hidden one is made visible
        // before SetForegroundWindow gives it focus.
        ShowWindow(hWnd, IsIconic(hWnd) ? SW_RESTORE : SW_SHOW);
        SetForegroundWindow(hWnd);
    }

    #endregion

    #region 公共属性

    /// <summary>
    /// This is set only in ExitApp, before Exit is called.
    /// </summary>
    public bool ExitSignal { get; private set; }

    /// <summary>
    /// 程序启动窗口
    /// </summary>
    public MainWindow StartupWindow
    {
        get
        {
            // Reading this before OnLaunched builds the window triggers InitMainBusiness. If
            // creation produced null, the guard flag makes later reads return null without
            // retrying.
            if (_startupWindow is null)
            {
                InitMainBusiness();
            }
            return _startupWindow;
        }
    }

    public static new App Current => (App)Application.Current;

    #endregion

    /// <summary>
    /// 初始化程序主业务
    /// </summary>
    private void InitMainBusiness()
    {
        if (_isMainBusinessInit)
        {
            LogHelper.Info(LogConsts.AppTag, "MainWindow has inited.");
            return;
        }
        LogHelper.Info(LogConsts.AppTag, "InitMainWindow");
        //初始化锁，防止重复初始化
        _isMainBusinessInit = true;
        //创建启动窗口
        _startupWindow = WindowHelper.CreateWindow(typeof(MainWindow)) as MainWindow;
        // The as-cast gives null when the created window is not a MainWindow, so Closed is hooked
        // only on a real window.
        if (_startupWindow is not null)
        {
            //订阅窗口关闭事件，以便于操作子程序退出
            _startupWindow.Closed += OnStartupWindowClosed;
        }
        //显示启动窗口
        StartupWindow?.ShowContent(true);
        //获取窗口句柄
        MainWindowHandle = WinRT.Interop.WindowNative.GetWindowHandle(_startupWindow);
        LogHelper.Info(LogConsts.AppTag, $"MainWindow hwnd {MainWindowHandle}");
    }

    /// <summary>
    /// Initializes the singleton application object.  This is the first line of authored code
    /// executed, and as such is the logical equivalent of main() or WinMain().
    /// </summary>
    public App()
    {
        var osLang = ApplicationLanguages.Languages[0];
        this.InitializeComponent();
        UIDispathHelper.Init();
        MainHelper.InitLogger();

        IocHelper.Init();
        UnhandledException += ExceptionHelper.OnUnhandledException;
        // Subscribing in the constructor lets activations redirected from later processes reach
        // OnAppActivated.
        AppInstance.GetCurrent().Activated += OnAppActivated;
        LogHelper.Info(LogConsts.AppTag, "[PrivoLor App Start]");
    }

    /// <summary>
    /// Invoked when the application is launched.
    /// </summary>
    /// <param name="args">Details about the launch request and process.</param>
    protected override async void OnLaunched(Microsoft.UI.Xaml.LaunchActivatedEventArgs args)
    {
        LogHelper.Info(LogConsts.AppTag, $"Enter {nameof(OnLaunched)}");
        var cmdStrings = Environment.GetCommandLineArgs();
        MainHelper.ProcessCommandLine(cmdStrings);

        // Element 0 is the program path. With arguments ["app.exe", "-a", "b"], cmdStr becomes "-a
        // b"; with no extra arguments it stays the program path.
        var cmdStr = cmdStrings[0];
        if (cmdStrings.Length > 1)
        {
            cmdStr = string.Join(" ", cmdStrings, 1, cmdStrings.Length - 1);
        }
        GlobalHelper.CommandLineStr = cmdStr;
        // Values parsed by ProcessCommandLine replace the GlobalHelper defaults only when they are
        // present.
        var dataCenter = MainHelper.Args.DataCenter;
        if (dataCenter is not null)
        {
            GlobalHelper.DataCenter = dataCenter;
        }
        var language = MainHelper.Args.Language;
        if (language is not null)
        {
            GlobalHelper.Language = language;
        }
        // IsCurrent is true when this process holds the key's registration; otherwise the returned
        // instance is the one that does.
        var instance = AppInstance.FindOrRegisterForKey(SingleInstanceKey);
        if (!instance.IsCurrent)
        {
            LogHelper.Info(LogConsts.AppTag, $"{nameof(OnLaunched)}, RedirectActivationToAsync and kill this process");
            var activatedEventArgs = AppInstance.GetCurrent().GetActivatedEventArgs();
            // The running instance receives these arguments through its Activated event, and this
            // process ends without creating a window.
            await instance.RedirectActivationToAsync(activatedEventArgs);
            Process.GetCurrentProcess().Kill();
        }
        else
        {
            if (MainHelper.Args.IsDestroyCache)
            {
                //如果以销毁缓存启动，直接退出
                LogHelper.Info(LogConsts.AppTag, "Run in DestroyCache,exit.");
                PrivoLorAppHelper.ClearMiCache();
                Process.GetCurrentProcess().Kill();
            }
            else
            {
                InitMainBusiness();
                LogHelper.Info(LogConsts.AppTag, $"Leave {nameof(OnLaunched)}");
            }
        }
    }

    private void OnAppActivated(object? sender, AppActivationArguments e)
    {
        LogHelper.Info(LogConsts.AppTag, $"{nameof(OnAppActivated)}, kind: {e.Kind}");
        // Only launch activations carry arguments to re-parse; every other kind just brings the
        // window forward.
        if (e.Kind is ExtendedActivationKind.Launch)
        {
            if (e.Data is ILaunchActivatedEventArgs launchArgs)
            {
                // The arguments are split on single spaces and handled on the UI dispatcher at low
                // priority, not inside this handler.
                UIDispathHelper.TryEnqueue(() =>
                {
                    MainHelper.ProcessActivateCommandLine(launchArgs.Arguments.Split(' '));
                }, Microsoft.UI.Dispatching.DispatcherQueuePriority.Low);
            }
        }
        LogHelper.Info(LogConsts.AppTag, $"{nameof(OnAppActivated)}, MainWindowHandle: {MainWindowHandle}");
        // This runs for every activation kind. MainWindowHandle is still zero if the main window
        // has not been created.
        BringToFront(MainWindowHandle);
    }

    /// <summary>
    /// 启动窗口关闭事件
    /// </summary>
    private void OnStartupWindowClosed(object sender, WindowEventArgs args)
    {
        //Must Exit.
        ExitApp();
    }

    /// <summary>
    /// 退出程序
    /// </summary>
    public void ExitApp()
    {
        // The flag is raised first, so it is already true while Exit and UnInitPrivoLor run.
        ExitSignal = true;
        Current.Exit();
        PrivoLorAppHelper.UnInitPrivoLor();
        LogHelper.Info(LogConsts.AppTag, $"[PrivoLor ExitApp End]");
        // Killing the process here ends it whatever state Exit left it in, so the log line above
        // is the last step logged.
        Process.GetCurrentProcess().Kill();
    }

    #region IJsWindowHost

    /// <summary>
    /// The service is resolved from the container on every read, not cached.
    /// </summary>
    public IWebViewService WebViewService => IocHelper.GetService<IWebViewService>();

    public void HideSplash()
    {
        // This goes through the lazy getter, so calling it before launch creates the main window.
        StartupWindow.HideSplash();
    }

    public void CloseStartupWindow()
    {
        // Close raises Closed, which calls ExitApp and ends the process.
        StartupWindow?.Close();
    }

    /// <summary>
    /// The auth page of the second web view gets its answer before that view is hidden.
    /// </summary>
    public void CloseAuthPage(string method, string response, long query_id)
    {
        // When no second web-view service is resolved, the post is skipped but the verification
        // view is still hidden.
        IocHelper.GetService<IWebViewServiceTwo>()?.PostResponse(method, response, query_id);
        StartupWindow.ShowDataProtectionCodeVerification(false);
    }

    #endregion
}

public class GlobalHelper
{
    /// <summary>
    /// These are defaults for when the command line gives no data center or language; OnLaunched
    /// overwrites them when values are given.
    /// </summary>
    public static string CommandLineStr = "";
    public static string DataCenter = "CN";
    public static string Language = "zh-CN";
}
