/*
 * A templated control that stands for one target device: taps and file drops on its template panel
 * become command calls that carry DeviceID, with the commands bound from outside. On Loaded it
 * looks up named template parts and attaches handlers, and on Unloaded it detaches them. Drag
 * feedback goes through the panel's DataContext, a DropDeviceModels, by switching its
 * ItemMaskVisibility. The name and progress text blocks get a tooltip with their full text only
 * while that text is trimmed.
 */
using ContinuityAppControlCenter.Models.DeviceModels;
using ContinuityAppSharedLib;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using SolleRa;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Windows.ApplicationModel.DataTransfer;
using Windows.Storage;

namespace ContinuityAppControlCenter.Controls.MiDropControl
{
    public class MiDropToastPageDeviceControl : Control
    {
        //设备ID
        public static readonly DependencyProperty DeviceIDProperty = DependencyProperty.Register("DeviceID", typeof(uint), typeof(MiDropToastPageDeviceControl), new(0u));
        /// <summary>
        /// Passed as the parameter to every command this control runs (drop file, cancel, folder or
        /// multi-file), so handlers know which device was acted on.
        /// </summary>
        public uint DeviceID { get => (uint)GetValue(DeviceIDProperty); set => SetValue(DeviceIDProperty, value); }

        //进度数值
        public static readonly DependencyProperty ProgressValueProperty = DependencyProperty.Register("ProgressValue", typeof(int), typeof(MiDropToastPageDeviceControl), new(0));
        public int ProgressValue { get => (int)GetValue(ProgressValueProperty); set => SetValue(ProgressValueProperty, value); }

        //发送文件命令
        public static readonly DependencyProperty DropFileCommandProperty = DependencyProperty.Register("DropFileCommand", typeof(ICommand), typeof(MiDropToastPageDeviceControl), null);
        public ICommand DropFileCommand { get => (ICommand)GetValue(DropFileCommandProperty); set => SetValue(DropFileCommandProperty, value); }

        //取消发送文件命令
        public static readonly DependencyProperty CancelDropFileCommandProperty = DependencyProperty.Register("CancelDropFileCommand", typeof(ICommand), typeof(MiDropToastPageDeviceControl), null);
        public ICommand CancelDropFileCommand { get => (ICommand)GetValue(CancelDropFileCommandProperty); set => SetValue(CancelDropFileCommandProperty, value); }

        //发送文件夹或多文件命令
        public static readonly DependencyProperty DropFolderOrMultiFileCommandProperty = DependencyProperty.Register("DropFolderOrMultiFileCommand", typeof(ICommand), typeof(MiDropToastPageDeviceControl), null);
        public ICommand DropFolderOrMultiFileCommand { get => (ICommand)GetValue(DropFolderOrMultiFileCommandProperty); set => SetValue(DropFolderOrMultiFileCommandProperty, value); }

        //接收文件时是否来自于菜单按钮
        public static readonly DependencyProperty IsFromMenuProperty = DependencyProperty.Register("IsFromMenu", typeof(bool), typeof(MiDropToastPageDeviceControl), new PropertyMetadata(false));
        public bool IsFromMenu { get => (bool)GetValue(IsFromMenuProperty); set => SetValue(IsFromMenuProperty, value); }

        //是否为接收画面
        public static readonly DependencyProperty IsReceivingProperty = DependencyProperty.Register("IsReceiving", typeof(bool), typeof(MiDropToastPageDeviceControl), new PropertyMetadata(false));
        /// <summary>
        /// When true, DragEnter returns at once, so a drag over the panel shows no mask and no
        /// accepted operation is set.
        /// </summary>
        public bool IsReceiving { get => (bool)GetValue(IsReceivingProperty); set => SetValue(IsReceivingProperty, value); }

        //选中文件路径集合
        public static readonly DependencyProperty FilePathsProperty = DependencyProperty.Register("FilePaths", typeof(ObservableCollection<string>), typeof(MiDropToastPageDeviceControl), new PropertyMetadata(new ObservableCollection<string>()));
        public ObservableCollection<string> FilePaths { get => (ObservableCollection<string>)GetValue(FilePathsProperty); set => SetValue(FilePathsProperty, value); }

        /// <summary>
        /// Template parts found on Loaded and kept so that Unloaded can detach the same handlers it
        /// attached.
        /// </summary>
        private StackPanel _dropDeviceStackPanel;
        private Button _cancelDropDeviceButton;
        private TextBlock _deviceNameByConnected;
        private TextBlock _deviceNameByNormal;
        private TextBlock _deviceProcessTipText;

