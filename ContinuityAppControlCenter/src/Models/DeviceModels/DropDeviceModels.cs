/*
 * Represents one device in the transfer device list as a bindable object, holding its identity,
 * signal strength, discovery flags, busy and send or receive state, progress, display strings and
 * its own transfer tasks. The constructor writes the backing fields directly, so it raises no
 * change notifications. It also derives the icon and IsShowDeviceVisibility from the device type
 * and found_by_lyra_service. The task list is created once and exposed without a setter; callers
 * add, remove, clear and look up tasks through the four methods, which match on TaskId.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.Runtime.CompilerServices;
using SolleRa;
using static ContinuityAppControlCenter.Helper.EnumDefinition;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Microsoft.UI.Xaml;

namespace ContinuityAppControlCenter.Models.DeviceModels
{
    public class DropDeviceModels : ObservableObject
    {
        #region Properties
        private uint _id;
        private int _rssi;
        /// <summary>
        /// Rssi, Source, SendWay, IsOpenFilePopWindow and IsValidDevice assign their fields without
        /// SetProperty, so a bound view does not refresh when they change; the other properties
        /// notify.
        /// </summary>
        public int Rssi
        {
            get { return _rssi; }
            set
            {
                _rssi = value;
            }
        }
        private String _source;
        public String Source
        {
            get { return _source; }
            set { _source = value; }
        }

        /// <summary>
        /// This starts as an empty string, while Source starts as null.
        /// </summary>
        private String _sendWay = String.Empty;
        public String SendWay
        {
            get { return _sendWay; }
            set { _sendWay = value; }
        }
        private bool _isOpenFilePopWindow;

        public bool IsOpenFilePopWindow
        {
            get { return _isOpenFilePopWindow; }
            set { _isOpenFilePopWindow = value; }
        }
        /// <summary>
        /// A device counts as valid until something sets this to false.
        /// </summary>
        private bool _isVaildDevice = true;

        public bool IsValidDevice
        {
            get { return _isVaildDevice; }
            set { _isVaildDevice = value; }
        }
        private bool _busyWithNoMe;

        public bool BusyWithNoMe
        {
            get { return _busyWithNoMe; }
            set => SetProperty(ref _busyWithNoMe, value);
        }
        private bool _foundByLyraService;

        public bool FoundByLyraService
        {
            get { return _foundByLyraService; }
            set => SetProperty(ref _foundByLyraService, value);
        }
        private bool _foundBylyraBroadcast;

        public bool FoundBylyraBroadcast
        {
            get { return _foundBylyraBroadcast; }
            set => SetProperty(ref _foundBylyraBroadcast, value);
        }
        private string _name;

        public string Name
        {
            get { return _name; }
            set
            {
                SetProperty(ref _name, value);
            }
        }
        private string _icon;
        public string Icon
        {
            get { return _icon; }
            set { SetProperty(ref _icon, value); }
        }
        public uint ID
        {
            get { return _id; }
            set => SetProperty(ref _id, value);
        }
        private int _processValue;
        public int ProcessValue
        {
            get { return _processValue; }
            set => SetProperty(ref _processValue, value);
        }
        private DropDeviceType _type;

        public DropDeviceType Type
        {
            get { return _type; }
            set => SetProperty(ref _type, value);
        }
        private string? _dropName;

        public string? DropName
        {
            get { return _dropName; }
            set => SetProperty(ref _dropName, value);
        }
        private bool _busy;

        public bool Busy
        {
            get { return _busy; }
            set => SetProperty(ref _busy, value);
        }
        private bool _supportMishare;

        public bool SupportMishare
        {
            get { return _supportMishare; }
            set => SetProperty(ref _supportMishare, value);
        }
        private bool _openSendListPageButtonEnable;
        public bool OpenSendListPageButtonEnable
        {
            get { return _openSendListPageButtonEnable; }
            set => SetProperty(ref _openSendListPageButtonEnable, value);
        }

        /// <summary>
        /// Replacing the wrapper raises PropertyChanged for ReceiveState. Changes made inside the
        /// same wrapper object do not pass through this setter.
        /// </summary>
        private DeviceReceivingStateWrapper _recvState;
        public DeviceReceivingStateWrapper ReceiveState
        {
            get { return _recvState; }
            set => SetProperty(ref _recvState, value);
        }
        private DeviceSendingStateWrapper _sendState;
        public DeviceSendingStateWrapper SendState
        {
            get { return _sendState; }
            set => SetProperty(ref _sendState, value);
        }
        private bool _itemMaskVisibility;
        public bool ItemMaskVisibility
        {
            get { return _itemMaskVisibility; }
            set => SetProperty(ref _itemMaskVisibility, value);
        }
        /// <summary>
        /// Both StopTaskImageSource and ProcessTipText hold null until assigned, because the
        /// constructor does not set them.
        /// </summary>
        private string? _stopTaskImage;
        public string StopTaskImageSource
        {
            get { return _stopTaskImage; }
            set => SetProperty(ref _stopTaskImage, value);
        }
        private String? _processTipText;
        public String ProcessTipText
        {
            get { return _processTipText; }
            set => SetProperty(ref _processTipText, value);
        }

        private DropDeviceStatus _dropDeviceStatus;
        public DropDeviceStatus CurDeviceStatus
        {
            get { return _dropDeviceStatus; }
            set => SetProperty(ref _dropDeviceStatus, value);
        }

        /// <summary>
        /// This starts collapsed, and the constructor makes it visible only when
        /// found_by_lyra_service is true. A later change to FoundByLyraService updates neither this
        /// value nor the icon.
        /// </summary>
        private Visibility _isShowDeviceVisibility = Visibility.Collapsed;
        public Visibility IsShowDeviceVisibility
        {
            get { return _isShowDeviceVisibility; }
            set => SetProperty(ref _isShowDeviceVisibility, value);
        }

        /// <summary>
        /// With no setter, the collection instance bound by the view stays the same for the
        /// object's lifetime; only its contents change, and each change raises a collection event.
        /// </summary>
        private ObservableCollection<DropTaskModel> _dropTasks;
        public ObservableCollection<DropTaskModel> DropTasks
        {
            get => _dropTasks;
        }
        private ICommand _opentasklistCommand;
        public ICommand OpentasklistCommand
        {
            get { return _opentasklistCommand; }
            set => SetProperty(ref _opentasklistCommand, value);
        }

        #endregion

        public DropDeviceModels(uint id, DropDeviceType device_type, string name, int rssi, bool found_by_lyra_service, bool found_by_lyra_broadcast, bool busy, DeviceReceivingStateWrapper recv_state, DeviceSendingStateWrapper send_state)
        {
            _id = id;
            _type = device_type;
            _name = name;
            _rssi = rssi;
            _busy = busy;
            _foundByLyraService = found_by_lyra_service;
            _isShowDeviceVisibility = found_by_lyra_service ? Visibility.Visible : Visibility.Collapsed;
            _foundBylyraBroadcast = found_by_lyra_broadcast;
            _recvState = recv_state;
            _sendState = send_state;
            _processValue = 0;

            // Each of the six declared device types has two icons, chosen by
            // found_by_lyra_service. For example, kPad with the flag set gives my_midropPad.svg,
            // and without it midropPad.svg. The default branch is reached only by a value outside
            // the six, such as (DropDeviceType)6.
            switch(device_type)
            {
                case DropDeviceType.kPhone:
                    _icon = found_by_lyra_service ?
                     "ms-appx:///ContinuityAppControlCenter/Assets/midrop/deviceIcons/my_midropphone.svg" :
                     "ms-appx:///ContinuityAppControlCenter/Assets/midrop/deviceIcons/midropPhone.svg";
                    break;
                case DropDeviceType.kPad:
                    _icon = found_by_lyra_service ?
                     "ms-appx:///ContinuityAppControlCenter/Assets/midrop/deviceIcons/my_midropPad.svg" :
                     "ms-appx:///ContinuityAppControlCenter/Assets/midrop/deviceIcons/midropPad.svg";
                    break;
                case DropDeviceType.kPC:
                    _icon = found_by_lyra_service ?
                     "ms-appx:///ContinuityAppControlCenter/Assets/midrop/deviceIcons/my_midropPc.svg" :
                     "ms-appx:///ContinuityAppControlCenter/Assets/midrop/deviceIcons/midropPc.svg";
                    break;
                case DropDeviceType.kApplePhone:
                    _icon = found_by_lyra_service ?
                     "ms-appx:///ContinuityAppControlCenter/Assets/midrop/deviceIcons/my_ApplePhone.svg" :
                     "ms-appx:///ContinuityAppControlCenter/Assets/midrop/deviceIcons/ApplePhone.svg";
                    break;
                case DropDeviceType.kApplePad:
                    _icon = found_by_lyra_service ?
                     "ms-appx:///ContinuityAppControlCenter/Assets/midrop/deviceIcons/my_ApplePad.svg" :
                     "ms-appx:///ContinuityAppControlCenter/Assets/midrop/deviceIcons/ApplePad.svg";
                    break;
                case DropDeviceType.kApplePC:
                    _icon = found_by_lyra_service ?
                     "ms-appx:///ContinuityAppControlCenter/Assets/midrop/deviceIcons/my_ApplePC.svg" :
                     "ms-appx:///ContinuityAppControlCenter/Assets/midrop/deviceIcons/ApplePC.svg";
                    break;
                default:
                    _icon = "ms-appx:///ContinuityAppControlCenter/Assets/deviceIcons/more_devices.svg";
                    break;
            }

            // Each device gets its own empty task list here; DropTasks is null until this line
            // runs.
            _dropTasks = new ObservableCollection<DropTaskModel>();
            
        }
        /// <summary>
        /// Clearing sends a single reset notification on the collection rather than one removal per
        /// task.
        /// </summary>
        public void ClearAllTask()
        {
            _dropTasks.Clear();
        }
        /// <summary>
        /// Removes only the first task whose TaskId matches and then stops, so with a duplicate id
        /// the later copies stay; an unknown id changes nothing. TaskId is an int and id a uint, so
        /// the comparison widens both to long, and a negative TaskId never matches.
        /// </summary>
        public void RemoveTask(uint id)
        {
            for (var i = 0; i < _dropTasks.Count; i++)
            {
                if (_dropTasks[i].TaskId == id)
                {
                    _dropTasks.RemoveAt(i);
                    break;
                }
            }
        }
        public void AppendTask(DropTaskModel task)
        {
            _dropTasks.Add(task);
        }
        /// <summary>
        /// Returns the first task with a matching TaskId, or null when none matches or the list is
        /// empty, so callers must check for null.
        /// </summary>
        public DropTaskModel GetTaskByID(uint id)
        {
            DropTaskModel target = null;
            foreach (DropTaskModel i in _dropTasks)
            {
                if (i.TaskId == id)
                {
                    target = i;break;
                }
            }
            return target;
        }
    }
}
