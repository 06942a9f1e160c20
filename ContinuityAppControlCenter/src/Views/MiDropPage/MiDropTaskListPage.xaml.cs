/*
 * Code-behind for the page that lists file-send tasks for one device. OnNavigatedTo takes the view
 * model passed as the navigation parameter and registers it with the UI service, so other code can
 * reach the same instance. The drag handlers use that view model to show a highlight and to accept
 * or refuse a drag. Dropping files and the add-file button both collect paths, set the send-way
 * label on the matching device in the control center list, and pass the paths to the business
 * wrapper to create a send task. Drag and cancel handlers read the device from the view model, so
 * navigation must happen first.
 */
using ContinuityAppControlCenter.Helper;
using ContinuityAppControlCenter.Models.DeviceModels;
using ContinuityAppControlCenter.Services.Business.MainBusiness.Interfaces;
using ContinuityAppControlCenter.Services.UI.MainView.Interfaces;
using ContinuityAppControlCenter.ViewModels.MiDropViewModel;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using SolleRa;
using System;
using System.Collections.Generic;
using System.Linq;
using WinRT.Interop;
using Windows.ApplicationModel.DataTransfer;
using Windows.Storage;
using Windows.Storage.Pickers;
using Windows.UI;

// To learn more about WinUI, the WinUI project structure,
// and more about our project templates, see: http://aka.ms/winui-project-info.

namespace ContinuityAppControlCenter.Views.MiDropPage
{
    /// <summary>
    /// 文件发送任务列表页面
    /// </summary>
    public sealed partial class MiDropTaskListPage : Page
    {
        #region 字段
        /// <summary>
        /// Backing field for DropSendListPageVM. The drag and cancel handlers read this field
        /// directly, so DragEnter and DragLeave do nothing before navigation sets it. Drop and
        /// add-file go through the property, which creates an empty view model instead.
        /// </summary>
        private MiDropSendListPageViewModel _dropSendListPageVM;
        /// <summary>
        /// Resolved once when the page is built. GetService returns null if the service is not
        /// registered, which is why several handlers check it.
        /// </summary>
        private IMiDropUIService _miDropUIService = IocHelper.Services.GetService<IMiDropUIService>();
        private IDeviceService _deviceService = IocHelper.Services.GetService<IDeviceService>();
        private FileSuffixHelper _suffixHelper = new FileSuffixHelper();
        MiDropTaskPopPageViewModel _dropTaskPopPageVM;
        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public MiDropTaskListPage()
        {
            InitializeComponent();
        }

        #endregion

        #region 属性
        /// <summary>
        /// Lazily creates a view model on first read, so callers that go through the property never
        /// see null.
        /// </summary>
        private MiDropSendListPageViewModel DropSendListPageVM
        {
            get
            {
                if (_dropSendListPageVM == null)
                {
                    _dropSendListPageVM = new MiDropSendListPageViewModel();
                }
                return _dropSendListPageVM;
            }
            set => _dropSendListPageVM = value;
        }
        #endregion

        /// <summary>
        /// 页面路由方法
        /// </summary>
        /// <param name="e"></param>
        protected override void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
            base.OnNavigatingFrom(e);
        }

