/*
 * Turns file-receive events from MirrorFileDropBusinessCLRWrapper into toast notifications, one
 * per task id. Init resolves the toast service and then registers this object with the business
 * wrapper, which calls back with a new task, progress, and state changes. Each task keeps its
 * TaskInfo and current toast in two dictionaries keyed by task id. The event handlers queue their
 * dictionary and toast work onto the UI dispatcher through UIDispathHelper.TryEnqueue. A finished,
 * failed or cancelled task gets a replacement toast, and delayed callbacks then drop the task's
 * entries. The public close methods and the toast button handlers remove entries directly.
 */
using ContinuityAppControlCenter.Helper;
using ContinuityAppControlCenter.Services.UI.MainView.Interfaces;
using ContinuityAppSharedLib;
using Microsoft.Extensions.DependencyInjection;
using SolleRa;
using Microsoft.UI.Xaml;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using static ContinuityAppControlCenter.Helper.EnumDefinition;
using WinUI = Microsoft.UI;

namespace ContinuityAppControlCenter.Services.UI.MainView.Instances
{
    /// <summary>
    /// Implements both the UI-facing service interface and the callback interface the business
    /// wrapper calls through AddUI.
    /// </summary>
    internal class MirrorFileDropUIService : IMirrorFileDropUIService, IMirrorFileDropUICLRWrapper
    {
        /// <summary>
        /// Null until Init runs; every toast method below calls through it, so Init must finish
        /// before any event arrives.
        /// </summary>
        private INotifyToastUIService _uiService;
        private FileSuffixHelper fileSuffixhelper = new FileSuffixHelper();

        /// <summary>
        /// Holds at most one toast per task id. ShowMirrorPopWindow closes the old entry before
        /// storing a new one.
        /// </summary>
        private readonly Dictionary<ulong, Models.ToastModels.IToastModel> _taskToastMap = new();
        /// <summary>
        /// A task missing here is ignored by OnMirrorTaskStateChanged, so removing an entry
        /// silences any later state events for that task.
        /// </summary>
        private readonly Dictionary<ulong, TaskInfo> _taskInfoMap = new();

        public MirrorFileDropUIService() { }
        
        /// <summary>
        /// The service is resolved before AddUI so that a callback arriving right after
        /// registration already has a toast service to use.
        /// </summary>
        public void Init()
        {
            _uiService = IocHelper.Services.GetService<INotifyToastUIService>();
            MirrorFileDropBusinessCLRWrapper.GetInstance().AddUI(this);
        }

        /// <summary>
        /// Entry point for a new incoming transfer. It records the task and shows the in-progress
        /// toast with Cancel and Stealth buttons.
        /// </summary>
        public void OnShowMirrorPopDialog(MirrorDeviceTypeWrapper type, string device_id, string device_name, ulong task_id, string[] file_list)
        {
            LogHelper.Debug(GetType().Name, $"-->{MethodBase.GetCurrentMethod().Name}, device_id:{device_id} ,task_id:{task_id}");
            
            var taskInfo = new TaskInfo
            {
                type = type,
                device_id = device_id,
                device_name = device_name,
                task_id = task_id,
                file_list = file_list
            };

            // Queued ahead of the toast work below, so the task info is in the map by the time the
            // toast and its button handlers exist.
            UIDispathHelper.TryEnqueue(() => _taskInfoMap[task_id] = taskInfo);
            ShowMirrorPopWindow(MiDropPopWndType.Medium, NotifyContentType.RECEIVING_R, taskInfo);
        }

