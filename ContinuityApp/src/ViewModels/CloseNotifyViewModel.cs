/*
 * Backs the exit-warning prompt through one lazily created instance. The checkbox handlers store
 * in local settings whether the exit notice window should show again. They then post the matching
 * state to the web page under register_exit_warn_btn, using the query id that JsSetCommon holds.
 * Both commands close the prompt windows on the UI dispatcher at low priority, and confirming also
 * exits the app.
 */
using System;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;

using ContinuityAppSharedLib;
using ContinuityApp.Helper;
using ContinuityApp.WebView.Setting;
using ContinuityApp.WebView.Setting.Setting;
using ContinuityApp.PopWindows;

namespace ContinuityApp.ViewModels
{
    public partial class CloseNotifyViewModel : ObservableObject
    {

        /// <summary>
        /// Lazy builds the instance on the first GetInstance call and returns that same instance on
        /// every later call.
        /// </summary>
        private static Lazy<CloseNotifyViewModel> _instance = new Lazy<CloseNotifyViewModel>(()=> 
           new CloseNotifyViewModel());



        public static CloseNotifyViewModel GetInstance()
        {
            return _instance.Value;
        }

        string _closeNotifyContent;

        public string CloseNotifyContent
        {
            get
            {
                // Every read reloads the text from the main resources and replaces whatever the
                // field held.
                _closeNotifyContent = ContinuityAppControlCenter.Helper.ResourcesHelper.MainResources("CloseNotifyPageContent");

                return _closeNotifyContent;
            }

            set => SetProperty(ref _closeNotifyContent, value);
        }
        bool _isChecked;

        public bool IsChecked
        {
            get => _isChecked; set => SetProperty(ref _isChecked, value);
        }

        public void CheckBoxChecked(object sender, RoutedEventArgs event_arg)
        {
            // Checking the box turns the notice off: the setting becomes Close, and the page is
            // told false.
            LocalSettingsHelper.ExitApplicationNoticeWindow = ButtonStatus.Close;
            JsSetPageManage.PostButtonStatusResponse("register_exit_warn_btn", false, JsSetCommon.GetInstance().GetRegisterExitWarnBtnQueryId());
        }
        public void CheckBoxUnchecked(object sender, RoutedEventArgs event_arg)
        {
            LocalSettingsHelper.ExitApplicationNoticeWindow = ButtonStatus.Open;
            JsSetPageManage.PostButtonStatusResponse("register_exit_warn_btn", true, JsSetCommon.GetInstance().GetRegisterExitWarnBtnQueryId());
        }
       [RelayCommand]
        public void ConfirmToLeave()
        {
            // Both steps run inside one low-priority UI callback, so the prompt windows close
            // before ExitApp is called.
            ContinuityAppControlCenter.Helper.UIDispathHelper.TryEnqueue(() =>
            {
                PopWindow.GetInstance().CloseExitPromptWindows();
                App.Current.ExitApp();
            }, DispatcherQueuePriority.Low);
        }
        [RelayCommand]
        public void Cancel()
        {
            ContinuityAppControlCenter.Helper.UIDispathHelper.TryEnqueue(() =>
            {
                PopWindow.GetInstance().CloseExitPromptWindows();
            }, DispatcherQueuePriority.Low);
        }
    }
   

}