        /// <summary>
        /// 页面路由反方法
        /// </summary>
        /// <param name="e"></param>
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            if (e.Parameter != null)
            {
                // The `as` cast gives null for a parameter of another type. The next read of the
                // property then creates a fresh view model, but the UI service keeps the null.
                DropSendListPageVM = e.Parameter as MiDropSendListPageViewModel;
                if (_miDropUIService != null)
                {
                    //当前的接传UI中的发送任务的视图模型
                    _miDropUIService.dropTaskListPageVM = DropSendListPageVM;
                }
            }
        }

        /// <summary>
        /// Each task row's button has that row's DropTaskModel as its DataContext. The same device
        /// ID and task ID, narrowed to ushort, go to both the cancel request and the UI list
        /// removal, so both refer to the same task.
        /// </summary>
        public void CancelSignalFileSendBtn_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var task = button.DataContext as DropTaskModel;
            _dropTaskPopPageVM = new MiDropTaskPopPageViewModel();
            //发消息取消当前任务
            MiDropBusinessCLRWrapper.GetInstance().HandleCancelTask(_dropSendListPageVM.CurDevice.ID, ((ushort)task.TaskId), false);
            //移除当前取消的任务
            _miDropUIService.RemoveLsitUITask(_dropSendListPageVM.CurDevice.ID, (ushort)task.TaskId, false);
        }

        public void MiDropFile_DragEnter(object sender, DragEventArgs e)
        {
            if (_dropSendListPageVM != null)
            {
                // ARGB with alpha 12 of 255 gives a faint, mostly transparent blue tint over the
                // drop area while a drag hovers.
                _dropSendListPageVM.BorderColor = new SolidColorBrush(Color.FromArgb(12, 52, 130, 255));
                _dropSendListPageVM.IsDraging = true;
            }
        }

        public void MiDropFile_DragLeave(object sender, DragEventArgs e)
        {
            if (_dropSendListPageVM != null)
            {
                // Restores a fully opaque gray border when the drag leaves.
                _dropSendListPageVM.BorderColor = new SolidColorBrush(Color.FromArgb(255, 134, 144, 156));
                _dropSendListPageVM.IsDraging = false;
            }
        }

        /// <summary>
        /// Returning early leaves AcceptedOperation at its default of none, which refuses the drop.
        /// A device that is busy but neither receiving nor sending still accepts it.
        /// </summary>
        public void MiDropFile_DragOver(object sender, DragEventArgs e)
        {
            if (_dropSendListPageVM.IsReceiving)
            {
                return;
            }
            var device = _dropSendListPageVM.CurDevice;
            //设备正忙于接收或发送时不接受拖入
            if (device.Busy)
            {
                if (device.ReceiveState == DeviceReceivingStateWrapper.kReceiving || device.SendState == DeviceSendingStateWrapper.kSending)
                {
                    return;
                }
            }
            // Copy lets the drop happen. Hiding the glyph and caption removes the system's default
            // drag label.
            e.AcceptedOperation = DataPackageOperation.Copy;
            e.DragUIOverride.IsGlyphVisible = false;
            e.DragUIOverride.IsCaptionVisible = false;
        }

        public async void MiDropFile_Drop(object sender, DragEventArgs e)
        {
            // Items are read before the window check, so the await happens even when the drop is
            // then ignored.
            var items = await e.DataView.GetStorageItemsAsync();
            if ((_miDropUIService.DropFromControlCenterWindow != null))
            {
                if (DropSendListPageVM != null)
                {
                    DropSendListPageVM.DragAreaVisibility = false;
                }
                List<string> paths = new List<string>();
                string parentDirec = string.Empty;
                if (items.Count > 0)
                {
                    // Items whose path contains "$Recycle.Bin" (case-sensitive match) are skipped.
                    // parentDirec is overwritten on each kept item, so it ends as the parent of
                    // the last kept path.
                    foreach (var item in items)
                    {
                        //不让拖拽垃圾桶的整个文件夹
                        if (!(item.Path.IndexOf(@"$Recycle.Bin") != -1))
                        {
                            parentDirec = _suffixHelper.GetParentDirectory(item.Path);
                            paths.Add(item.Path);
                        }
                    }
                }

                if (_miDropUIService != null)
                {
                    // Every entry in the control center list with the current device's ID gets the
                    // localized "dragged" label and the control center's current Source.
                    foreach (var device in _miDropUIService.dropContorlCenterPageVM.DropDevices)
                    {
                        if (device.ID == DropSendListPageVM.CurDevice.ID)
                        {
                            device.SendWay = ResourcesHelper.Resources("DragFileToDevice/Text");
                            device.Source = _miDropUIService.dropContorlCenterPageVM.Source;
                        }
                    }
                }
                // If every item was filtered out, or none were dropped, no send task is created.
                // The label update above has already happened.
                if (paths.Count > 0)
                {
                    MiDropBusinessCLRWrapper.GetInstance().HandleCreateSendTask(DropSendListPageVM.CurDevice.ID, paths, parentDirec, TaskFromTypeWrapper.kFileDrag);
                }
            }
        }

        private async void AddFileBtn_Click(object sender, RoutedEventArgs e)
        {
            if ((_miDropUIService != null) && (_miDropUIService.DropFromControlCenterWindow != null))
            {
                var filePicker = new FileOpenPicker();
                filePicker.ViewMode = PickerViewMode.List;
                // In a desktop WinUI app the picker must be tied to a window handle before it is
                // shown. Here that is the task list window's handle.
                InitializeWithWindow.Initialize(filePicker, _miDropUIService.MiDropTaskListWindowHandle);
                filePicker.FileTypeFilter.Add("*");
                filePicker.SuggestedStartLocation = PickerLocationId.DocumentsLibrary;
                //由于打开选择文件的弹框会使主界面失焦，默认主界面会失焦，需要清除这个烦人的事件
                DropSendListPageVM.CurDevice.IsOpenFilePopWindow = true;
                // IsOpenFilePopWindow stays true for the whole time the picker is open, because
                // the dialog takes focus away from the main window.
                IReadOnlyList<StorageFile> files = await filePicker.PickMultipleFilesAsync();
                //文件选择弹框关闭后肯定不会失焦，清除这个一直为true的代表不会失焦的标志
                DropSendListPageVM.CurDevice.IsOpenFilePopWindow = false;
                //选择文件的时候设备掉了，则移除该设备并弹框提示
                if (!DropSendListPageVM.CurDevice.IsValidDevice)
                {
                    // The device can drop off while the picker is open. It is removed, and a popup
                    // reports it, instead of sending.
                    _miDropUIService.RemoveInvalidDevice(DropSendListPageVM.CurDevice.ID);
                    _miDropUIService.ShowInvalidDevicePopWindow(DropSendListPageVM.CurDevice);
                    return;
                }
                //任务列表窗口已关闭，则不再发送
                if (_miDropUIService.MiDropTaskListWindowHandle == IntPtr.Zero)
                {
                    return;
                }
                // A cancelled picker returns an empty list, so nothing is sent.
                if (files.Count > 0)
                {
                    List<string> paths = new List<string>();
                    foreach (var file in files)
                    {
                        paths.Add(file.Path);
                    }
                    if (paths.Count > 0)
                    {
                        // Unlike the drop path, the parent directory here comes from the first
                        // chosen file.
                        string parentDirec = _suffixHelper.GetParentDirectory(paths.FirstOrDefault());
                        if (_miDropUIService != null)
                        {
                            foreach (var device in _miDropUIService.dropContorlCenterPageVM.DropDevices)
                            {
                                if (device.ID == DropSendListPageVM.CurDevice.ID)
                                {
                                    device.SendWay = ResourcesHelper.Resources("AddFile/Text");
                                    device.Source = _miDropUIService.dropContorlCenterPageVM.Source;
                                }
                            }
                        }
                        if (DropSendListPageVM != null)
                        {
                            DropSendListPageVM.DragAreaVisibility = false;
                        }
                        // kAdd, rather than the drop path's kFileDrag, tells the business layer
                        // the task came from the add-file button.
                        MiDropBusinessCLRWrapper.GetInstance().HandleCreateSendTask(DropSendListPageVM.CurDevice.ID, paths, parentDirec, TaskFromTypeWrapper.kAdd);
                    }
                }
            }
        }

        /// <summary>
        /// 光标从item上移开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ListViewItem_PointerExited(object sender, PointerRoutedEventArgs e)
        {
        }

        /// <summary>
        /// 光标滑到某个item上
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ListViewItem_PointerEntered(object sender, PointerRoutedEventArgs e)
        {
        }


    }
}