        /// <summary>
        /// All work runs on the dispatcher. Title, text, buttons, timeout and icon are all chosen
        /// from the content type and the task's file list.
        /// </summary>
        public void ShowMirrorPopWindow(MiDropPopWndType type, NotifyContentType content, TaskInfo taskInfo)
        {
            UIDispathHelper.TryEnqueue(() =>
            {
                var taskId = taskInfo.task_id;
                
                // Showing a new state for a task replaces its toast instead of stacking a second
                // one.
                if (_taskToastMap.TryGetValue(taskId, out var existingToast))
                {
                    _uiService.CloseToast(existingToast);
                }

                var toast = _uiService.GenerateToastModel(NotifyToastType.CommonNotifyType);
                // Stored before the toast is configured and shown, so a progress update queued
                // behind this callback can find it.
                _taskToastMap[taskId] = toast;

                var title = NotifyContentTypeConvertTitle(content, taskInfo.file_list);
                var message = NotifyContentTypeConvertText(content, taskInfo.file_list, taskInfo);
                var leftButton = GetLeftButtonText(content);
                var rightButton = GetRightButtonText(content);
                var timeout = GetTimeoutByContentType(content);

                LogHelper.Debug(GetType().Name, $"-->{MethodBase.GetCurrentMethod().Name}, timeout:{timeout} ,task_id:{taskId},content:{content}");

                SetupToastActions(toast, content, taskInfo, leftButton, rightButton);
                // GetFileIcon's result is parsed as a Uri here, so it must be an absolute URI
                // string or this constructor throws.
                toast.SetToastMain(title, message, new Uri(GetFileIcon(taskInfo.file_list)));
                toast.SetToastTimeout(timeout, false);

                // Only the in-progress toast gets a progress area, starting empty until
                // OnUpdateProgress fills it.
                if (content == NotifyContentType.RECEIVING_R)
                {
                    toast.SetToastProgress("", "");
                }

                _uiService.ShowCommonToast(toast);
            });
        }

        /// <summary>
        /// Formats the byte counts into a size and unit, then pushes five display properties onto
        /// the task's toast. The remaining-seconds argument is not shown.
        /// </summary>
        public void OnUpdateProgress(string device_id, ulong task_id, ulong current_progress, ulong total_progress,
            uint remained_seconds)
        {
            // Guards CalculateProgressInfo, which divides by total.
            if (total_progress == 0) return;

            // The arithmetic runs on the thread pool. The catch below covers only this part, not
            // the queued UI callback, which runs later.
            Task.Run(() =>
            {
                try
                {
                    var progressInfo = CalculateProgressInfo(current_progress, total_progress);
                    
                    UIDispathHelper.TryEnqueue(() =>
                    {
                        // If the toast is already gone, for example after the Stealth button or a
                        // state change, the update is dropped.
                        if (_taskToastMap.TryGetValue(task_id, out var toast))
                        {
                            _uiService.UpdatePropertyValue(toast, "ProgressContentPrefix", "");
                            _uiService.UpdatePropertyValue(toast, "ProgressCurValue", progressInfo.current);
                            _uiService.UpdatePropertyValue(toast, "ProgressTotalValue", progressInfo.total);
                            _uiService.UpdatePropertyValue(toast, "ProgressUnit", progressInfo.unit);
                            _uiService.UpdatePropertyValue(toast, "ProgressBarValue", progressInfo.progress);
                        }
                    });
                }
                catch (Exception ex)
                {
                    LogHelper.Error(GetType().Name, $"-->{MethodBase.GetCurrentMethod().Name}, error:{ex.Message} {ex.StackTrace}");
                }
            });
        }
        /// <summary>
        /// Dispatches on the reported state. States other than done, failed and cancelled fall
        /// through the switch and change nothing.
        /// </summary>
        public void OnMirrorTaskStateChanged(MirrorTaskStateWrapper state, ulong task_id, string device_id, MirrorFileFailWrapper fail)
        {
            LogHelper.Debug(GetType().Name, $"-->{MethodBase.GetCurrentMethod().Name}, device_id:{device_id} ,task_id:{task_id}");
            
            UIDispathHelper.TryEnqueue(() =>
            {
                // A failure reported with task_id 0 is not tied to one task. Every known task is
                // switched to a failed toast, and each is removed from the maps once it has shown.
                if (task_id == 0 && state == MirrorTaskStateWrapper.kFailed)
                {
                    LogHelper.Debug(GetType().Name, $"-->{MethodBase.GetCurrentMethod().Name}, Global failed device_id : {device_id}, reason:{fail}");
                    HandleGlobalFailure(fail);
                    return;
                }
                
                // Tasks closed by the user or already cleaned up are not found here, so late
                // events for them are ignored.
                if (!_taskInfoMap.TryGetValue(task_id, out var taskInfo)) return;

                switch (state)
                {
                    case MirrorTaskStateWrapper.kDone:
                        UpdateToastForCompletedTask(task_id, taskInfo);
                        break;
                    case MirrorTaskStateWrapper.kFailed:
                        UpdateToastForFailedTask(task_id, taskInfo, fail);
                        break;
                    case MirrorTaskStateWrapper.kCancelled:
                        UpdateToastForCancelledTask(task_id, taskInfo);
                        break;
                }
            });
        }

