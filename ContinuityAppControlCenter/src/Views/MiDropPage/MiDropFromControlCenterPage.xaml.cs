/*
 * Shows nearby devices in the control center drop window and lets the user either drag files onto
 * a device tile or click a tile to open its task list. On navigation the page takes the hosting
 * window from the navigation parameter. It then reuses or creates the view model kept on
 * IMiDropUIService and binds that view model's DropDevices collection as the DataContext. During a
 * drag, a tile is highlighted through ItemMaskVisibility unless the page is receiving or the idle
 * device is approving or preparing. Dropping gathers the file paths and hands them to
 * MiDropBusinessCLRWrapper to create a send task, while clicking a tile builds a send-list view
 * model and navigates the window to MiDropTaskListPage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using ContinuityAppControlCenter.Services;
using ContinuityAppControlCenter.ViewModels.MiDropViewModel;
using ContinuityAppControlCenter.Services.UI.MainView.Interfaces;
using Microsoft.Extensions.DependencyInjection;
using ContinuityAppControlCenter.Helper;
using Windows.ApplicationModel.DataTransfer;
using DataPackageOperation = Windows.ApplicationModel.DataTransfer.DataPackageOperation;
using Windows.Storage;
using SolleRa;
using ContinuityAppControlCenter.Wins.MiDropWindow;
using Microsoft.UI.Xaml.Shapes;
using ContinuityAppControlCenter.ViewModels;
using static ContinuityAppControlCenter.Helper.EnumDefinition;
using Windows.UI.StartScreen;
using Microsoft.UI.Xaml.Documents;
using ContinuityAppControlCenter.Models.DeviceModels;
using Microsoft.UI;
using System.Diagnostics;
using WinRT.Interop;
using Windows.Graphics;

namespace ContinuityAppControlCenter.Views.MiDropPage
{
    public sealed partial class MiDropFromControlCenterPage : Page
    {
        /// <summary>
        /// Resolved from the IocHelper container when the page is constructed; the service holds
        /// the page view model, so later visits reuse it instead of starting fresh.
        /// </summary>
        IMiDropUIService _miDropUIService = IocHelper.Services.GetService<IMiDropUIService>();
        /// <summary>
        /// Replaced with a new instance on every drop and every tile click; no earlier instance is
        /// reused.
        /// </summary>
        MiDropSendListPageViewModel _sendTaskListVM;
        FileSuffixHelper _suffixHelper = new FileSuffixHelper();
        private MiDropFromControlCenterViewModel _dropPageVm;
        MiDropFromControlCenterViewModel DropPageVM
        {
            get { return _dropPageVm; }
            set
            {
                _dropPageVm = value;
            }
        }
        MiDropFromControlCenterWindow _fromControlCenterWin;
        MiDropTaskPopPageViewModel _popPageVm;
        public MiDropFromControlCenterPage()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// On the first visit this creates the view model and stores it on the service. On later
        /// visits the stored one is passed through ReSetDeviceStatus, and the returned object is
        /// used. The DataContext is the device collection rather than the view model, so XAML
        /// bindings resolve against DropDevices.
        /// </summary>
        private void Init()
        {
            if (_miDropUIService.dropContorlCenterPageVM== null)
            {
                _miDropUIService.dropContorlCenterPageVM = new MiDropFromControlCenterViewModel();
                _dropPageVm = _miDropUIService.dropContorlCenterPageVM;
            }
            else
            {
                _dropPageVm = _miDropUIService.ReSetDeviceStatus(_miDropUIService.dropContorlCenterPageVM);
            }
            this.DataContext = _dropPageVm.DropDevices;
        }
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            // The parameter is kept for GridViewItem_Click, which navigates the same window. Here
            // the window is put back into main-page state with the back button hidden.
            if (e.Parameter != null)
            {
                _fromControlCenterWin = e.Parameter as MiDropFromControlCenterWindow;
                _fromControlCenterWin.DropSendListPageVM.BackButtonVisibility = Visibility.Collapsed;
                _fromControlCenterWin.CurPage = CurPageType.MainPage;
            }
            Init();
            if (_miDropUIService != null)
            {
                // Writes back the object Init just chose, so the service and the page hold the
                // same view model.
                _miDropUIService.dropContorlCenterPageVM = DropPageVM;
            }
        }
        protected override void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
            base.OnNavigatingFrom(e);
        }

        #region Drop
        /// <summary>
        /// Accepts a drop only when the device can take one. While the page is receiving, the
        /// handler returns before AcceptedOperation is set, so no drop is offered. A non-busy
        /// device that is approving a receive or preparing a send is rejected the same way. A busy
        /// device is always accepted.
        /// </summary>
        private void File_DragEnter(object sender, DragEventArgs e)
        {
            if (_dropPageVm.IsReceiving)
            {
                return;
            }
            var deviceVM = (sender as GridViewItem).DataContext as DropDeviceModels;
            if (deviceVM.Busy == false)
            {
                if (deviceVM.ReceiveState == DeviceReceivingStateWrapper.kApproving ||
               deviceVM.SendState == DeviceSendingStateWrapper.kPreparing)
                {
                    return;
                }
            }
            deviceVM.ItemMaskVisibility = true;
            e.AcceptedOperation = DataPackageOperation.Copy;
            e.DragUIOverride.IsGlyphVisible = false;
            e.DragUIOverride.IsCaptionVisible = false;
        }
        /// <summary>
        /// Clears the highlight set in File_DragEnter, so a tile the drag merely passes over is
        /// left unmarked.
        /// </summary>
        private void File_DragLeave(object sender, DragEventArgs e)
        {
            var item = (sender as GridViewItem).DataContext as DropDeviceModels;
            item.ItemMaskVisibility = false;
        }
        private void File_DragOver(object sender, DragEventArgs e)
        {
        }
        /// <summary>
        /// Builds the send request for the tile the files were dropped on, using the tile's
        /// DataContext as the target device.
        /// </summary>
        private async void File_Drop(object sender, DragEventArgs e)
        {
            var item = (sender as GridViewItem).DataContext as DropDeviceModels;
            _sendTaskListVM = new MiDropSendListPageViewModel();
            if (_sendTaskListVM == null)
            {
                return;
            }
            // The new send-list view model shares the device's own task collection.
            _sendTaskListVM.DropTaskItems = item.DropTasks;
            List<string> resPathList = new();
            var parentPath=string.Empty;
            IReadOnlyList<IStorageItem> items;
            try
            {
                // If the data package cannot supply storage items, the highlight is cleared and
                // the device state is left unchanged.
                items = await e.DataView.GetStorageItemsAsync();//遍历一个data包中的所有项目
            }
            catch (Exception xe)
            {
                item.ItemMaskVisibility = false;
                return;
            }
            // Only an idle (Normal) device moves to Prepare; any other state is kept as it is.
            if (item.CurDeviceStatus == DropDeviceStatus.Normal)
            {
                item.CurDeviceStatus = DropDeviceStatus.Prepare;
            }
            item.ItemMaskVisibility = false;
            // Marks the task as started by dragging, using localized resource text.
            item.SendWay = ResourcesHelper.Resources("DragFileToDevice/Text");
            item.Source = _miDropUIService.dropContorlCenterPageVM.Source;
            if (items.Count > 0)
            {
                foreach (IStorageItem storageItem in items)
                {
                    // Paths containing "Recycle.Bin" are left out of the send list.
                    if (!storageItem.Path.Contains("Recycle.Bin"))
                    {
                        // parentPath ends up as the parent of the last kept item. If every item is
                        // skipped, an empty list and an empty parentPath are passed on.
                        parentPath = _suffixHelper.GetParentDirectory(storageItem.Path);
                        resPathList.Add(storageItem.Path);
                    }
                }
            }
            // Passes the device ID, the kept paths and their parent folder, tagged with
            // kDeviceDrag as the task origin.
            MiDropBusinessCLRWrapper.GetInstance().HandleCreateSendTask(item.ID, resPathList, parentPath, TaskFromTypeWrapper.kDeviceDrag);
        }
        #endregion
        /// <summary>
        /// Scrolls the page while a drag nears an edge. The pointer position is taken relative to
        /// BannerPanel, and the scroll viewer height is added to it. For example, with a height of
        /// 400 and p.Y of -350, y is 50, which is below 72, so the view moves up by 72. A y above
        /// 328 moves the view down by 72, but only while the new offset stays under ExtentHeight.
        /// </summary>
        private void AutoScroll_DragOver(object sender, DragEventArgs e)
        {
            Point p = e.GetPosition(BannerPanel);
            LogDebug("point:" + p.ToString());
            double y = p.Y + MiDropFromControlCenterPageVerticalScroll.Height;
            LogDebug("y:" + y.ToString());

            if (y < 72)
            {
                double adjustmentOffset = MiDropFromControlCenterPageVerticalScroll.VerticalOffset - 72;

                MiDropFromControlCenterPageVerticalScroll.ChangeView(null, adjustmentOffset, null);
            }
            if (y > MiDropFromControlCenterPageVerticalScroll.Height - 72)
            {
                double vOffset = MiDropFromControlCenterPageVerticalScroll.VerticalOffset;
                LogDebug("curoffset:" + vOffset.ToString());
                double offset = vOffset + 72;
                LogDebug("offset:" + vOffset.ToString());
                if (offset < MiDropFromControlCenterPageVerticalScroll.ExtentHeight)
                {
                    MiDropFromControlCenterPageVerticalScroll.ChangeView(null, offset, null);
                }
            }
        }

        /// <summary>
        /// Opens the task list for the clicked device. Any existing tasks are copied into a fresh
        /// view model and the drag area is hidden.
        /// </summary>
        private void GridViewItem_Click(object sender, ItemClickEventArgs e)
        {
            var item = e.ClickedItem as DropDeviceModels;
            _sendTaskListVM = new MiDropSendListPageViewModel();
            if (_sendTaskListVM == null)
            {
                return;
            }
            _sendTaskListVM.CurDevice = item;
            var sendTaskList = item.DropTasks;
            if (sendTaskList.Count > 0)
            {
                _sendTaskListVM.DragAreaVisibility = false;
                for (int i = 0; i < sendTaskList.Count; i++)
                {
                    _sendTaskListVM.Append(sendTaskList[i]);
                }
            }
            // Enabling the add-file button follows the same rule as File_DragEnter. It is off
            // while receiving, and off for a non-busy device that is approving or preparing.
            if (_dropPageVm.IsReceiving)
            {
                _sendTaskListVM.AddFileButtonEnable = false;
                LogDebug($"-->GridViewItem_Click _dropPageVm.IsReceiving{_dropPageVm.IsReceiving} AddFileButtonEnable:{_sendTaskListVM.AddFileButtonEnable}");
            }
            else
            {
                if (item.Busy == false && (item.ReceiveState == DeviceReceivingStateWrapper.kApproving ||
               item.SendState == DeviceSendingStateWrapper.kPreparing))
                {
                    _sendTaskListVM.AddFileButtonEnable = false;
                    LogDebug($"-->GridViewItem_Click AddFileButtonEnable:{_sendTaskListVM.AddFileButtonEnable}");
                }
                else
                {
                    _sendTaskListVM.AddFileButtonEnable = true;
                }
            }
            _sendTaskListVM.IsReceiving = _dropPageVm.IsReceiving;

            // Switches the window to the task-list state and shows the back button before
            // navigating. The window handle is then stored on the service for the task-list page.
            _fromControlCenterWin.CurPage = CurPageType.TaskListPage;
            _fromControlCenterWin.DropSendListPageVM.BackButtonVisibility = Visibility.Visible;
            _fromControlCenterWin?.NavigateTo(typeof(MiDropTaskListPage), _sendTaskListVM);
            _miDropUIService.MiDropTaskListWindowHandle = WinRT.Interop.WindowNative.GetWindowHandle(_fromControlCenterWin);
        }

        #region Button Event
        /// <summary>
        /// The button's DataContext is the device tile's model, and its ID selects which task the
        /// wrapper cancels.
        /// </summary>
        private void CancelSignalFileSendBtn_Click(object sender, RoutedEventArgs e)
        {

            var deviceVM = (sender as Button).DataContext as DropDeviceModels;
            MiDropBusinessCLRWrapper.GetInstance().HandleCancelTask(deviceVM.ID, 0, true);
        }
        /// <summary>
        /// Delegates straight to the wrapper; no page or view model state changes.
        /// </summary>
        private void ViewReceiveFileBtn_Click(object sender, RoutedEventArgs e)
        {
            MiDropBusinessCLRWrapper.GetInstance().HandleDownloadFileExplorer();
        }
        #endregion

        /// <summary>
        /// Every debug line is tagged with this class name.
        /// </summary>
        private void LogDebug(string msg)
        {
            ContinuityAppSharedLib.LogHelper.Debug(nameof(MiDropFromControlCenterPage), msg);
        }
    }
}
