/*
 * Receives callbacks from the native file-sharing engine through MiDropUICLRWrapper and mirrors
 * device and task events into the control-center, menu, send-list and toast view models. Init
 * registers the instance with MiDropBusinessCLRWrapper, so no callback reaches it before Init
 * runs. Most callbacks push their work onto the dispatcher queue captured at construction, so the
 * shared fields item, unDropTabItem, iconPath, files_type and fileCount change in queue order, and
 * later callbacks read what earlier ones left. For example, OnTaskArrived sets iconPath and
 * fileCount, and ShowPopUpTaskTipWindow and OnTaskStateChanged read them afterwards. Task states
 * become device statuses, localized task titles and one replaceable notification toast, whose
 * buttons call back into the engine to receive, reject or cancel a transfer. Progress is computed
 * on a thread-pool task and then posted to the same queue.
 */
using Microsoft.Extensions.DependencyInjection;
using ContinuityAppControlCenter.Helper;
using static ContinuityAppControlCenter.Helper.EnumDefinition;
using ContinuityAppControlCenter.Helper.onetrack;
using ContinuityAppControlCenter.Models.DeviceModels;
using ContinuityAppControlCenter.Models.ToastModels;
using ContinuityAppControlCenter.Services.UI.MainView.Interfaces;
using ContinuityAppControlCenter.ViewModels.MiDropViewModel;
using ContinuityAppControlCenter.Wins.MiDropWindow;
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.UI;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media.Imaging;
using Windows.Storage;
using Microsoft.Graphics.Canvas;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.IO;
using Windows.Foundation;
using Microsoft.Graphics.Canvas.Text;
using ContinuityAppSharedLib;
using System.Collections.ObjectModel;
using SolleRa;
using TaskStatus = ContinuityAppControlCenter.Helper.EnumDefinition.TaskStatus;
namespace ContinuityAppControlCenter.Services.UI.MainView.Instances
{
    /// <summary>
    /// UI-side receiver of file-sharing engine callbacks. It mirrors each device and task event
    /// into the control-center, right-click-menu and toast view models, and drives the single popup
    /// toast. Every callback except the progress pre-check marshals onto
    /// curUIDiapatcherQueue before it touches view models.
    /// </summary>
    public class MiDropUIService : IMiDropUIService, MiDropUICLRWrapper, IBaseUIService
    {
        /// <summary>
        /// Resolved in Init from the IoC container. It stays null until Init succeeds, and every
        /// toast path dereferences it, so toasts need Init to have run first.
        /// </summary>
        private INotifyToastUIService _uiService;
        /// <summary>
        /// The toast model currently on screen. Each ShowPopUpTaskTipWindow passes it to
        /// ReplaceToast as the old model and then overwrites it, and OnUpdateProgress writes
        /// progress values into it.
        /// </summary>
        private IToastModel _toastModel;
        /// <summary>
        /// Captured on the constructing thread. DispatcherQueue.GetForCurrentThread returns null on
        /// a thread without a dispatcher queue, so the service has to be constructed on the UI
        /// thread for the callbacks' TryEnqueue calls to work.
        /// </summary>
        DispatcherQueue curUIDiapatcherQueue = DispatcherQueue.GetForCurrentThread();
        public MiDropFromMenuPageViewModel miDropFromMenuPageVm = new();
        public MiDropFromControlCenterViewModel miDropFromControlCenterPageVm = new();
        /// <summary>
        /// No initializer, so it is null until a page assigns it through dropTaskListPageVM. This
        /// is why callers check it before use.
        /// </summary>
        public MiDropSendListPageViewModel miDropSendListPageVm;
        public MiDropTaskPopPageViewModel midropTaskPopPageVm;
        private MiDropFromMenuWindow _curDropFromMenuWindow = null;
        public MiDropFromControlCenterWindow _curDropFromControlCenterWindow = null;
        /// <summary>
        /// The single top-most dialog window. OnShowPopDialog closes any previous one before
        /// creating another, and the Closed handler sets this back to null.
        /// </summary>
        private MiDropTopMostPopWindow _curDropTopMPWindow = null;
        private IntPtr _midropTaskListWindowHandle = IntPtr.Zero;
        /// <summary>
        /// Last hardware radio state reported by the engine, starting as on. ShowDropPage uses it
        /// to choose WifiClosed, and OnRefreshDeviceDiscoveryPage does nothing while it is false.
        /// </summary>
        private bool _isRadioOn = true;
        /// <summary>
        /// True after a toast is shown and cleared by most toast button actions. Together with
        /// curPopWndContent it stops the same content from being rebuilt while it is still up.
        /// Because it is static, every instance shares it.
        /// </summary>
        static private bool midropWindowShow = false;
        /// <summary>
        /// The page statuses are recomputed by ShowDropPage or set by the SetCur… methods, then
        /// pushed to the matching view model.
        /// </summary>
        private MiDropFromMenuPageStatus _curDropFromMenuPageStatus = MiDropFromMenuPageStatus.DeviceList;
        private MiDropFromControlCenterPageStatus _curDropFromControlCenterPageStatus = MiDropFromControlCenterPageStatus.DeviceList;
        private MiDropToastPageStatus _curDropToastPageStatus = MiDropToastPageStatus.DeviceList;

        /// <summary>
        /// Content type of the last toast shown. It starts as the enum's zero value. Progress
        /// updates go to the toast only while this is RECEIVING_R.
        /// </summary>
        private NotifyContentType curPopWndContent = 0;
        /// <summary>
        /// Device model for a task whose sender was not in the discovered list, set by
        /// OnTaskArrived. Later callbacks fall back to it when a lookup in a view model finds no
        /// device.
        /// </summary>
        private DropDeviceModels unDropTabItem = null;
        /// <summary>
        /// The "current device" shared by the callbacks. OnTaskArrived, ProcessDropDevices,
        /// OnTaskStateChanged, OnTaskFailed and others overwrite it, and IsFoundByLyra and
        /// OnTaskCreated read whatever the last writer left.
        /// </summary>
        private DropDeviceModels item = null;
        /// <summary>
        /// One-shot delay timer. OnShowFromMenuWindow starts it, and its tick reports the menu-page
        /// exposure one second later.
        /// </summary>
        private DispatcherTimer _clickTimer;
        /// <summary>
        /// Source label handed to the exposure tracking when the click timer fires.
        /// </summary>
        private string source = null;
        /// <summary>
        /// Copy of the engine's receiving flag. OnDeviceUpdated reads it to decide whether busy
        /// devices are marked.
        /// </summary>
        private bool _isReceiving = false;
        private Collection<DropTaskModel> allTasksList = new Collection<DropTaskModel>();
        /// <summary>
        /// Device and task ids of the toast on screen. Toast button actions read these fields when
        /// clicked, not when the toast was built, so a newer toast changes which task a click on an
        /// older one acts on.
        /// </summary>
        private uint curPopWndDeviceID = 0;
        private UInt16 curPopWndTaskID = 0;
        /// <summary>
        /// File count and type label of the latest task. The toast title and text builders read
        /// them.
        /// </summary>
        private uint fileCount = 0;
        private string files_type = "";
        /// <summary>
        /// Icon of the latest task. It starts as the unknown-file asset and is replaced by
        /// GetFileIcon in OnTaskArrived and OnTaskCreated. State changes copy it onto the task
        /// model.
        /// </summary>
        private string iconPath = "ms-appx:///ContinuityAppControlCenter/Assets/midrop/drop_unknown.svg";
        /// <summary>
        /// Built from iconPath after GetFileIcon. It is null until the first task arrives or is
        /// created, and it is passed as the toast image.
        /// </summary>
        private Uri iconUri;
        FileSuffixHelper fileSuffixhelper = new();
        /// <summary>
        /// File-count threshold: above 200, the "sent" toast text uses a fixed message instead of
        /// the exact count.
        /// </summary>
        private int kMaxDisplayCounts = 200;
        public OnTrackMiDropChild _onTrack;
        private int _lastMiDropStatus;
        public bool isSameAccount = true;
        private MiDropToastPageViewModel _miDropToastPageVm = new();
        private MiDropToastWindow _miDropToastWindow = null;