        /// <summary>
        /// Runs on the dispatcher, inside the queued callback of OnMirrorTaskStateChanged.
        /// </summary>
        private void HandleGlobalFailure(MirrorFileFailWrapper fail)
        {
            // Copied into a list because UpdateToastForFailedTask changes _taskToastMap, and the
            // queued cleanups later remove the same keys from _taskInfoMap.
            var allTaskIds = _taskInfoMap.Keys.ToList();
            if (allTaskIds.Count == 0) return;
          
            foreach (var taskId in allTaskIds)
            {
                if (_taskInfoMap.TryGetValue(taskId, out var taskInfo))
                {
                    UpdateToastForFailedTask(taskId, taskInfo, fail);
                }
            }
            // Each failed toast stays visible for 5 seconds; UpdateToastForFailedTask then closes it
            // and removes its task from both maps, so a task that starts meanwhile is kept.
      }

        /// <summary>
        /// Swaps the in-progress toast for a completion toast.
        /// </summary>
        private void UpdateToastForCompletedTask(ulong taskId, TaskInfo taskInfo)
        {
            if (_taskToastMap.ContainsKey(taskId))
            {
                _uiService.CloseToast(_taskToastMap[taskId]);
                _taskToastMap.Remove(taskId);
            }

            // This toast is stored again in _taskToastMap and is not removed by the delay below.
            // It goes away through its close action, its timeout, or ClosePopUpTaskTipWindow.
            ShowMirrorPopWindow(MiDropPopWndType.Short, NotifyContentType.RECEIVE_FILE_R, taskInfo);

            // After 5000 ms only the task info is dropped. Later events for the task are then
            // ignored, while the completion toast stays mapped.
            Task.Delay(5000).ContinueWith(_ => 
            {
                UIDispathHelper.TryEnqueue(() => 
                {
                    _taskInfoMap.Remove(taskId);
                });
            });
        }

        /// <summary>
        /// Unlike the failure path, the old toast is not closed here first; ShowMirrorPopWindow
        /// closes it while replacing it.
        /// </summary>
        private void UpdateToastForCancelledTask(ulong taskId, TaskInfo taskInfo)
        {
            ShowMirrorPopWindow(MiDropPopWndType.Short, NotifyContentType.CANCELED_RECEIVE_R, taskInfo);
            
            // After 3000 ms CleanupTask closes whatever toast is mapped to the task at that moment
            // and drops both entries.
            Task.Delay(3000).ContinueWith(_ => 
            {
                UIDispathHelper.TryEnqueue(() => 
                {
                    CleanupTask(taskId);
                });
            });
        }

        /// <summary>
        /// Shared by per-task failures and HandleGlobalFailure. Only the MWlanOrBle reason selects
        /// the network-error text; every other reason shows the transfer-error text.
        /// </summary>
        private void UpdateToastForFailedTask(ulong taskId, TaskInfo taskInfo, MirrorFileFailWrapper fail)
        {
            if (_taskToastMap.ContainsKey(taskId))
            {
                _uiService.CloseToast(_taskToastMap[taskId]);
                _taskToastMap.Remove(taskId);
            }

            var content = fail == MirrorFileFailWrapper.MWlanOrBle 
                ? NotifyContentType.NETWORK_ERROR 
                : NotifyContentType.TRANSFER_ERROR;

            ShowMirrorPopWindow(MiDropPopWndType.Short, content, taskInfo);
            
            // After 5000 ms CleanupTask runs on the dispatcher. Dictionary.Remove on a missing key
            // returns false without throwing, so this is harmless if the task was already closed.
            Task.Delay(5000).ContinueWith(_ => 
            {
                UIDispathHelper.TryEnqueue(() => 
                {
                    CleanupTask(taskId);
                });
            });
        }

