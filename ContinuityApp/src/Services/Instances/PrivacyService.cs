using System;
using System.Reflection;
using System.Threading.Tasks;
using ContinuityApp.Pages;
using ContinuityApp.ViewModels;
using ContinuityAppControlCenter.Helper;
using ContinuityAppSharedLib;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using PrivacyClrWrapper;

namespace ContinuityApp.Services.Instances
{
    /// <summary>
    /// The user's consent to this app's privacy statement, kept by the native privacy-authorisation library (006)
    /// under the app's id and the statement's version, and the dialogs over the main window that ask for it and
    /// withdraw it.
    /// </summary>
    public class PrivacyService
    {
        private static readonly Lazy<PrivacyService> _instance = new(() => new PrivacyService());
        private ContentDialog _privacyDialog;
        private ContentDialog _privacyWithdrawTipDialog;

        public static PrivacyService GetInstance()
        {
            return _instance.Value;
        }

        /// <summary>
        /// True only when the user agreed to this version of the statement.
        /// </summary>
        public bool IsAgreePrivacy()
        {
            return PrivacyController.GetInstance().IsAuthorized(GlobalHelper.ContinuityAppId, GlobalHelper.PrivacyVersion);
        }

        /// <summary>
        /// Stores the consent; false when it could not be stored.
        /// </summary>
        public bool SetPrivacy(bool agree)
        {
            return PrivacyController.GetInstance().SetAuthorization(GlobalHelper.ContinuityAppId, GlobalHelper.PrivacyVersion, agree);
        }

        /// <summary>
        /// Shows the statement (PrivacyPage) over the main window until the user agrees or declines. While it is
        /// shown, or before the window has content, a call does nothing.
        /// </summary>
        public async Task ShowPrivacyWindowsAsync()
        {
            var xamlRoot = App.Current.StartupWindow?.GetXamlRoot();
            if (xamlRoot is null || GlobalHelper.IsShowPrivacyContentDialog)
            {
                return;
            }
            GlobalHelper.IsShowPrivacyContentDialog = true;
            PrivacyViewModel.GetInstance().SetPrivacyAgreementContent();
            _privacyDialog = NewDialog(xamlRoot, new PrivacyPage());
            await ShowDialogAsync(_privacyDialog);
            GlobalHelper.IsShowPrivacyContentDialog = false;
        }

        public void HidePrivacyWindows()
        {
            _privacyDialog?.Hide();
        }

        /// <summary>
        /// The settings page's withdrawal starts here: WithdrawConsentTip asks whether to go on.
        /// </summary>
        public async void ShowWithdrawConsentTipWindows()
        {
            var xamlRoot = App.Current.StartupWindow?.GetXamlRoot();
            if (xamlRoot is null || GlobalHelper.WithdrawConsentTipDialog.IsLoaded)
            {
                return;
            }
            GlobalHelper.WithdrawConsentTipDialog.XamlRoot = xamlRoot;
            GlobalHelper.WithdrawConsentTipDialog.Style = Application.Current.Resources["DefaultContentDialogStyle"] as Style;
            GlobalHelper.WithdrawConsentTipDialog.Content = new WithdrawConsentTip();
            await ShowDialogAsync(GlobalHelper.WithdrawConsentTipDialog);
        }

        /// <summary>
        /// After WithdrawConsentTip: PrivacyWithdrawTipPage, whose confirm button unlocks after a 10 s countdown.
        /// Queued, so the tip dialog has closed first (only one dialog can be open).
        /// </summary>
        public void ShowPrivacyWithdrawTipWindows()
        {
            UIDispathHelper.TryEnqueue(async () =>
            {
                var xamlRoot = App.Current.StartupWindow?.GetXamlRoot();
                if (xamlRoot is null)
                {
                    return;
                }
                GlobalHelper.IsShowPrivacyContentDialog = true;
                PrivacyViewModel.GetInstance().SetPrivacyWithdrawContent();
                PrivacyViewModel.GetInstance().WithdrawAgreementCommand.Execute(null);
                _privacyWithdrawTipDialog = NewDialog(xamlRoot, new PrivacyWithdrawTipPage());
                await ShowDialogAsync(_privacyWithdrawTipDialog);
            }, DispatcherQueuePriority.Low);
        }

        public void HidePrivacyWithdrawTipWindows()
        {
            _privacyWithdrawTipDialog?.Hide();
        }

        private static ContentDialog NewDialog(XamlRoot xamlRoot, UIElement content)
        {
            return new ContentDialog()
            {
                XamlRoot = xamlRoot,
                Style = Application.Current.Resources["DefaultContentDialogStyle"] as Style,
                Content = content,
            };
        }

        private async Task ShowDialogAsync(ContentDialog dialog)
        {
            try
            {
                await dialog.ShowAsync();
            }
            catch (Exception ex)
            {
                LogHelper.Error(LogConsts.AppTag, $"{MethodBase.GetCurrentMethod().Name}, exception: {ex.Message}");
            }
        }
    }
}