        public MiDropToastPageDeviceControl()
        {
            // Links the control to its default style, which supplies the template whose named
            // parts are looked up on Loaded.
            DefaultStyleKey = typeof(MiDropToastPageDeviceControl);
            // Loaded and Unloaded run in pairs, so handlers added on each load are removed on each
            // unload and do not pile up if the control re-enters the tree.
            Loaded += OnMiDropToastPageDeviceControl_Loaded;
            Unloaded += OnMiDropToastPageDeviceControl_Unload;
        }

        private void OnMiDropToastPageDeviceControl_Loaded(object sender, RoutedEventArgs args)
        {
            // GetTemplateChild gives null when a part is missing or of another type, so each part
            // is optional and wired only if present.
            _dropDeviceStackPanel = GetTemplateChild("DropDeviceStackPanel") as StackPanel;
            if (_dropDeviceStackPanel != null)
            {
                _dropDeviceStackPanel.Tapped += OnDropDeviceStackPanelTapped;
                // The panel must allow drops for its drag and drop events to fire.
                _dropDeviceStackPanel.AllowDrop = true;
                _dropDeviceStackPanel.Drop += DropDeviceStackPanel_Drop;
                _dropDeviceStackPanel.DragEnter += File_DragEnter;
                _dropDeviceStackPanel.DragOver += File_DragOver;
                _dropDeviceStackPanel.DragLeave += File_DragLeave;
            }
            _cancelDropDeviceButton = GetTemplateChild("CancelSingleFileSendButton") as Button;
            if (_cancelDropDeviceButton != null)
            {
                _cancelDropDeviceButton.Tapped += OnCancelDropDeviceGridTapped;
            }
            _deviceNameByConnected = GetTemplateChild("DeviceNameByConnected") as TextBlock;
            if (_deviceNameByConnected != null)
            {
                _deviceNameByConnected.PointerEntered += TextBlock_PointerEntered;
            }
            _deviceNameByNormal = GetTemplateChild("DeviceNameByNormal") as TextBlock;
            if (_deviceNameByNormal != null)
            {
                _deviceNameByNormal.PointerEntered += TextBlock_PointerEntered;
            }
            _deviceProcessTipText = GetTemplateChild("DeviceProcessTipText") as TextBlock;
            if (_deviceProcessTipText != null)
            {
                _deviceProcessTipText.PointerEntered += TextBlock_PointerEntered;
            }
        }

        private void OnMiDropToastPageDeviceControl_Unload(object sender, RoutedEventArgs args)
        {
            if (_dropDeviceStackPanel != null)
            {
                _dropDeviceStackPanel.Tapped -= OnDropDeviceStackPanelTapped;
                _dropDeviceStackPanel.Drop -= DropDeviceStackPanel_Drop;
                _dropDeviceStackPanel.DragEnter -= File_DragEnter;
                _dropDeviceStackPanel.DragOver -= File_DragOver;
                _dropDeviceStackPanel.DragLeave -= File_DragLeave;
            }
            if (_cancelDropDeviceButton != null)
            {
                _cancelDropDeviceButton.Tapped -= OnCancelDropDeviceGridTapped;
            }
            // The text blocks are fetched again from the template before their handlers are
            // removed, while the panel and button use the references stored on Loaded.
            _deviceNameByConnected = GetTemplateChild("DeviceNameByConnected") as TextBlock;
            if (_deviceNameByConnected != null)
            {
                _deviceNameByConnected.PointerEntered -= TextBlock_PointerEntered;
            }
            _deviceNameByNormal = GetTemplateChild("DeviceNameByNormal") as TextBlock;
            if (_deviceNameByNormal != null)
            {
                _deviceNameByNormal.PointerEntered -= TextBlock_PointerEntered;
            }
            _deviceProcessTipText = GetTemplateChild("DeviceProcessTipText") as TextBlock;
            if (_deviceProcessTipText != null)
            {
                _deviceProcessTipText.PointerEntered -= TextBlock_PointerEntered;
            }
        }

        /// <summary>
        /// Only calls the base; part lookup happens in the Loaded handler instead.
        /// </summary>
        protected override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
        }

