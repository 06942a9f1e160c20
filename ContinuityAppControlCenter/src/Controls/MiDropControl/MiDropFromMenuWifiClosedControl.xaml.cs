/*
 * Code-behind for a control whose button starts HwRadioWrapper's HandleRepairHWRadio on a
 * thread-pool task, keeping the UI thread free.
 */
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml;
using SolleRa.CommonSpace;

namespace ContinuityAppControlCenter.Controls.MiDropControl
{
    /// <summary>
    /// MiDrop 空投Wifi未打开空投控件
    /// </summary>
    public sealed partial class MiDropFromMenuWifiClosedControl : UserControl
    {
        public MiDropFromMenuWifiClosedControl()
        {
            this.InitializeComponent();
        }

        private void OpenWifiButton_Click(object sender, RoutedEventArgs e)
        {
            // The task is not awaited, so the handler returns before the call completes.
            Task.Run(() => { HwRadioWrapper.GetInstance().HandleRepairHWRadio(); });
        }
    }
}
