/*
 * Small enumerations for a device's battery state, ring state and page sort order.
 */
namespace ContinuityAppControlCenter.Models.DeviceModels
{
    public enum DeviceBatteryState
    {
        None,
        Charging,
        LowPower,
        CommonPower
    }

    public enum DeviceRingState
    {
        NotSupport,
        Normal,
        Ringing
    }

    /// <summary>
    /// 设备页面排序：Low<Common<High
    /// </summary>
    public enum DeviceSortPriority
    {
        /// <summary>
        /// The implicit values 0, 1 and 2 follow the ascending Low&lt;Common&lt;High order.
        /// </summary>
        Low,
        Common,
        High
    }
}
