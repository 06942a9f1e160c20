/*
 * Device model for a pad. It fixes the device type to Pad and uses the pad SVG icon. It adds a
 * ring-state property and a read-only IsRecently flag, and reacts to nothing extra on connection
 * changes.
 */
using System;

namespace ContinuityAppControlCenter.Models.DeviceModels
{
    public class DevicePadModel : DeviceModel
    {
        public bool IsRecently { get; }

        private DeviceRingState _curDeviceRingState;

        public DeviceRingState CurDeviceRingState
        {
            get => _curDeviceRingState;
            set
            {
                SetProperty(ref _curDeviceRingState, value);
            }
        }

        public DevicePadModel(string idHash, string name, string description,  double batteryPercent, bool showBatteryPercent)
            : base(idHash, DeviceType.Pad, name, description,  new System.Uri("ms-appx:///ContinuityAppControlCenter/Assets/deviceIcons/pad.svg"), batteryPercent, showBatteryPercent)
        {
            _curDeviceFeature = DeviceFeatureType.None;
        }

        /// <summary>
        /// The empty override means a pad does no extra work before its connection state is stored.
        /// </summary>
        protected override void OnBeforeConnectStateChange(DeviceConnectState preState, DeviceConnectState newState)
        {
        }
    }
}
