using System;
using System.Diagnostics;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Markup;
using PrivoLor.Helper;
using Application = Microsoft.UI.Xaml.Application;
using LaunchActivatedEventArgs = Microsoft.UI.Xaml.LaunchActivatedEventArgs;

namespace PrivoLor;

/// <summary>
///     Instance of Application class
/// </summary>
public sealed partial class App : Application, IXamlMetadataProvider
{
    /// <summary>
    ///     Constructor for App class
    /// </summary>
    public App()
    {
        // Native initialisation runs before XAML loads so the wrapper is ready for anything
        // created afterwards.
        PrivoLorAppHelper.InitPrivoLor();
        InitializeComponent();
    }

    /// <summary>
    ///     Initializes the singleton Application object. This is the first line of authored code
    ///     executed, and is the logical equivalent of main() or WinMain().
    /// </summary>
    protected override void OnLaunched(LaunchActivatedEventArgs? args)
    {
        // A second running process with this name exits immediately, so only one instance of the
        // client stays open; the check counts this process too.
        if (Process.GetProcessesByName("PrivoLor").Length > 1)
        {
            Environment.Exit(-1);
            return;
        }

        var cmd = Environment.GetCommandLineArgs();
        LogHelper.Debug(LogConsts.AppTag, "OnLaunched command:" + cmd.Length);
        MainWindow = new MainWindow();
        // Only a plain launch with no arguments shows and activates the window straight away.
        MainWindow.ShowContent(cmd.Length <= 1);
    }
}
