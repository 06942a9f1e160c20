/*
 * Handles the two buttons of the page shown in GlobalHelper's withdraw-consent dialog: both hide
 * that dialog, and only Continue then asks the shared PrivacyService instance to show its withdraw
 * tip windows.
 */
using ContinuityAppSharedLib;
using ContinuityApp.Services.Instances;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media.Imaging;
using Windows.Foundation;
using Windows.Graphics;
using Windows.UI;

namespace ContinuityApp.Pages;


public sealed partial class WithdrawConsentTip : Page
{

    public WithdrawConsentTip()
    {
        this.InitializeComponent();
    }

    private void Button_Withdraw_Continue(object sender, RoutedEventArgs e)
    {
        GlobalHelper.WithdrawConsentTipDialog.Hide();
        // Called only after Hide, so the dialog is already dismissed when the privacy service
        // takes over.
        PrivacyService.GetInstance().ShowPrivacyWithdrawTipWindows();
    }
    
    private void Button_Withdraw_Cancel(object sender, RoutedEventArgs e)
    {
        GlobalHelper.WithdrawConsentTipDialog.Hide();
    }
}
