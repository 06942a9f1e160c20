/*
 * The install-conflict prompt uses one lazily created view model. Its only command logs its own
 * method name and exits the application.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using ContinuityAppSharedLib;
using System;
using System.Reflection;

namespace ContinuityApp.ViewModels
{
    public partial class InstallConfictViewModel : ObservableObject
    {

        private static Lazy<InstallConfictViewModel> _instance = new Lazy<InstallConfictViewModel>(()=> 
           new InstallConfictViewModel());



        public static InstallConfictViewModel GetInstance()
        {
            return _instance.Value;
        }

        [RelayCommand]
        void InstallConfictConfirmButton()
        {
            // GetCurrentMethod supplies this method's name for the debug log entry.
            LogHelper.Debug(GetType().Name, "-->" + MethodBase.GetCurrentMethod().Name);
            App.Current.ExitApp();
        }
    }

}
