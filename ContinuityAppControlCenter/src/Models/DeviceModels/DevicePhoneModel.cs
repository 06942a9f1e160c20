/*
 * Device model for a phone. It fixes the device type to Phone and uses the phone SVG icon. It adds
 * bindable ring state and an NFC-icon flag on top of the shared device state.
 */
using System;

namespace ContinuityAppControlCenter.Models.DeviceModels
{
    public class DevicePhoneModel : DeviceModel
    {
        private DeviceRingState _curDeviceRingState;

        public DeviceRingState CurDeviceRingState
        {
            get => _curDeviceRingState;
            set
            {
                SetProperty(ref _curDeviceRingState, value);
            }
        }

        private bool _showNfcIcon;

        public bool ShowNfcIcon
        {
            get => _showNfcIcon;
            set
            {
                SetProperty(ref _showNfcIcon, value);
            }
        }

        public DevicePhoneModel(string idHash, string name, string description,  double batteryPercent, bool showBatteryPercent)
            : base(idHash, DeviceType.Phone, name, description, new System.Uri("ms-appx:///ContinuityAppControlCenter/Assets/deviceIcons/phone.svg"), batteryPercent, showBatteryPercent)
        {
            // The feature is written to the field directly, without raising a change notification,
            // while the object is still being constructed.
            _curDeviceFeature = DeviceFeatureType.None;
        }

        /// <summary>
        /// The empty override means a phone does no extra work before its connection state is
        /// stored.
        /// </summary>
        protected override void OnBeforeConnectStateChange(DeviceConnectState preState, DeviceConnectState newState)
        {
        }
    }
}
