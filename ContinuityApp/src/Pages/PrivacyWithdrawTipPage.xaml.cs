/*
 * Shows the withdraw-consent prompt, with its text read from the app's resource map and its state
 * taken from the shared PrivacyViewModel instance. Confirming while the protocol box is unticked
 * shows a toast panel for five seconds instead of withdrawing. Cancelling runs the view model's
 * cancel command.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.Windows.ApplicationModel.Resources;
using Microsoft.Windows.Globalization;
using System;
using Windows.Foundation;
using Windows.Foundation.Collections;
using ContinuityApp.ViewModels;

namespace ContinuityApp.Pages;

public sealed partial class PrivacyWithdrawTipPage : UserControl
{
    /// <summary>
    /// Created on the first ShowToast call and reused after that; its Tick hides the panel and
    /// stops the timer.
    /// </summary>
    private DispatcherTimer toastTimer;
    /// <summary>
    /// Stays true while the toast panel is shown, so further confirm clicks don't restart the
    /// toast.
    /// </summary>
    private bool isToastVisible = false;

    private readonly PrivacyViewModel _vm;
    public PrivacyWithdrawTipPage()
    {
        this.InitializeComponent();
        // The shared instance means the checkbox state bound in this page is the same state that
        // ConfirmWithdrawButton_Click reads.
        _vm = PrivacyViewModel.GetInstance();
        this.DataContext = _vm;

        ResourceManager resManager = new ResourceManager();
        PrivacyWithdrawTipAgreement.Text = resManager.MainResourceMap.GetSubtree("Resources").GetValue("PrivacyWithdrawTipAgreementText").ValueAsString;
        PrivacyWithdrawTipAgreeProtocol.Text = resManager.MainResourceMap.GetSubtree("Resources").GetValue("PrivacyWithdrawTipAgreeProtocolText").ValueAsString;
    }
    private void ShowToast()
    {
        ToastPanel.Visibility = Visibility.Visible;
        if (toastTimer == null)
        {
            toastTimer = new DispatcherTimer();
        }
        toastTimer.Interval = TimeSpan.FromSeconds(5);
        toastTimer.Tick += (s, e) =>
        {
            ToastPanel.Visibility = Visibility.Collapsed;
            isToastVisible = false;
            toastTimer.Stop();
        };
        isToastVisible = true;
        toastTimer.Start();
    }
    private void ConfirmWithdrawButton_Click(object sender, RoutedEventArgs e)
    {
        // Withdrawal needs the protocol box ticked; otherwise the toast tells the user so.
        if (_vm.PrivacyWithdrawProtocolChecked == false)
        {
            if (isToastVisible == false)
            {
                ShowToast();
            }
        }
        else
        {
            _vm.WithdrawAsync();
        }
    }

    private void CancelWithdrawButton_Click(object sender, RoutedEventArgs e)
    {
        _vm.WithdrawAgreementCancelCommand.Execute(null);
    }
}
