/*
 * Shows and closes clipboard-sync toasts in response to callbacks from the ClrClipboardSyncWrapper
 * singleton, which Init subscribes this instance to before resolving the toast UI service. Dialogs
 * for an ongoing paste are kept per sequence id in _models_dict, while the sync, deleted and
 * conflict tips each hold at most one model in their own field. The pop-up and close callbacks do
 * their work on the UI dispatcher at low priority: closing waits 500 ms first, and deleted and
 * conflict tips wait 600 ms before they are shown. Progress callbacks look up the keyed toast and
 * queue updates to its progress bar and size text. All callbacks use _uiService, so Init has to
 * run before any of them arrive.
 */
using ContinuityAppControlCenter.EventMessage;
using ContinuityAppControlCenter.Helper;
using ContinuityAppControlCenter.Models.ToastModels;
using ContinuityAppControlCenter.Services.UI.MainView.Interfaces;
using ContinuityAppSharedLib;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media.Imaging;
using SolleRa;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading.Tasks;

namespace ContinuityAppControlCenter.Services.UI.MainView.Instances;

using static SolleRa.ClrClipboardSyncWrapper;
using static global::ContinuityAppControlCenter.Helper.ResourcesHelper;

internal class ClipboardSyncService : IClipboardSyncService, ClrClipboardSyncWrapperUI
{
    public void Init()
    {
		// Registers this object as a UI listener of the wrapper; from then on the On* callbacks
		// below may be invoked.
		ClrClipboardSyncWrapper.GetInstance().AddUI(this);
        _uiService = IocHelper.Services.GetService<INotifyToastUIService>();
    }

    public void OnCloseClipboardSyncDialog(int sequence_id, PopUpDialogTypeWrapper type)
    {
        LogHelper.Debug(GetType().Name, $"{MethodBase.GetCurrentMethod().Name}, sequence_id: {sequence_id}, type: {type}");

        // The close runs on the UI dispatcher after an awaited 500 ms delay. Because the lambda is
        // async, the delay yields rather than blocking the UI thread.
        UIDispathHelper.TryEnqueue(async () =>
        {
            await Task.Delay(500);

            IToastModel? model = null;

            // The model is taken and unlinked under the _models_dict lock, but CloseToast is
            // called after the lock is released. Only the Progress type is looked up in the
            // dictionary. Any type not matched below leaves model null and is only logged.
            lock (_models_dict)
            {
                if (type == PopUpDialogTypeWrapper.Progress)
                {
                    if (_models_dict.TryGetValue(sequence_id, out model))
                    {
                        _models_dict.Remove(sequence_id);
                    }
                }
                else if (type == PopUpDialogTypeWrapper.SyncTip)
                {
                    // Clearing the field means a second close for the same tip finds null and only
                    // logs, instead of closing a toast twice.
                    model = _sync_tip_model;
                    _sync_tip_model = null;
                }
                else if (type == PopUpDialogTypeWrapper.DeletedTip)
                {
                    model = _deleted_tip_model;
                    _deleted_tip_model = null;
                }
                else if (type == PopUpDialogTypeWrapper.ConflictTip)
                {
                    model = _confict_model;
                    _confict_model = null;
                }
            }

            // A null model here means the dialog was never shown, was already closed by a button
            // action, or has a type that is not handled above.
            if (model != null)
            {
                _uiService.CloseToast(model);
                LogHelper.Debug(GetType().Name, $"{MethodBase.GetCurrentMethod().Name}, closed toast for sequence_id: {sequence_id}, type: {type}");
            }
            else
            {
                LogHelper.Debug(GetType().Name, $"{MethodBase.GetCurrentMethod().Name}, toast not found for sequence_id: {sequence_id}, type: {type}");
            }
        }, DispatcherQueuePriority.Low);
    }

