using System;
using System.Diagnostics;
using System.Linq;
using ContinuityApp.Helper;
using ContinuityApp.PopWindows;
using ContinuityApp.Services.Instances;
using ContinuityApp.Services.Interfaces;
using ContinuityApp.WebView.Setting.Setting;
using ContinuityAppControlCenter.Helper;
using ContinuityAppSharedLib;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Xaml;
using Microsoft.Windows.AppLifecycle;
using Windows.ApplicationModel.Activation;

namespace ContinuityApp;

/// <summary>
/// Provides application-specific behavior to supplement the default Application class.
/// </summary>
public partial class App : Application, IJsWindowHost
{
    private const string SingleInstanceKey = "mipccontinuity-continuityapp";

    /// <summary>
    /// The messenger holds its recipients weakly, so the one recipient lives here for the process's life.
    /// </summary>
    private CommonBusinessRecipient _commonBusinessRecipient;

    #region 公共属性

    public bool ExitSignal { get; private set; }

    /// <summary>
    /// 程序启动窗口
    /// </summary>
    public MainWindow StartupWindow { get; private set; }

    public IServiceProvider Services { get; }

    public static new App Current => (App)Application.Current;

    #endregion

    /// <summary>
    /// Initializes the singleton application object.  This is the first line of authored code
    /// executed, and as such is the logical equivalent of main() or WinMain().
    /// </summary>
    public App()
    {
        this.InitializeComponent();
        UIDispathHelper.Init();
        MainHelper.InitLogger();
        Services = ConfigureServices();
        UnhandledException += ExceptionHelper.OnUnhandledException;
        AppInstance.GetCurrent().Activated += OnAppActivated;
        LogHelper.Info(LogConsts.AppTag, "[ContinuityApp App Start]");
    }

    private static IServiceProvider ConfigureServices()
    {
        var services = new ServiceCollection();
        services.AddSingleton<IWebViewService, WebViewService>();
        services.AddSingleton<ITrayService, TrayService>();
        return services.BuildServiceProvider();
    }

    /// <summary>
    /// Invoked when the application is launched.
    /// </summary>
    /// <param name="args">Details about the launch request and process.</param>
    protected override async void OnLaunched(Microsoft.UI.Xaml.LaunchActivatedEventArgs args)
    {
        LogHelper.Info(LogConsts.AppTag, $"Enter {nameof(OnLaunched)}");
        var cmdStrings = Environment.GetCommandLineArgs();
        MainHelper.GetInstance().ProcessCommandLine(cmdStrings);
        var commandArgs = MainHelper.GetInstance().Args;

        // Files chosen in Explorer's send menu and a pinned app to run go to the running runtime's window. A first
        // launch has no such window yet: its runtime takes them on its command line (below) instead.
        if (commandArgs.IsFromDropMenu && MainHelper.GetMiDropFileMapping(out string files))
        {
            MainHelper.SendMiDropFilesCopyData(files);
            cmdStrings = cmdStrings.Concat(files.Split(new[] { '|', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)).ToArray();
        }
        if (!string.IsNullOrEmpty(commandArgs.PinAppInfo))
        {
            MainHelper.SendRunPinAppCopyData(commandArgs.PinAppInfo);
        }

        // The arguments after the executable, for the native runtime (WebContainerPage hands them to
        // InitSmartShare); an argument with spaces, such as a file path, keeps its quotes.
        GlobalHelper.InitSmartShareJoinedString = string.Join(" ", cmdStrings.Skip(1).Select(a => a.Contains(' ') ? $"\"{a}\"" : a));

        // The key is shared by every launch, so only the first process to register it becomes the
        // current instance; later launches forward their activation to it and then end themselves.
        var instance = AppInstance.FindOrRegisterForKey(SingleInstanceKey);
        if (!instance.IsCurrent)
        {
            LogHelper.Info(LogConsts.AppTag, $"{nameof(OnLaunched)}, RedirectActivationToAsync and kill this process");
            var activatedEventArgs = AppInstance.GetCurrent().GetActivatedEventArgs();
            await instance.RedirectActivationToAsync(activatedEventArgs);
            Process.GetCurrentProcess().Kill();
            return;
        }

        ServiceCheckTipService.GetInstance().Init();
        _commonBusinessRecipient = new CommonBusinessRecipient();
        WebViewService.ScanDriver = commandArgs.IsScanDriver;

        // An autorun start stays in the tray: the window is built but not shown.
        StartupWindow = new MainWindow();
        StartupWindow.ShowContent(!commandArgs.IsAutoRun);
        MainHelper.InitTray();

        if (commandArgs.IsOpenControlCenter)
        {
            ContinuityAppControlCenter.ContinuityAppControlCenter.ShowMainPanel();
        }
        if (commandArgs.IsReserveChargingProtectOff)
        {
            MainHelper.GetInstance().ResetChargingProtect();
        }
        if (commandArgs.IsResetFunctionKey)
        {
            PopWindow.GetInstance().ShowAppStartFailedWindow();
        }
        else if (commandArgs.IsResumeDefaultFunctionKey)
        {
            JsSetCommon.GetInstance().ResumeDefaultFunctionKey();
        }

        MainHelper.GetInstance().ProcessCommandLineAfterStartup();
        LogHelper.Info(LogConsts.AppTag, $"Leave {nameof(OnLaunched)}");
    }

    private void OnAppActivated(object? sender, AppActivationArguments e)
    {
        LogHelper.Info(LogConsts.AppTag, $"{nameof(OnAppActivated)}, kind: {e.Kind}");
        // Only launch activations carry a command line.
        if (e.Kind is ExtendedActivationKind.Launch && e.Data is ILaunchActivatedEventArgs launchArgs)
        {
            // The Activated event is raised off the UI thread, so the arguments are handled
            // through the UI dispatcher.
            UIDispathHelper.TryEnqueue(() =>
            {
                MainHelper.GetInstance().ProcessActivateCommandLine(launchArgs.Arguments.Split(' '));
            }, Microsoft.UI.Dispatching.DispatcherQueuePriority.Low);
        }
    }

    /// <summary>
    /// 退出程序
    /// </summary>
    public void ExitApp()
    {
        // The flag is set before anything else so code running during shutdown can see the app is
        // leaving.
        ExitSignal = true;
        Current.Exit();
        ContinuityAppControlCenter.ContinuityAppControlCenter.UnInitSmartShare();
        LogHelper.Info(LogConsts.AppTag, $"[ContinuityApp ExitApp End]");
        // The main window never closes by itself, so the process is ended here.
        Process.GetCurrentProcess().Kill();
    }

    #region IJsWindowHost

    IWebViewService IJsWindowHost.WebViewService => Services.GetService<IWebViewService>();

    public void HideSplash()
    {
        StartupWindow?.HideSplash();
    }

    /// <summary>
    /// The page's close only hides the window: the app stays in the tray until it is exited there.
    /// </summary>
    public void CloseStartupWindow()
    {
        StartupWindow?.AppWindow.Hide();
    }

    /// <summary>
    /// This app has no separate sign-in page: closeAuthPage comes from the main page, which is answered.
    /// </summary>
    public void CloseAuthPage(string method, string response, long query_id)
    {
        WebViewService.PostResponse(method, response, query_id);
    }

    #endregion
}
