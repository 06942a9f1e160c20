using System;
using System.Reflection;
using ContinuityApp.Enums;
using ContinuityApp.Pages;
using ContinuityApp.ViewModels;
using ContinuityAppControlCenter.Helper;
using ContinuityAppControlCenter.Models.ToastModels;
using ContinuityAppControlCenter.Services.UI.MainView.Interfaces;
using ContinuityAppSharedLib;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using SolleRa;

namespace ContinuityApp.Services.Instances
{
    /// <summary>
    /// The client's update, as the native update business reports it (UpdateUICLRWrapper): an update offered at
    /// start, or the answer to the settings page's check. It is shown in the OTA dialog over the main window, or as
    /// a toast in the lower right corner while the window is hidden; OTAViewModel answers the page.
    /// </summary>
    public class OTAService : UpdateUICLRWrapper
    {
        private static readonly Lazy<OTAService> _instance = new(() => new OTAService());

        public static OTAService GetInstance()
        {
            return _instance.Value;
        }

        /// <summary>
        /// An update is offered and not yet taken (OTAViewModel clears it when the user updates).
        /// </summary>
        public bool IsHasUpdata { get; set; }

        /// <summary>
        /// The offered update may not be skipped.
        /// </summary>
        public bool IsEnforceUpdate { get; private set; }

        /// <summary>
        /// The lower-right toast, closed by the OTA buttons.
        /// </summary>
        public IToastModel UpdateWindowOnLowerRightCornerModel { get; private set; }

        private static string CurrentVersion => Assembly.GetEntryAssembly()?.GetName().Version?.ToString() ?? "";

        /// <summary>
        /// Registering with the native update business asks the update server; an update comes through
        /// OnAutoInstallUpdate.
        /// </summary>
        public void CheckUpdate()
        {
            UpdateBusinessCLRWrapper.GetInstance().SetUpdateUICLRWrapperPtr(this);
        }

        /// <summary>
        /// The settings page's check; answered through OnManualCheckUpdate or OnManualCheckTimeout.
        /// </summary>
        public void ManualCheckUpdate()
        {
            if (UpdateBusinessCLRWrapper.GetInstance().GetUpdateUICLRWrapperPtr() != this)
            {
                CheckUpdate();
            }
            UpdateBusinessCLRWrapper.GetInstance().HandleManualCheckUpdate();
        }

        public void OnAutoInstallUpdate(string version, string change_logs, bool can_skip)
        {
            LogHelper.Info(LogConsts.AppTag, $"OTA OnAutoInstallUpdate, version: {version}, can_skip: {can_skip}");
            IsHasUpdata = true;
            IsEnforceUpdate = !can_skip;
            UIDispathHelper.TryEnqueue(() =>
            {
                var vm = OTAViewModel.GetInstance();
                vm.UpdateVersion = version;
                vm.OTAUpdateContent = change_logs;
                vm.OTAState = can_skip ? OTAState.kUpdate : OTAState.kEnforceUpdate;
                // Updating installs the offered package, and the settings page hears of it on its status channel.
                vm._isManualUpdate = false;
                vm._isToSettingPage = true;
                vm.PostAutoInstallUpdateAndStartUpCheckUpdateResponse(1);
                if (App.Current.StartupWindow?.AppWindow.IsVisible == true)
                {
                    ShowOTADialog();
                }
                else
                {
                    ShowUpdateWindowOnLowerRightCorner();
                }
            }, DispatcherQueuePriority.Low);
        }

        /// <summary>
        /// An empty version means the client is up to date: the dialog then only says so.
        /// </summary>
        public void OnManualCheckUpdate(string version, string change_logs, bool can_skip)
        {
            LogHelper.Info(LogConsts.AppTag, $"OTA OnManualCheckUpdate, version: {version}, can_skip: {can_skip}");
            bool hasUpdate = !string.IsNullOrEmpty(version);
            if (hasUpdate)
            {
                IsHasUpdata = true;
                IsEnforceUpdate = !can_skip;
            }
            UIDispathHelper.TryEnqueue(() =>
            {
                var vm = OTAViewModel.GetInstance();
                vm._currentVersion = CurrentVersion;
                // Updating downloads the package first; the page's check is answered.
                vm._isManualUpdate = true;
                vm._isToSettingPage = false;
                if (hasUpdate)
                {
                    vm.UpdateVersion = version;
                    vm.OTAUpdateContent = change_logs;
                    vm.OTAState = can_skip ? OTAState.kUpdate : OTAState.kEnforceUpdate;
                }
                else
                {
                    vm.OTAState = OTAState.kPrompt;
                }
                ShowOTADialog();
            }, DispatcherQueuePriority.Low);
        }