        private void File_DragEnter(object sender, DragEventArgs e)
        {
            if (IsReceiving)
            {
                return;
            }
            // The sender is the panel whose DataContext is cast to DropDeviceModels and then used
            // directly, so the template must bind the panel to such a model.
            DropDeviceModels dropDeviceModels = (sender as StackPanel).DataContext as DropDeviceModels;
            // A device that is not busy but is approving a receive or preparing a send refuses the
            // drag. Example: Busy false with ReceiveState kApproving returns here with no mask;
            // Busy true with the same state goes on and shows the mask.
            if (!dropDeviceModels.Busy)
            {
                if (dropDeviceModels.ReceiveState == DeviceReceivingStateWrapper.kApproving || dropDeviceModels.SendState == DeviceSendingStateWrapper.kPreparing)
                {
                    return;
                }
            }

            dropDeviceModels.ItemMaskVisibility = true;
            // Accepting Copy offers the drop. The default drag glyph and caption are hidden, so
            // the mask is the only visual cue.
            e.AcceptedOperation = DataPackageOperation.Copy;
            e.DragUIOverride.IsGlyphVisible = false;
            e.DragUIOverride.IsCaptionVisible = false;
        }

        private void File_DragOver(object sender, DragEventArgs e)
        {
        }

        private void File_DragLeave(object sender, DragEventArgs e)
        {
            DropDeviceModels dropDeviceModels = (sender as StackPanel).DataContext as DropDeviceModels;
            // Hides the mask that DragEnter showed when the pointer leaves without dropping.
            dropDeviceModels.ItemMaskVisibility = false;
        }

        private async void DropDeviceStackPanel_Drop(object sender, DragEventArgs e)
        {
            // DragLeave does not fire on drop, so the mask is hidden here.
            if ((sender as StackPanel)?.DataContext is DropDeviceModels dropDeviceModels)
            {
                dropDeviceModels.ItemMaskVisibility = false;
            }
            IReadOnlyList<IStorageItem> items;
            try
            {
                // Any failure while reading the dropped items is logged with its stack trace, and
                // the drop is then ignored.
                items = await e.DataView.GetStorageItemsAsync();
            }
            catch (Exception ex)
            {
                LogHelper.Debug("MiDropToastPageDeviceControl", "Get Drop Items Catch:" + ex.Message + " " + ex.StackTrace);
                return;
            }

            // Drops paths containing "Recycle.Bin" as a case-sensitive substring, so an item under
            // a "$Recycle.Bin" folder is left out. Files and folders that remain keep their
            // dropped order.
            List<string> list = items
                .Where(item => !item.Path.Contains("Recycle.Bin"))
                .Select(item => item.Path)
                .ToList();
            // When every item was filtered out or nothing was dropped, no command runs and
            // FilePaths keeps its previous value.
            if(list.Count > 0)
            {
                // FilePaths is replaced before the command runs, so the new list is already set
                // when Execute is called with the device ID.
                FilePaths = new ObservableCollection<string>(list);
                DropFolderOrMultiFileCommand?.Execute(DeviceID);
            }
        }

        private void OnDropDeviceStackPanelTapped(object sender, TappedRoutedEventArgs args)
        {
            // A tap anywhere on the device panel runs the single-file command. If no command is
            // bound, the tap does nothing.
            DropFileCommand?.Execute(DeviceID);
        }

        private void OnCancelDropDeviceGridTapped(object sender, TappedRoutedEventArgs args)
        {
            // Marking the tap handled stops it bubbling to ancestors, so a containing element's
            // Tapped handler does not also fire, such as the panel's if the button sits inside it.
            args.Handled = true;
            CancelDropFileCommand?.Execute(DeviceID);
        }

        private void TextBlock_PointerEntered(object sender, PointerRoutedEventArgs e)
        {
            TextBlock tb = sender as TextBlock;
            // Checked on every pointer entry, so the tooltip follows the current text and width
            // and is cleared once the text fits.
            if (IsTextTrimmed(tb))
            {
                ToolTipService.SetToolTip(tb, tb.Text);
            }
            else
            {
                ToolTipService.SetToolTip(tb, null);
            }
        }
        private bool IsTextTrimmed(TextBlock textBlock)
        {
            // Text with no trimming counts as not trimmed, even if it is clipped.
            if (textBlock.TextTrimming == TextTrimming.None)
            {
                return false;
            }
            // Measuring with unbounded size gives the text's natural width. Example: text needing
            // 180 px laid out at 120 px gives 180 > 120, so it counts as trimmed and gets a
            // tooltip.
            textBlock.Measure(new Windows.Foundation.Size(double.PositiveInfinity, double.PositiveInfinity));
            return textBlock.DesiredSize.Width > textBlock.ActualWidth;
        }
    }
}
