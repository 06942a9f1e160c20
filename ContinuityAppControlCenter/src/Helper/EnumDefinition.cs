/*
 * Defines the shared enumerations that the control center's models and pages use for feature
 * entries, page and dialog states, transfer tasks, devices, notifications and earphone state. They
 * are all nested inside one class, so files such as the device and task models import them with a
 * using static directive and use their bare names. Most members take implicit values counting up
 * from zero. That makes the first member of each enum its default, and it ties any stored or
 * exchanged integer to declaration order. A few enums instead pin explicit values or bit
 * positions.
 */
using System;
using System.Threading.Tasks;

namespace ContinuityAppControlCenter.Helper
{
    /// <summary>
    /// It has no fields or methods of its own; it only gives the nested types below a common scope.
    /// </summary>
    public  class EnumDefinition
    {
        /// <summary>
        /// Values run from 0 to 15 in declaration order, so inserting a member in the middle shifts
        /// every later number; for example, Clipboard would move from 14 to 15.
        /// </summary>
        public enum FunctionType
        {
            Miracast,
            MiDrop,
            SmartShareDesktop,
            HotSpotShare,
            KeyboardMouseShare,
            SystemOptimization,
            XiaoaiApp,
            PortraitCenter,
            NoiseReduction,
            SubtitleTranscription,
            Calc,
            Notebook,
            ScreenShot,
            TaskManager,
            Clipboard,
            BratelixAISearch,
        };


        /// <summary>
        /// The control center page status about midrop
        /// </summary>
        public enum MiDropFromControlCenterPageStatus
        {
            /// <summary>
            /// The three MiDrop page-status enums have the same members in the same order, so their
            /// numbers line up (DeviceSearching 0, DeviceList 1, WifiClosed 2). A cast from one to
            /// another keeps the meaning, but they remain separate types, so such an assignment
            /// needs that cast.
            /// </summary>
            DeviceSearching,
            DeviceList,
            WifiClosed
        }
        /// <summary>
        /// The mian window menu page status about midrop
        /// </summary>
        public enum MiDropFromMenuPageStatus
        {
            DeviceSearching,
            DeviceList,
            WifiClosed
        }
        public enum MiDropToastPageStatus
        {
            DeviceSearching,
            DeviceList,
            WifiClosed
        }
        public enum HandoffDialogType
        {
            None,
            Normal,
            InstallYYB,
            Failed
        }

        public enum DialogType
        {
            DisconnectedAdvanced,
            MiracastSet
        }



        public enum TaskType
        {
            kSend,
            kReceive,
            kNone
        }
        /// <summary>
        /// WiFi is 1, Bluetooth is 2 and WiFiAndBluetooth is their union, 3. WiFiOrBluetooth is the
        /// single bit 4, and NoDevices and Service are the plain numbers 5 and 6. With no Flags
        /// attribute, compare these with equality: a mask test such as (state &amp; WiFi) != 0 also
        /// holds for NoDevices, since 5 is 4 | 1.
        /// </summary>
        public enum PageState
        {
            None,
            WiFi = 1 << 0,
            Bluetooth = 1 << 1,
            WiFiAndBluetooth = (1 << 0) | (1 << 1),
            WiFiOrBluetooth = (1 << 2),
            NoDevices = 5,
            Service = 6
        }
        public enum MiDropSettintPageStatus
        {
            ReceiveOff,
            OnlySameAccountDevice,
            EveryOne
        }
        /// <summary>
        /// Dialog type about midrop
        /// </summary>
        public enum MiDropPopDialogType
        {
            CancelTask,
            CancelAllTask,
            DisconnectAdvanced,
            MiracastSet,
            CancelAllDevieAllTask,
            CancelReceiveTask,
            StopFileTransfer
        }
        /// <summary>
        /// Members count from Normal (0) to Other (13). Only the first five share numbers with
        /// DropDeviceStatus, so map the two enums by name; for example, Rejected is 8 here but 11
        /// there.
        /// </summary>
        public enum TaskStatus
        {
            //根据显示的设计稿，状态设计如下
            Normal,//正常
            Prepare,//准备
            Waiting,//等待（设备）
            Connecting,//连接中
            Connected,//已连接
            Failed,//失败
            Done,//成功
            Canceled,//取消
            Rejected,//被拒绝
            ConnectDeviceBusy,//连接设备繁忙
            OtherDeviceBussy,//其他任务繁忙
            FileSending,//正在发送数据
            FileReceiving,//正在接收数据
            Other,//其他不认识的状态
        }
        /// <summary>
        /// Short is 0 and is therefore the value of an unset field of this type.
        /// </summary>
        public enum MiDropPopWndType
        {
            //有三种形态的弹窗，按照大小归类
            Short,
            Medium,
            Height,
        }

