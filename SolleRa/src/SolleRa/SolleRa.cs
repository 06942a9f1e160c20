namespace SolleRa
{
    using System;

#pragma warning disable 1591

    /// <summary>
    /// The members take implicit values 0 to 12 in declaration order, and TaskStateWrapper repeats
    /// the same order. Any value matched across the boundary by number shifts if a member is
    /// inserted or reordered, for example kDone is 12 only while twelve members precede it.
    /// </summary>
    public enum MirrorTaskStateWrapper
    {
        kWaitInQueue,
        kCreatingAP,
        kWaitReceive,
        kConnecting,
        kFileReceiving,
        kFileSending,
        kFailed,
        kTimeout,
        kCancelled,
        kConnectDeviceCancelled,
        kAborted,
        kRejected,
        kDone
    }

    /// <summary>
    /// The members take implicit values 0 to 2.
    /// </summary>
    public enum MirrorFileFailWrapper
    {
        MKnown,
        MWlanOrBle,
        MOther
    }

    /// <summary>
    /// kNoneSource is 0, so any unset or zeroed value reads as kNoneSource.
    /// </summary>
    public enum MirrorOpenSourceWrapper
    {
        kNoneSource,    // /< clr端没有设置该值且未获取到值，请勿使用
        kClient,        // /< 互传助手打开
        kControlPanel,  // /< 控制中心打开
        kDock,          // /< DOCK栏打开
        kPinApp,        // /< 固定应用打开
        kPhone,         // /< 通过手机投投屏打开
        kSwitchTask,    // /< 下一个同类型任务打开
        kRightAction,   // /< 文件右键打开
        kSendApp,       // /< 应用传输打开临时方案；
        kRelayApp,        // 应用接力打开tasktype为kSend
        kWindowController // /< 多任务快捷入口打开
    }
    /// <summary>
    /// In a default instance file_name is null and is_live_photo is false.
    /// </summary>
    public struct FileInfoWrapper
    {
        public String file_name;
        public bool is_live_photo;
    }

    /// <summary>
    /// kNone is last, with value 2, so a zeroed value reads as kSend and not as kNone.
    /// </summary>
    public enum TaskTypeWrapper 
    {
        kSend,
        kReceive,
        kNone
    }

    /// <summary>
    /// This is a value type, so each callback gets its own copy. Its strings and files_list are
    /// null in a default instance, and its task_type then reads as kSend, which is 0, rather than
    /// kNone.
    /// </summary>
    public struct TaskInfoWrapper
    {
        public UInt32 device_id;
        public UInt16 task_id;
        public UInt16 file_count;
        public UInt16 nounce;
        public Byte channel;
        public String device_name;
        public String file_path;
        public TaskTypeWrapper task_type;
        public UInt64 files_total_size;
        public System.Collections.Generic.IEnumerable<FileInfoWrapper> files_list;
        public String thumbnail_path;
    };

    /// <summary>
    /// kNone is 0, which makes it the value of a default or unset field.
    /// </summary>
    public enum TaskFromTypeWrapper
    { 
      kNone, 
      kDeviceDrag, 
      kFileDrag, 
      kAdd, 
      kMenu 
    };

    /// <summary>
    /// This enum mirrors MirrorTaskStateWrapper member for member, so kFailed is 6 in both. Keep
    /// the two orders identical, or a cast between them will land on a different state.
    /// </summary>
    public enum TaskStateWrapper
    { 
      kWaitInQueue, 
      kCreatingAP, 
      kWaitReceive, 
      kConnecting, 
      kFileReceiving, 
      kFileSending, 
      kFailed, 
      kTimeout, 
      kCancelled, 
      kConnectDeviceCancelled, 
      kAborted, 
      kRejected, 
      kDone 
    };

    /// <summary>
    /// kBatteryLevel is pinned to 0 and the rest follow implicitly, with kPadShare at 5.
    /// </summary>
    public enum DisplayFeatureTypeWrapper
    {
        kBatteryLevel = 0,    // /< 展示成电池电量形式
        kRingDevice,      // /< 让设备响铃，不响铃时设备展示为手机成电池电量形式
        kHotspot,         // /< “连接设备WLAN失败”设备热点解决方案
        kMirror,          // /< 折叠屏投屏解决方案
        kPadMirror,       // /< 平板镜像
        kPadShare,        // /< 平板文件流转
    };

    /// <summary>
    /// These values are explicit, so they keep their numbers even if the order changes.
    /// </summary>
    public enum ScreenShareStatesWrapper
    {
        kClosed = 0,    // /< 已关闭
        kOpened = 1,    // /< 已打开
        kConnecting = 2 // /< 打开中
    };

    /// <summary>
    /// This is a value type, so items read from an IEnumerable of these are copies, and changing a
    /// field on one does not change the list it came from. In a default instance every string is
    /// null and every flag is false.
    /// </summary>
    public struct DeviceInfoWrapper
    {
        public CDeviceTypeWrapper device_type;          // /< 设备类型
        public bool same_account;                   // /< 是否属于同账号
        public bool found_by_lyra;                  // /< 是否被获取设备的云端接口返回
        public String idhash;                        // /< 唯一标识设备的key
        public String model_code;                    // /< 设备的model类型
        public String model_name;                    // /< 设备的model类型
        public String name;                          // /< 设备名称
        public String market_name;                   // /< 设备名称
        /// <summary>
        /// This is a UInt16, so it holds only 0 to 65535.
        /// </summary>
        public UInt16 select_timestamp;              // /< 用于记录最近选中设备信息
        public bool share_on;                       // /< 文件流转服务开关
        public bool smart_share_desktop;            // /< 接力桌面开关
        public bool is_history;                     // /< 是否为历史设备
        public bool is_online;                   // /< 是否online
        public bool is_lower_os3;                           // /< 是否为低版本设备
    };

    /// <summary>
    /// kSuccess is 0, so a zeroed result reads as success.
    /// </summary>
    public enum ConnectDeviceResultWrapper
    {
        kSuccess,                   //成功建立连接，代收任务
        kGeneralError,              //非渠道问题引起的建立连接失败
        kWindowsProjection,         //设备正在投屏
        kChannelOccupied,           //渠道占用
        kReject                     //用户拒接
    }

    /// <summary>
    /// This enum has the same names and values as the one in SolleRa.CommonSpace, but the two are
    /// distinct types. Passing one where the other is expected needs an explicit cast, and the
    /// values must stay in step.
    /// </summary>
    public enum ShortCutKeyInputStatesWrapper
    {
        kNoneInput = 0,             // /< 无按键，恢复操作也使用
        kGoBackInput = 1,           // /< ctrl+shift+left（原子返回按键）
        kGoHomeInput = 2,           // /< ctrl+shift+up（原子回桌面按键）
        kSwitchTaskInput = 3        // /< ctrl+tab（原子多任务按键）
    };

    /// <summary>
    /// The members take implicit values 0 to 5, with PC as the default.
    /// </summary>
    public enum DeviceTypeWrapper
    {
        PC,
        Phone,
        Pad,
        ApplePhone,
        ApplePad,
        ApplePC
    };

    /// <summary>
    /// The type of DeviceInfoWrapper.device_type in the connection list; the values follow DeviceTypeWrapper.
    /// </summary>
    public enum CDeviceTypeWrapper
    {
        PC,
        Phone,
        Pad,
        ApplePhone,
        ApplePad,
        ApplePC
    };

    /// <summary>
    /// MiracastSet is 0, so it is also the value of an unset field.
    /// </summary>
    public enum DialogTypeWrapper
    { 
        MiracastSet, 
        FilePathNotExist, 
        OtherBusinessBusy
    };

    /// <summary>
    /// MPhone is 0 and MPad is 1.
    /// </summary>
    public enum MirrorDeviceTypeWrapper
    {
        MPhone,
        MPad
    };

    /// <summary>
    /// kReceiving is 32 and kSending in DeviceSendingStateWrapper is 16, which are separate bits. A
    /// byte holding both ORed together is 48 and each state can still be tested apart; a new value
    /// must not reuse these bits.
    /// </summary>
    public enum DeviceReceivingStateWrapper : byte
    {
        kReceivingIdle = 0,
        kReceiving = 32,
        kApproving = 64,
        kReceivingError = 128
    };

    /// <summary>
    /// kSending uses bit 16, distinct from kReceiving's 32 so the two states never overlap in one
    /// byte.
    /// </summary>
    public enum DeviceSendingStateWrapper : byte
    {
        kSendingIdle = 0,
        kSending = 16,
        kPreparing = 4,
        kSendingError = 8
    };

    /// <summary>
    /// A nearby device as the file-transfer business sees it. This is a value type, so each callback gets its own
    /// copy.
    /// </summary>
    public struct BleDeviceInfoWrapper
    {
        public UInt32 id;
        public String name;
        public bool busy_with_me;
        public DeviceReceivingStateWrapper receive_state;
        public DeviceSendingStateWrapper send_state;
        public bool found_by_lyra_broadcast;
        public bool found_by_lyra_service;
        public bool discovered;
        public DeviceTypeWrapper device_type;
        public int rssi;
    };

    /// <summary>
    /// One app of a device's recent-apps list; icon_data is the icon as the device sends it.
    /// </summary>
    public struct AppDataWrapper
    {
        public String app_name;
        public String package_name;
        public String icon_data;
    };

    public struct AppsInfoWrapper
    {
        public String device_id;
        public System.Collections.Generic.IEnumerable<AppDataWrapper> apps_list;
    };

    /// <summary>
    /// Where synced clipboard content comes from.
    /// </summary>
    public enum ClipboardSyncDataSourceWrapper
    {
        CDSW_SOURCE_PHONE,
        CDSW_SOURCE_PAD,
        CDSW_SOURCE_PC
    };

    /// <summary>
    /// The members take implicit values 0 and 1.
    /// </summary>
    public enum LoginWayWrapper
    {
        KNormal,
        kConfirmDisconnect
    };

    /// <summary>
    /// The members take implicit values 0 to 3.
    /// </summary>
    public enum RunPinAppTipsTypeWrapper
    {
        kDeviceNotFound,
        kOtherBusinessBusy,
        kNotSameAccount,
        kShortcutAlreadyExist
    };

    /// <summary>
    /// There is no member with value 0, so a default or zeroed ThumbnailDataTypeWrapper holds 0 and
    /// matches none of the named kinds.
    /// </summary>
    public enum ThumbnailDataTypeWrapper
    {
        Thumbnail_IMAGE = 1,
        Thumbnail_FILE = 2,
        Thumbnail_TEXT = 3,
        Thumbnail_HTML = 4
    };

#pragma warning restore 1591

    /// <summary>
    /// 低电量提示消息接口
    /// </summary>
    public interface LowPowerNotificationUICLRWrapper {
        /// <summary>
        /// 收到低电量消息
        /// </summary>
        /// <param name="device_name">手机名称</param>
        /// <param name="level">电量值</param>
        /// <param name="time">剩余时间（h）</param>
        void OnLowPowerNotificationArrived(String device_name, int level, int time);
        /// <summary>
        /// 收到省电模式消息
        /// </summary>
        /// <param name="device_name">手机名称</param>
        void OnPowerSavingModeActivated(String device_name);
        /// <summary>
        /// 断开手机渠道
        /// </summary>
        void OnLyraChannelDisconnected();
    }

    // 扫码连接
    public interface QrCodeConnectUIClrWrapper
    {
        /// <summary>
        /// Both results carry an err_code next to their payload, so the string should be read
        /// together with that code.
        /// </summary>
        void OnGenerateQrCodeResult(Int32 qr_request_id, Int32 err_code, String qr_code);
        void OnScanQrCodeResult(Int32 qr_request_id, Int32 err_code, String device_id);
    };

    /// <summary>
    /// privolor设置接口
    /// </summary>
    public interface PrivoLorSettingsUICLRWrapper
    {
        /// <summary>
        /// 唤起privolor设备管理页面，或者米家设备管理页面，或者ST中控
        /// </summary>
        void OnOpenPrivoLorApp(int result_code);
        /// <summary>
        /// 查询下载路径
        /// </summary>
        void OnGetDownloadPath(String dir_path, int result_code);
        /// <summary>
        /// 设置下载路径
        /// </summary>
        void OnSetDownloadPath(String dir_path, int result_code);
        /// <summary>
        /// 获取privolor容量
        /// </summary>
        void OnGetCloudSpaceSize(UInt64 total, UInt64 free, int result_code);
        /// <summary>
        /// 打开web客户端完成
        /// </summary>
        void OnOpenBrower(int result_code);
        /// <summary>
        /// 用户ID，数据中心
        /// </summary>
        void OnGetUserInfo(String user_id, String data_center, int result_code);
    };

    /// <summary>
    /// BrivaTro接口
    /// </summary>
    public interface BrivaTroUICLRWrapper
    {
        /// <summary>
        /// 登录暴露
        /// </summary>
        void OnLoginExpose();
        /// <summary>
        /// 待确认账户
        /// </summary>
        void OnBrivaTroToBeConfirmed(String brivatro_id, String name, String avatar_path);
        /// <summary>
        /// 显示断连提醒弹窗
        /// </summary>
        void OnShowDisconnectWarning();
        /// <summary>
        /// 账户登录成功
        /// </summary>
        void OnLoginSuccess(String brivatro_id, String name, String avatar_path);
        /// <summary>
        /// 账户登出
        /// </summary>
        void OnLogout();
        /// <summary>
        /// 登录失败
        /// </summary>
        void OnLoginFailed();
    };

    /// <summary>
    /// RecentApps接口
    /// </summary>
    public interface RecentAppsUICLRWrapper
    {
        /// <summary>
        /// 返回接力能力决策结果
        /// </summary>
        void OnAppsDataList(AppsInfoWrapper app_lists);
    };

    /// <summary>
    /// 设备接口
    /// </summary>
    public interface ConnectionUIWrapper
    {
        /// <summary>
        /// 设备列表更新
        /// </summary>
        void OnUpdateDeviceList(System.Collections.Generic.IEnumerable<DeviceInfoWrapper> device_info_list);
    };

    /// <summary>
    /// 剪贴板同步接口
    /// </summary>
    public interface ClrClipboardSyncWrapperUI
    {
        void OnTransferProgress(int sequence_id, UInt64 total_len, UInt64 transferred_len, bool text_show);
        void OnPopUpClipboardSyncDialog(int sequence_id, PopUpDialogTypeWrapper type, String device_name, ClipboardSyncDataSourceWrapper source, bool text_show);
        void OnCloseClipboardSyncDialog(int sequence_id, PopUpDialogTypeWrapper type);
    };

    /// <summary>
    /// 接力桌面接口
    /// </summary>
    public interface CLRDesktopManagerUIInterfaceUI
    {
        void OnDeviceScreenShareOpened(ScreenShareStatesWrapper state, String device_id);
        void OnShowRemoteSwitchOffWindow();
        void OnPhoneAppUninstalled();
        void OnMaxScreenWarning();
        void OnUnSupportScreenShare();
        void OnScreenShareConflict();
        void OnScreenSharePermission(String device_name);
        void OnShowAPUsedWindow();
        void OnShowRunPinAppTips(RunPinAppTipsTypeWrapper type);
    };

    public interface IFirewallWrapperUI
    {
        void OnPromptRepair(bool show);
    };

    public interface UpdateUICLRWrapper
    {
        void OnAutoInstallUpdate(String version, String change_logs, bool can_skip);

        void OnManualCheckUpdate(String version, String change_logs, bool can_skip);

        void OnManualCheckTimeout();

        void OnManualRequestPackege(bool result, String path);
    };

    /// <summary>
    /// task_id here is UInt64 and device_id is a string, which differs from the UInt16 task_id and
    /// UInt32 device_id used by MiDropUICLRWrapper. Ids from the two interfaces are not
    /// interchangeable.
    /// </summary>
    public interface IMirrorFileDropUICLRWrapper
    {
        /// <summary>
        /// file_list is an array, unlike the IEnumerable and List types used for file lists
        /// elsewhere.
        /// </summary>
        void OnShowMirrorPopDialog(MirrorDeviceTypeWrapper type, String device_id, String device_name, UInt64 task_id, String[] file_list);

        /// <summary>
        /// Progress arrives as two counters, not as a percentage. For example, 250 of 1000 is 25
        /// percent.
        /// </summary>
        void OnUpdateProgress(String device_id, UInt64 task_id, UInt64 current_progress, UInt64 total_progress, UInt32 remained_seconds);

        void OnMirrorTaskStateChanged(MirrorTaskStateWrapper state, UInt64 task_id, String device_id, MirrorFileFailWrapper fail);
    };

    /// <summary>
    /// 原子快传业务接口
    /// </summary>
    public interface MiDropUICLRWrapper
    {
        /// <summary>
        /// 发现新设备上线
        /// </summary>
        void OnDeviceAdded(BleDeviceInfoWrapper info);

        /// <summary>
        /// 设备下线
        /// </summary>
        void OnDeviceRemoved(UInt32 device_id);

        /// <summary>
        /// 已发现设备，状态发生更新
        /// </summary>
        void OnDeviceUpdated(BleDeviceInfoWrapper info);

        /// <summary>
        /// Rssi发生变化
        /// </summary>
        void OnDeviceRssiChanged(UInt16 device_id, int rssi);

        /// <summary>
        /// 点击结束传输后，设备页面还没超时，就关闭及时刷新页面
        /// </summary>
        void OnRefreshDeviceDiscoveryPage();

        /// <summary>
        /// 蓝牙状态更新
        /// </summary>
        void OnHWRadioStateChanged(bool on);

        /// <summary>
        /// 文件发送菜单新建任务
        /// </summary>
        void OnShowFromMenuWindow(String file_name, UInt32 file_count, bool folder, System.Collections.Generic.List<string> send_file_list);

        /// <summary>
        /// 任务创建成功
        /// </summary>
        void OnTaskCreated(TaskInfoWrapper info);

        /// <summary>
        /// 任务到达配对设备，已获取配对设备信息
        /// </summary>
        void OnTaskArrived(TaskInfoWrapper info, BleDeviceInfoWrapper device_info);

        /// <summary>
        /// 任务成功
        /// </summary>
        void OnTaskSucceeded(TaskInfoWrapper info);

        /// <summary>
        /// 任务状态发生更新
        /// </summary>
        void OnTaskStateChanged(TaskStateWrapper state, TaskTypeWrapper type, UInt16 task_id, UInt32 device_id);

        /// <summary>
        /// 切换任务状态
        /// </summary>
        void OnChangeTaskReceivingStatus(bool recv);

        /// <summary>
        /// 未开始的任务移除
        /// </summary>
        void OnNotStartedTaskRemoved(BleDeviceInfoWrapper device_info);

        /// <summary>
        /// 任务失败
        /// </summary>
        void OnTaskFailed(UInt32 device_id, UInt16 task_id, bool receive, MiDropErrorWrapper error);

        /// <summary>
        /// 任务进度发生更新
        /// </summary>
        void OnUpdateProgress(UInt32 device_id, UInt16 task_id, UInt64 current_progress, UInt64 total_progress, UInt32 remained_seconds);

        /// <summary>
        /// 异常气泡提示弹窗
        /// </summary>
        void OnShowPopDialog(DialogTypeWrapper type, UInt32 device_id);

        /// <summary>
        /// 任务基本信息更新
        /// </summary>
        void OnUpdateTaskInfo(UInt32 device_id, UInt16 task_id, UInt32 file_count, String file_path);

        /// <summary>
        /// 与设备绑定
        /// </summary>
        void OnUpdateCurTaskToBoundDevice(TaskInfoWrapper info, TaskStateWrapper state);

        /// <summary>
        /// 所有气泡提示自动隐藏
        /// </summary>
        void OnHideAllTips();
    };

	/// <summary>
    /// 任务失败原因
    /// </summary>
    public enum MiDropErrorWrapper
    {
        ///成功
        kSuccess,
        ///磁盘空间不足
        kDiskFull,
        ///文件被删除
        kFileDeleted,
        ///文件打开失败
        kFileOpenFailed,
        ///文件读写异常
        kFileError,
        ///文件名过长
        kFileNameTooLong,
        ///端侧错误，详情在日志中
        kClientOnError,
        ///服务器指示某个接收者没响应
        kServerOnClientNoResponse,
        ///任务在服务端被结束
        kServerOnTaskEnd,

        /// 进入投屏状态-冒泡文案 为0时不弹，为非0时弹
        /// 建立AP失败
        kCreateApFailed = 101,
        /// 连接设备AP失败
        kConnectApFailed = 102,
        /// 连接失败 文案-渠道冲突
        kChannelOccupied = 103,
        /// 连接失败 文案-渠道冲突（投屏与原子文件传输代收冲突）
        kChannelOccupiedByProject = 104,
        /// “连接设备WLAN失败”异常（針對設備/电脑端）
        kConnectDeviceWlanError = 105,
        /// 任务并发全部代发。文件选择为空，flow 触发任务拦截
        kGetFilesEmpty = 201,
        /// OTA 异常
        kNetError = 202,
        /// 链接过程中发现要用的另一个业务正忙，需要先断开另一个业务（互传助手与其他业务冲突）
        kOtherBusinessBusy = 301,
        /// empty_msg是客户端之间端对端冲突检查，业务上可以认为设备忙，通用文案
        kConnectDeviceBusy = 302,
        /// 当前任务滞后外部其他任务，被清理
        kAbort = 303,
        /// 任务超时（超时）
        kTimeout = 304,
        /// 中台运行时状态错误 文案-内存溢出 补充文案请重启手机。
        kLyraRuntimeStateError = 401,
        /// 中台渠道释放 文案-内存溢出 补充文案请重启手机。
        kLyraChannelRelease = 402,
        /// 中台渠道ANDROID MIWILL 底层业务通信链接异常 文案-内存溢出 补充文案请重启手机。
        kLyraWiFiTransBreak = 403,
        /// 中台渠道初始化失败 文案-内存溢出 补充文案请重启手机。
        kLyraChannelCreateFail = 404,
        /// 其他错误
        kOther = 501
    }

    /// <summary>
    /// 弹窗状态
    /// </summary>
    public enum PopUpDialogTypeWrapper
    { 
        /// <summary>
        /// SyncTip is 0, and the rest follow in order up to DeletedTip at 4.
        /// </summary>
        SyncTip, 
        Progress, 
        ConflictTip, 
        RtkErrorTip,
        DeletedTip
    };
}

