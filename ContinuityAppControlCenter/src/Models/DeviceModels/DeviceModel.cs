/*
 * Holds the observable state of one connected device (name, battery, connection, synergy and sort
 * state) for data binding, and treats two models with the same IdHash as equal. Every property
 * setter goes through SetProperty or OnPropertyChanged, so bound views are notified of each
 * change. The synergy-stage property also listens to its current stage object and forwards that
 * stage's State changes as a change of the whole property. Subclasses can react to connection
 * changes through OnBeforeConnectStateChange. UpdateDeviceModel copies identity and name from a
 * newer instance of the same device.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using ContinuityAppControlCenter.Helper;
using ContinuityAppSharedLib;
using Microsoft.UI.Dispatching;
using System;
using System.ComponentModel;
using System.Windows.Input;

namespace ContinuityAppControlCenter.Models.DeviceModels
{
    public class DeviceModel : ObservableObject, IDeviceModel
    {
        /// <summary>
        /// Identity key: Equals and GetHashCode read only this value, and UpdateDeviceModel
        /// overwrites it from another model.
        /// </summary>
        public string IdHash { get; internal set; }

        private string _name;
        public string Name
        {
            get => _name;
            set
            {
                SetProperty(ref _name, value);
            }
        }

        private string? _errorMessage;
        public string? ErrorMessage
        {
            get => _errorMessage;
            set
            {
                SetProperty(ref _errorMessage, value);
            }
        }

        private double _batterryPercent;
        public double BatteryPercent
        {
            // The getter caps at 100 but the setter stores the raw value, so 120 reads back as
            // 100. SetProperty compares the raw field, so going from 120 to 130 still raises a
            // notification although the value read stays 100.
            get => Math.Min(100, _batterryPercent);
            set
            {
                SetProperty(ref _batterryPercent, value);
            }
        }

        private bool _showBatteryPercent;
        public bool ShowBatteryPercent
        {
            get => _showBatteryPercent;
            set
            {
                SetProperty(ref _showBatteryPercent, value);
            }
        }

        private DeviceState _curDeviceState;

        public DeviceState CurDeviceState
        {
            get => _curDeviceState;
            set
            {
                SetProperty(ref _curDeviceState, value);
            }
        }

        private DeviceSynergyStage _curDeviceSynergyStage;

        public DeviceSynergyStage CurDeviceSynergyStage
        {
            get => _curDeviceSynergyStage;
            set
            {
                // Moves the PropertyChanged subscription from the old stage to the new one, so
                // only the current stage can trigger notifications. Null is allowed on either
                // side. Reassigning the same instance does nothing.
                if (_curDeviceSynergyStage != value)
                {
                    if (_curDeviceSynergyStage != null)
                    {
                        _curDeviceSynergyStage.PropertyChanged -= OnDeviceSynergyStageChanged;
                    }

                    _curDeviceSynergyStage = value;

                    if (_curDeviceSynergyStage != null)
                    {
                        _curDeviceSynergyStage.PropertyChanged += OnDeviceSynergyStageChanged;
                    }
                    OnPropertyChanged(nameof(CurDeviceSynergyStage));
                }
                
            }
        }

        /// <summary>
        /// Re-raises a change of CurDeviceSynergyStage when the stage's State changes, so bindings
        /// that read through this property refresh even though the stage reference itself did not
        /// change. Other stage properties are ignored.
        /// </summary>
        private void OnDeviceSynergyStageChanged(object? sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(DeviceSynergyStage.State))
            {
                OnPropertyChanged(nameof(CurDeviceSynergyStage));
                LogHelper.Debug("DeviceModel", "OnDeviceSynergyStageChanged", "OnDeviceSynergyStageChanged");
            }
        }

        private DeviceBatteryState _curDeviceBatteryState;

        public DeviceBatteryState CurDeviceBatteryState
        {
            get => _curDeviceBatteryState;
            set
            {
                SetProperty(ref _curDeviceBatteryState, value);
            }
        }

        private DeviceSortPriority _curDeviceSortPriority;
        public DeviceSortPriority CurDeviceSortPriority
        {
            get => _curDeviceSortPriority;
            set
            {
                SetProperty(ref _curDeviceSortPriority, value);
            }
        }

        private DeviceConnectState _curDeviceSynergyConnectState;

        public DeviceConnectState CurDeviceSynergyConnectState
        {
            get => _curDeviceSynergyConnectState;
            set
            {
                SetProperty(ref _curDeviceSynergyConnectState, value);
            }
        }

        private DeviceConnectState _curDeviceConnectState;
        public DeviceConnectState CurDeviceConnectState
        {
            get => _curDeviceConnectState;
            set
            {
                // The hook runs before the field is stored and on every assignment, even when the
                // new value equals the old one, so overrides see both states each time.
                OnBeforeConnectStateChange(_curDeviceConnectState, value);
                SetProperty(ref _curDeviceConnectState, value);
            }
        }

        protected DeviceFeatureType _curDeviceFeature;

        public DeviceFeatureType CurDeviceFeature
        {
            get => _curDeviceFeature;
            set
            {
                SetProperty(ref _curDeviceFeature, value);
            }
        }

        public bool IsFoundByLyra { get; set; }
        public bool IsCameraBall { get; set; }
        public int CameraType { get; set; }

        public DeviceType CurDeviceType
        {
            get;
        }

        public ICommand OperationPageCommand
        {
            get; internal set;
        }

        public string Description
        {
            get;
        }

        public Uri IconPath { get; set; }

        /// <summary>
        /// Assigning the synergy stage through its property subscribes to it from the start.
        /// ErrorMessage is preset to the localized "ConnectingError/Text" resource, and the
        /// connection, synergy-connect and feature values keep their enum defaults.
        /// </summary>
        public DeviceModel(string idhash, DeviceType deviceType, string name, string description, Uri iconPath, double electricityPercent, bool showBatteryPercent)
        {
            this.IdHash = idhash;
            Name = name;
            Description = description; 
            IconPath = iconPath;

            this.BatteryPercent = electricityPercent;
            this.ShowBatteryPercent = showBatteryPercent;
            this.CurDeviceType = deviceType;
            this.CurDeviceState = DeviceState.Common;
            this.CurDeviceBatteryState = DeviceBatteryState.None;
            this.CurDeviceSortPriority = DeviceSortPriority.Common;
            this.CurDeviceSynergyStage = new DeviceSynergyStage();
        
            ErrorMessage = ResourcesHelper.Resources("ConnectingError/Text");
        }

        /// <summary>
        /// Any IDeviceModel, including other subclasses, is equal when its IdHash matches by
        /// ordinal string comparison. Non-models and null give false. GetHashCode uses the same
        /// key.
        /// </summary>
        public override bool Equals(object? obj)
        {
            if (obj is not IDeviceModel deviceModel)
            {
                return false;
            }

            return string.Equals(deviceModel.IdHash, this.IdHash);
        }

        public override int GetHashCode()
        {
            return IdHash.GetHashCode();
        }

        protected virtual void OnBeforeConnectStateChange(DeviceConnectState preState, DeviceConnectState newState)
        {
        }

        string facing;
        /// <summary>
        /// A CameraType of 1 always means front. Otherwise the name is searched for one of two
        /// markers: the first maps to "front" and the second to "back". The result is kept in a
        /// field before being returned.
        /// </summary>
        public string GetCameraFacing(DeviceModel camera)
        {
            if(camera.CameraType==1)
            {
                return "front";
            }
            else
            {
                if (camera.Name.IndexOf("前置") != -1)
                {
                    facing = "front";
                }
                else if (camera.Name.IndexOf("后置") != -1)
                {
                    facing = "back";
                }
            }
            return facing;
        }

        string cameraid;
        /// <summary>
        /// Strips the "_front" or "_back" marker from the IdHash, so "abc_front" gives "abc".
        /// Replace removes every occurrence of the marker that is found first.
        /// </summary>
        public string GetCameraId(DeviceModel camera)
        {
            if (camera.IdHash.IndexOf("_front") != -1)
            {
                cameraid = camera.IdHash.Replace("_front", "");
            }
            else if (camera.IdHash.IndexOf("_back") != -1)
            {
                cameraid = camera.IdHash.Replace("_back", "");
            }
            return cameraid;
        }

        /// <summary>
        /// IdHash is copied at once on the calling thread. The Name change is queued through
        /// UIDispathHelper at low dispatcher priority, so Name may still hold its old value when
        /// this method returns.
        /// </summary>
        public void UpdateDeviceModel(DeviceModel deviceModel)
        {
            this.IdHash = deviceModel.IdHash;
            UIDispathHelper.TryEnqueue(() =>
            {
                this.Name = deviceModel.Name;
            }, DispatcherQueuePriority.Low);

        }
    }
}