        /// <summary>
        /// Sets up the click timer without starting it and takes the tracking singleton. The
        /// dispatcher queue field is captured by its initializer before this body runs.
        /// </summary>
        public MiDropUIService()
        {
            _clickTimer = new DispatcherTimer();
            _clickTimer.Interval = TimeSpan.FromMilliseconds(1000);
            _clickTimer.Tick += OnClickTimerTick;
            _onTrack = OnTrackMiDropChild.Instance;
        }
        /// <summary>
        /// Stops the timer first, so each Start produces exactly one exposure report with the
        /// source label set by the caller.
        /// </summary>
        private void OnClickTimerTick(object sender, object e)
        {
            _clickTimer.Stop();
            _onTrack.OnExposeMiDropFuncPage(source);
        }
        /// <summary>
        /// Resolves the toast service and registers this object as the engine's UI callback sink.
        /// An exception is only logged, which can leave _uiService null or the registration undone.
        /// </summary>
        void IBaseUIService.Init()
        {
            try
            {
                _uiService = IocHelper.Services.GetService<INotifyToastUIService>();
                MiDropBusinessCLRWrapper.GetInstance().SetMiDropUICLRWrapperPtr(this);
            }
            catch (Exception e)
            {
                LogHelper.Debug("MiDropUIService", "catch exception:" + e.Message + ", " + e.StackTrace);
            }
        }
        /// <summary>
        /// Pass-through properties that let windows and pages read or swap the view models and
        /// windows this service writes to.
        /// </summary>
        public OnTrackMiDropChild OneTrack { get { return _onTrack; } set { _onTrack = value; } }
        public MiDropFromMenuPageViewModel dropFromMenuPageVM { get { return miDropFromMenuPageVm; } set { miDropFromMenuPageVm = value; } }
        public MiDropFromControlCenterViewModel dropContorlCenterPageVM { get { return miDropFromControlCenterPageVm; } set { miDropFromControlCenterPageVm = value; } }
        public MiDropSendListPageViewModel dropTaskListPageVM { get { return miDropSendListPageVm; } set { miDropSendListPageVm = value; } }
        public MiDropTaskPopPageViewModel dropTaskPopPageVM { get { return midropTaskPopPageVm; } set { midropTaskPopPageVm = value; } }
        public MiDropFromControlCenterWindow DropFromControlCenterWindow { get { return _curDropFromControlCenterWindow; } set { _curDropFromControlCenterWindow = value; } }
        public MiDropFromMenuWindow DropFromMenuWindow { get { return _curDropFromMenuWindow; } set { _curDropFromMenuWindow = value; } }
        public IntPtr MiDropTaskListWindowHandle { get { return _midropTaskListWindowHandle; } set { _midropTaskListWindowHandle = value; } }
        public MiDropToastPageViewModel DropToastPageVM { get { return _miDropToastPageVm; } set { _miDropToastPageVm = value; } }
        public MiDropToastWindow DropToastWindow { get { return _miDropToastWindow; } set { _miDropToastWindow = value; } }
        /// <summary>
        /// Dispatches to AddDevice on the UI queue, which appends the device only to the lists that
        /// do not already hold its id.
        /// </summary>
        void MiDropUICLRWrapper.OnDeviceAdded(BleDeviceInfoWrapper info)
        {
            curUIDiapatcherQueue.TryEnqueue(() =>
            {
                LogDebug("-->MiDropUICLRWrapper.OnDeviceAdded  deviceid:" + info.id);
                AddDevice(info);
                LogDebug("-->MiDropUICLRWrapper.OnDeviceAdded  end");
            });
        }
        /// <summary>
        /// Removes the device from every list. If it is the device open on the send-list page while
        /// the control-center window shows the task list with its back button, its tasks are
        /// cleared and the window returns to the main page.
        /// </summary>
        void SolleRa.MiDropUICLRWrapper.OnDeviceRemoved(uint device_id)
        {
            curUIDiapatcherQueue.TryEnqueue(() =>
            {
                LogDebug("-->MiDropUICLRWrapper.OnDeviceRemoved  deviceid:" + device_id); miDropFromMenuPageVm?.RemoveDataByID(device_id);
                if (miDropFromControlCenterPageVm != null)
                {
                    miDropFromControlCenterPageVm.RemoveDataByID(device_id);
                    // An emptied control-center list makes ShowDropPage switch all three pages to
                    // searching, or to WifiClosed when the radio is off.
                    if (miDropFromControlCenterPageVm.DropDevices.Count == 0)
                    {
                        ShowDropPage();
                    }
                }
                if (miDropSendListPageVm?.CurDevice.ID == device_id)
                {
                    if (DropFromControlCenterWindow?.DropSendListPageVM?.BackButtonVisibility == Visibility.Visible)
                    {
                        if (DropFromControlCenterWindow?.CurPage == CurPageType.TaskListPage)
                        {
                            // Clears the device's tasks in the control-center model.
                            // RemoveLsitUITask then also resets the device status, empties the
                            // send list and shows the drag area again.
                            RemoveUITask(device_id, 0, true);
                            RemoveLsitUITask(device_id, 0, true);
                            DropFromControlCenterWindow.BackToMainPage();
                            miDropSendListPageVm.BackButtonVisibility = Visibility.Collapsed;
                        }
                    }
                }
                _miDropToastPageVm?.RemoveDataByID(device_id);
                LogDebug("MiDropUICLRWrapper.OnDeviceRemoved end");
            });
        }
        /// <summary>
        /// Copies the engine's device info onto the matching model in each list. A device that no
        /// list holds is added through AddDevice. Devices found by the service are moved to the
        /// front of their list.
        /// </summary>
        void SolleRa.MiDropUICLRWrapper.OnDeviceUpdated(BleDeviceInfoWrapper info)
        {
            curUIDiapatcherQueue.TryEnqueue(() =>
            {
                LogDebug("-->MiDropUICLRWrapper.OnDeviceUpdated:begin");
                bool isAdded = false;

                if (this.miDropFromControlCenterPageVm != null)
                {
                    var dropDeviceCollection = this.miDropFromControlCenterPageVm.DropDevices;
                    foreach (var device in dropDeviceCollection)
                    {
                        if (device.ID == info.id)
                        {
                            isAdded = true;
                            device.Name = info.name;
                            device.Icon = GetDeviceIcon(info);
                            device.Busy = info.busy_with_me;
                            device.ReceiveState = info.receive_state;
                            device.SendState = info.send_state;
                            device.FoundBylyraBroadcast = info.found_by_lyra_broadcast;
                            device.FoundByLyraService = info.found_by_lyra_service;
                            // The collection is changed while it is being enumerated. This works
                            // only because the loop leaves with break before the enumerator
                            // advances again, so the break must stay.
                            if (device.FoundByLyraService)
                            {
                                dropDeviceCollection.Remove(device);
                                dropDeviceCollection.Insert(0, device);
                            }
                            // Busy when the device is busy with this PC, or when neither side is
                            // idle. For example, a device that is receiving but idle on send is
                            // not busy here.
                            if (info.busy_with_me || (!(info.receive_state == DeviceReceivingStateWrapper.kReceivingIdle || info.send_state == DeviceSendingStateWrapper.kSendingIdle)))
                            {
                                device.BusyWithNoMe = true;
                                // While this PC is receiving and `_isReceiving` mirrors that, every device
                                // is unmarked. Otherwise one busy device marks every device in the
                                // list busy.
                                if (miDropFromControlCenterPageVm.IsReceiving && _isReceiving == true)
                                {
                                    foreach (var devicelist in dropDeviceCollection)
                                    {
                                        devicelist.BusyWithNoMe = false;
                                    }
                                }
                                else
                                {
                                    foreach (var devicelist in dropDeviceCollection)
                                    {
                                        devicelist.BusyWithNoMe = true;
                                    }
                                }
                            }
                            else
                            {
                                device.BusyWithNoMe = false;
                            }
                            // Passes "is idle" flags, so the send-list page can update its
                            // add-file button for the device it shows.
                            UpdateDropListButtonState(info.id, info.busy_with_me, info.receive_state == (DeviceReceivingStateWrapper.kReceivingIdle), info.send_state == (DeviceSendingStateWrapper.kSendingIdle));

                            LogDebug($"-->MiDropUICLRWrapper.OnDeviceUpdated:miDropFromControlCenterPageVm.DropDevices device.id" + info.id + " ,device.Name:" + info.name + " ,device.Icon:" + GetDeviceIcon(info) + " ,device.FoundBylyraBroadcast" + info.found_by_lyra_broadcast + " ,device.FoundByLyraService" + info.found_by_lyra_service + $" Busy:{device.Busy} ReceiveState:{device.ReceiveState} SendState:{device.SendState} ");
                            break;
                        }
                    }
                }
                // The menu list gets the same field updates and reordering, but no busy marking.
                bool isAdded2 = false;
                if (this.miDropFromMenuPageVm != null)
                {
                    var dropDeviceCollection = this.miDropFromMenuPageVm.DropDevices;
                    foreach (var device in dropDeviceCollection)
                    {
                        if (device.ID == info.id)
                        {
                            isAdded2 = true;
                            device.Name = info.name;
                            device.Icon = GetDeviceIcon(info);
                            device.Busy = info.busy_with_me;
                            device.ReceiveState = info.receive_state;
                            device.SendState = info.send_state;
                            device.FoundBylyraBroadcast = info.found_by_lyra_broadcast;
                            device.FoundByLyraService = info.found_by_lyra_service;
                            if (device.FoundByLyraService)
                            {
                                dropDeviceCollection.Remove(device);
                                dropDeviceCollection.Insert(0, device);
                            }
                            LogDebug($"-->MiDropUICLRWrapper.OnDeviceUpdated:miDropFromMenuPageVm.DropDevices device.id" + info.id + " ,device.Name:" + info.name + " ,device.Icon:" + GetDeviceIcon(info) + " ,device.FoundBylyraBroadcast" + info.found_by_lyra_broadcast + " ,device.FoundByLyraService" + info.found_by_lyra_service + $" Busy:{device.Busy} ReceiveState:{device.ReceiveState} SendState:{device.SendState} ");

                            break;
                        }
                    }
                }

                // The toast view model splits devices into MyDropDevices and OtherDropDevices,
                // which both have to be searched.
                bool isAdded3 = false;
                bool isAdded4 = false;
                if (_miDropToastPageVm != null)
                {
                    var myDropDevicesCollection = _miDropToastPageVm.MyDropDevices;
                    var otherDropDevicesCollection = _miDropToastPageVm.OtherDropDevices;
                    foreach (var device in myDropDevicesCollection)
                    {
                        if (device.ID == info.id)
                        {
                            isAdded3 = true;
                            device.Name = info.name;
                            device.Icon = GetDeviceIcon(info);
                            device.Busy = info.busy_with_me;
                            device.ReceiveState = info.receive_state;
                            device.SendState = info.send_state;
                            device.FoundBylyraBroadcast = info.found_by_lyra_broadcast;
                            device.FoundByLyraService = info.found_by_lyra_service;
                            if (info.found_by_lyra_service)
                            {
                                myDropDevicesCollection.Remove(device);
                                myDropDevicesCollection.Insert(0, device);
                            }
                            LogDebug($"-->MiDropUICLRWrapper.OnDeviceUpdated:miDropToastPageVm.MyDropDevices device.id" + info.id + " ,device.Name:" + info.name + " ,device.Icon:" + GetDeviceIcon(info) + " ,device.FoundBylyraBroadcast" + info.found_by_lyra_broadcast + " ,device.FoundByLyraService" + info.found_by_lyra_service + $" Busy:{device.Busy} ReceiveState:{device.ReceiveState} SendState:{device.SendState} ");

                            // A device still found by the service stays where it is after moving
                            // to the front. A device that lost that flag is removed and re-added
                            // through AddDevice, so the toast view model's Append runs again with
                            // the new flags. The other lists already hold the id, so AddDevice
                            // skips them.
                            if (info.found_by_lyra_service)
                                break;
                            else
                            {
                                _miDropToastPageVm.RemoveDataByID(info.id);
                                AddDevice(info);
                            }
                            break;
                        }
                    }
                    // A device in the other list that is now found by the service is re-added the
                    // same way. The break right after keeps the enumeration from continuing over
                    // the changed collection.
                    foreach (var device in otherDropDevicesCollection)
                    {
                        if (device.ID == info.id)
                        {
                            isAdded4 = true;
                            device.Name = info.name;
                            device.Icon = GetDeviceIcon(info);
                            device.Busy = info.busy_with_me;
                            device.ReceiveState = info.receive_state;
                            device.SendState = info.send_state;
                            device.FoundBylyraBroadcast = info.found_by_lyra_broadcast;
                            device.FoundByLyraService = info.found_by_lyra_service;
                            LogDebug($"-->MiDropUICLRWrapper.OnDeviceUpdated:miDropToastPageVm.OtherDropDevices device.id" + info.id + " ,device.Name:" + info.name + " ,device.Icon:" + GetDeviceIcon(info) + " ,device.FoundBylyraBroadcast" + info.found_by_lyra_broadcast + " ,device.FoundByLyraService" + info.found_by_lyra_service + $" Busy:{device.Busy} ReceiveState:{device.ReceiveState} SendState:{device.SendState} ");

                            if (info.found_by_lyra_service)
                            {
                                _miDropToastPageVm.RemoveDataByID(info.id);
                                AddDevice(info);
                            }
                            break;
                        }
                    }
                }
                // Only a device unknown to every list is added as new. A device found in any one
                // list is not added to the lists that lack it.
                if (isAdded == false && isAdded2 == false && isAdded3 == false && isAdded4 == false)
                    AddDevice(info);

                LogDebug("-->MiDropUICLRWrapper.OnDeviceUpdated:end");
            });
        }
        /// <summary>
        /// Signal strength changes are ignored.
        /// </summary>
        void MiDropUICLRWrapper.OnDeviceRssiChanged(UInt16 device_id, Int32 rssi)
        {
        }
        /// <summary>
        /// Chooses list or searching only from the control-center device count, without the
        /// hidden-device check that ShowDropPage makes. While the radio is off it does nothing, so
        /// WifiClosed stays.
        /// </summary>
        void SolleRa.MiDropUICLRWrapper.OnRefreshDeviceDiscoveryPage()
        {
            curUIDiapatcherQueue.TryEnqueue(() =>
            {

                if (!_isRadioOn)
                    return;
                if (miDropFromControlCenterPageVm.DropDevices.Count > 0)
                {
                    miDropFromControlCenterPageVm.DropPageStatus = MiDropFromControlCenterPageStatus.DeviceList;
                    miDropFromMenuPageVm.DropPageStatus = MiDropFromMenuPageStatus.DeviceList;
                    _miDropToastPageVm.DropPageStatus = MiDropToastPageStatus.DeviceList;

                }
                else
                {
                    miDropFromControlCenterPageVm.DropPageStatus = MiDropFromControlCenterPageStatus.DeviceSearching;
                    miDropFromMenuPageVm.DropPageStatus = MiDropFromMenuPageStatus.DeviceSearching;
                    _miDropToastPageVm.DropPageStatus = MiDropToastPageStatus.DeviceSearching;
                }
                LogDebug("MiDropUICLRWrapper.OnRefreshDeviceDiscoveryPage end");
            });
        }
        /// <summary>
        /// Stores the radio state even when there is no control-center view model. ShowDropPage
        /// then sets WifiClosed or recomputes list versus searching.
        /// </summary>
        void SolleRa.MiDropUICLRWrapper.OnHWRadioStateChanged(bool on)
        {
            curUIDiapatcherQueue.TryEnqueue(() =>
            {
                _isRadioOn = on;
                if (miDropFromControlCenterPageVm == null)
                    return;
                LogDebug("MiDropUICLRWrapper.OnHWRadioStateChanged begin");
                LogDebug($"MiDropUICLRWrapper.OnHWRadioStateChanged ShowDropPage,is_radio_on{_isRadioOn}");

                ShowDropPage();
                LogDebug("MiDropUICLRWrapper.OnHWRadioStateChanged end");
            });
        }
        /// <summary>
        /// Starts the exposure timer with the menu source label and opens the device-picker toast
        /// window in from-menu mode. ShowMiDropToastWindow queues its work once more at low
        /// priority.
        /// </summary>
        void MiDropUICLRWrapper.OnShowFromMenuWindow(string filename, uint filecount, bool folder, List<string> fileList)
        {
            curUIDiapatcherQueue.TryEnqueue(() =>
            {
                LogInfo("MiDropUICLRWrapper.OnShowFromMenuWindow begin");
                _clickTimer.Start();
                source = ResourcesHelper.Resources("RightButtonFromMenu/Text");
                ShowMiDropToastWindow(filename, fileList, filecount, folder, true);
                LogInfo("MiDropUICLRWrapper.OnShowFromMenuWindow end");
            });
        }
        /// <summary>
        /// Incoming transfer request. It uses the control-center device model when the sender is
        /// discovered and listed, and otherwise a fresh model built from deviceinfo. It then
        /// computes the type label, icon and file count and shows the accept/ignore toast.
        /// </summary>
        void SolleRa.MiDropUICLRWrapper.OnTaskArrived(TaskInfoWrapper info, BleDeviceInfoWrapper deviceinfo)
        {
            curUIDiapatcherQueue.TryEnqueue(
                async () =>
                {
                    LogInfo("[midrop] OnTaskArrived begin");
                    if (miDropFromControlCenterPageVm == null || !deviceinfo.discovered || miDropFromControlCenterPageVm.GetDropDeviceItemByID(info.device_id) == null)
                    {
                        item = BleDeviceToUIDevice(deviceinfo);

                    }
                    else
                    {
                        item = miDropFromControlCenterPageVm.GetDropDeviceItemByID(info.device_id);

                    }
                    // Undiscovered senders are remembered so OnTaskSucceeded, OnTaskStateChanged,
                    // OnTaskFailed and OnShowPopDialog can still find a device for this task.
                    if (!deviceinfo.discovered)
                    {
                        unDropTabItem = item;
                    }
                    files_type = fileSuffixhelper.GetFilesType(info);
                    // The handler is an async lambda passed as a void delegate, so an exception
                    // after this await does not return to TryEnqueue. The await also lets other
                    // queued callbacks run and overwrite item, iconPath or fileCount before the
                    // toast is built.
                    this.iconPath = await GetFileIcon(info, item);
                    this.iconUri = new Uri(iconPath);
                    fileCount = info.file_count;
                    // The full TaskInfoWrapper is passed here, which gives the Receive button the
                    // file count, nonce and channel it sends to HandleReceiveTask.
                    ShowPopUpTaskTipWindow(item, info, MiDropPopWndType.Height, NotifyContentType.SEND_REQUIRE_R);
                    LogDebug($"[midrop] OnTaskArrived task_id: {info.task_id}, device_id: {info.device_id}, icon_Path: {iconPath}, files_type: {files_type}, file_Count: {fileCount}");
                    LogInfo("[midrop] OnTaskArrived end");
                });

        }
        /// <summary>
        /// Builds one task model with the icon current at this moment and attaches it to the
        /// matching device in every list and, when relevant, to the send list. Only afterwards does
        /// it recompute the icon, so the new icon reaches tasks only when a later state change
        /// copies iconPath onto them.
        /// </summary>
        void SolleRa.MiDropUICLRWrapper.OnTaskCreated(TaskInfoWrapper info)
        {
            curUIDiapatcherQueue.TryEnqueue(
                async () =>
                {
                    LogInfo("[midrop] OnTaskCreated begin");
                    DropTaskModel task = CreateDropTask(info);

                    if (miDropFromMenuPageVm != null)
                    {
                        // ProcessDropDevices also sets item to the last matching device it
                        // attached the task to.
                        ProcessDropDevices(miDropFromMenuPageVm.DropDevices, info, task);
                    }
                    if (miDropFromControlCenterPageVm != null)
                    {
                        ProcessDropDevices(miDropFromControlCenterPageVm.DropDevices, info, task);
                    }
                    if (_miDropToastPageVm != null)
                    {
                        ProcessDropDevices(_miDropToastPageVm.MyDropDevices, info, task);
                        ProcessDropDevices(_miDropToastPageVm.OtherDropDevices, info, task);
                    }
                    ProcessSendListTask(info, task);
                    // If no list attached the task, item keeps its previous value. Only when it is
                    // null is the control-center lookup used, and that can still return null.
                    if (item == null)
                    {
                        item = miDropFromControlCenterPageVm.GetDropDeviceItemByID(info.device_id);
                    }
                    files_type = fileSuffixhelper.GetFilesType(info);
                    this.iconPath = await GetFileIcon(info, item);
                    this.iconUri = new Uri(iconPath);
                    fileCount = info.file_count;
                    LogDebug($"[midrop] OnTaskCreated task_id: {info.task_id}, device_id: {info.device_id}, icon_Path: {iconPath}, files_type: {files_type}, file_Count: {fileCount}");
                    LogInfo("[midrop] OnTaskCreated end");
                });
        }
        /// <summary>
        /// Finished transfer. For a send whose device has a send way, it reports duration and
        /// speed. A receive shows the "received" toast and re-enables the add-file button. In every
        /// case the task leaves the send list.
        /// </summary>
        void SolleRa.MiDropUICLRWrapper.OnTaskSucceeded(TaskInfoWrapper info)
        {
            curUIDiapatcherQueue.TryEnqueue(
            () =>
            {
                LogInfo("[midrop] OnTaskSucceeded begin");
                fileCount = info.file_count;
                if (miDropFromControlCenterPageVm == null)
                {
                    // With no control-center view model, the undiscovered-sender model from
                    // OnTaskArrived is used.
                    item = unDropTabItem;
                }
                else
                {
                    item = miDropFromControlCenterPageVm.GetDropDeviceItemByID(info.device_id);
                    if (!string.IsNullOrEmpty(item?.SendWay) && info.task_type == TaskTypeWrapper.kSend)
                    {
                        var task = item.GetTaskByID(info.task_id);
                        if (task != null)
                        {
                            // Speed is FileSize divided by elapsed seconds. FileSize was set in
                            // ProcessDropDevices as total bytes divided by 1024, so 10240 sent in
                            // 4 seconds gives 2560 per second.
                            TimeSpan duration = DateTime.Now - task.StartTime;
                            double timeTotal = duration.TotalSeconds;
                            double velocity = task.FileSize / timeTotal;
                            // A send started from the file context menu is reported with the menu
                            // source label. Any other send uses the control-center view model's
                            // Source.
                            if (item.SendWay == ResourcesHelper.Resources("FileRightButton/Text"))
                            {
                                OneTrack.OnDropEnd(item.SendWay, timeTotal, velocity, ResourcesHelper.Resources("RightButtonFromMenu/Text"));
                            }
                            else
                            {
                                OneTrack.OnDropEnd(item.SendWay, timeTotal, velocity, miDropFromControlCenterPageVm.Source);
                            }
                        }
                    }
                }
                if (info.task_type == TaskTypeWrapper.kReceive)
                {
                    ShowPopUpTaskTipWindow(item, info, MiDropPopWndType.Medium, NotifyContentType.RECEIVE_FILE_R);
                    if (miDropSendListPageVm != null)
                        miDropSendListPageVm.AddFileButtonEnable = true;
                }
                else
                {
                    ShowPopUpTaskTipWindow(item, info, MiDropPopWndType.Short, NotifyContentType.SENDED_FILE_S);
                }

                // Removes the task from the send list whatever its type.
                miDropSendListPageVm?.RemoveTaskByID(info.task_id);

                LogDebug($"[midrop] OnTaskSucceeded task_id: {info.task_id}, device_id: {info.device_id}, file_Count: {fileCount}");
                LogInfo("[midrop] OnTaskSucceeded end");
            });
        }
        /// <summary>
        /// This mirrors the engine's "receiving" flag onto the view models. `_isReceiving` is set alongside
        /// it and is read by OnDeviceUpdated.
        /// </summary>
        void MiDropUICLRWrapper.OnChangeTaskReceivingStatus(bool recv)
        {
            curUIDiapatcherQueue.TryEnqueue(
                () =>
                {
                    LogInfo("[midrop] OnChangeTaskReceivingStatus begin");
                    if (miDropFromControlCenterPageVm != null)
                    {
                        miDropFromControlCenterPageVm.IsReceiving = recv;
                        // Set only inside this null check, so it keeps its previous value while no
                        // control-center view model exists.
                        this._isReceiving = recv;
                    }
                    if (miDropSendListPageVm != null)
                    {
                        miDropSendListPageVm.IsReceiving = recv;
                    }
                    if (_miDropToastPageVm != null)
                    {
                        _miDropToastPageVm.IsReceiving = recv;
                    }
                    LogInfo("[midrop] OnChangeTaskReceivingStatus end");
                });

        }
        /// <summary>
        /// Public, and also called directly by other callbacks and by toast buttons. Each call
        /// queues its own work. It finds the task on the send list, or else on the device in the
        /// toast view model, then maps the engine state onto the device status, task status, task
        /// title and toast. End states remove the task and clear the device progress.
        /// </summary>
        public void OnTaskStateChanged(TaskStateWrapper state, TaskTypeWrapper type, UInt16 task_id, UInt32 device_id)
        {
            curUIDiapatcherQueue.TryEnqueue(
                () =>
                {
                    LogInfo($"[midrop] OnTaskStateChanged Begin state: {state}, type: {type}, task_id: {task_id}, device_id: {device_id}, icon_Path: {iconPath}");
                    // A minimal TaskInfoWrapper with only id and type. Toasts built from it carry
                    // no file count, nonce or channel.
                    TaskInfoWrapper taskInfo = new TaskInfoWrapper();
                    taskInfo.task_id = task_id;
                    taskInfo.task_type = type;
                    DropTaskModel task = null;
                    if (miDropSendListPageVm != null)
                    {
                        task = miDropSendListPageVm.GetTaskByID(task_id);
                    }
                    // The device is looked up in the toast view model, not the control-center one.
                    // When it is not found, the undiscovered-sender model is used, and when that
                    // is null too, nothing changes.
                    if (_miDropToastPageVm?.GetDropDeviceItemByID(device_id) != null)
                    {
                        item = _miDropToastPageVm.GetDropDeviceItemByID(device_id);
                        if (task == null)
                        {
                            task = item.GetTaskByID(task_id);
                        }
                    }
                    else
                    {
                        item = unDropTabItem;
                    }
                    if (item != null)
                    {
                        // Shows the receiving toast with Cancel and Hide buttons. Repeated
                        // kFileReceiving events find the same content still shown and skip
                        // rebuilding it.
                        if (state == TaskStateWrapper.kFileReceiving)
                        {
                            item.CurDeviceStatus = DropDeviceStatus.Connected;
                            if (task != null)
                            {
                                task.CurTaskStatus = TaskStatus.FileReceiving;
                            }
                            SetTaskListTaskTitle(TaskStatus.FileReceiving, task);
                            ShowPopUpTaskTipWindow(item, taskInfo, MiDropPopWndType.Height, NotifyContentType.RECEIVING_R);
                        }
                        else if (state == TaskStateWrapper.kWaitInQueue || state == TaskStateWrapper.kWaitReceive)
                        {
                            // The device is moved to Prepare only when its status is the enum's
                            // zero value, so a device already connected or waiting keeps its
                            // status.
                            if (item.CurDeviceStatus == 0)
                            {
                                item.CurDeviceStatus = DropDeviceStatus.Prepare;
                            }
                            if (task != null)
                            {
                                task.CurTaskStatus = TaskStatus.Prepare;
                            }
                            SetTaskListTaskTitle(TaskStatus.Prepare, task);
                        }
                        else if (state == TaskStateWrapper.kConnecting)
                        {
                            item.CurDeviceStatus = DropDeviceStatus.Connected;
                            if (task != null)
                            {
                                task.CurTaskStatus = TaskStatus.Connected;
                            }
                            SetTaskListTaskTitle(TaskStatus.Connected, task);
                            // Connecting closes the current toast, such as the accepted request.
                            ClosePopUpTaskTipWindow();
                        }
                        else if (state == TaskStateWrapper.kCreatingAP)
                        {
                            item.CurDeviceStatus = DropDeviceStatus.Waiting;
                            if (task != null)
                            {
                                task.CurTaskStatus = TaskStatus.Waiting;
                                task.FileIcon = this.iconPath;
                            }
                            SetTaskListTaskTitle(TaskStatus.Waiting, task);
                        }
                        else if (state == TaskStateWrapper.kDone)

                        {
                            if (type == TaskTypeWrapper.kSend)
                            {
                                item.CurDeviceStatus = DropDeviceStatus.SendSuccess;
                            }
                            else if (type == TaskTypeWrapper.kReceive)
                            {
                                item.CurDeviceStatus = DropDeviceStatus.ReceivedSuccess;
                            }
                            if (task != null)
                            {
                                task.CurTaskStatus = TaskStatus.Done;
                                task.FileIcon = this.iconPath;
                                SetTaskListTaskTitle(TaskStatus.Done, task);
                            }
                            item.RemoveTask(task_id);
                            item.ProcessTipText = null;
                            item.ProcessValue = 0;
                            RemoveTaskFromTaskList(task_id);
                        }
                        else if (state == TaskStateWrapper.kRejected)
                        {
                            // Only a sending device shows Rejected. A rejected receive leaves the
                            // device status as it was before the task is removed.
                            if (type == TaskTypeWrapper.kSend)
                            {
                                item.CurDeviceStatus = DropDeviceStatus.Rejected;
                            }
                            if (task != null)
                            {
                                task.CurTaskStatus = TaskStatus.Rejected;
                                task.FileIcon = this.iconPath;
                                SetTaskListTaskTitle(TaskStatus.Rejected, task);
                            }
                            item.RemoveTask(task_id);
                            item.ProcessTipText = null;
                            item.ProcessValue = 0;
                            RemoveTaskFromTaskList(task_id);
                        }
                        else if (state == TaskStateWrapper.kAborted)
                        {
                            item.CurDeviceStatus = DropDeviceStatus.Normal;
                            SetTaskListTaskTitle(TaskStatus.Normal, task);
                            item.RemoveTask(task_id);
                            item.ProcessTipText = null;
                            item.ProcessValue = 0;
                            RemoveTaskFromTaskList(task_id);
                        }
                        else if (state == TaskStateWrapper.kCancelled)
                        {
                            LogInfo($"[midrop] task state change to kCancelled,task id{task_id},device_hash_id{device_id}");
                            if (task == null)
                            {
                                if (type == TaskTypeWrapper.kSend)
                                {
                                    item.CurDeviceStatus = DropDeviceStatus.SendCanceled;
                                }
                            }
                            else
                            {
                                if (task.CurTaskStatus != TaskStatus.Prepare && type == TaskTypeWrapper.kReceive)
                                {
                                    item.CurDeviceStatus = DropDeviceStatus.SendCanceled;
                                }
                                task.CurTaskStatus = TaskStatus.Canceled;
                            }
                            SetTaskListTaskTitle(TaskStatus.Canceled, task);
                            // Task id 0 clears every task on the device instead of removing a
                            // single one.
                            if (task_id == 0)
                            {
                                item.ClearAllTask();
                            }
                            else
                            {
                                item.RemoveTask(task_id);
                            }
                            item.CurDeviceStatus = DropDeviceStatus.Normal;
                            item.ProcessTipText = null;
                            item.ProcessValue = 0;
                            RemoveTaskFromTaskList(task_id);
                            // A cancelled receive shows the "receive cancelled" toast and lets the
                            // user add files again.
                            if (type == TaskTypeWrapper.kReceive)
                            {
                                taskInfo.task_type = TaskTypeWrapper.kReceive;
                                ShowPopUpTaskTipWindow(item, taskInfo, MiDropPopWndType.Short, NotifyContentType.CANCELED_RECEIVE_R);
                                if (miDropSendListPageVm != null)
                                    miDropSendListPageVm.AddFileButtonEnable = true;

                            }
                        }
                        else if (state == TaskStateWrapper.kConnectDeviceCancelled)
                        {
                            LogInfo($"[midrop] task state change to kConnectDeviceCancelled,task id{task_id},device_hash_id{device_id}");
                            if (task == null)
                            {
                                item.CurDeviceStatus = DropDeviceStatus.ReceiveCanceled;
                            }
                            else
                            {

                                // A task still in Prepare keeps its status. Only a task past
                                // Prepare is marked cancelled and its device ReceiveCanceled.
                                if (task.CurTaskStatus != TaskStatus.Prepare)
                                {
                                    task.CurTaskStatus = TaskStatus.Canceled;
                                    item.CurDeviceStatus = DropDeviceStatus.ReceiveCanceled;
                                }

                            }
                            SetTaskListTaskTitle(TaskStatus.Canceled, task);
                            item.RemoveTask(task_id);
                            item.ProcessTipText = null;
                            item.ProcessValue = 0;
                            RemoveTaskFromTaskList(task_id);
                            if (type == TaskTypeWrapper.kSend)
                            {
                                ShowPopUpTaskTipWindow(item, taskInfo, MiDropPopWndType.Short, NotifyContentType.REJECT_FILE_S);
                            }
                            else if (type == TaskTypeWrapper.kReceive)
                            {
                                ShowPopUpTaskTipWindow(item, taskInfo, MiDropPopWndType.Short, NotifyContentType.CANCELED_SEND_R);
                                if (miDropSendListPageVm != null)
                                    miDropSendListPageVm.AddFileButtonEnable = true;
                            }

                        }
                        else if (state == TaskStateWrapper.kTimeout)
                        {
                            // Timeout resets the device, drops the task and shows the time-out
                            // toast for non-send tasks.
                            item.CurDeviceStatus = DropDeviceStatus.Normal;
                            item.RemoveTask(task_id);
                            item.ProcessTipText = null;
                            item.ProcessValue = 0;
                            RemoveTaskFromTaskList(task_id);
                            ShowPopUpTaskTipWindow(item, taskInfo, MiDropPopWndType.Short, NotifyContentType.TIME_OUT);

                        }
                        else if (state == TaskStateWrapper.kFailed)
                        {
                            if (type == TaskTypeWrapper.kSend)
                            {
                                item.CurDeviceStatus = DropDeviceStatus.SendFailed;
                            }
                            else if (type == TaskTypeWrapper.kReceive)
                            {
                                item.CurDeviceStatus = DropDeviceStatus.ReceivedFailed;
                            }
                            if (task != null)
                            {
                                task.CurTaskStatus = TaskStatus.Failed;
                                task.FileIcon = this.iconPath;
                            }
                            SetTaskListTaskTitle(TaskStatus.Failed, task);
                        }
                        else if (state == TaskStateWrapper.kFileSending && task != null)
                        {
                            if (task.CurTaskStatus != TaskStatus.Prepare)
                            {
                                task.CurTaskStatus = TaskStatus.FileSending;
                            }
                            task.FileIcon = this.iconPath;
                            SetTaskListTaskTitle(TaskStatus.FileSending, task);
                        }
                    }
                    LogInfo($"[midrop] OnTaskStateChanged End state: {state}, type: {type}, taskCurTaskStatus:{task?.CurTaskStatus},itemCurDeviceStatus:{item?.CurDeviceStatus}");

                });
        }
        /// <summary>
        /// A device whose unstarted tasks were dropped by the engine. Each of its tasks is aborted,
        /// then a Bluetooth error toast is shown, using a new model when the device is not listed.
        /// </summary>
        void MiDropUICLRWrapper.OnNotStartedTaskRemoved(BleDeviceInfoWrapper device_info)
        {

            curUIDiapatcherQueue.TryEnqueue(
            () =>
            {
                if (miDropFromControlCenterPageVm == null)
                    return;
                LogInfo("[midrop] OnNotStartedTaskRemoved begin");
                DropDeviceModels deviceItem = miDropFromControlCenterPageVm.GetDropDeviceItemByID(device_info.id);
                if (deviceItem != null)
                    foreach (var task in deviceItem.DropTasks)
                    {
                        // OnTaskStateChanged only queues its work, so the removals run after this
                        // loop has finished enumerating DropTasks.
                        OnTaskStateChanged(TaskStateWrapper.kAborted, (task.CurrentTaskType == CurrentTaskType.kSend) ? TaskTypeWrapper.kSend : TaskTypeWrapper.kReceive, (UInt16)task.TaskId, device_info.id);
                    }
                else
                {
                    LogInfo($"[midrop] OnNotStartedTaskRemoved add not exist device,id is {device_info.id}");
                    deviceItem = BleDeviceToUIDevice(device_info);
                }
                // This is a fresh TaskInfoWrapper of no task type (kNone, not the default kSend), so
                // the toast is shown.
                TaskInfoWrapper taskInfo = new TaskInfoWrapper { task_type = TaskTypeWrapper.kNone };
                ShowPopUpTaskTipWindow(deviceItem, taskInfo, MiDropPopWndType.Height, NotifyContentType.BLE_ERROR);
                LogInfo("[midrop] OnNotStartedTaskRemoved end");
            });


        }
        /// <summary>
        /// Maps the engine error to a toast content type, marks the device and task failed or busy,
        /// stores the failure text on the task, removes it, and shows the toast. Channel-occupied
        /// errors get the tall toast with the close and settings buttons.
        /// </summary>
        void MiDropUICLRWrapper.OnTaskFailed(UInt32 device_id, UInt16 task_id, Boolean receive, MiDropErrorWrapper error)
        {
            curUIDiapatcherQueue.TryEnqueue(
            () =>
            {
                NotifyContentType contentType;
                MiDropPopWndType type = MiDropPopWndType.Short;
                switch (error)
                {
                    case MiDropErrorWrapper.kDiskFull:
                        // A full disk is reported with the disk-full content, R for receive
                        // and S for send.
                        contentType = receive ? NotifyContentType.DISI_FULL_R : NotifyContentType.DISK_FULL_S;
                        break;
                    case MiDropErrorWrapper.kFileOpenFailed:
                        contentType = NotifyContentType.OPEN_FILE_ERROR;
                        break;
                    case MiDropErrorWrapper.kFileDeleted:
                        contentType = receive ? NotifyContentType.FILE_CHANGED_R : NotifyContentType.FILE_CHANGED_S;
                        break;
                    case MiDropErrorWrapper.kCreateApFailed:
                    case MiDropErrorWrapper.kConnectApFailed:
                    case MiDropErrorWrapper.kNetError:
                        contentType = NotifyContentType.NETWORK_ERROR;
                        break;                 
                    case MiDropErrorWrapper.kChannelOccupied:
                    case MiDropErrorWrapper.kChannelOccupiedByProject:
                        contentType = NotifyContentType.CHANNEL_OCCUPIED;
                        break;
                    case MiDropErrorWrapper.kConnectDeviceWlanError:
                        contentType = NotifyContentType.CONNECT_DEVICE_WLAN_ERROR;
                        break;
                    case MiDropErrorWrapper.kFileNameTooLong:
                        contentType = NotifyContentType.FILE_NAME_TOO_LONG;
                        break;
                    case MiDropErrorWrapper.kOtherBusinessBusy:
                        contentType = NotifyContentType.OTHER_BUSINESS_BUSY;
                        break;
                    case MiDropErrorWrapper.kConnectDeviceBusy:
                        contentType = NotifyContentType.CONNECTDEVICE_BUSY;
                        break;
                    // Errors not listed above fall back to the transfer-break content, which
                    // formats the network-error text with the device name.
                    default:
                        contentType = NotifyContentType.LYRA_WIFI_TRANS_BREAK;
                        break;
                }
                LogDebug($"[midrop] OnTaskFailed task_id:{task_id},deviceid:{device_id},receive:{receive} error{error}");

                LogInfo("[midrop] OnTaskFailed begin");
                DropTaskModel task = null;
                task = miDropSendListPageVm?.GetTaskByID(task_id);


                // Falls back to the undiscovered-sender model when the view model is null or the
                // id is not listed.
                item = miDropFromControlCenterPageVm?.GetDropDeviceItemByID(device_id) ?? unDropTabItem;
                if (task == null && item != null)
                {
                    task = item.GetTaskByID(task_id);
                }
                TaskInfoWrapper taskInfo = new();
                taskInfo.task_id = task_id;
                taskInfo.task_type = (receive) ? TaskTypeWrapper.kReceive : TaskTypeWrapper.kSend;
                if (item != null)
                {
                    if (taskInfo.task_type == TaskTypeWrapper.kSend)
                    {
                        item.CurDeviceStatus = DropDeviceStatus.SendFailed;
                    }
                    else if (taskInfo.task_type == TaskTypeWrapper.kReceive)
                    {
                        item.CurDeviceStatus = DropDeviceStatus.ReceivedFailed;
                    }
                    // Busy errors override the failed status set just above with DeviceBussy.
                    if (contentType == NotifyContentType.OTHER_BUSINESS_BUSY || contentType == NotifyContentType.CONNECTDEVICE_BUSY)
                    {
                        item.CurDeviceStatus = DropDeviceStatus.DeviceBussy;
                    }
                    if (task != null)
                    {
                        if (contentType == NotifyContentType.OTHER_BUSINESS_BUSY)
                        {
                            SetTaskListTaskTitle(TaskStatus.OtherDeviceBussy, task);
                        }
                        else if (contentType == NotifyContentType.CONNECTDEVICE_BUSY)
                        {
                            SetTaskListTaskTitle(TaskStatus.ConnectDeviceBusy, task);
                        }
                        else
                        {
                            SetTaskListTaskTitle(TaskStatus.Failed, task);
                        }
                        task.CurTaskStatus = TaskStatus.Failed;
                        // Built with a non-null device, since NotifyContentTypeConvertText reads
                        // device.Name for several content types.
                        task.TaskFailDescription = NotifyContentTypeConvertText(contentType, item, taskInfo);
                        item.RemoveTask(task_id);
                    }
                }
                if (contentType == NotifyContentType.CHANNEL_OCCUPIED)
                {
                    type = MiDropPopWndType.Height;
                }
                ShowPopUpTaskTipWindow(item, taskInfo, type, contentType);
                {
                    RemoveTaskFromTaskList(task_id);
                }
                LogInfo("[midrop] OnTaskFailed end");

            });
        }
        /// <summary>
        /// Runs on the engine's thread. A zero total returns at once, because the ratio and the
        /// integer percentage both divide by it.
        /// </summary>
        void SolleRa.MiDropUICLRWrapper.OnUpdateProgress(UInt32 device_id, UInt16 task_id, UInt64 current_progress, UInt64 total_progress, UInt32 remained_seconds)        {        
            if (total_progress == 0)
            {
                LogDebug($"[midrop] OnUpdateProgress get total_progress is zero");
                return;
            }
            // The try/catch covers only the text and percentage work on the pool thread. An
            // exception inside the queued UI lambda is not caught here.
            Task.Run(() =>
            {
                try
                {
                    string text = fileSuffixhelper.BuildProgressSize(current_progress, total_progress);
                    int iValue = 0;
                    // Example: 512 of 2048 bytes gives a ratio of 0.25 and iValue 25.
                    double progressRatio = (double)current_progress / total_progress;
                    iValue = (int)(100 * progressRatio);
                    curUIDiapatcherQueue.TryEnqueue(() =>
                    {

                        LogInfo($"[midrop] OnUpdateProgress start by device_id:{device_id} task_id:{task_id} current_progress:{current_progress} total_progress:{total_progress}");

                        if (miDropFromControlCenterPageVm != null)
                        {
                            // Control-center devices get progress on both the task model and the
                            // device. The toast lists update only the device.
                            foreach (var item in miDropFromControlCenterPageVm.DropDevices)
                            {
                                if (item.ID == device_id)
                                {
                                    DropTaskModel model = item.GetTaskByID(task_id);
                                    if (model != null)
                                    {
                                        model.ProgressTipText = text;
                                        model.ProgressValue = iValue;
                                    }
                                    else
                                    {
                                        LogError($"[midrop] OnUpdateProgress can not find task taskid:{task_id},device_id:{device_id}");
                                    }
                                    item.ProcessTipText = text;
                                    item.ProcessValue = iValue;
                                }
                            }
                        }
                        if (_miDropToastPageVm != null)
                        {
                            foreach (var item in _miDropToastPageVm.MyDropDevices)
                            {
                                if (item.ID == device_id)
                                {
                                    item.ProcessTipText = text;
                                    item.ProcessValue = iValue;
                                }
                            }
                            foreach (var item in _miDropToastPageVm.OtherDropDevices)
                            {
                                if (item.ID == device_id)
                                {
                                    item.ProcessTipText = text;
                                    item.ProcessValue = iValue;
                                }
                            }
                        }

                        // The toast shows numbers only while it is the receiving toast. The unit
                        // comes from the total size: 5242880 bytes falls between 1024² and 1024³,
                        // so it shows MB, and a current value of 2621440 becomes 2.5 of 5 MB.
                        if (_toastModel != null && curPopWndContent == NotifyContentType.RECEIVING_R)
                        {
                            string unit = "MB";
                            double curValue = 0.0;
                            double totlaValue = 0.0;
                            if (total_progress < 1024)
                            {
                                unit = "B";
                                curValue = current_progress;
                                totlaValue = total_progress;
                            }
                            else if (total_progress < 1024 * 1024)
                            {
                                unit = "KB";
                                curValue = current_progress / 1024.0;
                                totlaValue = total_progress / 1024.0;
                            }
                            else if (total_progress < 1024 * 1024 * 1024)
                            {
                                unit = "MB";
                                curValue = current_progress / 1024.0 / 1024.0;
                                totlaValue = total_progress / 1024.0 / 1024.0;
                            }
                            else
                            {
                                unit = "GB";
                                curValue = current_progress / 1024.0 / 1024.0 / 1024.0;
                                totlaValue = total_progress / 1024.0 / 1024.0 / 1024.0;
                            }
                            _uiService.UpdatePropertyValue(_toastModel, "ProgressContentPrefix", "");
                            _uiService.UpdatePropertyValue(_toastModel, "ProgressCurValue", Math.Round(curValue, 2));
                            _uiService.UpdatePropertyValue(_toastModel, "ProgressTotalValue", Math.Round(totlaValue, 2));
                            _uiService.UpdatePropertyValue(_toastModel, "ProgressUnit", unit);

                            // Integer percentage: 2621440 × 100 / 5242880 = 50.
                            UInt64 progressValue = current_progress * 100 / total_progress;
                            _uiService.UpdatePropertyValue(_toastModel, "ProgressBarValue", progressValue);
                        }

                        LogInfo("[midrop] OnUpdateProgress end");

                    });
                }
                catch (Exception ex)
                {
                    LogError("[midrop] OnUpdateProgress catch error:" + ex.Message + " " + ex.StackTrace);
                }
            });
        }
        /// <summary>
        /// Stores the real file count for the device's matching tasks, refreshes their icon, and
        /// rebuilds their title so the count in it matches. If the device cannot be found, it only
        /// logs a warning.
        /// </summary>
        void MiDropUICLRWrapper.OnUpdateTaskInfo(UInt32 device_id, UInt16 task_id, UInt32 file_count, string file_path)
        {
            curUIDiapatcherQueue.TryEnqueue(
                () =>
                {
                    LogInfo("[midrop] OnUpdateTaskInfo begin");
                    if (miDropFromControlCenterPageVm == null)
                    {
                        item = unDropTabItem;
                    }
                    else
                    {
                        item = miDropFromControlCenterPageVm.GetDropDeviceItemByID(device_id);
                    }
                    if (item == null)
                    {
                        LogWaring($"[midrop] OnUpdateTaskInfo can not find device device_id:{device_id},task_id:{task_id},filecount:{file_count}");
                        return;
                    }
                    else
                    {
                        LogInfo($"[midrop] OnUpdateTaskInfo device_id:{device_id},task_id:{task_id},filecount:{file_count}");
                        // The shared fileCount is updated before the task loop, so later toast
                        // text uses this count even if no task matched.
                        fileCount = file_count;
                        foreach (var task in item.DropTasks)
                        {
                            if (task.TaskId == task_id)
                            {
                                task.FileCount = file_count;
                                task.FileIcon = iconPath;
                                SetTaskListTaskTitle(task.CurTaskStatus, task);
                            }
                        }
                    }
                    LogInfo("[midrop] OnUpdateTaskInfo end");
                });
        }
        /// <summary>
        /// Only for the menu view model: a device that lacks this task gets a new task model, whose
        /// icon comes from the file path (an empty path means a folder). The engine state is then
        /// replayed through OnTaskStateChanged, which finds the device through the toast view
        /// model.
        /// </summary>
        void MiDropUICLRWrapper.OnUpdateCurTaskToBoundDevice(TaskInfoWrapper info, TaskStateWrapper state)
        {
            curUIDiapatcherQueue.TryEnqueue(() =>
            {
                LogInfo($"[midrop] OnUpdateCurTaskToBoundDevice device_id:{info.device_id},task_id:{info.task_id},state:{state}");

                if (miDropFromMenuPageVm != null)
                {
                    DropDeviceModels deviceItem = miDropFromMenuPageVm.GetDropDeviceItemByID(info.device_id);
                    if (deviceItem == null)
                    {
                        return;
                    }
                    if (deviceItem.GetTaskByID(info.task_id) == null)
                    {
                        // The initial unknown icon is overwritten by either branch below.
                        string fileIcon = "ms-appx:///ContinuityAppControlCenter/Assets/midrop/drop_unknown.svg";
                        if (string.IsNullOrEmpty(info.file_path))
                        {
                            fileIcon = "ms-appx:///ContinuityAppControlCenter/Assets/midrop/drop_folder.svg";
                        }
                        else
                        {
                            fileIcon = fileSuffixhelper.GetDropFileFromatFromFile(info.file_path);
                        }
                        DropTaskModel task = new DropTaskModel(info.device_name, fileIcon, info.task_id, info.file_count, info.device_id, info.file_path);
                        task.CurrentTaskType = (info.task_type == TaskTypeWrapper.kSend) ? CurrentTaskType.kSend : CurrentTaskType.kReceive;
                        deviceItem.AppendTask(task);
                        OnTaskStateChanged(state, info.task_type, info.task_id, info.device_id);
                    }
                }
                LogInfo("[midrop] OnUpdateCurTaskToBoundDevice end");

            });
        }
        /// <summary>
        /// This marshals onto the dispatcher, because closing a WinUI window off the UI
        /// thread would throw.
        /// </summary>
        void MiDropUICLRWrapper.OnHideAllTips()
        {
            // OnShowPopDialog's Closed handler sets the field back to null after this Close.
            curUIDiapatcherQueue.TryEnqueue(() =>
            {
                if (_curDropTopMPWindow != null)
                    _curDropTopMPWindow.Close();
            });
        }
        /// <summary>
        /// Shows at most one top-most dialog at a time by closing the previous one first. The
        /// file-missing and busy cases become toasts and return without opening a window.
        /// MiracastSet, and every other dialog type under the CancelTask default, opens a top-most
        /// window.
        /// </summary>
        void MiDropUICLRWrapper.OnShowPopDialog(DialogTypeWrapper type, UInt32 device_id)
        {
            curUIDiapatcherQueue.TryEnqueue(
                () =>
                {
                    if (_curDropTopMPWindow != null)
                    {
                        _curDropTopMPWindow.Close();
                    }
                    MiDropPopDialogType miDropPopDialogType = MiDropPopDialogType.CancelTask;
                    switch (type)
                    {
                        case DialogTypeWrapper.MiracastSet:
                            miDropPopDialogType = MiDropPopDialogType.MiracastSet;
                            break;
                        case DialogTypeWrapper.FilePathNotExist:
                            // The file-missing case looks the device up in the toast view model,
                            // while the busy case below uses the control-center view model.
                            if (_miDropToastPageVm == null)
                            {
                                item = unDropTabItem;
                            }
                            else
                            {
                                item = _miDropToastPageVm.GetDropDeviceItemByID(device_id);
                            }
                            if (item != null)
                            {
                                item.CurDeviceStatus = DropDeviceStatus.Normal;
                            }
                            // A type of kNone and task id 0 keep the toast past the send check in
                            // ShowPopUpTaskTipWindow. If CancelPopUpTaskTipWindow later uses this
                            // id, 0 means "all tasks".
                            TaskInfoWrapper taskInfo = new TaskInfoWrapper { task_type = TaskTypeWrapper.kNone };
                            taskInfo.task_id = 0;
                            ShowPopUpTaskTipWindow(item, taskInfo, MiDropPopWndType.Short, NotifyContentType.FILE_NOT_EXIST);
                            return;
                        case DialogTypeWrapper.OtherBusinessBusy:
                            if (miDropFromControlCenterPageVm == null)
                            {
                                item = unDropTabItem;
                            }
                            else
                            {
                                item = miDropFromControlCenterPageVm.GetDropDeviceItemByID(device_id);
                            }
                            if (item != null)
                            {
                                item.CurDeviceStatus = DropDeviceStatus.Normal;
                            }
                            TaskInfoWrapper taskInfo2 = new TaskInfoWrapper { task_type = TaskTypeWrapper.kNone };
                            taskInfo2.task_id = 0;
                            ShowPopUpTaskTipWindow(item, taskInfo2, MiDropPopWndType.Short, NotifyContentType.OTHER_BUSINESS_BUSY);
                            return;
                    }
                    _curDropTopMPWindow = new MiDropTopMostPopWindow(miDropPopDialogType, device_id);

                    if (_curDropTopMPWindow == null)
                        return;

                    _curDropTopMPWindow.Activate();
                    // Clearing the field on close lets the next dialog or CloseTopMostWindow skip
                    // a window that is already closed.
                    _curDropTopMPWindow.Closed += (object s, WindowEventArgs e) =>
                    {
                        _curDropTopMPWindow = null;
                    };
                });
        }
        /// <summary>
        /// Stores the status and pushes it to the view model when one exists. The next ShowDropPage
        /// overwrites the stored value.
        /// </summary>
        public void SetCurFromMenuDropPage(MiDropFromMenuPageStatus state)
        {
            _curDropFromMenuPageStatus = state;
            if (miDropFromMenuPageVm != null)
            {
                miDropFromMenuPageVm.DropPageStatus = _curDropFromMenuPageStatus;
            }
        }
        public void SetCurFromControlCenterDropPage(MiDropFromControlCenterPageStatus state)
        {
            _curDropFromControlCenterPageStatus = state;
            if (miDropFromControlCenterPageVm != null)
            {
                miDropFromControlCenterPageVm.DropPageStatus = _curDropFromControlCenterPageStatus;
            }
        }
        public void SetCurToastPage(MiDropToastPageStatus state)

