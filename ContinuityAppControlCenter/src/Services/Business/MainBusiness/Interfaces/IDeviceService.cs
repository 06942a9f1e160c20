using ContinuityAppControlCenter.Models.DeviceModels;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace ContinuityAppControlCenter.Services.Business.MainBusiness.Interfaces
{
    //定义更新动作
    public enum DeviceUpdateAction
    {
        /// <summary>
        /// UpdateDeviceFeature and OnDeviceUpdate carry one of these values together with a
        /// DeviceFeatureType. None is the zero value, so an action that was never set means no
        /// update.
        /// </summary>
        None,           // 不更新
        FeatureAdd,     // 需要增加 Feature
        FeatureRemove,  // 需要移除 Feature
        /// <summary>
        /// Adding and removing devices is also reported through OnDevicesChanged, which uses a
        /// NotifyCollectionChangedAction rather than this enum.
        /// </summary>
        DeviceAdd,      // 需要增加 Device
        DeviceRemove    //  需要移除 Device
    }
    // ModelValue 辅助于  DeviceService 手机当前的设备列表 和设备详情类 
    // ModelValue => DeviceService => AllDeviceModel
    public interface IDeviceService
    {
        // 设备列表【添加/删除 后触发】
        public event Action<DeviceModel, NotifyCollectionChangedAction> OnDevicesChanged;

        // Feature 更新
        public event Action<DeviceModel, DeviceUpdateAction, DeviceFeatureType> OnDeviceUpdate;

        // 添加设备
        public bool DeviceAdded(DeviceModel model);

        // 移除设备
        public bool DeviceRemoved(string idhash, out DeviceModel model); // 移除设备

        // 获得子设备
        public IList<T> GetSubClass<T>() where T : IDeviceModel;

        // 获取当前的设备列表
        public IEnumerable<DeviceModel> GetAllDevices();

        // 【列表删除后触发】
        public void Clear();

        // 设置设备连接状态
        public void SetDeviceConnectState(string idhash, DeviceConnectState connectState);

        //设置设备名称
        public void SetDeviceName(string idhash, string device_name);

        // 更新设备 Feature
        public void UpdateDeviceFeature(string idhash, DeviceFeatureType feature, DeviceUpdateAction action);

        // 外部使用，查询设备
        public bool GetDevice(string idHash, out DeviceModel model);

        // 根据设备IdHash更新设备具体的信息
        public void UpdateDeviceInfoByIdHash(string idHash, DeviceModel newDeviceInfo);

        // 更新设备的双向能力
        public void UpdateDeviceDscvType(string idHash, uint dscv_type);
    }
}
