/*
 * Declares the MiDrop UI service contract, which inherits a wrapper base type and IBaseUIService.
 * It exposes settable view models and windows for the control center, menu, send list, task pop-up
 * and toast pages, plus a tracking object. Its methods switch page states, read and remove tasks,
 * prune or flag invalid devices, set or reset device visibility, and show the toast window.
 */
using CommunityToolkit.Mvvm.Messaging;
using CommunityToolkit.Mvvm.Messaging.Messages;
using ContinuityAppControlCenter.Helper;
using ContinuityAppControlCenter.Helper.onetrack;
using ContinuityAppControlCenter.Services.UI.MainView.Interfaces;
using ContinuityAppControlCenter.ViewModels;
using ContinuityAppControlCenter.ViewModels.MiDropViewModel;
using ContinuityAppControlCenter.Wins.MiDropWindow;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using NLog;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using static ContinuityAppControlCenter.Helper.EnumDefinition;

namespace ContinuityAppControlCenter.Services.UI.MainView.Interfaces
{
    /// <summary>
    /// An implementation must satisfy both inherited types as well as the members declared here.
    /// </summary>
    public interface IMiDropUIService : SolleRa.MiDropUICLRWrapper, IBaseUIService
    {
        OnTrackMiDropChild OneTrack { get; set; }
        MiDropFromControlCenterViewModel dropContorlCenterPageVM { get; set; }
        MiDropFromMenuPageViewModel dropFromMenuPageVM { get; set; }
        MiDropSendListPageViewModel dropTaskListPageVM { get; set; }
        MiDropTaskPopPageViewModel dropTaskPopPageVM { get; set; }
        MiDropFromControlCenterWindow DropFromControlCenterWindow { get; set; }
        MiDropFromMenuWindow DropFromMenuWindow { get; set; }

        MiDropToastPageViewModel DropToastPageVM { get; set; }
        MiDropToastWindow DropToastWindow { get; set; }
        /// <summary>
        /// The task list has a view model and a native handle (IntPtr) here, but no window object
        /// like the other pages.
        /// </summary>
        IntPtr MiDropTaskListWindowHandle { get; set; }
        void SetCurFromMenuDropPage(MiDropFromMenuPageStatus state);
        Collection<Models.DeviceModels.DropTaskModel> GetAllTaskList();
        void CloseMidropFromMenuWindow();
        void SetCurFromControlCenterDropPage(MiDropFromControlCenterPageStatus state);
        /// <summary>
        /// Takes the task id as UInt32, while RemoveLsitUITask takes it as int, so callers must
        /// pass the matching type.
        /// </summary>
        void RemoveUITask(UInt32 _deviceid, UInt32 _taskid, bool all);
        void RemoveLsitUITask(UInt32 _deviceid, int _taskid, bool all);
        void CloseTopMostWindow();
        void RemoveInvalidDevice(uint _deviceid);
        void ShowInvalidDevicePopWindow(Models.DeviceModels.DropDeviceModels item);
        void UpdateDeviceShowVisibilityProperty();
        void ResetDeviceShowVisibilityProperty();
        /// <summary>
        /// Returns the same type it receives, so the caller gets back a value of its own view model
        /// type.
        /// </summary>
        T ReSetDeviceStatus<T>(T viewModel);
        /// <summary>
        /// isFromMenu defaults to false when omitted; fileCount is passed separately from fileList.
        /// </summary>
        void ShowMiDropToastWindow(string filename, List<string> fileList, uint fileCount, bool isFolder,
            bool isFromMenu = false);
    }
}