        {
            _curDropToastPageStatus = state;
            if (_miDropToastPageVm != null)
            {
                _miDropToastPageVm.DropPageStatus = _curDropToastPageStatus;
            }
        }
        /// <summary>
        /// Recomputes the three page statuses from one rule and pushes them to each view model.
        /// Radio off gives WifiClosed. Radio on gives searching when the control-center list is
        /// empty or every device in it is collapsed, and the device list otherwise. For example,
        /// two listed but hidden devices give searching.
        /// </summary>
        public void ShowDropPage()
        {
           
            LogHelper.Debug("MiDropUIService", $"ShowDropPage->_isRadioOn:{_isRadioOn}");
            _curDropFromMenuPageStatus = MiDropFromMenuPageStatus.WifiClosed;
            _curDropFromControlCenterPageStatus = MiDropFromControlCenterPageStatus.WifiClosed;
            _curDropToastPageStatus = MiDropToastPageStatus.WifiClosed;
            if (_isRadioOn)
            {
                if (miDropFromControlCenterPageVm.DropDevices.Count == 0 ||
                  miDropFromControlCenterPageVm.DropDevices.All((DropDeviceModels device) => (device.IsShowDeviceVisibility == Visibility.Collapsed)))
                {
                    _curDropFromControlCenterPageStatus = MiDropFromControlCenterPageStatus.DeviceSearching;
                    _curDropFromMenuPageStatus = MiDropFromMenuPageStatus.DeviceSearching;
                    _curDropToastPageStatus = MiDropToastPageStatus.DeviceSearching;
                }
                else
                {
                    _curDropFromControlCenterPageStatus = MiDropFromControlCenterPageStatus.DeviceList;
                    _curDropFromMenuPageStatus = MiDropFromMenuPageStatus.DeviceList;
                    _curDropToastPageStatus = MiDropToastPageStatus.DeviceList;
                }
            }

            if (miDropFromControlCenterPageVm != null)
            {
                miDropFromControlCenterPageVm.DropPageStatus = _curDropFromControlCenterPageStatus;
            }
            if (miDropFromMenuPageVm != null)
            {
                miDropFromMenuPageVm.DropPageStatus = _curDropFromMenuPageStatus;
            }
            if (_miDropToastPageVm != null)
            {
                _miDropToastPageVm.DropPageStatus = _curDropToastPageStatus;
            }
        }
        /// <summary>
        /// Updates the add-file button only for the device shown on the send-list page, and only
        /// while this PC is not receiving. It is disabled when the device is not busy with this PC
        /// and either its receive or its send side is idle, and enabled otherwise.
        /// </summary>
        public void UpdateDropListButtonState(UInt32 deviceid,  bool busy_with_me, bool recv_state, bool send_stae)
        {
            if (miDropSendListPageVm == null)
            {
                return;
            }
            if (miDropFromControlCenterPageVm.IsReceiving)
                return;
            if (miDropSendListPageVm?.CurDevice?.ID != deviceid)
            {
                return;
            }
            if (!busy_with_me && (recv_state || send_stae))
            {
                miDropSendListPageVm.AddFileButtonEnable = false;
            }
            else
            {
                miDropSendListPageVm.AddFileButtonEnable = true;
            }
        }  
        /// <summary>
        /// Builds one model from the engine info and passes that instance to the Append of each
        /// view model that lacks the id. The toast view model checks both of its lists. Page status
        /// is recomputed only after a control-center add.
        /// </summary>
        public void AddDevice(BleDeviceInfoWrapper info)
        {
            DropDeviceModels item = DeviceTypeToUIType(info);
            if (miDropFromControlCenterPageVm != null)
            {
                if (!miDropFromControlCenterPageVm.DropDevices.Any(d => d.ID == info.id))
                {
                    LogDebug($"-->MiDropUICLRWrapper miDropFromControlCenterPageVm.AddDevice  deviceid:{info.id}, devicename:{info.name}, devicetype:{info.device_type} FoundBylyraBroadcast:{info.found_by_lyra_broadcast}, FoundByLyraService:{info.found_by_lyra_service}");
                    miDropFromControlCenterPageVm.Append(item);
                    ShowDropPage();
                }
            }
            if (miDropFromMenuPageVm != null)
            {
                if (!miDropFromMenuPageVm.DropDevices.Any(d => d.ID == info.id))
                {
                    LogDebug($"-->MiDropUICLRWrapper miDropFromMenuPageVm.AddDevice  deviceid:{info.id}, devicename:{info.name}, devicetype:{info.device_type} FoundBylyraBroadcast:{info.found_by_lyra_broadcast}, FoundByLyraService:{info.found_by_lyra_service}");

                    miDropFromMenuPageVm.Append(item);
                }
            }
            if (_miDropToastPageVm != null)
            {
                if (!_miDropToastPageVm.MyDropDevices.Any(d => d.ID == info.id) && !_miDropToastPageVm.OtherDropDevices.Any(d => d.ID == info.id))
                {
                    LogDebug($"-->MiDropUICLRWrapper _miDropToastPageVm.AddDevice  deviceid:{info.id}, devicename:{info.name}, devicetype:{info.device_type} FoundBylyraBroadcast:{info.found_by_lyra_broadcast}, FoundByLyraService:{info.found_by_lyra_service}");
                    _miDropToastPageVm.Append(item);
                }
            }
        }
        /// <summary>
        /// Builds the toast body text for a content type. Types without a case give an empty
        /// string, and RECEIVING_R gives null because the progress area fills the body. Callers
        /// pass a non-null device: ShowPopUpTaskTipWindow returns on a null item, and OnTaskFailed
        /// calls this inside its item check.
        /// </summary>
        private string NotifyContentTypeConvertText(NotifyContentType type, DropDeviceModels device, TaskInfoWrapper taskInfo)
        {
            string text = "";
            switch (type)
            {
                case NotifyContentType.TASK_CREATED_S:
                    text = ResourcesHelper.Resources("TaskCreate/Text");
                    break;
                case NotifyContentType.SENDED_FILE_S:
                    // Above kMaxDisplayCounts a fixed message replaces the count. For example, 250
                    // files give the fixed text, while 3 files give the "sent" text with 3 and the
                    // file-count suffix.
                    if (fileCount > kMaxDisplayCounts)
                    {
                        text = ResourcesHelper.Resources("AleadyDirectedTo/Text") + device.Name + ResourcesHelper.Resources("Send200File/Text");
                    }
                    else
                    {
                        text = ResourcesHelper.Resources("AleadyDirectedTo/Text") + device.Name + ResourcesHelper.Resources("Send/Text") + fileCount.ToString() + ResourcesHelper.Resources("FileCount/Text");
                    }
                    break;
                case NotifyContentType.REJECT_FILE_S:
                    text = ResourcesHelper.Resources("RejectFile/Text");
                    break;
                case NotifyContentType.FILE_CHANGED_S:
                    text = ResourcesHelper.Resources("FileChanged/Text");
                    break;
                case NotifyContentType.CANCELED_SEND_S:
                    text = ResourcesHelper.Resources("CanceledSend/Text");
                    break;
                case NotifyContentType.DISK_FULL_S:
                    text = ResourcesHelper.Resources("PeerDiskFull/Text");
                    break;
                case NotifyContentType.RECEIVE_FILE_R:
                    // The two listed type labels take the zhang/Text counter word, and every other
                    // type takes ge/Text.
                    if (files_type == "照片" || files_type == "动态照片")
                    {
                        text = fileCount.ToString() + ResourcesHelper.Resources("zhang/Text") + files_type + " | 来自" + device.Name;
                    }
                    else
                    {
                        text = fileCount.ToString() + ResourcesHelper.Resources("ge/Text") + files_type + " | 来自" + device.Name;
                    }
                    break;
                case NotifyContentType.CANCELED_RECEIVE_R:
                    text = ResourcesHelper.Resources("CanceledReceive/Text");
                    break;
                case NotifyContentType.CANCELED_SEND_R:
                    if (files_type == "照片" || files_type == "动态照片")
                    {
                        text = fileCount.ToString() + ResourcesHelper.Resources("zhang/Text") + files_type + " | 来自" + device.Name;
                    }
                    else
                    {
                        text = fileCount.ToString() + ResourcesHelper.Resources("ge/Text") + files_type + " | 来自" + device.Name;
                    }
                    break;
                case NotifyContentType.DISI_FULL_R:
                    text = ResourcesHelper.Resources("DiskFull/Text");
                    break;
                case NotifyContentType.SEND_REQUIRE_R:
                    // Only devices found by broadcast get a second line with the total size from
                    // GetFileSize.
                    if (device.FoundBylyraBroadcast)
                    {
                        text = "来自" + device.Name + "\n" + GetFileSize(taskInfo);
                    }
                    else
                    {
                        text = "来自" + device.Name;
                    }
                    break;
                case NotifyContentType.RECEIVING_R:
                    text = null;
                    break;
                case NotifyContentType.CONNECTION_CREATING:
                    text = ResourcesHelper.Resources("ConnectionCreating/Text");
                    break;
                case NotifyContentType.TRANSFER_ERROR:
                    text = ResourcesHelper.Resources("TransferError/Text");
                    break;
                case NotifyContentType.NETWORK_ERROR:
                    text = ResourcesHelper.Resources("NetworkError/Text");
                    break;
                case NotifyContentType.TIME_OUT:
                    text = ResourcesHelper.Resources("TimeOut/Text");
                    break;
                case NotifyContentType.OPEN_FILE_ERROR:
                    text = ResourcesHelper.Resources("OpenFileError/Text");
                    break;
                case NotifyContentType.BLE_ERROR:
                    text = ResourcesHelper.Resources("BleError/Text");
                    break;
                case NotifyContentType.CHANNEL_OCCUPIED:
                    text = ResourcesHelper.Resources("ChannelOccupied/Text");
                    break;
                case NotifyContentType.FILE_NAME_TOO_LONG:
                    text = ResourcesHelper.Resources("FileNameTooLong/Text");
                    break;
                case NotifyContentType.FILE_NOT_EXIST:
                    text = ResourcesHelper.Resources("FileNotExit/Text");
                    break;
                case NotifyContentType.OTHER_BUSINESS_BUSY:
                case NotifyContentType.CONNECTDEVICE_BUSY:
                    text = ResourcesHelper.Resources("OtherBusinessBusyDescription/Text");
                    break;
                case NotifyContentType.DEVICE_OFFLINE:
                    text = ResourcesHelper.Resources("DeviceOffline/Text");
                    break;
                case NotifyContentType.FILE_PATH_NOT_EXIT:
                    text = ResourcesHelper.Resources("FilePathNotExist/Text");
                    break;
                case NotifyContentType.CONNECT_DEVICE_WLAN_ERROR:
                    text = string.Format(ResourcesHelper.Resources("ConnectDeviceWlanError/Text"), device.Name);
                    break;
                case NotifyContentType.LYRA_WIFI_TRANS_BREAK:
                    text = string.Format(ResourcesHelper.Resources("NetworkError/Text"), device.Name);
                    break;
            }
            return text;
        }
        /// <summary>
        /// Builds a task-side device model from engine info without computing BusyWithNoMe, unlike
        /// DeviceTypeToUIType.
        /// </summary>
        private DropDeviceModels BleDeviceToUIDevice(BleDeviceInfoWrapper info)
        {
            DropDeviceType type = DeviceTypeToUITypeForDroptask(info.device_type);
            return new DropDeviceModels(info.id, type, info.name, info.rssi, info.found_by_lyra_service, info.found_by_lyra_broadcast, info.busy_with_me, info.receive_state, info.send_state);
        }
        /// <summary>
        /// Device types not listed map to kPhone.
        /// </summary>
        private DropDeviceType DeviceTypeToUITypeForDroptask(DeviceTypeWrapper devicetype)
        {
            DropDeviceType type=DropDeviceType.kPhone;
            switch(devicetype)
            {
                case DeviceTypeWrapper.PC:
                    type = DropDeviceType.kPC; break;
                case DeviceTypeWrapper.Pad:
                    type = DropDeviceType.kPad; break;
                case DeviceTypeWrapper.Phone:
                    type = DropDeviceType.kPhone; break;
                case DeviceTypeWrapper.ApplePhone:
                    type = DropDeviceType.kApplePhone; break;
                case DeviceTypeWrapper.ApplePad:
                    type = DropDeviceType.kApplePad; break;
                case DeviceTypeWrapper.ApplePC:
                    type = DropDeviceType.kApplePC; break;
            }
            return type;
        }
        /// <summary>
        /// Same type mapping as above, plus the busy rule: busy with this PC, or neither side idle.
        /// For example, receiving while send is idle gives BusyWithNoMe false.
        /// </summary>
        private DropDeviceModels DeviceTypeToUIType(BleDeviceInfoWrapper info)
        {
            DropDeviceType type = DropDeviceType.kPhone;
            switch (info.device_type)
            {
                case DeviceTypeWrapper.PC:
                    type = DropDeviceType.kPC; break;
                case DeviceTypeWrapper.Pad:
                    type = DropDeviceType.kPad; break;
                case DeviceTypeWrapper.Phone:
                    type = DropDeviceType.kPhone; break;
                case DeviceTypeWrapper.ApplePhone:
                    type = DropDeviceType.kApplePhone; break;
                case DeviceTypeWrapper.ApplePad:
                    type = DropDeviceType.kApplePad; break;
                case DeviceTypeWrapper.ApplePC:
                    type = DropDeviceType.kApplePC; break;
            }
            DropDeviceModels dropDeviceModels=new DropDeviceModels(info.id, type, info.name, info.rssi, info.found_by_lyra_service, info.found_by_lyra_broadcast, info.busy_with_me, info.receive_state, info.send_state);
            if (info.busy_with_me || (!(info.receive_state == DeviceReceivingStateWrapper.kReceivingIdle || info.send_state == DeviceSendingStateWrapper.kSendingIdle)))
                dropDeviceModels.BusyWithNoMe = true;
            else
                dropDeviceModels.BusyWithNoMe = false;
            return dropDeviceModels;
        }
        /// <summary>
        /// Collapses engine states into coarser task statuses: transfer states map to Connected,
        /// queued states to Prepare, and every end state or unknown state to Normal.
        /// </summary>
        private TaskStatus TaskStateToTaskStatusConverter(TaskStateWrapper type)
        {
            switch (type)
            {
                case TaskStateWrapper.kFileReceiving:
                case TaskStateWrapper.kFileSending:
                    return TaskStatus.Connected;
                case TaskStateWrapper.kWaitInQueue:
                case TaskStateWrapper.kWaitReceive:
                    return TaskStatus.Prepare;
                case TaskStateWrapper.kConnecting:
                    return TaskStatus.Connecting;
                case TaskStateWrapper.kCreatingAP:
                    return TaskStatus.Waiting;
                case TaskStateWrapper.kTimeout:
                case TaskStateWrapper.kCancelled:
                case TaskStateWrapper.kConnectDeviceCancelled:
                case TaskStateWrapper.kAborted:
                case TaskStateWrapper.kRejected:
                case TaskStateWrapper.kDone:
                    return TaskStatus.Normal;
                default:
                    return TaskStatus.Normal;
            }
        }
        /// <summary>
        /// Builds the toast title. Request and receiving titles carry the count and a counter word
        /// chosen by the type label, and every failure content shares one title. Other types, such
        /// as BLE_ERROR, give an empty title. The files_type parameter hides the field of the same
        /// name.
        /// </summary>
        private string NotifyContentTypeConvertTitle(NotifyContentType type, DropDeviceModels device, uint filecount, string files_type)
        {
            string text = "";
            switch (type)
            {
                case NotifyContentType.SEND_REQUIRE_R:
                    if (files_type == "照片" || files_type == "动态照片")
                    {

                        text = "接收" + filecount.ToString() + ResourcesHelper.Resources("zhang/Text") + files_type;
                    }
                    else
                    {
                        text = "接收" + filecount.ToString() + ResourcesHelper.Resources("ge/Text") + files_type;
                    }
                    break;
                case NotifyContentType.RECEIVING_R:
                    if (files_type == "照片" || files_type == "动态照片")
                    {

                        text = "正在接收" + filecount.ToString() + ResourcesHelper.Resources("zhang/Text") + files_type;
                    }
                    else
                    {
                        text = "正在接收" + filecount.ToString() + ResourcesHelper.Resources("ge/Text") + files_type;
                    }
                    break;
                case NotifyContentType.RECEIVE_FILE_R:
                    text = "传输完成";
                    break;
                case NotifyContentType.FILE_CHANGED_S:
                case NotifyContentType.DISK_FULL_S:
                case NotifyContentType.FILE_CHANGED_R:
                case NotifyContentType.DISI_FULL_R:
                case NotifyContentType.TRANSFER_ERROR:
                case NotifyContentType.NETWORK_ERROR:
                case NotifyContentType.TIME_OUT:
                case NotifyContentType.OPEN_FILE_ERROR:
                case NotifyContentType.CHANNEL_OCCUPIED:
                case NotifyContentType.FILE_NAME_TOO_LONG:
                case NotifyContentType.OTHER_BUSINESS_BUSY:
                case NotifyContentType.CONNECTDEVICE_BUSY:
                case NotifyContentType.LYRA_WIFI_TRANS_BREAK:
                    text = "传输失败";
                    break;
                case NotifyContentType.CANCELED_RECEIVE_R:
                    text = "传输已取消";
                    break;
                case NotifyContentType.CANCELED_SEND_R:
                    text = "对方已取消";
                    break;

            }
            return text;
        }
        /// <summary>
        /// Sets a task's localized title from its direction and status, and does nothing for a null
        /// task. A status missing from the table leaves an empty title; for example, Normal, or a
        /// receive task given a busy status. Example: a send task with 3 files in Prepare gets the
        /// prepare-send text, then "3", then the file-count suffix.
        /// </summary>
        private void SetTaskListTaskTitle(TaskStatus state, DropTaskModel task)
        {
            if (task == null)
            {
                return;
            }
            string fileCountStr = task.FileCount.ToString();
            string taskTitle = "";
            if (task.CurrentTaskType == CurrentTaskType.kSend)
            {
                switch (state)
                {
                    case TaskStatus.Prepare:
                        taskTitle = ResourcesHelper.Resources("PrepareSend/Text") + fileCountStr + ResourcesHelper.Resources("FileCount/Text");
                        break;
                    case TaskStatus.Waiting:
                        taskTitle = ResourcesHelper.Resources("PrepareSend/Text") + fileCountStr + ResourcesHelper.Resources("FileCount/Text");
                        break;
                    case TaskStatus.Connecting:
                        taskTitle = ResourcesHelper.Resources("Connecting/Text");
                        break;
                    case TaskStatus.Connected:
                    case TaskStatus.FileSending:
                        taskTitle = ResourcesHelper.Resources("Transferring/Text") + fileCountStr + ResourcesHelper.Resources("FileCount/Text");
                        break;
                    case TaskStatus.Done:
                        taskTitle = ResourcesHelper.Resources("SendSuccess/Text");
                        break;
                    case TaskStatus.Failed:
                        taskTitle = ResourcesHelper.Resources("TransferFailed/Text");
                        break;
                    case TaskStatus.Canceled:
                        taskTitle = ResourcesHelper.Resources("TransferCanceled/Text");
                        break;
                    case TaskStatus.Rejected:
                        taskTitle = ResourcesHelper.Resources("TransferReject/Text");
                        break;
                    case TaskStatus.OtherDeviceBussy:
                        taskTitle = ResourcesHelper.Resources("DeviceBussy/Text");
                        break;
                    case TaskStatus.ConnectDeviceBusy:
                        taskTitle = ResourcesHelper.Resources("ConnectDeviceBusy/Text");
                        break;
                }
            }
            else
            {
                switch (state)
                {
                    case TaskStatus.Prepare:
                        taskTitle = ResourcesHelper.Resources("PrepareReceive/Text") + fileCountStr + ResourcesHelper.Resources("FileCount/Text");
                        break;
                    case TaskStatus.Waiting:
                        taskTitle = ResourcesHelper.Resources("PrepareReceive/Text") + fileCountStr + ResourcesHelper.Resources("FileCount/Text");
                        break;
                    case TaskStatus.Connecting:
                        taskTitle = ResourcesHelper.Resources("Connecting/Text");
                        break;
                    case TaskStatus.Connected:
                    case TaskStatus.FileReceiving:
                        taskTitle = ResourcesHelper.Resources("Receiving/Text") + fileCountStr+ ResourcesHelper.Resources("FileCount/Text");
                        break;
                    case TaskStatus.Done:
                         taskTitle = ResourcesHelper.Resources("ReceivedSuccess/Text");
                        break;
                    case TaskStatus.Failed:
                        taskTitle = ResourcesHelper.Resources("TransferFailed/Text");
                        break;
                    case TaskStatus.Canceled:
                        taskTitle = ResourcesHelper.Resources("TransferCanceled/Text");
                        break;
                }
            }
            task.TaskTitle = taskTitle;

        }
        /// <summary>
        /// Removing an id that is not listed is passed straight to the send-list view model.
        /// Without that view model the call does nothing.
        /// </summary>
        private void RemoveTaskFromTaskList(UInt16 taskid)
        {
            if (miDropSendListPageVm == null)
                return;
            miDropSendListPageVm.RemoveTaskByID(taskid);
        }
        /// <summary>
        /// Builds and shows the one notification toast, replacing the previous one. It returns
        /// without a toast for a null device or a kSend task type. When midropWindowShow is set and
        /// the content matches the last one, it also returns, so repeated receiving events do not
        /// rebuild the toast.
        /// </summary>
        private void ShowPopUpTaskTipWindow(DropDeviceModels item, TaskInfoWrapper taskInfo, MiDropPopWndType type, NotifyContentType content)
        {
            LogDebug("-->onTrack:OnExposeMiDropReceivePage");
            
            if (item == null || taskInfo.task_type == TaskTypeWrapper.kSend)
            {
                LogDebug($"-->ShowPopUpTaskTipWindow device is not find or task_type:{taskInfo.task_type}");
                return;
            }

            // The exposure is reported before the duplicate check, so it is also counted when the
            // toast is not rebuilt.
            _onTrack.OnExposeMiDropReceivePage();

            if (midropWindowShow&&curPopWndContent == content)
            {
                LogDebug($"-->ShowPopUpTaskTipWindow already show content type:{content}");
                return;
            }

            LogInfo("[midrop] ShowPopUpTaskTipWindow begin");
            IToastModel newToastModel = _uiService.GenerateToastModel(NotifyToastType.CommonNotifyType);

            // These fields are what the button actions read when clicked.
            curPopWndDeviceID = item.ID;
            curPopWndTaskID = taskInfo.task_id;
            curPopWndContent = content;

            string bigText = NotifyContentTypeConvertTitle(content, item, fileCount, files_type);
            string smallText = NotifyContentTypeConvertText(content, item, taskInfo);
            string firstButtonContent = ResourcesHelper.Resources("Ignore/Text");
            string secondButtonContent = ResourcesHelper.Resources("Receive/Text");
            if (content == NotifyContentType.RECEIVE_FILE_R)
            {
                firstButtonContent = ResourcesHelper.Resources("ViewOnStorageLocation/Text");
                secondButtonContent = ResourcesHelper.Resources("OpenBrowse");
            }
            else if (content == NotifyContentType.SEND_REQUIRE_R)
            {
                firstButtonContent = ResourcesHelper.Resources("Ignore/Text");
                secondButtonContent = ResourcesHelper.Resources("Receive/Text");
            }
            else if (content == NotifyContentType.RECEIVING_R)
            {
                firstButtonContent = ResourcesHelper.Resources("CancelReceiving/Text");
                secondButtonContent = ResourcesHelper.Resources("Stealth/Text");
            }
            else if (content == NotifyContentType.CHANNEL_OCCUPIED)
            {
                firstButtonContent = ResourcesHelper.Resources("FirstCloseButton/Text");
                secondButtonContent = ResourcesHelper.Resources("ToSetting/Text");
            }
            // Timeout in seconds: 5 by default, 30 for the request, the received toast and
            // channel-occupied, and 2147483 for receiving and connection-creating.
            int timeOut = 5;
            if (content == NotifyContentType.RECEIVING_R || content == NotifyContentType.CONNECTION_CREATING)
            {
                timeOut = 2147483;
            }
            else if (content == NotifyContentType.SEND_REQUIRE_R || content == NotifyContentType.RECEIVE_FILE_R || content == NotifyContentType.CHANNEL_OCCUPIED)
            {
                timeOut = 30;
            }

            // Each action captures content and taskInfo from this call, but reads the device and
            // task ids from the fields at click time. Ignore on a request updates the UI through a
            // rejected state before telling the engine.
            Action firstButtonAction = new(() =>
            {
                if (content == NotifyContentType.RECEIVING_R)
                {
                    _onTrack.OnClickMiDropReceivePage(ResourcesHelper.Resources("CancelReceiving/Text"));
                    midropWindowShow = false;
                    SolleRa.MiDropBusinessCLRWrapper.GetInstance().HandleCancelTask(curPopWndDeviceID, curPopWndTaskID, false);
                }
                else if (content == NotifyContentType.SEND_REQUIRE_R)
                {
                    _onTrack.OnClickMiDropReceivePage(ResourcesHelper.Resources("Ignore/Text"));
                    midropWindowShow = false;

                    OnTaskStateChanged(TaskStateWrapper.kRejected, TaskTypeWrapper.kReceive, curPopWndTaskID, curPopWndDeviceID);
                    SolleRa.MiDropBusinessCLRWrapper.GetInstance().HandleRejectTask(curPopWndTaskID, curPopWndDeviceID);
                }
                else if (content == NotifyContentType.RECEIVE_FILE_R)
                {
                    _onTrack.OnClickMiDropReceivePage(ResourcesHelper.Resources("ViewOnStorageLocation/Text"));
                    midropWindowShow = false;
                    MiDropBusinessCLRWrapper.GetInstance().HandleDownloadFileExplorer();
                }
                else if (content == NotifyContentType.CHANNEL_OCCUPIED)
                {
                    _onTrack.OnClickMiDropReceivePage(ResourcesHelper.Resources("FirstCloseButton/Text"));
                    midropWindowShow = false;
                    MiDropBusinessCLRWrapper.GetInstance().HandleOpenMiracastExplorer();
                }

            });
            // Receive hands the engine the file count, nonce and channel from the captured
            // taskInfo. Only the toast built by OnTaskArrived carries a full TaskInfoWrapper.
            Action secondButtonAction = new(() =>
            {
                if (content == NotifyContentType.SEND_REQUIRE_R)
                {
                    _onTrack.OnClickMiDropReceivePage(ResourcesHelper.Resources("Receive/Text"));
                    midropWindowShow = false;
                    MiDropBusinessCLRWrapper.GetInstance().HandleReceiveTask(curPopWndTaskID, curPopWndDeviceID, taskInfo.file_count, taskInfo.nounce, taskInfo.channel);
                }
                else if (content == NotifyContentType.RECEIVE_FILE_R)
                {
                    _onTrack.OnClickMiDropReceivePage(ResourcesHelper.Resources("OpenBrowse"));
                    midropWindowShow = false;
                    SolleRa.MiDropBusinessCLRWrapper.GetInstance().HandleExecuteFile();
                }
                else if (content == NotifyContentType.CHANNEL_OCCUPIED)
                {
                    _onTrack.OnClickMiDropReceivePage(ResourcesHelper.Resources("ToSetting/Text"));
                    midropWindowShow = false;
                }
                else if (content == NotifyContentType.RECEIVING_R)
                {
                    _onTrack.OnClickMiDropReceivePage(ResourcesHelper.Resources("Stealth/Text"));
                    midropWindowShow = false;
                }

            });
            // Closing reads curPopWndContent, not the captured content. Closing a pending request
            // rejects it. While receiving, the flag stays set and nothing is sent to the engine.
            Action closeButtonAction = new(() =>
            {
                _onTrack.OnClickMiDropReceivePage(ResourcesHelper.Resources("Close/Text"));
                if (curPopWndContent != NotifyContentType.RECEIVING_R)
                {
                    midropWindowShow = false;
                    if (curPopWndContent == NotifyContentType.SEND_REQUIRE_R)
                    {
                        MiDropBusinessCLRWrapper.GetInstance().HandleRejectTask(curPopWndTaskID, curPopWndDeviceID);
                    }
                }
            });

            newToastModel.SetToastMain(bigText, smallText, iconUri, VerticalAlignment.Center);

            newToastModel.SetToastTimeout(timeOut, false);

            // Height and Medium both get two buttons, and Short gets only the close button.
            if (type == MiDropPopWndType.Height)
            {
                newToastModel.SetToastButton(firstButtonContent, secondButtonContent, firstButtonAction, secondButtonAction, closeButtonAction, true, true);
            }
            else if (type == MiDropPopWndType.Medium)
            {
                newToastModel.SetToastButton(firstButtonContent, secondButtonContent, firstButtonAction, secondButtonAction, closeButtonAction, true, true);
            }
            else if (type == MiDropPopWndType.Short)
            {
                newToastModel.SetToastButton(null, null, null, null, closeButtonAction, true, true);
            }
            // Called after the type-based setup, so for a received multi-file toast only the
            // storage-location button and close remain. The receiving toast gets both buttons and
            // an empty progress area that OnUpdateProgress later fills.
            if (content == NotifyContentType.RECEIVE_FILE_R && fileCount > 1)
            {
                newToastModel.SetToastButton(firstButtonContent, null, firstButtonAction, null, closeButtonAction, true, true);

            }
            else if (content == NotifyContentType.RECEIVING_R)
            {
                newToastModel.SetToastButton(firstButtonContent, secondButtonContent, firstButtonAction, secondButtonAction, closeButtonAction, true, true);
                newToastModel.SetToastProgress("", "");
            }

            // The first call passes a null old model, since _toastModel is set only after this.
            _uiService.ReplaceToast(newToastModel, _toastModel);

            _toastModel = newToastModel;
            midropWindowShow = true;

            LogInfo("[midrop] ShowPopUpTaskTipWindow end;");
        }
        /// <summary>
        /// Acts only on the control-center device model. With all set it clears every task;
        /// otherwise it removes one task. An unknown device is ignored.
        /// </summary>
        public void RemoveUITask(UInt32 _deviceid, UInt32 _taskid, Boolean all)
        {
            if (miDropFromControlCenterPageVm != null)
            {
                DropDeviceModels curTaskDropDevice = miDropFromControlCenterPageVm.GetDropDeviceItemByID(_deviceid);
                if (curTaskDropDevice == null)
                {
                    return;
                }
                if (all)
                {
                    curTaskDropDevice.ClearAllTask();
                }
                else
                {
                    curTaskDropDevice.RemoveTask(_taskid);
                }
            }

        }
        /// <summary>
        /// With all set it resets the device to Normal, clears its tasks, empties the send list and
        /// shows the drag area. Otherwise it removes a single task from both. The cast to UInt16
        /// keeps only the low 16 bits of the id.
        /// </summary>
        public void RemoveLsitUITask(UInt32 _deviceid, int _taskid, bool all)
        {
            if (miDropFromControlCenterPageVm != null)
            {
                DropDeviceModels curTaskDropDevice = miDropFromControlCenterPageVm.GetDropDeviceItemByID(_deviceid);
                if (curTaskDropDevice != null)
                {
                    if (all)
                    {
                        curTaskDropDevice.CurDeviceStatus = DropDeviceStatus.Normal;
                        curTaskDropDevice.ClearAllTask();
                    }
                    else
                    {
                        curTaskDropDevice.RemoveTask((UInt32)_taskid);
                    }
                }
                if (miDropSendListPageVm == null)
                    return;
                if (all)
                {
                    miDropSendListPageVm.Clear();
                    miDropSendListPageVm.DragAreaVisibility = true;
                }
                else
                {
                    RemoveTaskFromTaskList((UInt16)_taskid);
                }
            }
        }
        /// <summary>
        /// Nulls the field after closing, so a second call does nothing.
        /// </summary>
        public void CloseMidropFromMenuWindow()
        {
            if (_curDropFromMenuWindow != null)
            {
                _curDropFromMenuWindow.Close();
                _curDropFromMenuWindow = null;
                LogDebug($"-->CloseMidropFromMenuWindow _curDropFromMenuWindow :{_curDropFromMenuWindow}");

            }
        }
        /// <summary>
        /// Closes the current toast model but leaves midropWindowShow and curPopWndContent as they
        /// are, so ShowPopUpTaskTipWindow still treats that content as shown.
        /// </summary>
        public void ClosePopUpTaskTipWindow()
        {
            _uiService.CloseToast(_toastModel);
        }
        /// <summary>
        /// Acts only while the last toast is a pending request, and clears midropWindowShow for any
        /// other content. For a request it queues a cancelled receive, which shows the "receive
        /// cancelled" toast, then rejects the task at the engine.
        /// </summary>
        public void CancelPopUpTaskTipWindow()
        {
            midropWindowShow = curPopWndContent == NotifyContentType.SEND_REQUIRE_R;
            if (midropWindowShow)
            {
                OnTaskStateChanged(TaskStateWrapper.kCancelled, TaskTypeWrapper.kReceive, curPopWndTaskID, curPopWndDeviceID);

                MiDropBusinessCLRWrapper.GetInstance().HandleRejectTask(curPopWndTaskID, curPopWndDeviceID);
            }

        }
        /// <summary>
        /// The field is cleared by the Closed handler set in OnShowPopDialog, not here.
        /// </summary>
        public void CloseTopMostWindow()
        {
            if (_curDropTopMPWindow == null)
                return;
            _curDropTopMPWindow.Close();
        }
        /// <summary>
        /// Returns the field itself, so callers see and can change the same collection.
        /// </summary>
        public Collection<DropTaskModel> GetAllTaskList()
        {
            return allTasksList;
        }
        /// <summary>
        /// Runs on the caller's thread, unlike the callbacks. Page status is recomputed only when
        /// the control-center removal succeeded and left the list empty.
        /// </summary>
        public void RemoveInvalidDevice(UInt32 _deviceid)
        {
            miDropFromMenuPageVm?.RemoveDataByID(_deviceid);
            if (miDropFromControlCenterPageVm?.RemoveDataByID(_deviceid) ?? false)
            {
                if (miDropFromControlCenterPageVm.DropDevices.Count == 0)
                {
                    ShowDropPage();
                }
            }
        }
        /// <summary>
        /// A task type of kNone keeps this short "device offline" toast past the send check.
        /// </summary>
        public void ShowInvalidDevicePopWindow(DropDeviceModels item)
        {
            TaskInfoWrapper taskInfo = new TaskInfoWrapper();
            taskInfo.task_type = TaskTypeWrapper.kNone;
            ShowPopUpTaskTipWindow(item, taskInfo, MiDropPopWndType.Short, NotifyContentType.DEVICE_OFFLINE);
        }
        /// <summary>
        /// Builds a device icon path, adding a "my_" prefix for devices found by the service. For
        /// example, a phone found by the service gives the my_midropphone asset. Unknown types give
        /// an empty string.
        /// </summary>
        private string GetDeviceIcon(BleDeviceInfoWrapper info)
        {
            Func<string, string> GetIconPath = deviceTypeIcon =>
            {
                string prefix = !info.found_by_lyra_service ? "" : "my_";

                return $"ms-appx:///ContinuityAppControlCenter/Assets/midrop/deviceIcons/{prefix}{deviceTypeIcon}.svg";
            };
            string deviceIcon;
            switch (info.device_type)
            {
                case DeviceTypeWrapper.Pad:
                    deviceIcon = GetIconPath("midropPad");
                    break;
                case DeviceTypeWrapper.PC:
                    deviceIcon = GetIconPath("midropPc");
                    break;
                case DeviceTypeWrapper.Phone:
                    deviceIcon = GetIconPath("midropphone");
                    break;
                case DeviceTypeWrapper.ApplePad:
                    deviceIcon = GetIconPath("ApplePad");
                    break;
                case DeviceTypeWrapper.ApplePC:
                    deviceIcon = GetIconPath("ApplePC");
                    break;
                case DeviceTypeWrapper.ApplePhone:
                    deviceIcon = GetIconPath("ApplePhone");
                    break;
                default:
                    deviceIcon = string.Empty;
                    break;
            }
            return deviceIcon;
        }
        /// <summary>
        /// Divides by 1024 until the size is under 1024 or the unit reaches GB. For example,
        /// 1572864 bytes go to 1536 KB, then 1.5 MB, giving "1.5 MB".
        /// </summary>
        private string GetFileSize(TaskInfoWrapper taskinfo)
        {
            string[] units = { "B", "KB", "MB", "GB" };
            double size = taskinfo.files_total_size;
            int unitIndex = 0;

            while (size >= 1024 && unitIndex < units.Length - 1)
            {
                size /= 1024;
                unitIndex++;
            }
            return $"{Math.Round(size, 2)} {units[unitIndex]}";
        }
        /// <summary>
        /// Resets every device of the given view model to Normal except those in Prepare, Connected
        /// or Waiting, and returns the same view model for chaining. Unsupported view model types
        /// make GetDropDevices throw ArgumentException.
        /// </summary>
        public T ReSetDeviceStatus<T>(T viewModel)
        {
            var preservedStatuses = new HashSet<DropDeviceStatus>
    {
    DropDeviceStatus.Prepare,
    DropDeviceStatus.Connected,
    DropDeviceStatus.Waiting
    };

            var dropDevices = GetDropDevices(viewModel);

            foreach (var device in dropDevices)
            {
                if (!preservedStatuses.Contains(device.CurDeviceStatus))
                {
                    device.CurDeviceStatus = DropDeviceStatus.Normal;
                }
            }
            return viewModel;
        }
        private IEnumerable<DropDeviceModels> GetDropDevices(object viewModel)
        {
            if (viewModel is MiDropFromControlCenterViewModel ccViewModel)
            {
                return ccViewModel.DropDevices;
            }
            else if (viewModel is MiDropFromMenuPageViewModel menuViewModel)
            {
                return menuViewModel.DropDevices;
            }
            else if (viewModel is MiDropToastPageViewModel toastViewModel)
            {
                // A new collection over the toast lists' device objects. The objects are
                // references, so status changes made through it reach the models in both lists.
                return new ObservableCollection<DropDeviceModels>(toastViewModel.MyDropDevices.Concat(toastViewModel.OtherDropDevices));
            }

            throw new ArgumentException("Unsupported view model type.");
        }