namespace SolleRa.CommonSpace 
{
	/// <summary>
    /// HW的类型
    /// </summary>
    public enum HWRadioTypeWrapper
    {
        kHWBluetooth, //!< 原子蓝牙
        kHWWiFi // !< 原子WiFi
    };

    /// <summary>
    /// 快捷键类型
    /// </summary>
    public enum ShortCutKeyInputStatesWrapper
    {
        kNoneInput = 0, //!< 无按键，恢复操作也使用
        kGoBackInput = 1, //!< ctrl+shift+left（原子返回按键） 
        kGoHomeInput = 2, //!< ctrl+shift+up（原子回桌面按键）
        kSwitchTaskInput = 3 //!< ctrl+tab（原子多任务按键）
    };

    /// <summary>
    /// 应用设置接口
    /// </summary>
    public interface IAppSettingWrapperUI
    {
        void ShowSettingWindow();
    };

    /// <summary>
    /// 原子服务托盘控制接口
    /// </summary>
    public interface ITrayControlWrapperUI
    {
        /// <summary>
        ///  原子托盘显示
        /// </summary>
        void OnOpenTrayBox(int x, int y);
        /// <summary>
        /// 唤起控制中心
        /// </summary>
        void OnOpenControlCenter();
        /// <summary>
        /// 双击托盘
        /// </summary>
        void OnTrayDoubleClick();
    };

