/*
 * Bridges the native LanviRa file-drop business to managed listeners. The shared instance
 * subscribes in its constructor to each business event and, through Notify, calls the matching
 * method on every registered MiDropUICLRWrapper, copying native device and task records into
 * wrapper objects with the two ToWrapper overloads. Listeners join through
 * SetMiDropUICLRWrapperPtr, which also replays the radio-off state and the known devices so a late
 * listener starts in step. The Handle methods pass user actions (send, cancel, receive, reject,
 * open folders) straight to the same business object, and disposing cancels all tasks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

using lanvira;

namespace SolleRa {
  public partial class MiDropBusinessCLRWrapper : IDisposable {
    private unsafe ILanviRaBusiness *lanvira_business_ptr_;
    private unsafe ILanviRaUI *lanvira_ui_ptr_;
    private static MiDropBusinessCLRWrapper lanvira_business_clr_wrapper_ptr_ = null;
    private List<MiDropUICLRWrapper> lanvira_ui_clr_wrapper_ptr_;
    /// <summary>
    /// The cached business singleton, so the constructor, the Handle methods and the listener
    /// replay all use the same object.
    /// </summary>
    private LanviRaBusiness lanvira_business_;

    public static MiDropBusinessCLRWrapper GetInstance() {
      if (lanvira_business_clr_wrapper_ptr_ == null) {
        lanvira_business_clr_wrapper_ptr_ = new MiDropBusinessCLRWrapper();
      }
      return lanvira_business_clr_wrapper_ptr_;
    }

    /// <summary>
    /// Creates the listener list and forwards each event of the native business to every listener, converting
    /// the native values by value.
    /// </summary>
    public MiDropBusinessCLRWrapper() {
      lanvira_ui_clr_wrapper_ptr_ = new List<MiDropUICLRWrapper>();
      lanvira_business_ = LanviRaBusiness.Instance;
      lanvira_business_.DeviceAdded += info => Notify(ui => ui.OnDeviceAdded(ToWrapper(info)));
      lanvira_business_.DeviceRemoved += device_id => Notify(ui => ui.OnDeviceRemoved(device_id));
      lanvira_business_.DeviceUpdated += info => Notify(ui => ui.OnDeviceUpdated(ToWrapper(info)));
      lanvira_business_.RefreshDeviceDiscoveryPage += () => Notify(ui => ui.OnRefreshDeviceDiscoveryPage());
      lanvira_business_.HwRadioStateChanged += on => Notify(ui => ui.OnHWRadioStateChanged(on));
      // The file list is copied into a new List, so listeners get their own collection and not the
      // one the event passed.
      lanvira_business_.ShowFromMenuWindow += (file_name, file_count, folder, files) => Notify(ui => ui.OnShowFromMenuWindow(file_name, file_count, folder, new List<string>(files)));
      lanvira_business_.TaskCreated += info => Notify(ui => ui.OnTaskCreated(ToWrapper(info)));
      lanvira_business_.TaskArrived += (info, device) => Notify(ui => ui.OnTaskArrived(ToWrapper(info), ToWrapper(device)));
      lanvira_business_.TaskSucceeded += info => Notify(ui => ui.OnTaskSucceeded(ToWrapper(info)));
      // Native enum values are cast by number to the wrapper enums, so TaskState, TaskType,
      // MiDropError and DialogType must keep the same numbering on both sides.
      lanvira_business_.TaskStateChanged += (state, type, task_id, device_id) => Notify(ui => ui.OnTaskStateChanged((TaskStateWrapper)state, (TaskTypeWrapper)type, task_id, device_id));
      lanvira_business_.ChangeTaskReceivingStatus += recv => Notify(ui => ui.OnChangeTaskReceivingStatus(recv));
      lanvira_business_.TaskFailed += (device_id, task_id, receive, error) => Notify(ui => ui.OnTaskFailed(device_id, task_id, receive, (MiDropErrorWrapper)error));
      lanvira_business_.UpdateProgress += (device_id, task_id, current, total, seconds) => Notify(ui => ui.OnUpdateProgress(device_id, task_id, current, total, seconds));
      lanvira_business_.ShowPopDialog += (type, device_id) => Notify(ui => ui.OnShowPopDialog((DialogTypeWrapper)type, device_id));
    }

    /// <summary>
    /// Indexes the live list, not a snapshot: Count is read on each pass, so a listener added from
    /// inside a callback is reached in the same round. With no listeners the loop does nothing.
    /// </summary>
    private void Notify(Action<MiDropUICLRWrapper> call) {
      List<MiDropUICLRWrapper> ui_list = GetMiDropUICLRWrapperPtr();
      for (int i = 0; i < ui_list.Count; i++) {
        call(ui_list[i]);
      }
    }

    /// <summary>
    /// Copies each field by value; enums become wrapper enums by numeric cast, e.g. a native
    /// receive state of 2 becomes DeviceReceivingStateWrapper value 2.
    /// </summary>
    private static BleDeviceInfoWrapper ToWrapper(BleDeviceInfo info) {
      return new BleDeviceInfoWrapper {
        id = info.Id,
        name = info.Name,
        busy_with_me = info.BusyWithMe,
        receive_state = (DeviceReceivingStateWrapper)info.ReceiveState,
        send_state = (DeviceSendingStateWrapper)info.SendState,
        found_by_lyra_broadcast = info.FoundByLyraBroadcast,
        found_by_lyra_service = info.FoundByLyraService,
        discovered = info.Discovered,
        device_type = (DeviceTypeWrapper)info.DeviceType,
        rssi = info.Rssi
      };
    }

    /// <summary>
    /// Makes one FileInfoWrapper per name in info.Files, keeping their order: a task with three
    /// files gives a files_list of three entries with only file_name set.
    /// </summary>
    private static TaskInfoWrapper ToWrapper(TaskInfo info) {
      return new TaskInfoWrapper {
        device_id = info.DeviceId,
        task_id = info.TaskId,
        file_count = info.FileCount,
        nounce = info.Nounce,
        channel = info.Channel,
        device_name = info.DeviceName,
        file_path = info.FilePath,
        task_type = (TaskTypeWrapper)info.TaskType,
        files_total_size = info.FilesTotalSize,
        files_list = info.Files.Select(name => new FileInfoWrapper { file_name = name }).ToList(),
        thumbnail_path = info.ThumbnailPath
      };
    }

    /// <summary>
    /// Listeners are appended, never replaced or deduplicated; adding the same wrapper twice keeps
    /// both entries. The new listener is told at once of a radio that is off and of the devices in range.
    /// </summary>
    public void SetMiDropUICLRWrapperPtr(MiDropUICLRWrapper lanvira_ui_clr_wrapper_ptr) {
      lanvira_ui_clr_wrapper_ptr_.Add(lanvira_ui_clr_wrapper_ptr);
      // Only the off state is replayed; a listener added while the radio is on gets no radio call
      // here.
      if (!smart_share.HWRadioBusiness.Instance.RadioOn) {
        lanvira_ui_clr_wrapper_ptr.OnHWRadioStateChanged(false);
      }
      // Each device the business already knows goes to this new listener only, as OnDeviceAdded,
      // so it doesn't miss devices found before it joined.
      foreach (BleDeviceInfo device in lanvira_business_.Devices()) {
        lanvira_ui_clr_wrapper_ptr.OnDeviceAdded(ToWrapper(device));
      }
      GC.KeepAlive(this);
    }

    public List<MiDropUICLRWrapper> GetMiDropUICLRWrapperPtr() {
      return lanvira_ui_clr_wrapper_ptr_;
    }

    public void HandleCreateSendTask(UInt32 device_id, List<string> file_paths, string parent_path, TaskFromTypeWrapper from_type) {
      // The from-type enum crosses as its int value.
      lanvira_business_.CreateSendTask(device_id, file_paths, parent_path, (int)from_type);
    }

    //send the files that the explorer menu handed over (OnShowFromMenuWindow)
    public void HandleCreateSendTaskFromMenu(UInt32 device_id) {
      lanvira_business_.CreateSendTaskFromMenu(device_id);
    }

    //thumbnail for the next send task; null clears it
    public void SetSendThumbnailData(byte[] thumbnail_data) {
      lanvira_business_.SetSendThumbnailData(thumbnail_data);
    }

    //cancel one task of the device, or all of its tasks
    public void HandleCancelTask(UInt32 device_id, UInt16 task_id, [MarshalAs(UnmanagedType.U1)] bool all) {
      lanvira_business_.CancelTask(device_id, task_id, all);
    }

    public void HandleCancelTask(UInt32 device_id) {
      // Shorthand for the three-argument overload with task id 0 and all set, which cancels every
      // task of that device.
      lanvira_business_.CancelTask(device_id, 0, true);
    }

    public void HandleCancelAllTaskOfAllDevice() {
      lanvira_business_.CancelAll();
    }

    public void HandleReceiveTask(UInt16 task_id, UInt32 device_id, UInt32 file_count, UInt16 nounce, Byte channel) {
      lanvira_business_.ReceiveTask(task_id, device_id, file_count, nounce, channel);
    }

    public void HandleRejectTask(UInt16 task_id, UInt32 device_id) {
      lanvira_business_.RejectTask(task_id, device_id);
    }

    //open the download folder in explorer
    public void HandleDownloadFileExplorer() {
      lanvira_business_.OpenDownloadFolder();
    }

    //open the wireless display (miracast) settings
    public void HandleOpenMiracastExplorer() {
      lanvira_business_.OpenMiracastSettings();
    }

    //open the file received last
    public void HandleExecuteFile() {
      lanvira_business_.ExecuteFile();
    }

    public string GetDownloadFolder() {
      return lanvira_business_.DownloadFolder;
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
      if (disposing) {
        ReleaseNative();
      }
    }

    /// <summary>
    /// Disposing cancels every task of every device through the business; the listener list and the
    /// event handlers stay in place.
    /// </summary>
    private void ReleaseNative() {
      lanvira_business_.CancelAll();
    }

    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
      GC.KeepAlive(this);
    }
  }
}
