/*
 * Declares the device kinds, which kind of status a device row shows, and the contract each device
 * model exposes for identity, name, battery, connection, status and sort priority.
 */
namespace ContinuityAppControlCenter.Models.DeviceModels
{
    public enum DeviceType
    {
        More,
        Earphone,
        Phone,
        Pad,
        TV,
        Car,
        Camera //single camera
    }
    //status      
    public enum DeviceState
    {
        Common,
        EarphoneBattery,
        Synergy
    }
    public interface IDeviceModel
    {
        //readonly
        public string IdHash { get; }
             
        public DeviceType CurDeviceType { get; }

        /// <summary>
        /// The setter is internal, so only this assembly can rename a device; elsewhere the name is
        /// read-only.
        /// </summary>
        public string Name { get; internal set; }
        public string Description { get;  }

        //battery
        public double BatteryPercent { get; set; }
        public bool ShowBatteryPercent { get; set; }
            
        /// <summary>
        /// DeviceConnectState is a [Flags] enum, so this value may combine several states.
        /// </summary>
        public DeviceConnectState CurDeviceConnectState { get; set; }
        public string ErrorMessage { get; set; }

        //消息状态
        public DeviceState CurDeviceState { get; set; }
        public DeviceSynergyStage CurDeviceSynergyStage { get; set; }

        //电量状态
        public DeviceBatteryState CurDeviceBatteryState { get; set; }
        //优先级
        public DeviceSortPriority CurDeviceSortPriority { get; set; }
    }
}
