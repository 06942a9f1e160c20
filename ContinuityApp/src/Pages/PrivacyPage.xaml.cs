/*
 * Code-behind for a privacy agreement control that binds to the shared PrivacyViewModel instance
 * and forwards agree and decline clicks to its commands. Agreeing requires the protocol checkbox;
 * otherwise a toast panel appears and a DispatcherTimer hides it five seconds later.
 */
using System;
using Microsoft.UI.Xaml.Controls;
using SolleRa.event_track_wrapper;
using ContinuityApp.ViewModels;
using Microsoft.UI.Xaml;

namespace ContinuityApp.Pages
{
    public sealed partial class PrivacyPage : UserControl
    {
        private readonly PrivacyViewModel _vm;
        /// <summary>
        /// Set while the toast is shown and cleared by the timer tick.
        /// </summary>
        private bool isToastVisible = false;
        private DispatcherTimer toastTimer = null;

        public PrivacyPage()
        {
            this.InitializeComponent();
            _vm = PrivacyViewModel.GetInstance();
            this.DataContext = _vm;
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

        private void AgreeButton_Click(object sender, RoutedEventArgs e)
        {
            // Nothing is agreed without the protocol checkbox, and clicks while the toast shows
            // don't restart its timer.
            if (_vm.PrivacyProtocolChecked == false)
            {
                if (!isToastVisible)
                {
                    ShowToast();
                }
                return;
            }
            
            // Tracking follows the experience-program checkbox and is set before the agree command
            // runs.
            OneTrackWrapper.GetInstance().SetEnableTrack(_vm.UserExperienceProgramChecked);

            _vm.AgreementAgreeCommand.Execute(null);
            
        }

        private void DeclineButton_Click(object sender, RoutedEventArgs e)
        {
            _vm.AgreementRejectCommand.Execute(null);
        }
    }
}
