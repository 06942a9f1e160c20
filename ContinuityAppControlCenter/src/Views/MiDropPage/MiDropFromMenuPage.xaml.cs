/*
 * A page that lists drop target devices for sending files. On navigation it takes a view model
 * from the navigation parameter or from the shared MiDrop UI service, stores the chosen one back
 * in the service, and binds the page to its device list. Clicking a device tile starts a send task
 * for that device through the native business wrapper. A per-tile cancel button cancels that
 * device's task, clears its progress and removes its UI task entries from the service.
 */
using ContinuityAppControlCenter.Helper;
using ContinuityAppControlCenter.Models.DeviceModels;
using ContinuityAppControlCenter.Services.UI.MainView.Interfaces;
using ContinuityAppControlCenter.ViewModels.MiDropViewModel;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;
using SolleRa;

namespace ContinuityAppControlCenter.Views.MiDropPage
{
    public sealed partial class MiDropFromMenuPage : Page
    {
        private Helper.EnumDefinition.TabName cur_tab_name;
        /// <summary>
        /// May be set from the navigation parameter before Init runs, so Init can adopt it when the
        /// service holds no view model yet.
        /// </summary>
        private MiDropFromMenuPageViewModel _dropPageVm;
        private MiDropTaskPopPageViewModel _popPageVm;

        private MiDropFromMenuPageViewModel DropPageVM
        {
            get { return _dropPageVm; }
        }

        private IMiDropUIService _miDropUIService = IocHelper.Services.GetService<IMiDropUIService>();

        public MiDropFromMenuPage()
        {
            InitializeComponent();
        }

        protected override void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
            base.OnNavigatingFrom(e);
        }

        private void Init()
        {
            // With no stored view model, the navigation one (or a new one) becomes shared;
            // otherwise the stored one wins and any navigation view model is replaced by what
            // ReSetDeviceStatus returns.
            if (_miDropUIService.dropFromMenuPageVM == null)
            {
                _miDropUIService.dropFromMenuPageVM = _dropPageVm ?? new MiDropFromMenuPageViewModel();
                _dropPageVm = _miDropUIService.dropFromMenuPageVM;
            }
            else
            {
                _dropPageVm = _miDropUIService.ReSetDeviceStatus<MiDropFromMenuPageViewModel>(_miDropUIService.dropFromMenuPageVM);
            }
            // The data context is the device collection itself, so bindings in the page resolve
            // against each DropDeviceModels item.
            DataContext = _dropPageVm.DropDevices;
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            // Read before Init so Init can adopt this view model.
            if (e.Parameter is NavigationRootPageArgs args)
            {
                if (args.NavigationRootViewModel is MiDropFromMenuPageViewModel viewModel)
                {
                    _dropPageVm = viewModel;
                }
            }
            Init();
            if (_miDropUIService != null)
            {
                // Keeps the service and the page on the same instance, which the click handler
                // reads Source from.
                _miDropUIService.dropFromMenuPageVM = _dropPageVm;
            }
        }

        /// <summary>
        /// A device tile busy with another transfer is masked (BusyWithNoMe) and takes no click.
        /// </summary>
        private static bool IsNotBusy(bool busyWithNoMe)
        {
            return !busyWithNoMe;
        }

        private void MenuGridViewItem_Click(object sender, ItemClickEventArgs e)
        {
            if (_miDropUIService != null)
            {
                DropDeviceModels device = e.ClickedItem as DropDeviceModels;
                // SendWay is set from the localized resource text under this key.
                device.SendWay = ResourcesHelper.Resources("FileRightButton/Text");
                device.Source = _miDropUIService.dropFromMenuPageVM.Source;
                // Only the device ID reaches the wrapper; the UI-side fields above are set first.
                MiDropBusinessCLRWrapper.GetInstance().HandleCreateSendTaskFromMenu(device.ID);
            }
        }

        private void CancelSignalFileSendBtn_Click(object sender, RoutedEventArgs e)
        {
            DropDeviceModels device = (sender as Button).DataContext as DropDeviceModels;
            MiDropBusinessCLRWrapper.GetInstance().HandleCancelTask(device.ID, 0, true);
            if (_miDropUIService != null)
            {
                // Clearing the tip text and resetting progress to 0 stops the tile from showing
                // the cancelled transfer.
                device.ProcessTipText = null;
                device.ProcessValue = 0;
                // Uses the same 0 and true arguments as the cancel call above, for the same device
                // ID.
                _miDropUIService.RemoveUITask(device.ID, 0u, true);
                _miDropUIService.RemoveLsitUITask(device.ID, 0, true);
            }
        }
    }
}