        /// <summary>
        /// The update server did not answer: the page's check ends without an update.
        /// </summary>
        public void OnManualCheckTimeout()
        {
            LogHelper.Info(LogConsts.AppTag, "OTA OnManualCheckTimeout");
            UIDispathHelper.TryEnqueue(() =>
            {
                OTAViewModel.GetInstance()._currentVersion = CurrentVersion;
                OTAViewModel.GetInstance().PostResponseToWeb(0, CurrentVersion);
            }, DispatcherQueuePriority.Low);
        }

        /// <summary>
        /// The package the user asked for is downloaded: it is installed. A failed download leaves the update
        /// offered.
        /// </summary>
        public void OnManualRequestPackege(bool result, string path)
        {
            LogHelper.Info(LogConsts.AppTag, $"OTA OnManualRequestPackege, result: {result}, path: {path}");
            if (result)
            {
                UpdateBusinessCLRWrapper.GetInstance().HandleInstallPackege();
            }
            else
            {
                IsHasUpdata = true;
            }
        }

        /// <summary>
        /// The toast with the offered version and its changes; the cancel button only when the update may be
        /// skipped. A toast still showing is not shown twice.
        /// </summary>
        public void ShowUpdateWindowOnLowerRightCorner()
        {
            var toastService = IocHelper.Services.GetService<INotifyToastUIService>();
            if (toastService is null ||
                (UpdateWindowOnLowerRightCornerModel != null && toastService.IsToastVisible(UpdateWindowOnLowerRightCornerModel)))
            {
                return;
            }
            var vm = OTAViewModel.GetInstance();
            UpdateWindowOnLowerRightCornerModel = toastService.ShowCommonToast(
                ResourcesHelper.MainResources("OTANewVersionTitleTextBlock/Text") + vm.UpdateVersion,
                vm.OTAUpdateContent,
                null,
                IsEnforceUpdate ? null : ResourcesHelper.MainResources("OTACancelUpdateButton/Content"),
                ResourcesHelper.MainResources("OTAUpdateButton/Content"),
                () => vm.OTACancelUpdateButtonCommand.Execute(null),
                () => vm.OTAUpdateButtonCommand.Execute(null));
        }

        private async void ShowOTADialog()
        {
            var xamlRoot = App.Current.StartupWindow?.GetXamlRoot();
            if (xamlRoot is null || GlobalHelper.OTAContentDialog.IsLoaded)
            {
                return;
            }
            GlobalHelper.OTAContentDialog.XamlRoot = xamlRoot;
            GlobalHelper.OTAContentDialog.Style = Application.Current.Resources["DefaultContentDialogStyle"] as Style;
            GlobalHelper.OTAContentDialog.Content = new OTAPage();
            GlobalHelper.OTAContentDialog.Closing -= OnOTADialogClosing;
            GlobalHelper.OTAContentDialog.Closing += OnOTADialogClosing;
            try
            {
                await GlobalHelper.OTAContentDialog.ShowAsync();
            }
            catch (Exception ex)
            {
                LogHelper.Error(LogConsts.AppTag, $"ShowOTADialog, exception: {ex.Message}");
            }
        }

        /// <summary>
        /// A forced update not yet taken may not be left: Escape does not close its dialog (the update button takes the
        /// update before it hides the dialog).
        /// </summary>
        private void OnOTADialogClosing(ContentDialog sender, ContentDialogClosingEventArgs args)
        {
            args.Cancel = OTAViewModel.GetInstance().OTAState == OTAState.kEnforceUpdate && IsHasUpdata;
        }
    }
}