    //common的回调
    /// <summary>
    /// 原子服务通用接口
    /// </summary>
    public interface ICommonWrapperUI
    {
        void OnPowerResume();
        void OnPowerSuspend();
        void OnNetWorkChanage(bool is_connect);
        void OnShowConflictBox();
    };

    /// <summary>
    /// HW调整接口
    /// </summary>
    public interface IHwRadioWrapperUI
    {
        /// <summary>
        /// 蓝牙、WiFi开关状态回调
        /// </summary>
        void OnHWRadioStateChange(HWRadioTypeWrapper type, bool state);

        /// <summary>
        /// 修正失败回调
        /// </summary>
        void OnRepairHWRadioFailed(HWRadioTypeWrapper type);
    }

    /// <summary>
    /// 原子关攒脚本服务接口
    /// </summary>
    public interface IServiceCheckerWrapperUI
    {
        /// <summary>
        /// 获取原子关怎脚本服务异常回调
        /// </summary>
        void OnMiServiceStateChange(bool service_status);
        /// <summary>
        /// 显示原子异常错误框
        /// </summary>
        void OnShowMiServiceError();

        /// <summary>
        /// 显示SvrError
        /// </summary>
        void OnShowSvrError(ServiceTypeWrapper service_name);

        /// <summary>
        /// svr恢复成功
        /// </summary>
        void OnRepairServiceSuccess(ServiceTypeWrapper service_name);
    };