        /// <summary>
        /// Same effect as CloseTaskToast. It is called only from the delayed callbacks above, which
        /// have already been queued onto the dispatcher.
        /// </summary>
        private void CleanupTask(ulong taskId)
        {
            if (_taskToastMap.TryGetValue(taskId, out var toast))
            {
                _uiService.CloseToast(toast);
                _taskToastMap.Remove(taskId);
            }
            _taskInfoMap.Remove(taskId);
        }

        /// <summary>
        /// Closes every tracked toast and forgets every task. Pending delayed cleanups then find
        /// nothing and do nothing.
        /// </summary>
        public void ClosePopUpTaskTipWindow()
        {
            foreach (var toast in _taskToastMap.Values)
            {
                _uiService.CloseToast(toast);
            }
            _taskToastMap.Clear();
            _taskInfoMap.Clear();
        }

        /// <summary>
        /// Used by the toast buttons. Removing the task info also stops further progress and state
        /// updates for this task from reaching the UI.
        /// </summary>
        public void CloseTaskToast(ulong taskId)
        {
            if (_taskToastMap.TryGetValue(taskId, out var toast))
            {
                _uiService.CloseToast(toast);
                _taskToastMap.Remove(taskId);
            }
            _taskInfoMap.Remove(taskId);
        }

        /// <summary>
        /// The receiving toast gets Cancel and Stealth labels. Other types fall back to Ignore and
        /// Receive, though SetupToastActions gives those types no buttons.
        /// </summary>
        private string GetLeftButtonText(NotifyContentType contentType)
        {
            return contentType == NotifyContentType.RECEIVING_R 
                ? Helper.ResourcesHelper.Resources("CancelReceiving/Text") 
                : Helper.ResourcesHelper.Resources("Ignore/Text");
        }

        private string GetRightButtonText(NotifyContentType contentType)
        {
            return contentType == NotifyContentType.RECEIVING_R 
                ? Helper.ResourcesHelper.Resources("Stealth/Text") 
                : Helper.ResourcesHelper.Resources("Receive/Text");
        }

        /// <summary>
        /// The completion toast gets 30, the receiving toast a much larger value so it stays up
        /// during the transfer, and every other type gets 5. The false passed alongside it in
        /// ShowMirrorPopWindow is not explained here.
        /// </summary>
        private int GetTimeoutByContentType(NotifyContentType contentType)
        {
            return contentType switch
            {
                NotifyContentType.RECEIVE_FILE_R => 30,
                NotifyContentType.RECEIVING_R => 2147483,
                _ => 5
            };
        }

        /// <summary>
        /// Local functions capture the content type and task info, so each button acts on the task
        /// the toast was built for.
        /// </summary>
        private void SetupToastActions(Models.ToastModels.IToastModel toast, NotifyContentType contentType, TaskInfo taskInfo, string leftButton, string rightButton)
        {
            void LeftAction() => HandleLeftAction(contentType, taskInfo);
            void RightAction() => HandleRightAction(contentType, taskInfo);
            void CloseAction() => HandleCloseAction(contentType, taskInfo);

            // Only the receiving toast gets visible buttons. Every other type gets only the close
            // callback.
            if (contentType == NotifyContentType.RECEIVING_R)
            {
                toast.SetToastButton(leftButton, rightButton, LeftAction, RightAction, CloseAction);
            }
            else if (contentType == NotifyContentType.RECEIVE_FILE_R)
            {
                toast.SetToastButton(null, null, null, null, CloseAction);
            }
            else
            {
                toast.SetToastButton(null, null, null, null, CloseAction);
            }
        }

        /// <summary>
        /// Asks the business layer to cancel the task. The resulting cancelled state then arrives
        /// through OnMirrorTaskStateChanged.
        /// </summary>
        private void HandleLeftAction(NotifyContentType contentType, TaskInfo taskInfo)
        {
            if (contentType == NotifyContentType.RECEIVING_R)
            {
                MirrorFileDropBusinessCLRWrapper.GetInstance().HandleCancelTask(taskInfo.device_id, taskInfo.task_id, true);
            }
        }

        /// <summary>
        /// Hides the receiving toast without cancelling the transfer. The transfer continues in the
        /// business layer while this service drops the task.
        /// </summary>
        private void HandleRightAction(NotifyContentType contentType, TaskInfo taskInfo)
        {
            if (contentType == NotifyContentType.RECEIVING_R)
            {
                CloseTaskToast(taskInfo.task_id);
            }
        }

