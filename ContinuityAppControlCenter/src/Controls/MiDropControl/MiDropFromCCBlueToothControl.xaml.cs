/*
 * Code-behind for a control whose button hands HwRadioWrapper's HandleRepairHWRadio to a
 * thread-pool task, so the click handler returns at once.
 */
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml;
using SolleRa.CommonSpace;

namespace ContinuityAppControlCenter.Controls.MiDropControl
{
    /// <summary>
    /// MiDrop 空投蓝牙未打开控件
    /// </summary>
    public sealed partial class MiDropFromCCBlueToothControl : UserControl
    {
        public MiDropFromCCBlueToothControl()
        {
            this.InitializeComponent();
        }

        private void OpenBlueToothButton_Click(object sender, RoutedEventArgs e)
        {
            // The task is not awaited, so any failure inside it is not seen by this handler.
            Task.Run(() => { HwRadioWrapper.GetInstance().HandleRepairHWRadio(); });
        }
    }
}
