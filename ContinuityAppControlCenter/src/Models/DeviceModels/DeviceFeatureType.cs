namespace ContinuityAppControlCenter.Models.DeviceModels;

/// <summary>
/// 设备支持的类型
/// </summary>
[Flags]
public enum DeviceFeatureType : int
{
    None        = 0,       //无

    BatteryLevel = 1,      //电量信息

    RingDevice   = 2,      //查找手机
  
    Hotspot      = 4,      //热点

    Mirror       = 8,      //空间镜像

    PadShare     = 16,     //平板接力

    PadMirror    = 32,     //平板镜像

    /// <summary>
    /// 65535 sets the low 16 bits. That covers every feature here and any added up to bit 15.
    /// </summary>
    All = 65535            //全部
}
