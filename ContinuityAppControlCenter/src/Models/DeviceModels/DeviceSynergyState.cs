namespace ContinuityAppControlCenter.Models.DeviceModels;

//子工作状态
public enum DeviceSubWorkState
{
    /// <summary>
    /// Normal is the zero value, so a sub-work state that was never set reads as idle.
    /// </summary>
    Normal, //空闲
    Openning, //开启中
    Openned, //已开启
    Failed //开启失败
}

/// <summary>
/// 协同状态
/// </summary>
[Flags]
public enum DeviceSynergyState: ulong
{
    /// <summary>
    /// None is 0, so HasFlag(None) is always true. Compare to None to check that no mode is active.
    /// Each mode is one bit in a ulong, so several can be active together.
    /// </summary>
    None = 0,               //无
    
    //手机独有
    PhoneCamera = 1L << 0,       //手机相机
    PhoneScreen = 1L << 1,       //手机关联信息
    PhoneCall = 1L << 2,         //通话
    PhoneCast = 1L << 3,         //手机投屏开关

    //平板独有
    PadShare = 1L << 4,          //平板独占，延续-接力
    PadCastClone = 1L <<5,       //平板镜像投屏
    PadCastExtend = 1L <<6,      //平板扩展投屏
    PadScreenClone = 1L <<7,     //平板镜像关联信息

    //电视独有
    TVCastClone = 1L << 8,       //电视镜像投屏
    TVCastExtend = 1L << 9,      //电视扩展投屏

    //网络协作
    NetCollab = 1L << 10,         //网络协作

    //相机合成
    CameraSynthesis = 1L <<11,    //相机合成

    //电视窗口扩展投屏
    TVCastWindow = 1L <<12,    
}