        /// <summary>
        /// Draws a 56×56, 96-DPI PNG: the thumbnail scaled into the top-left 54×54, the logo at its
        /// pixel size in the bottom-right corner, and a badge at the bottom-left for the two listed
        /// type labels. The result is written to a temp file beside the thumbnail, the original is
        /// deleted and the temp file takes its name, so the same path now holds the composite.
        /// </summary>
        private async Task CreateCompositeImageAsync(string thumbnailPath, string fileType)
        {
            var logoImagePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "ContinuityAppControlCenter\\Assets\\midrop\\midrop_logo.png");
            var badgeImagePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "ContinuityAppControlCenter\\Assets\\midrop\\video_file_logo.png");
            var livePhotoBadgePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "ContinuityAppControlCenter\\Assets\\midrop\\live_photo_logo.png");

            // All four files are opened even when no badge is drawn, so a missing asset throws.
            // GetFileIcon catches that and logs it.
            StorageFile thumbnailFile = await StorageFile.GetFileFromPathAsync(thumbnailPath);
            StorageFile logoImageFile = await StorageFile.GetFileFromPathAsync(logoImagePath);
            StorageFile badgeImageFile = await StorageFile.GetFileFromPathAsync(badgeImagePath); 
            StorageFile badgeImageFile2 =await StorageFile.GetFileFromPathAsync(livePhotoBadgePath);

            var device = new CanvasDevice();
            var canvasRenderTarget = new CanvasRenderTarget(device, 56, 56, 96);

            using (var thumbnailStream = await thumbnailFile.OpenReadAsync())
            using (var logoStream = await logoImageFile.OpenReadAsync())
            using (var videoBadgeStream = await badgeImageFile.OpenReadAsync())
            using (var livePhotoBadgeStream = await badgeImageFile2.OpenReadAsync())
            {
                var thumbnailBitmap = await CanvasBitmap.LoadAsync(device, thumbnailStream);
                var logoBitmap = await CanvasBitmap.LoadAsync(device, logoStream);
                var videoBadgeBitmap = await CanvasBitmap.LoadAsync(device, videoBadgeStream);
                var livePhotoBadgeBitmap = await CanvasBitmap.LoadAsync(device, livePhotoBadgeStream);

                using (var session = canvasRenderTarget.CreateDrawingSession())
                {
                    session.Antialiasing = CanvasAntialiasing.Antialiased;
                    session.TextAntialiasing = CanvasTextAntialiasing.Aliased;
                    session.Blend = CanvasBlend.SourceOver;

                    session.DrawImage(thumbnailBitmap, new Rect(0, 0, 54, 54), new Rect(0, 0, thumbnailBitmap.SizeInPixels.Width, thumbnailBitmap.SizeInPixels.Height));
                                        
                    // Placed flush with the bottom-right edge. For example, a 20×20 logo gets the
                    // rect (36, 36, 20, 20).
                    var logoRect = new Rect(56 - logoBitmap.SizeInPixels.Width, 
                                            56 - logoBitmap.SizeInPixels.Height, 
                                            logoBitmap.SizeInPixels.Width, 
                                            logoBitmap.SizeInPixels.Height);
                    session.DrawImage(logoBitmap, logoRect);

                    if (fileType =="视频")
                    {
                        // Placed at the left edge with its bottom on the 54-pixel thumbnail edge,
                        // not on the 56-pixel canvas edge.
                        var badgeRect2 = new Rect(0, 
                                                54 - videoBadgeBitmap.SizeInPixels.Height, 
                                                videoBadgeBitmap.SizeInPixels.Width, 
                                                videoBadgeBitmap.SizeInPixels.Height);
                        session.DrawImage(videoBadgeBitmap, badgeRect2);
                    }
                    if (fileType == "动态照片")
                    {
                        var badgeRect2 = new Rect(0,
                                                54 - livePhotoBadgeBitmap.SizeInPixels.Height,
                                                livePhotoBadgeBitmap.SizeInPixels.Width,
                                                livePhotoBadgeBitmap.SizeInPixels.Height);
                        session.DrawImage(livePhotoBadgeBitmap, badgeRect2);
                    }
                }               
            }
            string tempFileName = Path.GetFileNameWithoutExtension(thumbnailPath) + "_temp" + Path.GetExtension(thumbnailPath);
            var folder=await StorageFolder.GetFolderFromPathAsync(Path.GetDirectoryName(thumbnailPath));
            StorageFile file = await folder.CreateFileAsync(tempFileName, CreationCollisionOption.ReplaceExisting);
            
            using (var stream = await file.OpenAsync(FileAccessMode.ReadWrite))
            {
                await canvasRenderTarget.SaveAsync(stream, CanvasBitmapFileFormat.Png);
            }

            // The original is deleted before the rename, and ReplaceExisting covers a file that
            // still holds the name.
            await thumbnailFile.DeleteAsync();
            await file.RenameAsync(Path.GetFileName(thumbnailPath), NameCollisionOption.ReplaceExisting);
            canvasRenderTarget.Dispose();           
        }

        /// <summary>
        /// Chooses a task icon. A send uses an existing thumbnail, then the unknown icon for zero
        /// files, then an icon by extension. A receive from a service- or broadcast-found device
        /// uses a composited thumbnail, then a single-file format icon, then a folder icon for
        /// several files. Every other receive gets the device-type icon. Any other task type gets
        /// the unknown icon.
        /// </summary>
        private async Task<string> GetFileIcon(TaskInfoWrapper info, DropDeviceModels item)
        {
            if (info.task_type == TaskTypeWrapper.kSend)
            {
                string thumbnailPath = info.thumbnail_path;
                if (thumbnailPath.Length > 0)
                {
                    FileInfo fInfo = new FileInfo(thumbnailPath);
                    if (fInfo.Exists == true)
                    {
                        return thumbnailPath;
                    }
                }
                if (info.file_count == 0)
                {
                    return "ms-appx:///ContinuityAppControlCenter/Assets/midrop/drop_unknown.svg";
                }
                return fileSuffixhelper.GetSendDropFileImageFromExtName(info);
            }
            else if (info.task_type == TaskTypeWrapper.kReceive)
            {
                FileInfo fInfo = null;
                string thumbnailPath = info.thumbnail_path;
                if (thumbnailPath.Length > 0)
                {
                    fInfo = new FileInfo(thumbnailPath);
                }
                // IsFoundByLyra reads the shared item field and the send-list device, not the item
                // parameter.
                if (IsFoundByLyra())
                {
                    if (fInfo != null && fInfo.Exists == true)
                    {
                        try
                        {
                            await CreateCompositeImageAsync(thumbnailPath, files_type);
                        }
                        catch (Exception ex)
                        {
                            LogDebug($"--CompositeImageAsync-->Exception: {ex.GetType().Name}, {ex.Message}, {ex.StackTrace}");
                        }
                        // The thumbnail path is returned even when compositing threw, so the icon
                        // may be the plain thumbnail.
                        return thumbnailPath;
                    }
                    if (info.file_count == 1)
                    {
                        return fileSuffixhelper.GetDropFileFromatFromFile(info.files_list.First().file_name);
                    }
                    else if (info.file_count > 1)
                    {
                        return "ms-appx:///ContinuityAppControlCenter/Assets/midrop/drop_folder.svg";
                    }
                }
                // Also reached for a found device with zero files. It dereferences item, so it
                // needs a non-null device.
                return EnumImageByDeviceType(item.Type);
            }
            return "ms-appx:///ContinuityAppControlCenter/Assets/midrop/drop_unknown.svg";
        }
        /// <summary>
        /// Device-type icon used for receive tasks. Unknown types fall back to the phone asset.
        /// </summary>
        private string EnumImageByDeviceType(DropDeviceType type)
        {
            return type switch
            {
                DropDeviceType.kPhone => $"ms-appx:///ContinuityAppControlCenter/Assets/midrop/deviceIcons/midropPhone.svg",
                DropDeviceType.kPad => $"ms-appx:///ContinuityAppControlCenter/Assets/midrop/deviceIcons/midropPad.svg",
                DropDeviceType.kPC => $"ms-appx:///ContinuityAppControlCenter/Assets/midrop/deviceIcons/midropPc.svg",
                DropDeviceType.kApplePhone => $"ms-appx:///ContinuityAppControlCenter/Assets/midrop/deviceIcons/ApplePhone.svg",
                DropDeviceType.kApplePad => $"ms-appx:///ContinuityAppControlCenter/Assets/midrop/deviceIcons/ApplePad.svg",
                DropDeviceType.kApplePC => $"ms-appx:///ContinuityAppControlCenter/Assets/midrop/deviceIcons/ApplePC.svg",
                _ => $"ms-appx:///ContinuityAppControlCenter/Assets/midrop/deviceIcons/midropPhone.svg"
            };
        }
        /// <summary>
        /// The task takes whatever iconPath holds when it is created. Only send tasks get a Prepare
        /// title at once; receive titles wait for a state change.
        /// </summary>
        private DropTaskModel CreateDropTask(TaskInfoWrapper info)
        {
            DropTaskModel task = new DropTaskModel(info.device_name, iconPath, info.task_id, info.file_count, info.device_id, info.file_path);
            task.CurrentTaskType = (info.task_type == TaskTypeWrapper.kSend) ? CurrentTaskType.kSend : CurrentTaskType.kReceive;
            if (task.CurrentTaskType == CurrentTaskType.kSend)
            {
                SetTaskListTaskTitle(TaskStatus.Prepare, task);
            }
            return task;
        }
        /// <summary>
        /// Attaches the task to the first device with the id that does not already hold it, and
        /// makes that device the shared item. For a send with a send way and source, it records the
        /// size (bytes / 1024) and start time that OnTaskSucceeded later turns into a speed. A send
        /// whose device status is the enum's zero value is moved to Prepare.
        /// </summary>
        private void ProcessDropDevices(IEnumerable<DropDeviceModels> devices, TaskInfoWrapper info, DropTaskModel task)
        {
            foreach (var device in devices)
            {
                if (device.ID == info.device_id)
                {
                    if (device.DropTasks.All(d => d.TaskId != info.task_id))
                    {
                        if (!(string.IsNullOrEmpty(device.SendWay)) && !(string.IsNullOrEmpty(device.Source)) && (info.task_type == TaskTypeWrapper.kSend))
                        {
                            task.FileSize = info.files_total_size / 1024;
                            task.StartTime = DateTime.Now;
                            OneTrack.OnDropFile(device.SendWay, device.Source);
                            LogDebug($"-->OneTrack.FileSize: {task.FileSize}, StartTime: {task.StartTime}, SendWay: {device.SendWay}, Source: {device.Source}");
                        }

                        device.AppendTask(task);
                        if (device.CurDeviceStatus == 0 && info.task_type == TaskTypeWrapper.kSend)
                        {
                            device.CurDeviceStatus = DropDeviceStatus.Prepare;
                        }
                        item = device;
                        // Leaves after one attachment per list. OnTaskCreated calls this once for
                        // each list.
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Adds the task to the send list once. Any new receive task disables the add-file button,
        /// even one for another device. Only tasks of the device shown on that page are appended.
        /// </summary>
        private void ProcessSendListTask(TaskInfoWrapper info, DropTaskModel task)
        {
            if (miDropSendListPageVm == null || miDropSendListPageVm.DropTaskItems.Any(d => d.TaskId == info.task_id))
                return;

            if (task.CurrentTaskType == CurrentTaskType.kReceive)
            {
                miDropSendListPageVm.AddFileButtonEnable = false;
            }
            if (miDropSendListPageVm.CurDevice.ID != info.device_id)
            {
                return;
            }

            // The only case this skips is when the drag area is already hidden, so the drag area
            // is hidden after this check in every case.
            if (task.CurrentTaskType != CurrentTaskType.kReceive || miDropSendListPageVm.DragAreaVisibility)
            {
                miDropSendListPageVm.DragAreaVisibility = false;
            }

            miDropSendListPageVm.Append(task);
        }

        /// <summary>
        /// True when the send-list device was found by broadcast, or the shared item was found by
        /// service or broadcast.
        /// </summary>
        private bool IsFoundByLyra()
        {
            return miDropSendListPageVm?.CurDevice?.FoundBylyraBroadcast == true ||
                   item?.FoundByLyraService == true ||
                   item?.FoundBylyraBroadcast == true;
        }
        /// <summary>
        /// Recomputes the device visibility in all three view models on the UI queue, then the page
        /// status, which counts collapsed devices as absent.
        /// </summary>
        public void UpdateDeviceShowVisibilityProperty()
        {
            curUIDiapatcherQueue.TryEnqueue(() =>
            {
                miDropFromControlCenterPageVm?.UpdateDeviceShowVisibility();
                miDropFromMenuPageVm?.UpdateDeviceShowVisibility();
                _miDropToastPageVm?.UpdateDeviceShowVisibility();
                ShowDropPage();
            });
        }
        public void ResetDeviceShowVisibilityProperty()
        {
            curUIDiapatcherQueue.TryEnqueue(() =>
            {
                miDropFromControlCenterPageVm?.ResetDeviceShowVisibility();
                miDropFromMenuPageVm?.ResetDeviceShowVisibility();
                _miDropToastPageVm?.ResetDeviceShowVisibility();
                ShowDropPage();
            });
        }
        /// <summary>
        /// Recreates the device-picker toast window on the UI queue at low priority, closing any
        /// open one, so only one exists. Its page status comes from the toast view model's own two
        /// lists, not from the control-center list that ShowDropPage uses. The fileCount parameter
        /// hides the field of the same name.
        /// </summary>
        public void ShowMiDropToastWindow(string filename, List<string> fileList, uint fileCount, bool isFolder,bool isFromMenu = false)
        {
            UIDispathHelper.TryEnqueue(() =>
            {
                if (_miDropToastWindow != null)
                {
                    _miDropToastWindow.Close();
                    _miDropToastWindow = null;
                }
                if (_miDropToastWindow == null)
                {
                    if (_miDropToastPageVm.MyDropDevices.Count > 0 || _miDropToastPageVm.OtherDropDevices.Count > 0)
                        SetCurToastPage(MiDropToastPageStatus.DeviceList);
                    else
                        SetCurToastPage(MiDropToastPageStatus.DeviceSearching);
                    _miDropToastWindow = new MiDropToastWindow(filename, fileList,fileCount, isFolder, isFromMenu);
                    _miDropToastWindow.ShowActivated();

                }

            }, DispatcherQueuePriority.Low);
        }
        #region log interface
        /// <summary>
        /// Each log line starts with the control-center prefix and an arrow so these entries can be
        /// told apart in the shared logger.
        /// </summary>
        private void LogDebug(string message)
        {
            LogHelper.LoggerInstance.Debug(LogConsts.ControlCenter + "-->" + message);
        }
        private void LogInfo(string message)
        {
            LogHelper.LoggerInstance.Info(LogConsts.ControlCenter + "-->" + message);
        }
        private void LogError(string message)
        {
            LogHelper.LoggerInstance.Error(LogConsts.ControlCenter + "-->" + message);
        }
        private void LogWaring(string message)
        {
            LogHelper.LoggerInstance.Warn(LogConsts.ControlCenter + "-->" + message);
        }

        #endregion
    }  
}
