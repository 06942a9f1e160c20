using System;
using ContinuityApp.Pages;
using ContinuityApp.ViewModels;
using ContinuityAppControlCenter.Helper;
using ContinuityAppSharedLib;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace ContinuityApp.Services.Instances
{
    /// <summary>
    /// The two gates the native side raises: another installation conflicts with this one, or this user may not
    /// use the app. Each dialog only offers exit, and it cannot be dismissed otherwise.
    /// </summary>
    class InstallConfictTipService
    {
        private static readonly Lazy<InstallConfictTipService> _instance = new(() => new InstallConfictTipService());

        public static InstallConfictTipService GetInstance()
        {
            return _instance.Value;
        }

        public void ShowInstallConfictTipWindows()
        {
            var dialog = GlobalHelper.InstallConfictContentDialog;
            dialog.Content = ResourcesHelper.MainResources("InstallConfictTipContent");
            dialog.PrimaryButtonText = ResourcesHelper.MainResources("InstallConfictTipConfirmButton");
            dialog.PrimaryButtonCommand = InstallConfictViewModel.GetInstance().InstallConfictConfirmButtonCommand;
            ShowExitOnlyDialog(dialog);
        }

        public void ShowWhiteUserTipWindows()
        {
            GlobalHelper.WhiteUserTipDialog.Content = new WhiteUserTipPage();
            ShowExitOnlyDialog(GlobalHelper.WhiteUserTipDialog);
        }

        /// <summary>
        /// The main window is brought up first, since the dialog shows inside it.
        /// </summary>
        private async void ShowExitOnlyDialog(ContentDialog dialog)
        {
            var window = App.Current.StartupWindow;
            if (window is null || dialog.IsLoaded)
            {
                return;
            }
            window.Activate();
            dialog.XamlRoot = window.GetXamlRoot();
            dialog.Style = Application.Current.Resources["DefaultContentDialogStyle"] as Style;
            dialog.Closing -= OnExitOnlyDialogClosing;
            dialog.Closing += OnExitOnlyDialogClosing;
            try
            {
                await dialog.ShowAsync();
            }
            catch (Exception ex)
            {
                LogHelper.Error(LogConsts.AppTag, $"ShowExitOnlyDialog, exception: {ex.Message}");
            }
        }

        /// <summary>
        /// Escape does not close it: only its exit button ends it, with the app.
        /// </summary>
        private void OnExitOnlyDialogClosing(ContentDialog sender, ContentDialogClosingEventArgs args)
        {
            args.Cancel = true;
        }
    }
}