        public enum DistFileToastID
        {
            AutoSort,
            DisconnectP2P
        };

        /// <summary>
        /// kUnConnect is pinned to 0, so an unset field reads as not connected, and the later
        /// members follow as 1 to 4.
        /// </summary>
        public enum EarphoneStatus
        {
            kUnConnect = 0,
            kConnecting,
            kConnected,
            kSwitchSuccess,
            kConnectFailure,
        }

        // 耳机支持的能力集合
        [Flags]
        public enum EarphoneSupport
        {
            /// <summary>
            /// Each capability owns one bit. An earphone with both reports Transparent | Anti,
            /// value 3, and HasFlag or a mask test picks out each one; None (0) means neither.
            /// </summary>
            None = 0,
            Transparent = 0x1,// 通透
            Anti = 0x2,// 降噪
        }

        //通知枚举内容
        public enum NotifyContentType
        {
            /// <summary>
            /// UnknownType is pinned to 0, so a default value of this type means unknown. The rest
            /// count up from TASK_CREATED_S at 1 to LYRA_WIFI_TRANS_BREAK at 35, and inserting a
            /// member shifts every later number.
            /// </summary>
            UnknownType = 0,
            TASK_CREATED_S,
            SENDED_FILE_S,
            REJECT_FILE_S,
            FILE_CHANGED_S,
            CANCELED_SEND_S,
            DISK_FULL_S,
            RECEIVE_FILE_R,
            CANCELED_RECEIVE_R,
            FILE_CHANGED_R,
            CANCELED_SEND_R,
            DISI_FULL_R,
            SEND_REQUIRE_R,
            RECEIVING_R,
            CONNECTION_CREATING,
            TRANSFER_ERROR,
            NETWORK_ERROR,
            TIME_OUT,
            OPEN_FILE_ERROR,
            BLE_ERROR,
            CHANNEL_OCCUPIED,
            FILE_NAME_TOO_LONG,
            FILE_NOT_EXIST,
            FILE_PATH_NOT_EXIT,
            VERSION_UPDATE_NOTIFY,
            GUIDE_BASE_CONNECT,
            OTHER_BUSINESS_BUSY,
            CONNECTDEVICE_BUSY,
            NFC_RECEIVING_R,
            NFC_CANCELED_RECEIVE_R,
            NFC_TRANSFER_ERROR,
            NFC_RECEIVE_FILE_R,
            DEVICE_OFFLINE,
            TASK_Fail,
            CONNECT_DEVICE_WLAN_ERROR,
            LYRA_WIFI_TRANS_BREAK
        }
        public enum TelephoneStatus
        {
            /// <summary>
            /// None is pinned to 0, so an unset field reads as no call activity.
            /// </summary>
            None = 0,
            Ringing,
            Answered
        }
        public enum DeviceListClusterType
        {
            None,
            ForMiracast,    //显示Miracast设备
            ForMiDrop,      //显示自己类型设备（局域网设备）
            ForSmartshareDesktop, // 显示Smartshare设备
            ForHotSpot, //显示热点设备
            ForKeyboardMouseShare, // 显示键鼠共享设备
            ForPadShareEdgeTrigger, //支持多屏协同（投屏）的平板设备
            ForCameraSynthetic, //可以作为摄像头输入的设备
        }
        public enum CurrentTaskType
        {
            kSend,
            kReceive
        }

        public enum CurPageType
        {
            MainPage,
            TaskListPage,
            AllTaskListPage
        }

        public enum MediaType
        {
            /// <summary>
            /// Each member carries a DescriptionAttribute label that can be read back through
            /// reflection for display. Unknown (0) is the default.
            /// </summary>
            [System.ComponentModel.Description("未知")]
            Unknown,               // 未知  区分是否是媒体类型
            [System.ComponentModel.Description("视频")]
            Video,                 // 视频
            [System.ComponentModel.Description("其他图片")]
            OtherPhoto,            // 其他图片
            [System.ComponentModel.Description("实况照片")]
            LivePhoto,             // 实况照片
        }
        public enum DropDeviceStatus
        {
            /// <summary>
            /// Normal through Connected (0 to 4) match TaskStatus. From 5 on, the members split
            /// success, failure and cancel by direction, and Other sits at 13 with more members
            /// after it, so only members appended at the end keep existing numbers.
            /// </summary>
            Normal,
            Prepare,
            Waiting,
            Connecting,
            Connected,
            ReceivedSuccess,
            SendSuccess,
            ReceivedFailed,
            SendFailed,
            SendCanceled,
            ReceiveCanceled,
            Rejected,
            DeviceBussy,
            Other,//其他不认识的状态
            AlreadyExists,
            AlreadyInBlackList,
            ConnectLost,
            WiFiDisable,
            NFCReceived,
            NFCReceiveFailed,
        }
        public enum DropDeviceType
        {
            /// <summary>
            /// kPC is pinned to 0, so an unset device type reads as a PC. DropDeviceModels picks an
            /// icon for each of these six values and uses a generic icon for any other number.
            /// </summary>
            kPC = 0,
            kPad,
            kPhone,
            kApplePC,
            kApplePad,
            kApplePhone
        }
        public enum Source
        {
            ControlCenter,
            Client
        }//数据来源（控制中心/客户端）
        public enum WorkMode
        {
            kOnline,
            kOffline
        }//工作模式（在线/离线）
        public enum DeviceVisible
        {
            CanBeFind,
            NotCanBeFind
        }//局域网可见性（可被发现/不可被发现）