    /// <summary>
    /// 服务器异常类型
    /// </summary>
    public enum ServiceTypeWrapper
    {
        kMAFSvr,
        kMiService,
        kMiContSvr,
        kMiDistSvr,
        /// <summary>
        /// Numbering jumps from kMiDistSvr, which is 3, straight to 5, so no member has the value
        /// 4. A member added after kLyraDistSvr takes 6.
        /// </summary>
        kLyraDistSvr = 5,
    }
}

namespace SolleRa.FeedbackSpace
{
    using System;

    /// <summary>
    /// This is a value type, so copies read from type_list are independent of one another. In a
    /// default instance the strings are null and show_type is 0.
    /// </summary>
    public struct FeedbackTypeWrapper
    {
        public Int32 module_id;
        public Int32 wide_tag_id;
        public Int32 tag_id;
        public Int32 wide_tag_sort;
        public Int32 tag_status;
        public Int32 show_type; // 0-无类型；1-text输入反馈类型；2-field tangram动态表单类型
        public Int32 sort;

        public bool is_enable_log;

        public String wide_tag_content;
        public String tag_content;
    };

    /// <summary>
    /// In a default instance every string is null and is_upload_problem_log is false.
    /// </summary>
    public struct FeedbackDataWrapper
    {
        public Int32 wide_tag_id;
        public Int32 tag_id;
        public Int32 problem_type;
        public bool is_upload_problem_log;

        public String code;
        public String content;
        public String occurrence_time;
        public String image_path;
        public String problem_class;
        public String contact_info;
    };

    public interface FeedbackUICLRWrapper
    {
        /// <summary>
        /// result is passed alongside the list, so type_list should be read together with result.
        /// </summary>
        void OnTypeListCallback(System.Collections.Generic.IEnumerable<FeedbackTypeWrapper> type_list, int result);
        void OnAddDataCallback(String tag, int result);
        void OnImageUrlCallback(String upload_url, String download_url, int result);
        void OnHistoryCallback(String history, int result);
        void OnPopVerifyWnd();
    };
}
