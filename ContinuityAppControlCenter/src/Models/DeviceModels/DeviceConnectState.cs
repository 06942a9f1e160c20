namespace ContinuityAppControlCenter.Models.DeviceModels;

/// <summary>
/// 设备连接状态
/// </summary>
[Flags]
public enum DeviceConnectState : int
{
    /// <summary>
    /// None is 1, not 0, so a zeroed value matches no named state. Each state is its own bit, so
    /// HasFlag can test for it.
    /// </summary>
    None = 1,  //初始状态

    Disconnected = 2,               /* 已断开 */

    RequestConnect = 4,             /* client主动连接 */

    Connected = 8,                  /* 已连接 */

    RequestDisconnect = 16,         /* 主动断开中 */

    Verify = 32,                    /* 发起验证  */

    Error = 64,                     /* 验证失败 */

    RequestSwitchMode = 128,        /* switching mode */
}
