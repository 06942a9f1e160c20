/*
 * Defines a toast tagged with the drive-detection type, plus a bindable flag for button
 * visibility. Its close action asks the injected toast UI service to close this same toast
 * instance.
 */
using CommunityToolkit.Mvvm.Input;
using ContinuityAppControlCenter.Helper;
using ContinuityAppControlCenter.Services.Business.MainBusiness.Interfaces;
using ContinuityAppControlCenter.Services.UI.MainView.Instances;
using ContinuityAppControlCenter.Services.UI.MainView.Interfaces;
using Microsoft.Extensions.DependencyInjection;
using SolleRa;
using WinRT;
using static ContinuityAppControlCenter.Helper.EnumDefinition;

namespace ContinuityAppControlCenter.Models.ToastModels
{
    public class DriveDetectionModel : ToastModel
    {
        public DriveDetectionModel() 
        {
            NotifyType = NotifyToastType.DriveDetectionType;
            SetToastCloseAction(() =>
            {
                uiService.CloseToast(this);
        }           );
        }

        private bool _btnVisibility;
        public bool BtnVisibility
        {
            get { return _btnVisibility; }
            set { SetProperty(ref _btnVisibility, value); }
        }

        /// <summary>
        /// Field initializers run before the constructor body, so this is resolved before the close
        /// lambda is registered. GetService returns null if nothing is registered.
        /// </summary>
        private INotifyToastUIService uiService = IocHelper.Services.GetService<INotifyToastUIService>();
    }
}