    /// <summary>
    /// Picks one of four toast layouts from type. Every layout uses an icon chosen by source, and
    /// only the non-tip layout registers its model in _models_dict under sequence_id.
    /// </summary>
    public void OnPopUpClipboardSyncDialog(int sequence_id, PopUpDialogTypeWrapper type, string device_name, ClipboardSyncDataSourceWrapper source, bool text_show)
    {
        LogHelper.Debug(GetType().Name, $"{MethodBase.GetCurrentMethod().Name}, sequence_id: {sequence_id}, type: {type}, device_name: {device_name}, source: {source}, text_show:{text_show}");

        UIDispathHelper.TryEnqueue(async () =>
        {
            try
            {
                // For deleted and conflict tips, add a delay before showing them
                if (type == PopUpDialogTypeWrapper.DeletedTip || type == PopUpDialogTypeWrapper.ConflictTip)
                {
                    // The 600 ms wait comes before any toast is built, so the icon, the resources
                    // and the model are all created only after it ends.
                    await Task.Delay(600);

                    LogHelper.Debug(GetType().Name, $"{MethodBase.GetCurrentMethod().Name}, delayed 600ms before showing {type}");
                }
                // The phone icon is the default. PC and pad sources swap in their own icon, and
                // any other source keeps the phone icon.
                Uri icon_path = new Uri("ms-appx:///ContinuityAppControlCenter/Assets/deviceIcons/phone_clip.png");

                switch (source)
                {
                    case ClipboardSyncDataSourceWrapper.CDSW_SOURCE_PC:
                        icon_path = new Uri("ms-appx:///ContinuityAppControlCenter/Assets/deviceIcons/pc_gray.svg");
                        break;

                    case ClipboardSyncDataSourceWrapper.CDSW_SOURCE_PAD:
                        icon_path = new Uri("ms-appx:///ContinuityAppControlCenter/Assets/deviceIcons/pad_gray.svg");
                        break;
                }
                if (type == PopUpDialogTypeWrapper.ConflictTip)
                {
                    // Close existing dialog for this sequence_id before showing conflict tip
                    lock (_models_dict)
                    {
                        // Closes and unregisters the keyed toast for the same sequence id, such as
                        // its Progress dialog, so that the conflict tip takes its place.
                        if (_models_dict.TryGetValue(sequence_id, out IToastModel existingModel))
                        {
                            _uiService.CloseToast(existingModel);
                            _models_dict.Remove(sequence_id);
                            LogHelper.Debug(GetType().Name, $"{MethodBase.GetCurrentMethod().Name}, closed existing ConflictTip for sequence_id: {sequence_id}");
                        }
                    }
                    
                    var conflict_tip = ResourcesHelper.Resources("ClipboardSyncConflictTip");

                    // Any earlier conflict model is overwritten in the field rather than closed;
                    // OnCloseClipboardSyncDialog only ever closes the latest one.
                    _confict_model = _uiService.GenerateToastModel(EnumDefinition.NotifyToastType.CommonNotifyType);
                    _confict_model.SetToastMain(conflict_tip, null, icon_path, VerticalAlignment.Center);
                    _confict_model.SetToastTimeout(5);
                    _uiService.ShowCommonToast(_confict_model);
                }
                else if (type == PopUpDialogTypeWrapper.DeletedTip)
                {
                    var title = ResourcesHelper.Resources("ClipboardSyncTipTitle");
                    var deleted_tip = ResourcesHelper.Resources("ClipboardSyncDeletedTip");

                    _deleted_tip_model = _uiService.GenerateToastModel(EnumDefinition.NotifyToastType.CommonNotifyType);
                    _deleted_tip_model.SetToastMain(title, deleted_tip, icon_path, VerticalAlignment.Center);
                    _deleted_tip_model.ShowAppIcon = true;
                    _deleted_tip_model.SetToastTimeout(5);
                    _uiService.ShowCommonToast(_deleted_tip_model);
                }
                else if (type == PopUpDialogTypeWrapper.SyncTip)
                {
                    var title = ResourcesHelper.Resources("ClipboardSyncTipTitle");
                    // Fills the "{device_name}" placeholder with the reported name. The
                    // null-conditional turns a missing resource into null content rather than an
                    // exception.
                    var sync_tip = ResourcesHelper.Resources("ClipboardSyncTipContent")?.Replace("{device_name}", device_name);

                    _sync_tip_model = _uiService.GenerateToastModel(EnumDefinition.NotifyToastType.CommonNotifyType);
                    _sync_tip_model.SetToastMain(title, sync_tip, icon_path, VerticalAlignment.Center);
                    _sync_tip_model.ShowAppIcon = true;
                    _sync_tip_model.SetToastTimeout(5);
                    _uiService.ShowCommonToast(_sync_tip_model);
                }
                else
                {
                    // The title is the resource text with the device name appended directly, with
                    // no separator added here.
                    var title = ResourcesHelper.Resources("ClipboardSyncTitle") + device_name;
                    var left_btn = ResourcesHelper.Resources("ClipboardSyncLButton");
                    var right_btn = ResourcesHelper.Resources("ClipboardSyncRButton");
                    var default_unit = ResourcesHelper.Resources("DefaultUnit");

                    int copySequenceId = sequence_id;
                    // Asks the wrapper to cancel the paste, then closes the toast and drops it
                    // from the dictionary if the entry is still there.
                    Action left_action = () =>
                    {
                        ClrClipboardSyncWrapper.GetInstance().HandleCancelPaste(copySequenceId);

                        lock (_models_dict)
                        {
                            if (_models_dict.TryGetValue(copySequenceId, out IToastModel removeModel))
                            {
                                _uiService.CloseToast(removeModel);
                                _models_dict.Remove(copySequenceId);
                            }
                        }
                    };

                    Action exit_action = () =>
                    {
                        // Also cancels the paste, but only unregisters the model and calls no
                        // CloseToast.
                        ClrClipboardSyncWrapper.GetInstance().HandleCancelPaste(copySequenceId);

                        lock (_models_dict)
                        {
                            // For single-button dialogs, just remove from dictionary without additional close action
                            _models_dict.Remove(copySequenceId);
                        }
                    };

                    lock (_models_dict)
                    {
                        // Close existing dialog for this sequence_id before showing new one
                        if (_models_dict.TryGetValue(sequence_id, out IToastModel existingModel))
                        {
                            // The old toast is closed but not removed, because the assignment
                            // below overwrites the same key. For example, a second pop-up for
                            // sequence 7 closes the first toast and maps 7 to the new model.
                            _uiService.CloseToast(existingModel);
                            LogHelper.Debug(GetType().Name, $"{MethodBase.GetCurrentMethod().Name}, closed existing Progress toast for sequence_id: {sequence_id}");
                        }

                        // Create and store new dialog
                        var model = _uiService.GenerateToastModel(EnumDefinition.NotifyToastType.CommonNotifyType);

                        _models_dict[sequence_id] = model;

                        model.SetToastMain(title, null, icon_path, VerticalAlignment.Center);
                        model.ShowAppIcon = true;
                        // Transferring uses only the left button plus exit_action; other dialog
                        // types show both labels, both calling left_action.
                        if (type == PopUpDialogTypeWrapper.Progress)
                        {
                            // The Progress dialog passes a null right label and puts exit_action
                            // in the last slot. Other types pass null in that slot.
                            model.SetToastButton(left_btn, null, left_action, null, exit_action);
                        }
                        else
                        {
                            model.SetToastButton(left_btn, right_btn, left_action, null, null);
                        }

                        // When text_show is false the second argument is an empty string; when it
                        // is true it is null.
                        model.SetToastProgress("", !text_show ? "" : null);
                        // The toast is shown while the lock is still held, so a concurrent
                        // progress lookup sees the model only once it is fully set up.
                        _uiService.ShowCommonToast(model);
                        LogHelper.Debug(GetType().Name, $"{MethodBase.GetCurrentMethod().Name}, added new Progress toast for sequence_id: {sequence_id}");
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures in any branch, including resource lookups and toast calls, are logged
                // with message and stack trace and are not rethrown.
                LogHelper.Error(GetType().Name, $"{MethodBase.GetCurrentMethod().Name}, exception in async void handler: sequence_id={sequence_id}, type={type}, error={ex.Message}, stackTrace={ex.StackTrace}");
            }
        }, DispatcherQueuePriority.Low);
    }

    public void OnTransferProgress(int sequence_id, ulong total_len, ulong transferred_len, bool text_show)
    {
        LogHelper.Debug(GetType().Name, $"{MethodBase.GetCurrentMethod().Name}, sequence_id: {sequence_id}, total_len: {total_len}, transferred_len: {transferred_len}, text_show: {text_show}");

        // Skip update if total_len is zero to avoid division by zero
        if (total_len == 0)
        {
            return;
        }

        // The model is read under the lock, and the queued update keeps that reference. An update
        // already queued still targets this model even if its entry is removed before the update
        // runs.
        IToastModel model = null;

        lock (_models_dict)
        {
            if (!_models_dict.TryGetValue(sequence_id, out model))
            {
                // Dialog not found for this sequence_id, skip update
                LogHelper.Debug(GetType().Name, $"{MethodBase.GetCurrentMethod().Name}, sequence_id {sequence_id} not found in dictionary");
                return;
            }
        }

        UIDispathHelper.TryEnqueue(() =>
        {
            // The size text is set only when text_show is false. The unit is chosen from
            // total_len, and transferred_len is divided by the same factor so that both values
            // share one unit. For example, total 5,000,000 and transferred 2,500,000 pick MB,
            // giving 4.77 and 2.38 after rounding to two decimals.
            if (!text_show)
            {
                string cur_unit = "MB";
                double cur_value = 0.0;
                double total_value = 0.0;
                // Totals under 1024 bytes are shown as raw byte counts without scaling.
                if (total_len < 1024)
                {
                    cur_value = transferred_len;
                    total_value = total_len;
                    cur_unit = "B";
                }
                else if (total_len < 1024 * 1024)
                {
                    cur_value = transferred_len / 1024.0;
                    total_value = total_len / 1024.0;
                    cur_unit = "KB";
                }
                else if (total_len < 1024 * 1024 * 1024)
                {
                    cur_value = transferred_len / 1024.0 / 1024.0;
                    total_value = total_len / 1024.0 / 1024.0;
                    cur_unit = "MB";
                }
                else
                {
                    cur_value = transferred_len / 1024.0 / 1024.0 / 1024.0;
                    total_value = total_len / 1024.0 / 1024.0 / 1024.0;
                    cur_unit = "GB";
                }

                LogHelper.Debug(GetType().Name, $"{MethodBase.GetCurrentMethod().Name}, total_size: {total_value}, cur_size: {cur_value}, cur_unit: {cur_unit}");
                _uiService.UpdatePropertyValue(model, "ProgressContentPrefix", "");
                _uiService.UpdatePropertyValue(model, "ProgressCurValue", Math.Round(cur_value, 2));
                _uiService.UpdatePropertyValue(model, "ProgressTotalValue", Math.Round(total_value, 2));
                _uiService.UpdatePropertyValue(model, "ProgressUnit", cur_unit);
            }

            // The arithmetic is integer ulong, so the percentage is truncated. For example, 1,234
            // of 5,000 gives 123,400 / 5,000 = 24, and 2,500,000 of 5,000,000 gives 50. The bar is
            // updated whatever text_show is.
            var cur_pos = transferred_len * 100 / total_len;
            LogHelper.Debug(GetType().Name, $"{MethodBase.GetCurrentMethod().Name}, progress pos : {cur_pos}");
            _uiService.UpdatePropertyValue(model, "ProgressBarValue", cur_pos);
        }, DispatcherQueuePriority.Low);
    }

    /// <summary>
    /// Maps a sequence id to its non-tip dialog. It is also the lock object for every dictionary
    /// access and for the tip fields in the close path.
    /// </summary>
    private Dictionary<int, IToastModel> _models_dict = new Dictionary<int, IToastModel>();
    /// <summary>
    /// Each tip field holds only the most recently shown toast of its kind; a new tip replaces the
    /// reference.
    /// </summary>
    private IToastModel? _confict_model;
    private IToastModel? _sync_tip_model;
    private IToastModel? _deleted_tip_model;
    private INotifyToastUIService _uiService;
}