        /// <summary>
        /// Dismissing the receiving toast does nothing; for any other type it removes the task like
        /// CloseTaskToast.
        /// </summary>
        private void HandleCloseAction(NotifyContentType contentType, TaskInfo taskInfo)
        {
            if (contentType != NotifyContentType.RECEIVING_R)
            {
                CloseTaskToast(taskInfo.task_id);
            }
        }

        /// <summary>
        /// The unit is picked from total alone, so current and total always share it. Percent uses
        /// integer division and truncates. For example, current 3145728 and total 10485760 gives
        /// MB, 3 of 10, progress 314572800 / 10485760 = 30.
        /// </summary>
        private (double current, double total, string unit, ulong progress) CalculateProgressInfo(ulong current, ulong total)
        {
            // Thresholds are 1024, 1024² and 1024³. A total of exactly 1024 therefore falls into
            // the KB branch.
            if (total < 1024)
            {
                return (Math.Round((double)current, 2), Math.Round((double)total, 2), "B", current * 100 / total);
            }
            else if (total < 1048576)
            {
                return (Math.Round(current / 1024.0, 2), Math.Round(total / 1024.0, 2), "KB", current * 100 / total);
            }
            else if (total < 1073741824)
            {
                return (Math.Round(current / 1024.0 / 1024.0, 2), Math.Round(total / 1024.0 / 1024.0, 2), "MB", current * 100 / total);
            }
            else
            {
                return (Math.Round(current / 1024.0 / 1024.0 / 1024.0, 2), Math.Round(total / 1024.0 / 1024.0 / 1024.0, 2), "GB", current * 100 / total);
            }
        }

        /// <summary>
        /// Only the receiving title depends on the file kind and count. Completion, both error
        /// types and cancellation have fixed titles, and any other content type yields an empty
        /// string.
        /// </summary>
        private string NotifyContentTypeConvertTitle(NotifyContentType type, string[] file_list)
        {
             int count = file_list.Count();
             string filestype= GetFilesType(file_list);
             string title = string.Empty;
             switch (type)
             {
                 case NotifyContentType.RECEIVING_R:
                 { 
                     if (filestype == "picture")
                     {
                        title =  "正在接收" + count +Helper.ResourcesHelper.Resources("zhang/Text") + "图片";
                     }
                     else if (filestype == "video")
                     {
                        title =  "正在接收" + count +Helper.ResourcesHelper.Resources("ge/Text") + "视频";
                     }
                     else
                     {
                        title =  "正在接收" + count +Helper.ResourcesHelper.Resources("ge/Text") + "文件";
                     }

                     break;
                 }
                 case NotifyContentType.RECEIVE_FILE_R:
                     title =  "传输完成";
                     break;
                 case NotifyContentType.TRANSFER_ERROR:
                 case NotifyContentType.NETWORK_ERROR:
                     title =  "传输失败";
                     break;
                 case NotifyContentType.CANCELED_RECEIVE_R:
                     title =  "传输已取消";
                     break;
             }
             return title;
        }