        public enum FindDevice
        {
            FindOtherDevice,
            UnFindOtherDevice
        }
        // 手柄操作模式: 关闭、开启开关、手柄触发
        public enum SynergeyActionMode
        {
            Open,
            Close,
            Trigger
        }

        public enum SubViewType
        {
            Blank,
            MainPage,
            MiracastDeviceList,
            MiDropDeviceList,
            SmartshareDesktopDeviceList,
            HotSpotDeviceList,
            KeyboardMouseShareDeviceList,
            CameraDeviceList,
            DeviceCenter,
            DeviceOperationView,
            NoiseSuppression
        }

        public enum TabName
        {
            DeviceInteraction,
            MiTransfer,
            MiPod,
            Miracast
        }

        public enum DistFilePageEventType
        {
            None,
            Gotit,
            Close,
            TimeOut,
            Yes,
            No
        };

        public enum ToastButtonStyle
        {
            kGrayBlackButton,
            kBlueWhiteButton,
            kRedWhilteButton
        };

        public enum NotifyToastType
        {
            CommonNotifyType,
            TeleSynergyType,
            LongContentType,
            EarphoneType,
            EarphonePopType,
            HandoffInstallType,
            FirstCloseType,
            FullContentType,
            DriveDetectionType
        };
        public struct _COMDLGFILTERSPEC
        {
            string pszName;
            string pszSpec;

        };

        public enum TaskFailedReason
        {
            //有些任务失败的原因不能直接获取设备端的id返回宏所以大概可以定义一个自定义的
            kGeneral,
            kFileNameTooLong,
            kFileChanged,
            kTimeout,
            kDiskFull,
            kNetworkError,
            kFileOpenFailed,
            kChannelOccupied
        }
        public enum TaskFromType
        {
            kNone,
            kDeviceDrag,
            kFileDrag,
            kAdd,
            kMenu
        }

        public enum DeviceReceivingState
        {
            /// <summary>
            /// Idle is 0 and the active state is bit 4, value 16, both here and in
            /// DeviceSendingState. The two enums therefore share numbers, and an unset field reads
            /// as idle.
            /// </summary>
            kReceivingIdle = 0,
            kReceiving = 1 << 4,
        }

        public enum DeviceSendingState
        {
            kSendingIdle = 0,
            kSending = 1 << 4,
        }
        public enum DataPackageOperation
        {
            /// <summary>
            /// The values are powers of two, so they combine; for example, Copy | Move gives 3,
            /// even without a Flags attribute.
            /// </summary>
            None = 0,
            Copy = 1,
            Move = 2,
            Link = 4
        }

        public enum PopUpWindowType
        {
            UnKnownPopUpWindow,//未知弹窗类型
            Earphone,//耳机弹窗
            MiDrop,//mi-drop弹窗
            NFCShare  //近场传输弹窗
        }

        public enum PopupSource
        {
            Unknown,
            FromMainPage,
            FromListPage,
            FromAllTaskListPage
        }

        public enum ErrorNotify
        {
            kFilePathNotExist
        }

        public enum MidropTaskListType
        {
            SingleDevice, //任务列表传输列表单设备传输列表
            AllDevice, //任务列表传输列表多设备传输列表
        }
    }
}

namespace ContinuityAppControlCenter.Models
{
    /// <summary>
    /// Progress of one receive, as a device entry shows it: the big icon while idle or
    /// transferring, the small one once cancelled, complete or ready.
    /// </summary>
    public enum LanviRaReceiveProgressStatus
    {
        /// <summary>
        /// IDLE, value 0, is the default of an unset field.
        /// </summary>
        IDLE,
        TRANSFERING,
        CANCEL,
        COMPLETE,
        READY
    }
}
