/*
 * Content for the shared GlobalHelper.ServiceCheckTipDialog: both buttons close that dialog, and
 * Repair first asks the service checker to repair.
 */
using ContinuityAppSharedLib;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using SolleRa.CommonSpace;

namespace ContinuityApp.Pages;

public sealed partial class ServiceCheckTip : Page
{

    public ServiceCheckTip()
    {
        this.InitializeComponent();
    }

    private void Button_Click_Cancel(object sender, RoutedEventArgs e)
    {
        GlobalHelper.ServiceCheckTipDialog.Hide();
    }

    private void Button_Click_Repair(object sender, RoutedEventArgs e)
    {
        // The repair request is sent before the dialog is hidden.
        ServiceCheckerCLrWrapper.GetInstance().HandleRepairService();
        GlobalHelper.ServiceCheckTipDialog.Hide();
    }
}
