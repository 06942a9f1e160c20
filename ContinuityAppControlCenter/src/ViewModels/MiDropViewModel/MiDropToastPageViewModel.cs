/*
 * Backs a toast page that lists nearby drop target devices, previews the files about to be sent,
 * and passes send and cancel requests to the MiDropBusinessCLRWrapper singleton. Devices arrive
 * through Append, leave through RemoveDataByID and are re-placed through UpdateDropDeviceList;
 * they go into one of two collections by their FoundByLyraService flag, and collection-change
 * handlers keep each list's show flag in step with its count. Assigning FileList starts
 * FileListChanges, which totals sizes on a worker thread, then builds a rounded and stacked PNG
 * preview on the UI thread and hands its bytes to the wrapper. Cancelling takes two steps:
 * CancelDropFileCommand stores the device id in a field and EnsureCancelDropFileCommand acts on
 * it.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using ContinuityAppControlCenter.Helper;
using static ContinuityAppControlCenter.Helper.EnumDefinition;
using ContinuityAppControlCenter.Models.DeviceModels;
using ContinuityAppControlCenter.Services.UI.MainView.Interfaces;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Graphics.Canvas;
using Microsoft.Graphics.Canvas.Effects;
using Microsoft.Graphics.Canvas.Text;
using Microsoft.UI;
using Microsoft.UI.Composition;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;
using SolleRa;
using SolleRa.CommonSpace;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Threading.Tasks;
using System.Windows.Input;
using Windows.Foundation;
using Windows.Media.Editing;
using Windows.Storage;
using Windows.Storage.FileProperties;
using Windows.Storage.Streams;
using LogHelper = ContinuityAppSharedLib.LogHelper;

namespace ContinuityAppControlCenter.ViewModels.MiDropViewModel
{
    /// <summary>
    /// 用于显示检索到的投送设备列表ViewModel
    /// </summary>
    public class MiDropToastPageViewModel : ObservableObject, IDisposable
    {
        #region Field
        /// <summary>
        /// Shared by the preview code and SendMutiFileByID for file type, icon, media type and
        /// parent directory lookups.
        /// </summary>
        private readonly FileSuffixHelper fileSuffixHelper;
        /// <summary>
        /// Set by CancelDropFileCommand and read later by EnsureCancelDropFileCommand, so the
        /// confirm step acts on whichever device was picked last.
        /// </summary>
        private uint _cancelCurrentDeviceId;
        private string _searchingDevicesText;
        private string _openMiDropOnOffInSettingsNotifyText;
        private string _wifiNotOpenText;
        private string _ensureOpenWlanText;
        private string _myDeviceText;
        private string _otherDeviceText;
        private bool _isOverlayVisible;
        private bool _isFromMenu;
        private bool _isFolder;
        private string _fileName;
        private bool _isShowFileSizeText;
        private BitmapImage _imageOrVideoThumbnailSource;
        /// <summary>
        /// Holds the trimmed copy built by the FileList setter, not the collection the caller
        /// passed in.
        /// </summary>
        private ObservableCollection<string> _fileList;
        private DropDeviceModels _curDevice;
        private bool _isReceiving;
        private ObservableCollection<DropDeviceModels> _myDropDevices;
        private ObservableCollection<DropDeviceModels> _otherDropDevices;
        private MiDropToastPageStatus _dropToastPageStatus;
        private bool _isShowMyDropDevices;
        private bool _isShowOtherDropDevices;
        /// <summary>
        /// Re-entry guard for DropFileCommand; it is set before any check and every exit path of
        /// that command clears it.
        /// </summary>
        private bool _isExecuting;
        /// <summary>
        /// Starts true so dropping is allowed until IsFromMenu is set to true.
        /// </summary>
        private bool _isAllowDrop = true;
        /// <summary>
        /// Generic icon that is shown until FileListChanges picks a folder icon or a type-specific
        /// icon.
        /// </summary>
        private string _fileIcon = "ms-appx:///ContinuityAppControlCenter/Assets/midrop/drop_unknown.svg";
        private string _fileCountText = "";
        private string _fileSizeText = "";
        /// <summary>
        /// Zero margin until a preview is drawn; the thumbnail code then sets a margin that depends
        /// on orientation.
        /// </summary>
        private Thickness _fileCountBorderThickness = new Thickness(0, 0, 0, 0);
        /// <summary>
        /// Both flags start true, and FileListChanges sets them again for each new file list.
        /// </summary>
        private bool _isImageOrVideo = true;
        private bool _isShowThumbnailAndFileCount = true;
        #endregion

        #region ConstructorFunction
        /// <summary>
        /// ViewModel构造函数
        /// </summary>
        public MiDropToastPageViewModel()
        {
            // Both device collections are created here, before their handlers are attached, so the
            // show flags follow every later Add, Insert, Remove and Clear.
            fileSuffixHelper = new FileSuffixHelper();
            MyDropDevices = new ObservableCollection<DropDeviceModels>();
            OtherDropDevices = new ObservableCollection<DropDeviceModels>();
            // Only these handlers keep IsShowMyDropDevices and IsShowOtherDropDevices current;
            // nothing else in this class sets those flags.
            MyDropDevices.CollectionChanged += OnMyDropDevicesCollectionChanged;
            OtherDropDevices.CollectionChanged += OnOtherDropDevicesCollectionChanged;
            // Localized strings are read once at construction, so later changes to the resources
            // are not picked up by this instance.
            SearchingDevicesText = ResourcesHelper.Resources("SearchingDevices/Text");
            OpenMiDropOnOffInSettingsNotifyText = ResourcesHelper.Resources("OpenMiDropOnOffInSettingsNotify/Text");
            WifiNotOpenText = ResourcesHelper.Resources("WifiNotOpen/Text");
            EnsureOpenWlanText = ResourcesHelper.Resources("EnsureOpenWlan/Text");
            MyDeviceText = ResourcesHelper.Resources("MyDevice/Text");
            OtherDeviceText = ResourcesHelper.Resources("OtherDevice/Text");
        }
        #endregion

        #region EventFunction
        /// <summary>
        /// 处理 MyDropDevices 集合的 CollectionChanged 事件
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="args">事件参数</param>
        private void OnMyDropDevicesCollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs args)
        {
            // Count is read after the change, so removing the last device hides the section and
            // the first Add shows it again.
            this.IsShowMyDropDevices = MyDropDevices.Count > 0;
        }
        /// <summary>
        /// 处理 OtherDropDevices 集合的 CollectionChanged 事件
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="args">事件参数</param>
        private void OnOtherDropDevicesCollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs args)
        {
            this.IsShowOtherDropDevices = OtherDropDevices.Count > 0;
        }
        /// <summary>
        /// 解除事件订阅
        /// </summary>
        public void Dispose()
        {
            // Detaches only the two handlers added in the constructor; the device collections
            // themselves are left as they are.
            MyDropDevices.CollectionChanged -= OnMyDropDevicesCollectionChanged;
            OtherDropDevices.CollectionChanged -= OnOtherDropDevicesCollectionChanged;
        }
        #endregion

        #region PropertyFunction
        /// <summary>
        /// 搜索设备文字资源
        /// </summary>
        public string SearchingDevicesText
        {
            get => _searchingDevicesText;
            set => SetProperty(ref _searchingDevicesText, value);
        }
        /// <summary>
        /// 没有搜索到设备时提示用户打开互传开关文字资源
        /// </summary>
        public string OpenMiDropOnOffInSettingsNotifyText
        {
            get => _openMiDropOnOffInSettingsNotifyText;
            set => SetProperty(ref _openMiDropOnOffInSettingsNotifyText, value);
        }
        /// <summary>
        /// 电脑未开启wifi文字资源
        /// </summary>
        public string WifiNotOpenText
        {
            get => _wifiNotOpenText;
            set => SetProperty(ref _wifiNotOpenText, value);
        }
        /// <summary>
        /// 确认开启无线局域网资源
        /// </summary>
        public string EnsureOpenWlanText
        {
            get => _ensureOpenWlanText;
            set => SetProperty(ref _ensureOpenWlanText, value);
        }
        /// <summary>
        /// 我的设备文字资源
        /// </summary>
        public string MyDeviceText
        {
            get => _myDeviceText;
            set => SetProperty(ref _myDeviceText, value);
        }
        /// <summary>
        /// 其他设备文字资源
        /// </summary>
        public string OtherDeviceText
        {
            get => _otherDeviceText;
            set => SetProperty(ref _otherDeviceText, value);
        }
        /// <summary>
        /// 控制覆盖层显示
        /// </summary>
        public bool IsOverlayVisible
        {
            get => _isOverlayVisible;
            set => SetProperty(ref _isOverlayVisible, value);
        }
        /// <summary>
        /// 是否来自右键菜单
        /// </summary>
        public bool IsFromMenu
        {
            get => _isFromMenu;
            // IsAllowDrop is updated before SetProperty on every assignment, even when IsFromMenu
            // keeps the same value.
            set
            {
                // 来自右键菜单直接传输，没有传输异常，所以来自右键菜单时，不允许拖动传输
                this.IsAllowDrop = !value;
                SetProperty(ref _isFromMenu, value);
            }
        }
        /// <summary>
        /// 是否为文件夹
        /// </summary>
        public bool IsFolder
        {
            get => _isFolder;
            set
            {
                // SetProperty returns false for an unchanged value, so the file size visibility is
                // recomputed only when IsFolder actually changes.
                if (SetProperty(ref _isFolder, value))
                {
                    // The size line needs a non-folder and a non-empty count text, e.g. IsFolder
                    // false with FileCountText "+3" gives true, and a folder gives false.
                    IsShowFileSizeText = !value && !string.IsNullOrEmpty(this.FileCountText);
                }
            }
        }
        /// <summary>
        /// 观察发送至 Drop 区域的状态
        /// </summary>
        public bool IsAllowDrop
        {
            get => _isAllowDrop;
            set => SetProperty(ref _isAllowDrop, value);
        }
        /// <summary>
        /// 获取或设置文件名
        /// </summary>
        public string FileName
        {
            get => _fileName;
            set => SetProperty(ref _fileName, value);
        }
        /// <summary>
        /// 获取或设置文件图标
        /// </summary>
        public string FileIcon
        {
            get
            {
                return _fileIcon;
            }
            set => SetProperty(ref _fileIcon, value);
        }
        /// <summary>
        /// 获取或设置文件数量
        /// </summary>
        public string FileCountText
        {
            get => _fileCountText;
            set
            {
                SetProperty(ref _fileCountText, value);
            }
        }
        /// <summary>
        /// 获取或展示文件大小
        /// </summary>
        public string FileSizeText
        {
            get => _fileSizeText;
            set => SetProperty(ref _fileSizeText, value);
        }
        /// <summary>
        /// True only when more than one file is sent and the items are not a single folder;
        /// FileListChanges and the IsFolder setter set it.
        /// </summary>
        public bool IsShowFileSizeText
        {
            get => _isShowFileSizeText;
            set => SetProperty(ref _isShowFileSizeText, value);
        }
        /// <summary>
        /// 获取或设置文件数量边框的Margin
        /// </summary>
        public Thickness FileCountBorderThickness
        {
            // FileListChanges sets 182,0,0,2 for portrait previews and 190,0,0,14 for landscape
            // ones.
            get => _fileCountBorderThickness;
            set => SetProperty(ref _fileCountBorderThickness, value);
        }
        /// <summary>
        /// 文件图片视频文件的缩略图
        /// </summary>
        public BitmapImage ImageOrVideoThumbnailSource
        {
            get => _imageOrVideoThumbnailSource;
            set => SetProperty(ref _imageOrVideoThumbnailSource, value);
        }
        /// <summary>
        /// 是否是图片或者视频文件
        /// </summary>
        public bool IsImageOrVideo
        {
            get => _isImageOrVideo;
            set => SetProperty(ref _isImageOrVideo, value);
        }
        /// <summary>
        /// FileListChanges sets this to false while it recalculates and back to true in its finally
        /// block or in the folder branch.
        /// </summary>
        public bool IsShowThumbnailAndFileCount
        {
            get
            {
                return _isShowThumbnailAndFileCount;
            }
            set => SetProperty(ref _isShowThumbnailAndFileCount, value);
        }
        /// <summary>
        /// Setting the list is what starts the preview and size calculation; there is no separate
        /// refresh call.
        /// </summary>
        public ObservableCollection<string> FileList
        {
            get => _fileList;
            set
            {
                if (value != null && value.Count > 0)
                {
                    // Strips trailing NUL characters from each path and drops entries that end up
                    // empty, e.g. "a.txt\0\0" becomes "a.txt" and "\0" is removed.
                    var trimmedList = new ObservableCollection<string>(
                    value.Select(path => path?.TrimEnd('\0') ?? string.Empty)
                 .Where(path => !string.IsNullOrEmpty(path)));

                    // trimmedList is a new instance every time, so for a non-empty input the
                    // reference comparison always reports a change and FileListChanges always
                    // runs.
                    if (SetProperty(ref _fileList, trimmedList)) FileListChanges();
                }
                else
                {
                    // Null or empty input is stored as given; FileListChanges then returns
                    // straight away without clearing the earlier preview text.
                    if (SetProperty(ref _fileList, value)) FileListChanges();
                }
            }
        }
        /// <summary>
        /// Async void, so callers cannot await it and any exception that escapes the lambdas is not
        /// seen by the caller.
        /// </summary>
        private async void FileListChanges()
        {
            // Null or empty lists leave the current preview fields as they are.
            if (FileList == null || !FileList.Any())
            {
                return;
            }
            // File system walking runs off the UI thread; only its results are passed to the
            // dispatcher below.
            await Task.Run(() =>
            {
                // Item1 is the total byte size, Item2 the number of files, and Item3 the file
                // paths with any folders expanded into their files.
                var sizeCountAndPaths = CalculateTotalSize(FileList);
                var fileSize = sizeCountAndPaths.Item1;
                var fileCount = sizeCountAndPaths.Item2;
                var calcPathList = sizeCountAndPaths.Item3;
                // Every property assignment and all Win2D work from here on run on the UI
                // dispatcher queue.
                UIDispathHelper.TryEnqueue(async () =>
                {
                    //设置无效图片至托盘
                    MiDropBusinessCLRWrapper.GetInstance().SetSendThumbnailData(null);
                    this.IsShowThumbnailAndFileCount = false;

                    // 更新FileSizeText和FileCountText
                    string fileSizeStr = FormatFileSize(fileSize);
                    string totleStrSize = ResourcesHelper.Resources("Total/Text");
                    // The count text and size line are reset first and then filled again only for
                    // more than one file.
                    FileCountText = "";
                    IsShowFileSizeText = false;
                    FileSizeText = fileSizeStr;
                    // E.g. three files totalling 1536 bytes give FileCountText "+3" and
                    // FileSizeText as the Total resource followed by "1.5KB"; one file shows only
                    // "1.5KB".
                    if (fileCount > 1)
                    {
                        FileCountText = $"+{fileCount}";
                        // Uses IsFolder as it was before this run; the IsFolder setter below
                        // recomputes the flag when the folder state changes.
                        IsShowFileSizeText = !IsFolder;
                        FileSizeText = $"{totleStrSize}{fileSizeStr}";
                    }
                    FileIcon = "ms-appx:///ContinuityAppControlCenter/Assets/midrop/drop_unknown.svg";
                    string curDropFilePath = "";
                    // Only a single dragged folder takes the folder layout; several items, even if
                    // some are folders, go through the file branch.
                    if (FileList.Count == 1 && Directory.Exists(FileList[0]))
                    {
                        FileName = new DirectoryInfo(FileList[0]).Name;
                        // Assigning IsFolder true makes its setter turn IsShowFileSizeText off
                        // when the value changes.
                        IsFolder = true;
                        IsImageOrVideo = false;
                        FileIcon = "ms-appx:///ContinuityAppControlCenter/Assets/midrop/drop_folder.svg";
                        this.IsShowThumbnailAndFileCount = true;
                    }
                    else
                    {
                        // When none of the paths exists as a file or folder, fileCount is zero and
                        // IsShowThumbnailAndFileCount stays false.
                        if (fileCount > 0)//默认展示文件
                        {
                            try
                            {
                                IsFolder = false;
                                // Shows the first file of the expanded list, so for several items
                                // whose first entry is a folder this is the first file found
                                // inside that folder.
                                FileName = Path.GetFileName(calcPathList[0]);
                                curDropFilePath = calcPathList[0];
                                string suffix = Path.GetExtension(curDropFilePath).ToLower().Replace(".", "");
                                string fileType = fileSuffixHelper.GetFileTypeFromExtendName(suffix);
                                FileIcon = fileSuffixHelper.GetDropFileFromatFromFile(curDropFilePath);
                                // Files of the generic type get only an icon; the return still
                                // runs the finally block, which shows the area again.
                                if (fileType == "文件")
                                {
                                    IsImageOrVideo = false;
                                    return;
                                }
                                #region 合成图片预览
                                // Clears the old preview before the new one is built, so a failure
                                // below leaves no stale image bound.
                                this.ImageOrVideoThumbnailSource = null;
                                LogHelper.Debug("MiDropToastPageViewModel", $"-->CompositePicture Start by FilePath:{curDropFilePath} fileCount:{fileCount}");

                                CanvasBitmap? inputBitmap = null;
                                // One CanvasDevice is used for every bitmap and render target in
                                // this preview; Win2D resources need a shared device to be drawn
                                // together.
                                CanvasDevice device = new CanvasDevice();
                                // 1. 获取原始内存流
                                StorageFile fileInput = await StorageFile.GetFileFromPathAsync(curDropFilePath);
                                // The badge images are located relative to the folder of the
                                // running assembly, not through an ms-appx URI.
                                string livePhotoLogoPath = (Path.Combine((Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location)), $"ContinuityAppControlCenter\\Assets\\midrop\\live_photo_logo.png"));
                                string videoLogoPath = (Path.Combine((Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location)), $"ContinuityAppControlCenter\\Assets\\midrop\\video_file_logo.png"));
                                StorageFile iosLivePhotoLogoStorageFile = await StorageFile.GetFileFromPathAsync(livePhotoLogoPath);
                                StorageFile videoFileLogoStorageFile = await StorageFile.GetFileFromPathAsync(videoLogoPath);
                                // Both badge streams are opened whatever the media type, and the
                                // nested finally blocks dispose them on every exit path.
                                IRandomAccessStreamWithContentType livePhotoLogoStream = await iosLivePhotoLogoStorageFile.OpenReadAsync();
                                try
                                {
                                    IRandomAccessStreamWithContentType videoLogoStream = await videoFileLogoStorageFile.OpenReadAsync();
                                    try
                                    {
                                        MediaType mediaType = fileSuffixHelper.GetMediaType(curDropFilePath);
                                        // Still images and live photos are decoded straight from
                                        // the file stream.
                                        if (mediaType == MediaType.OtherPhoto || mediaType == MediaType.LivePhoto)
                                        {
                                            using (var fileStream = await fileInput.OpenReadAsync())
                                            {
                                                inputBitmap = await CanvasBitmap.LoadAsync(device, fileStream);
                                            }
                                        }

                                        #region 视频需要使用MediaClip获取尺寸
                                        // For video, the encoded frame width is used as the
                                        // requested thumbnail size, so the system thumbnail keeps
                                        // the video's native width.
                                        if (mediaType == MediaType.Video)
                                        {
                                            var mediaClip = await MediaClip.CreateFromFileAsync(fileInput);
                                            var encodingProps = mediaClip.GetVideoEncodingProperties();
                                            uint videoImageWidth = encodingProps.Width;
                                            var thumbnail = await fileInput.GetScaledImageAsThumbnailAsync(ThumbnailMode.SingleItem, videoImageWidth, ThumbnailOptions.ResizeThumbnail);
                                            inputBitmap = await CanvasBitmap.LoadAsync(device, thumbnail);
                                        }
                                        #endregion

                                        #region 非图片视频资源
                                        // A media type that is neither photo nor video leaves
                                        // inputBitmap null, so no preview is drawn and the generic
                                        // icon stays.
                                        if (inputBitmap == null)
                                        {
                                            LogHelper.Debug("MiDropToastPageViewModel", $"-->CompositePicture get fileType:{fileType} not match mediaType:{mediaType}");
                                            return;
                                        }
                                        #endregion

                                        #region 绘制FileListView显示图片信息
                                        // Portrait is the default slot size; the margin places the
                                        // "+N" count badge next to the preview.
                                        uint thumbWidth = 70, thumbHeight = 98;
                                        this.FileCountBorderThickness = new Thickness(182, 0, 0, 2);
                                        float originalWidth = inputBitmap.SizeInPixels.Width;
                                        float originalHeight = inputBitmap.SizeInPixels.Height;
                                        // Only a strictly wider image switches to the landscape
                                        // slot; a square image keeps 70x98.
                                        if (originalWidth > originalHeight)
                                        {
                                            thumbWidth = 98;
                                            thumbHeight = 70;
                                            this.FileCountBorderThickness = new Thickness(190, 0, 0, 14);
                                        }

                                        // 计算缩放比例 保持原图长宽比例（超出部分会被裁剪掉）
                                        float cropScaleRatio = Math.Max(thumbWidth / originalWidth, thumbHeight / originalHeight);
                                        float scaledClassicWidth = originalWidth * cropScaleRatio;
                                        float scaledClassicHeight = originalHeight * cropScaleRatio;

                                        // 根据最终的长宽，计算X轴，Y轴偏移值
                                        float offsetAxleX = (thumbWidth - scaledClassicWidth) / 2;
                                        float offsetAxleY = (thumbHeight - scaledClassicHeight) / 2;
                                        // 绘制建立了一个想要conver的原图背景大小（已经经过裁剪，偏移了X，Y），长宽为thumbWidth * thumbHeight，在其上绘制图片，组成了一个想要的缩略图片
                                        var cropRenderTarget = new CanvasRenderTarget(device, thumbWidth, thumbHeight, 96);
                                        using (var classicDs = cropRenderTarget.CreateDrawingSession())
                                        {
                                            classicDs.Clear(Colors.Transparent);// 缩放图透明
                                            classicDs.Antialiasing = CanvasAntialiasing.Antialiased;
                                            classicDs.TextAntialiasing = CanvasTextAntialiasing.Aliased;
                                            classicDs.Blend = CanvasBlend.SourceOver;
                                            // The source rect covers the whole image and the
                                            // destination is the scaled rect, so the slot clips
                                            // whatever falls outside it.
                                            classicDs.DrawImage(inputBitmap, new Rect(offsetAxleX, offsetAxleY, scaledClassicWidth, scaledClassicHeight), new Rect(0, 0, originalWidth, originalHeight));
                                        }

                                        // 然后绘制mask右侧图（缩略图大小）

                                        var maskRenderTarget = new CanvasRenderTarget(device, thumbWidth, thumbHeight, 96);
                                        using (var maskDs = maskRenderTarget.CreateDrawingSession())
                                        {
                                            const float maskRadius = 4f;  // 直接定义圆角半径
                                            maskDs.Clear(Colors.Transparent);// 缩放图透明
                                            var roundedRect = new Rect(0, 0, thumbWidth, thumbHeight);
                                            // 先绘制圆角矩形 
                                            maskDs.FillRoundedRectangle(roundedRect, maskRadius, maskRadius, Colors.White);
                                        }
                                        // 绘制完图、遮罩蒙版后，绘制结果到targetDs上
                                        // finalSize 最终大小
                                        CanvasRenderTarget finalRenderTarget = new CanvasRenderTarget(device, thumbWidth, thumbHeight, 96);
                                        using (var finalDs = finalRenderTarget.CreateDrawingSession())
                                        {
                                            // AlphaMaskEffect keeps source pixels only where the
                                            // mask is opaque, which trims the cropped image to the
                                            // rounded shape.
                                            var maskedImage = new AlphaMaskEffect
                                            {
                                                Source = cropRenderTarget,
                                                AlphaMask = maskRenderTarget
                                            };
                                            finalDs.Clear(Colors.Transparent);// 缩放图透明
                                            finalDs.DrawImage(maskedImage);
                                        }
                                        #endregion

                                        #region 单张图片展示
                                        // 20 px of padding leaves room for rotated layers, e.g. a
                                        // portrait slot gives a 90x118 canvas.
                                        int offsetValue = 20;
                                        var compositeWidth = thumbWidth + offsetValue;
                                        var compositeHeight = thumbHeight + offsetValue;
                                        var renderTarget = new CanvasRenderTarget(device, compositeWidth, compositeHeight, 96);
                                        using (var ds = renderTarget.CreateDrawingSession())
                                        {
                                            // 计算旋转中心点（几何中心）
                                            Vector2 center = new Vector2((float)compositeWidth / 2.0f, (float)compositeHeight / 2.0f);
                                            // 按角度和透明度绘制一层缩略图
                                            void CompositeImage(float angle, float opacity)
                                            {
                                                // 设置旋转矩阵（以中心为基准）
                                                Matrix3x2 rotationMatrix = Matrix3x2.CreateRotation((float)(angle * Math.PI / 180), center);
                                                // Translation by zero leaves the rotation unchanged;
                                                // the transform stays on the session after the call
                                                // returns.
                                                ds.Transform = rotationMatrix * Matrix3x2.CreateTranslation(0, 0);
                                                // The thumbnail sits 10 px in from each canvas edge,
                                                // e.g. at (10,10) for 70x98 on 90x118.
                                                ds.DrawImage(finalRenderTarget, new Rect((compositeWidth - thumbWidth) / 2, (compositeHeight - thumbHeight) / 2, thumbWidth, thumbHeight), new Rect(0, 0, thumbWidth, thumbHeight), opacity);
                                            }
                                            // 清空画布
                                            ds.Clear(Colors.Transparent);
                                            // 第一层图片 旋转6度
                                            float OffsetAngle1 = 6;
                                            float OffsetAngle2 = -6;
                                            float OffsetOpaity1 = 0.5f;
                                            float OffsetOpaity2 = 0.5f;

                                            // 按文件数量决定叠加的图层数
                                            (float, float, int)[] layerConfigs = new (float, float, int)[]
                                            {
                                                (OffsetAngle1, OffsetOpaity1, 3),
                                                (OffsetAngle2, OffsetOpaity2, 2),
                                                (0f, 1f, 1)
                                            };
                                            // Layers draw in array order, so the 0-degree opaque
                                            // copy is always last and on top; e.g. two files draw
                                            // -6 degrees at half opacity and then 0 degrees, while
                                            // one file draws only 0 degrees.
                                            layerConfigs.Where(config => fileCount >= config.Item3).ToList().ForEach(config => CompositeImage(config.Item1, config.Item2));
                                            // 放置logo
                                            CanvasBitmap? logoBitmap = null;
                                            // Videos and live photos get a badge; other photos get
                                            // none.
                                            switch (mediaType)
                                            {
                                                case MediaType.Video:
                                                    logoBitmap = await CanvasBitmap.LoadAsync(device, videoLogoStream);
                                                    break;
                                                case MediaType.LivePhoto:
                                                    logoBitmap = await CanvasBitmap.LoadAsync(device, livePhotoLogoStream);
                                                    break;
                                                default:
                                                    logoBitmap = null;
                                                    break;
                                            }
                                            if (logoBitmap != null)
                                            {
                                                // Puts the badge's bottom-left corner on the
                                                // thumbnail's bottom-left corner: x = 10, y =
                                                // thumbHeight + 10 - badge height, e.g. 98 + 10 - 24
                                                // = 84 for a 24 px badge.
                                                Rect logoPosition = new Rect((float)(offsetValue / 2), (float)(thumbHeight + offsetValue / 2 - (long)logoBitmap.SizeInPixels.Height),
                                                    (float)logoBitmap.SizeInPixels.Width, (float)logoBitmap.SizeInPixels.Height);
                                                // The last layer was drawn at 0 degrees, so the
                                                // session transform is back to identity when the
                                                // badge is placed.
                                                var logoDrawTransfromValue = new Vector2((float)logoPosition.X, (float)logoPosition.Y);
                                                switch (mediaType)
                                                {
                                                    case MediaType.LivePhoto:
                                                        // Scales red, green and blue by 1.5 and adds 0.1 to
                                                        // each while alpha stays as it is, which brightens
                                                        // the live photo badge.
                                                        var matrix5X4 = new Matrix5x4()
                                                        {
                                                            M11 = 1.5f,
                                                            M22 = 1.5f,
                                                            M33 = 1.5f,
                                                            M44 = 1f,
                                                            M51 = 0.1f,
                                                            M52 = 0.1f,
                                                            M53 = 0.1f,
                                                        };

                                                        var colorEffect = new ColorMatrixEffect
                                                        {
                                                            Source = logoBitmap,
                                                            ColorMatrix = matrix5X4
                                                        };
                                                        // Drawn through the effect, so only this badge is
                                                        // brightened and the thumbnail layers are not
                                                        // affected.
                                                        ds.DrawImage(colorEffect, logoDrawTransfromValue);
                                                        break;
                                                    case MediaType.Video:
                                                        ds.DrawImage(logoBitmap, logoDrawTransfromValue);
                                                        break;
                                                }
                                            }
                                        }

                                        // 将画布保存到内存流
                                        using (var outputStream = new InMemoryRandomAccessStream())
                                        {
                                            await renderTarget.SaveAsync(outputStream, CanvasBitmapFileFormat.Png);
                                            // SaveAsync leaves the position at the end, so the
                                            // stream must be rewound before the BitmapImage reads
                                            // it.
                                            outputStream.Seek(0);
                                            BitmapImage bitmapImage = new BitmapImage();
                                            // Skips the image cache so a new preview stream is not
                                            // answered with an earlier cached image.
                                            bitmapImage.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
                                            await bitmapImage.SetSourceAsync(outputStream);
                                            this.ImageOrVideoThumbnailSource = bitmapImage;
                                            // Rewound again because SetSourceAsync has consumed
                                            // the stream before the bytes are copied.
                                            outputStream.Seek(0);

                                            // The buffer size comes from the encoded PNG length,
                                            // and LoadAsync below reads exactly that many bytes.
                                            byte[] bytesForSet = new byte[outputStream.Size];
                                            using var dataReader = new DataReader(outputStream);
                                            await dataReader.LoadAsync((uint)outputStream.Size);
                                            dataReader.ReadBytes(bytesForSet);
                                            // 设置发送缩略图到托盘
                                            MiDropBusinessCLRWrapper.GetInstance().SetSendThumbnailData(bytesForSet);
                                        }
                                        #endregion
                                        // Reached only after the preview and tray bytes are set;
                                        // every early return and the catch leave it false or
                                        // unchanged.
                                        this.IsImageOrVideo = true;
                                        // Render targets are disposed only on this success path;
                                        // an exception above skips these calls.
                                        cropRenderTarget.Dispose();
                                        maskRenderTarget.Dispose();
                                        finalRenderTarget.Dispose();
                                        renderTarget.Dispose();
                                    }
                                    finally
                                    {
                                        // Closes the video badge stream whether or not drawing
                                        // succeeded.
                                        videoLogoStream.Dispose();
                                    }
                                }
                                finally
                                {
                                    // Closes the live photo badge stream opened before the inner
                                    // try.
                                    livePhotoLogoStream.Dispose();
                                }
                                #endregion
                            }
                            catch (Exception ex)
                            {
                                // Any failure, such as an unreadable file, a missing badge asset
                                // or a decode error, falls back to the icon layout.
                                IsImageOrVideo = false;
                                LogHelper.Error("MiDropToastPageViewModel", $"--> catch error:{ex.Message} {ex.StackTrace}");
                                return;
                            }
                            finally
                            {
                                // Runs after success, the generic-file return, the null-bitmap
                                // return and the catch, so the preview area becomes visible again
                                // in each case.
                                IsShowThumbnailAndFileCount = true;
                                LogHelper.Debug("MiDropToastPageViewModel", $"-->CompositePicture end");
                            }
                        }
                    }
                });
            });
        }
        /// <summary>
        /// 当前拖拽传输的设备
        /// </summary>
        public DropDeviceModels CurDevice
        {
            get => _curDevice;
            set => SetProperty(ref _curDevice, value);
        }
        /// <summary>
        /// 是否正在接收文件
        /// </summary>
        public bool IsReceiving
        {
            // While true, DropFileCommand refuses to start a send to any device.
            get => _isReceiving;
            set => SetProperty(ref _isReceiving, value);
        }
        /// <summary>
        /// 获取或设置我的设备列表
        /// </summary>
        public ObservableCollection<DropDeviceModels> MyDropDevices
        {
            get => _myDropDevices;
            set => SetProperty(ref _myDropDevices, value);
        }
        /// <summary>
        /// 获取或设置其他设备列表
        /// </summary>
        public ObservableCollection<DropDeviceModels> OtherDropDevices
        {
            get => _otherDropDevices;
            set => SetProperty(ref _otherDropDevices, value);
        }
        /// <summary>
        /// 投送设备搜索页 的动态状态
        /// </summary>
        public MiDropToastPageStatus DropPageStatus
        {
            // Page state value for the search page; it is stored and announced here but nothing in
            // this class reads it.
            get => _dropToastPageStatus;
            set => SetProperty(ref _dropToastPageStatus, value);
        }
        /// <summary>
        /// 是否展示当前用户的设备
        /// </summary>
        public bool IsShowMyDropDevices
        {
            get => _isShowMyDropDevices;
            set => SetProperty(ref _isShowMyDropDevices, value);
        }
        /// <summary>
        /// 是否展示其他用户的设备
        /// </summary>
        public bool IsShowOtherDropDevices
        {
            get => _isShowOtherDropDevices;
            set => SetProperty(ref _isShowOtherDropDevices, value);
        }
        #endregion

        #region CommandFunction
        /// <summary>
        /// 点击问号链接按钮
        /// </summary>
        public ICommand DoubtCommand
        {
            // A new command is built on every get; starting the process with UseShellExecute opens
            // the help page in the default browser, and a failure is only logged.
            get
            {
                return new RelayCommand(() =>
                {
                    try
                    {
                        Process.Start(new ProcessStartInfo { FileName = "https://pc-help.example/pc-manager-help", UseShellExecute = true });
                    }
                    catch (Exception ex)
                    {
                        LogError($"[MiDropFromControlCenterWindow] 无法打开浏览器 error:{ex.Message} {ex.StackTrace}");
                    }
                });
            }
        }
        /// <summary>
        /// 打开蓝牙WIFI
        /// </summary>
        public ICommand OpenBlueToothOrWifiCommand
        {
            get
            {
                // The radio repair call runs on a worker thread so the command returns at once;
                // its result and any exception are not observed.
                return new RelayCommand(() =>
                {
                    Task.Run(() =>
                    {
                        HwRadioWrapper.GetInstance().HandleRepairHWRadio();
                    });
                });
            }
        }
        /// <summary>
        /// 点击搜索页关闭按钮
        /// </summary>
        public ICommand CloseWindowCommand
        {
            get
            {
                return new RelayCommand(() =>
                {
                    // Closing goes through the dispatcher because the window must be closed on the
                    // UI thread; a missing service or window is skipped.
                    UIDispathHelper.TryEnqueue(() =>
                    {
                        var iMiDropUIService = IocHelper.Services.GetService<IMiDropUIService>();
                        // 触发关闭窗口
                        iMiDropUIService?.DropToastWindow?.Close();
                    });
                });
            }
        }
        /// <summary>
        /// 单击投送图片\文件 等文件传输
        /// </summary>
        public ICommand DropFileCommand
        {
            get
            {
                // The parameter is the device id and must be a boxed uint; any other type does
                // nothing except clear the guard.
                return new RelayCommand<object>(async deviceId =>
                {
                    // Drops a second tap that arrives while an earlier one is still being handled.
                    if (_isExecuting) return;
                    _isExecuting = true;
                    if (deviceId is uint value)
                    {
                        // Looks in both device lists; an unknown id ends the command.
                        var dropDeviceModels = GetDropDeviceItemByID(value);
                        LogHelper.Debug("MiDropToastPageViewModel", $"--DropFileCommand-->dropDeviceModels id:{dropDeviceModels?.ID} CurDeviceStatus:{dropDeviceModels?.CurDeviceStatus} IsBusy:{dropDeviceModels?.Busy} ReceiveState:{dropDeviceModels?.ReceiveState} SendState:{dropDeviceModels?.SendState}");
                        if (dropDeviceModels == null) { _isExecuting = false; return; }
                        // No new send is started while a file is being received or while the
                        // device is connected, waiting or busy.
                        if (IsReceiving
                            || dropDeviceModels.CurDeviceStatus == DropDeviceStatus.Connected
                            || dropDeviceModels.CurDeviceStatus == DropDeviceStatus.Waiting
                            || dropDeviceModels.CurDeviceStatus == DropDeviceStatus.DeviceBussy) { _isExecuting = false; return; }
                        // An idle device that still shows a send or receive error is refused until
                        // that error state changes.
                        if (dropDeviceModels.Busy == false)// 当busy为false时代表该设备上无传输任务
                        {
                            if ((dropDeviceModels.ReceiveState == DeviceReceivingStateWrapper.kReceivingError
                                || dropDeviceModels.SendState == DeviceSendingStateWrapper.kSendingError)) { _isExecuting = false; return; }// 当该设备上无传输任务且存在传输异常状态时  禁止进行发送
                        }

                        // Menu-started sends already carry their file set in the wrapper, so only
                        // drag sends pass FileList paths.
                        if (!IsFromMenu)
                        {
                            if (_fileList.Count == 0) { _isExecuting = false; return; }
                            //发送文件目录
                            SendMutiFileByID(value, TaskFromTypeWrapper.kAdd);
                        }
                        else
                        {
                            MiDropBusinessCLRWrapper.GetInstance().HandleCreateSendTaskFromMenu(value);
                        }
                    }
                    // Yields once before the guard is cleared, so the flag is set for at least
                    // that one continuation.
                    await Task.Delay(0);
                    _isExecuting = false;
                }, deviceId => !_isExecuting);
            }
        }
        /// <summary>
        /// Builds the path list for a send task and passes it with the id and task type to the
        /// wrapper.
        /// </summary>
        private void SendMutiFileByID(uint id, TaskFromTypeWrapper type)
        {
            var parentPath = "";
            List<string> paths = new List<string>();
            foreach (var file in _fileList)
            {
                // 排除掉回收站里的文件
                if (!file.Contains("Recycle.Bin"))
                {
                    // The text match is on the path string, so any path that contains
                    // "Recycle.Bin" is skipped, wherever that text appears.
                    paths.Add(file);
                    // Overwritten on every kept path, so the parent sent is that of the last kept
                    // path; with none kept it stays an empty string.
                    parentPath = fileSuffixHelper.GetParentDirectory(file);
                }
            }

            // Called even when every path was filtered out, in which case the list is empty.
            MiDropBusinessCLRWrapper.GetInstance().HandleCreateSendTask(id, paths, parentPath, type);
        }
        /// <summary>
        /// 取消文件传输
        /// </summary>
        public ICommand CancelDropFileCommand
        {
            get
            {
                // Only stores the id and shows the confirmation overlay; nothing is cancelled
                // until EnsureCancelDropFileCommand runs.
                return new RelayCommand<object>(deviceId =>
                {
                    UIDispathHelper.TryEnqueue(() =>
                    {
                        if (deviceId is uint value)
                        {
                            IsOverlayVisible = true;
                            _cancelCurrentDeviceId = value;
                        }
                    });
                });
            }
        }
        /// <summary>
        /// 确认取消文件传输
        /// </summary>
        public ICommand EnsureCancelDropFileCommand
        {
            get
            {
                // Uses the id stored by CancelDropFileCommand; running it without that step acts
                // on id 0 or on the last stored id.
                return new RelayCommand(() =>
                {
                    UIDispathHelper.TryEnqueue(() =>
                    {
                        //隐藏Overlay
                        IsOverlayVisible = false;
                        // The overlay is hidden before the lookup, so a device that has gone away
                        // still closes the prompt.
                        var dropDeviceModels = GetDropDeviceItemByID(_cancelCurrentDeviceId);
                        if (dropDeviceModels == null) { return; }
                        var iMiDropUIService = IocHelper.Services.GetService<IMiDropUIService>();
                        // Both UI task stores are cleared for the device before the wrapper is
                        // told to cancel.
                        iMiDropUIService?.RemoveUITask(_cancelCurrentDeviceId, 0, true);
                        iMiDropUIService.RemoveLsitUITask(_cancelCurrentDeviceId, 0, true);
                        var dropTaskCount = dropDeviceModels.DropTasks.Count();
                        LogHelper.Debug("MiDropToastPageViewModel", $"-->EnsureCancelDropFileCommand by id:{_cancelCurrentDeviceId} dropTaskCount:{dropTaskCount}");

                        // The cancel request is sent only after the device's UI tasks have been
                        // removed.
                        MiDropBusinessCLRWrapper.GetInstance().HandleCancelTask(_cancelCurrentDeviceId);
                        //清空投送气泡页提示信息
                        dropDeviceModels.ProcessTipText = null;
                        dropDeviceModels.ProcessValue = 0;
                    });
                });
            }
        }
        /// <summary>
        /// 投送文件夹或者多个文件
        /// </summary>
        public ICommand DropFolderOrMultiFileCommand
        {
            get
            {
                // Unlike DropFileCommand, this path has no re-entry guard and no device state
                // checks; it only needs a uint id and a non-empty file list.
                return new RelayCommand<object>(deviceId =>
                {
                    if (deviceId is uint value)
                    {
                        LogHelper.Debug("MiDropToastPageViewModel", $"-->DropFolderOrMultiFileCommand-->id:{value} fileListCount:{_fileList.Count} isFromMenu:{IsFromMenu}");
                        if (_fileList.Count <= 0) { return; }
                        // 发送文件
                        SendMutiFileByID(value, TaskFromTypeWrapper.kAdd);
                    }
                });
            }
        }
        #endregion

        #region FunctionMethod
        /// <summary>
        /// 截取设备名称
        /// </summary>
        /// <param name="deviceName">原设备名称</param>
        /// <param name="len">截取长度</param>
        /// <returns></returns>
        private string SubDeviceName(string deviceName, int len)
        {
            // Cuts to len characters and adds "..."; e.g. "ABCDEFG" with len 4 gives "ABCD...",
            // and a name of length len or less is returned unchanged.
            if (deviceName.Length <= len)
            {
                return deviceName;
            }
            return deviceName.Substring(0, len) + "...";
        }
        /// <summary>
        /// 清除局域网Drop设备搜索结果
        /// </summary>
        public void Clear()
        {
            // Clearing raises CollectionChanged, so the handlers turn both show flags off.
            this.MyDropDevices.Clear();
            this.OtherDropDevices.Clear();
        }
        /// <summary>
        /// 发现局域网Drop设备
        /// </summary>
        /// <param name="device"></param>
        public void Append(DropDeviceModels device)
        {
            // Placement in a list depends only on the device's FoundByLyraService flag, see
            // InsertDevice.
            this.InsertDevice(device);
        }
        /// <summary>
        /// 移除某个设备列表数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool RemoveDataByID(uint id)
        {
            // The id is looked up in both lists, and each match is handled separately.
            var removeDevice = this.MyDropDevices.FirstOrDefault(d => d.ID == id);
            var removeOtherDevice = this.OtherDropDevices.FirstOrDefault(d => d.ID == id);
            bool removedFromMyDevices = false;
            bool removedFromOtherDevices = false;
            if (removeDevice != null)
            {
                // A device whose file popup is open is kept in the list and marked invalid
                // instead, so the open popup still has its model.
                if (removeDevice.IsOpenFilePopWindow)
                {
                    removeDevice.IsValidDevice = false;
                    removedFromMyDevices = false;
                }
                else
                {
                    MyDropDevices.Remove(removeDevice);
                    removedFromMyDevices = true;
                }
            }
            if (removeOtherDevice != null)
            {
                if (removeOtherDevice.IsOpenFilePopWindow)
                {
                    removeOtherDevice.IsValidDevice = false;
                    removedFromOtherDevices = false;
                }
                else
                {
                    OtherDropDevices.Remove(removeOtherDevice);
                    removedFromOtherDevices = true;
                }
            }

            // True only when at least one list actually dropped the device; a device that was only
            // marked invalid counts as not removed.
            return removedFromMyDevices || removedFromOtherDevices;
        }
        // 搜索最合适的插入索引
        private int SerarchInsert(ObservableCollection<DropDeviceModels> models, DropDeviceModels target)
        {
            // Orders devices by FoundByLyraService alone, flagged first; any two devices with the
            // same flag compare equal.
            var comparer = Comparer<DropDeviceModels>.Create((Left, Right) => Left.FoundByLyraService switch
            {
                true when !Right.FoundByLyraService => -1,
                false when Right.FoundByLyraService => 1,
                _ => 0,
            });
            var count = models.Count();
            // Binary search over [lowIndex, index]; an empty list skips the loop and gives index
            // 0.
            var (index, lowIndex) = (count - 1, 0);
            if (null != target)
                while (lowIndex <= index)
                {
                    // Subtraction binds tighter than the shift, so this is (index - lowIndex) / 2
                    // + lowIndex, e.g. range 0..4 gives mid 2.
                    var mid = (index - lowIndex >> 1) + lowIndex;
                    var model = models[mid];
                    if (null == model) break;
                    // Equal items move the low bound right, so the result is the position after
                    // the last equal item; in a list where every device shares the target's flag
                    // it is Count.
                    if (comparer.Compare(model, target) <= 0) lowIndex = mid + 1;
                    else index = mid - 1;
                }
            // A null entry met during the search stops it early and the current low bound is
            // returned.
            return lowIndex;
        }
        /// <summary>
        /// Flagged devices go to MyDropDevices and all others to OtherDropDevices, each at the
        /// index from SerarchInsert.
        /// </summary>
        private void InsertDevice(DropDeviceModels device)
        {
            if (device.FoundByLyraService)
            {
                int sortIndex = SerarchInsert(MyDropDevices, device);
                // Add is used when the index is the end of the list, since Insert at Count would
                // do the same but this keeps the add path explicit.
                if (sortIndex == MyDropDevices.Count)
                {
                    MyDropDevices.Add(device);
                }
                else
                {
                    MyDropDevices.Insert(sortIndex, device);
                }
            }
            if (!device.FoundByLyraService)
            {
                int sortIndex = SerarchInsert(OtherDropDevices, device);
                if (sortIndex == OtherDropDevices.Count) { OtherDropDevices.Add(device); }
                else { OtherDropDevices.Insert(sortIndex, device); }
            }
        }
        /// <summary>
        /// 更新设备在列表中的排序
        /// </summary>
        /// <param name="id">需要更新的设备id</param>
        /// <param name="rssi">信号值</param>
        public void UpdateDropDeviceList(int id, int rssi)
        {
            // The device is looked up in both lists; only a list that holds it with a different
            // rssi is changed.
            UpdateDropDeviceListByDevices(MyDropDevices, id, rssi);
            UpdateDropDeviceListByDevices(OtherDropDevices, id, rssi);
        }
        // 根据id和rssi，更新列表
        private void UpdateDropDeviceListByDevices(ObservableCollection<DropDeviceModels> DropDevices, int id, int rssi)
        {
            // Stays -1 when the device is absent or its rssi is unchanged, which makes the method
            // do nothing.
            var findIndex = -1;
            for (var index = 0; index < DropDevices.Count; index++)
            {
                // A device whose rssi has not changed is left in place.
                if (DropDevices[index].ID == id && DropDevices[index].Rssi != rssi)
                {
                    findIndex = index;
                    break;
                }
            }
            if (findIndex > -1)
            {
                var findModel = DropDevices[findIndex];
                findModel.Rssi = rssi;
                // Rssi is not part of the comparer, so the returned index depends only on the
                // flag; for a same-flag list it is Count.
                var sortIndex = SerarchInsert(DropDevices, findModel);
                // Staying put is allowed when the new index is the current slot or the one after
                // it; e.g. the last of 5 items gives sortIndex 5 = findIndex + 1 and stays.
                if (sortIndex == findIndex || sortIndex == findIndex + 1)
                {
                    DropDevices[findIndex].Rssi = rssi;
                }
                else
                {
                    // Otherwise the device is taken out and placed again by InsertDevice, which
                    // picks the list from the flag, so it may move to the end of its list.
                    DropDevices.RemoveAt(findIndex);
                    InsertDevice(findModel);
                }
            }
        }
        /// <summary>
        /// 根据uint id 获取列表中的设备数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DropDeviceModels GetDropDeviceItemByID(uint id)
        {
            // Both lists are scanned fully with no early exit, so the last match wins and a match
            // in OtherDropDevices takes precedence over one in MyDropDevices.
            DropDeviceModels? dropDeviceModels = null;
            for (int i = 0; i < _myDropDevices.Count; i++)
            {
                if (_myDropDevices[i].ID == id)
                    dropDeviceModels = _myDropDevices[i];
            }
            for (int i = 0; i < _otherDropDevices.Count; i++)
            {
                if (_otherDropDevices[i].ID == id)
                    dropDeviceModels = _otherDropDevices[i];
            }
            return dropDeviceModels;
        }
        /// <summary>
        /// 更新设备在界面中可见性
        /// </summary>
        public void UpdateDeviceShowVisibility()
        {
            // ToList snapshots the matches before their visibility changes, since the filter reads
            // the property that is being set.
            foreach (var item in _myDropDevices.Where(d => d.IsShowDeviceVisibility == Visibility.Collapsed).ToList())
            {
                if (item != null)
                {
                    item.IsShowDeviceVisibility = Visibility.Visible;
                }
            }
            foreach (var item in _otherDropDevices.Where(d => d.IsShowDeviceVisibility == Visibility.Collapsed).ToList())
            {
                if (item != null)
                {
                    item.IsShowDeviceVisibility = Visibility.Visible;
                }
            }
        }
        /// <summary>
        /// 更新设备在界面中可见性
        /// </summary>
        public void ResetDeviceShowVisibility()
        {
            // Hides every device whose FoundByLyraService is false in either list;
            // UpdateDeviceShowVisibility shows collapsed ones again.
            foreach (var item in _myDropDevices.Where(d => d.FoundByLyraService == false).ToList())
            {
                if (item != null)
                {
                    item.IsShowDeviceVisibility = Visibility.Collapsed;
                }
            }
            foreach (var item in _otherDropDevices.Where(d => d.FoundByLyraService == false).ToList())
            {
                if (item != null)
                {
                    item.IsShowDeviceVisibility = Visibility.Collapsed;
                }
            }
        }
        /// <summary>
        /// 递归计算文件总大小 目录文件夹 多个数组单个文件 类型展示
        /// </summary>
        /// <param name="filePaths"></param>
        /// <returns>文件总大小 文件数量 目录文件路径集合</returns>
        private (long, int, List<string>) CalculateTotalSize(ObservableCollection<string> filePaths)
        {
            // Paths that are neither an existing file nor an existing directory are skipped and
            // add nothing to size, count or paths.
            long totalSize = 0;
            int totalCount = 0;
            List<string> calcTotalPathList = new List<string>();
            foreach (var path in filePaths)
            {
                LogHelper.Debug("MiDropUIToastPageViewModel", $"-->Calculate Size by Path:{path}");
                // A single file adds its length and one to the count, and its own path goes into
                // the list.
                if (File.Exists(path))
                {
                    // 如果是文件，直接累加大小
                    totalSize += new FileInfo(path).Length;
                    totalCount++;
                    calcTotalPathList.Add(path);
                }
                else if (Directory.Exists(path))
                {
                    // 如果是目录，递归遍历
                    var (dirSize, dirCount, tmpPathList) = GetDirectorySize(path);
                    // Folder results are merged in, so the returned list holds files only and
                    // never the folder paths themselves.
                    totalSize += dirSize;
                    totalCount += dirCount;
                    calcTotalPathList.AddRange(tmpPathList);
                }
            }
            LogHelper.Debug("MiDropUIToastPageViewModel", $"-->Calculate Total Size:{totalSize} Total File Count:{totalCount}");
            return (totalSize, totalCount, calcTotalPathList);
        }
        /// <summary>
        /// Recursive walk that returns total bytes, file count and every file path beneath
        /// directoryPath; files come before subfolder contents at each level.
        /// </summary>
        private (long, int, List<string>) GetDirectorySize(string directoryPath)
        {
            long size = 0;
            int fileCount = 0;
            List<string> allPath = new List<string>();
            //遍历文件夹及其子文件夹的所有文件
            foreach (var file in Directory.GetFiles(directoryPath))
            {
                // Only the files directly in this folder are listed here; deeper files come from
                // the recursion below.
                size += new FileInfo(file).Length;
                fileCount++;
                allPath.Add(file);
            }
            // The catch covers each subfolder's own recursion; the listing calls of the folder
            // passed in are not inside it.
            foreach (var dir in Directory.GetDirectories(directoryPath))
            {
                try
                {
                    var (dirSize, dirCount, desPathList) = GetDirectorySize(dir);
                    size += dirSize;
                    fileCount += dirCount;
                    allPath.AddRange(desPathList);
                }
                catch (UnauthorizedAccessException ex)
                {
                    // A subfolder that cannot be read adds nothing to the size, count and paths.
                    LogHelper.Error("MiDropToastPageViewModel", $"--> skip folder:{dir} catch error:{ex.Message}");
                }
            }

            return (size, fileCount, allPath);
        }

        /// <summary>
        /// 格式化消息大小
        /// </summary>
        /// <param name="bytes">文件大小</param>
        /// <returns></returns>
        private string FormatFileSize(long bytes)
        {
            // Units step by 1024 and stop at TB, so larger sizes are shown as a TB figure above
            // 1024.
            string[] sizes = { "B", "KB", "MB", "GB", "TB" };
            int i = 0;
            double dblBytes = bytes;
            // E.g. 1536 divides once to 1.5 and i = 1, giving "1.5KB"; 500 stays "500B" and 0
            // gives "0B".
            while (dblBytes >= 1024 && i < sizes.Length - 1)
            {
                dblBytes /= 1024;
                i++;
            }
            // The "0.##" format keeps up to two decimals and drops trailing zeros, e.g. 1048576
            // gives "1MB", not "1.00MB".
            return $"{dblBytes:0.##}{sizes[i]}";
        }
        /// <summary>
        /// 记录日志
        /// </summary>
        /// <param name="message"></param>
        private void LogError(string message)
        {
            // Writes to the logger instance directly with a fixed page prefix, unlike the tagged
            // LogHelper.Error calls elsewhere in this class.
            LogHelper.LoggerInstance.Error("MiDropToastPage-->" + message);
        }
        #endregion
    }
}
