using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using ContinuityAppControlCenter.EventMessage;
using ContinuityAppControlCenter.Helper;
using ContinuityAppControlCenter.Models.DeviceModels;
using ContinuityAppControlCenter.Services.Business.MainBusiness.Interfaces;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Dispatching;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows.Input;
using static ContinuityAppControlCenter.Helper.EnumDefinition;

namespace ContinuityAppControlCenter.ViewModels
{
    /// <summary>
    /// Control-centre main panel: the devices of the device store, a send-file button and a
    /// settings button.
    /// </summary>
    public class MainViewModel : ObservableObject
    {
        private IDeviceService _deviceService = IocHelper.Services.GetService<IDeviceService>();

        public ObservableCollection<DeviceModel> DeviceModelCollection { get; }

        public ICommand SendFileCommand { get; }

        public ICommand SettingCommand { get; }

        public MainViewModel()
        {
            DeviceModelCollection = new ObservableCollection<DeviceModel>(_deviceService.GetAllDevices());
            _deviceService.OnDevicesChanged += OnDevicesChanged;

            // The share flow picks the files and opens the send toast; the source names the entry
            // point for the usage events.
            SendFileCommand = new RelayCommand(() =>
            {
                IocHelper.Services.GetService<IMiDropService>().OpenMiDropWindowCommand.Execute(Source.ControlCenter);
            });

            // The host app opens its settings page.
            SettingCommand = new RelayCommand(() =>
            {
                WeakReferenceMessenger.Default.Send(new CommonBusinessMessage
                {
                    CurBusinessType = CommonBusinessMessage.BusinessType.OpenClientSettingPage
                }, CommonBusinessMessage.MessageToke);
            });
        }

        /// <summary>
        /// The store changes on the connection callback's thread; the bound collection changes on
        /// the UI thread.
        /// </summary>
        private void OnDevicesChanged(DeviceModel model, NotifyCollectionChangedAction action)
        {
            UIDispathHelper.TryEnqueue(() =>
            {
                if (action == NotifyCollectionChangedAction.Add)
                {
                    DeviceModelCollection.Add(model);
                }
                else if (action == NotifyCollectionChangedAction.Remove)
                {
                    DeviceModelCollection.Remove(model);
                }
            }, DispatcherQueuePriority.Low);
        }
    }
}