        /// <summary>
        /// Builds the toast body. Picture, video and other files get the zhang/Text or ge/Text
        /// resource between the count and the noun, and the sender's device name is appended.
        /// </summary>
        private string NotifyContentTypeConvertText(NotifyContentType type, string[] file_list, TaskInfo tsk_info)
        {
            int count = file_list.Count();
            string filestype = GetFilesType(file_list);
            string message = "";
            switch (type)
            {
                case NotifyContentType.CANCELED_SEND_S:
                    message =  Helper.ResourcesHelper.Resources("CanceledSend/Text");
                    break;
                case NotifyContentType.RECEIVE_FILE_R:
                    if (filestype == "picture")
                    {
                        message =  count +Helper.ResourcesHelper.Resources("zhang/Text") + "图片 | 来自" + tsk_info.device_name;
                    }
                    else if(filestype=="video")
                    {
                        message = count + Helper.ResourcesHelper.Resources("ge/Text") + "视频 | 来自" + tsk_info.device_name;
                    }
                    else
                    {
                        message = count +Helper.ResourcesHelper.Resources("ge/Text") + "文件 | 来自" + tsk_info.device_name;
                    }
                    break;
                case NotifyContentType.CANCELED_RECEIVE_R:
                    message = Helper.ResourcesHelper.Resources("CanceledReceive/Text");
                    break;
                case NotifyContentType.CANCELED_SEND_R:
                    if (filestype == "picture")
                    {
                        message =  count +Helper.ResourcesHelper.Resources("zhang/Text") + "图片 | 来自" + tsk_info.device_name;
                    }
                    else if(filestype=="video")
                    {
                        message =  count +Helper.ResourcesHelper.Resources("ge/Text") + "视频 | 来自" + tsk_info.device_name;
                    }
                    else
                    {
                        message =  count +Helper.ResourcesHelper.Resources("ge/Text") + "文件 | 来自" + tsk_info.device_name;
                    }
                    break;
                case NotifyContentType.RECEIVING_R:
                    // Null body for the in-progress toast; the progress fields carry its
                    // information instead.
                    message = default;
                    break;
                case NotifyContentType.NETWORK_ERROR:
                    message =Helper.ResourcesHelper.Resources("NetworkError/Text");
                    break;
                case NotifyContentType.TRANSFER_ERROR:
                    // The MirrorTransferError/Text resource is used as a format string with the
                    // device name as argument 0.
                    message =  string.Format(Helper.ResourcesHelper.Resources("MirrorTransferError/Text"), tsk_info.device_name);
                    break;
            }
            return message;
        }

        /// <summary>
        /// Returns "picture" or "video" only when every file falls into that one kind. Any mix, any
        /// unknown extension, or an empty list gives "files". For example, "A.JPG" plus "b.png"
        /// gives picture, while "a.jpg" plus "b.mp4" gives files.
        /// </summary>
        public string GetFilesType(string[] file_list)
        {
            bool bIsPicture = false;
            bool bIsVideo = false;
            bool bIsFiles = false;
            foreach (var file in file_list)
            {
                string fileName = file;
                fileName = fileName.ToLower();
                // The extension is whatever follows the last dot of the lowercased name.
                // "x.tar.gz" yields gz, and a name with no dot yields an empty extension, which
                // counts as files.
                int index1 = fileName.LastIndexOf('.');
                string extendName = "";
                if (index1 != -1)
                {
                    extendName = fileName.Substring(index1 + 1);
                }
                string type = GetFileTypeFromExtendName(extendName);
                if (type == "picture")
                {
                    bIsPicture = true;
                }
                else if (type == "video")
                {
                    bIsVideo = true;
                }
                else
                {
                    bIsFiles = true;
                }
            }
            if (bIsPicture && !bIsVideo && !bIsFiles)
            {
                return "picture";
            }
            if (!bIsPicture && bIsVideo && !bIsFiles)
            {
                return "video";
            }
            return "files";
        }

        /// <summary>
        /// Expects a lowercase extension without the dot and compares exactly; callers must
        /// lowercase first, as GetFilesType does.
        /// </summary>
        public string GetFileTypeFromExtendName(string extendName)
        {
            if (extendName == "png" || extendName == "jpeg" || extendName == "bmp" || extendName == "gif"
                || extendName == "svg" || extendName == "jpg" || extendName == "tif" || extendName == "raw")
            {
                return "picture";
            }
            else if (extendName == "avi" || extendName == "wmv" || extendName == "mov" || extendName == "mkv"
                || extendName == "ts" || extendName == "mp4" || extendName == "rmvb" || extendName == "webm"
                || extendName == "flv" || extendName == "mpeg")
            {
                return "video";
            }
            else
            {
                return "files";
            }
        }

        /// <summary>
        /// Zero files keep the unknown icon, one file uses the suffix helper, and more than one use
        /// the folder icon.
        /// </summary>
        public string GetFileIcon(string[] file_list)
        {
            string icon = "ms-appx:///ContinuityAppControlCenter/Assets/midrop/drop_unknown.svg";
            if (file_list.Count() == 1)
            {
                icon = fileSuffixhelper.GetDropFileFromatFromFile(file_list[0]);
            }
            else if (file_list.Count() > 1)
            {
                icon = "ms-appx:///ContinuityAppControlCenter/Assets/midrop/drop_folder.svg";
            }
            return icon;
        }
    }
}
