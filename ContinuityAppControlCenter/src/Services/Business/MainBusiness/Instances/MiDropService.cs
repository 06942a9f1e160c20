/*
 * Serves the file-sharing entry point. A command opens a file picker rooted at a download folder
 * and passes the chosen files to the MiDrop UI service's toast window, while OpenMiDrop relays
 * on/off changes to the settings page through the messenger. The command also starts a one-second,
 * one-shot timer that reports the page exposure to OneTrack with the recorded source.
 * SetStartWindowHWndIntPtr must be called first, because until then the command only records the
 * source and reports the exposure.
 */
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using ContinuityAppControlCenter.EventMessage;
using ContinuityAppControlCenter.Helper;
using ContinuityAppControlCenter.Services.Business.MainBusiness.Interfaces;
using ContinuityAppControlCenter.Services.UI.MainView.Instances;
using ContinuityAppControlCenter.Services.UI.MainView.Interfaces;
using ContinuityAppSharedLib;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using SolleRa;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows.Input;
using Windows.ApplicationModel.Chat;
using Windows.Media.Protection.PlayReady;
using Windows.Storage.Pickers;
using Windows.UI.WindowManagement;
using WinRT.Interop;
using static System.Net.Mime.MediaTypeNames;

namespace ContinuityAppControlCenter.Services.Business.MainBusiness.Instances
{
    public class MiDropService : IMiDropService
    {
        public void SetStartWindowHWndIntPtr(Window window)
        {
            if (window != null)
            {
                // Without this handle the picker method returns early, so it must be set before
                // the command runs.
                _startWindowHWndIntPtr = WindowNative.GetWindowHandle(window);
            }
        }
        private IntPtr _startWindowHWndIntPtr;
      
        private MiDropUIService _miDropUIService = (MiDropUIService)IocHelper.Services.GetService<IMiDropUIService>();
        private DispatcherTimer _clickTimer;

        public MiDropService()
        {  
            // One second after the command starts it, OnClickTimerTick stops the timer, which
            // makes it a one-shot delay.
            _clickTimer = new DispatcherTimer();
            _clickTimer.Interval = TimeSpan.FromMilliseconds(1000);
            _clickTimer.Tick += OnClickTimerTick;
        }

        ICommand IMiDropService.OpenMiDropWindowCommand
        {
            // Each read builds a new RelayCommand. It is the shared _isExecuting field, not the
            // command instance, that blocks a second run while the picker flow is still awaited.
            get { return new RelayCommand<object>(async (obj) =>
                {
                    if (_isExecuting)
                    {
                        return;
                    }
                    _isExecuting = true;
                    if (_miDropUIService != null)
                    {
                         // The source is looked up as a resource keyed by the argument's text plus
                         // "/Text". The timer tick reads it again a second later.
                         _miDropUIService.OneTrack.Source = ResourcesHelper.Resources(obj.ToString() + "/Text");
                        _clickTimer.Start();
                        await OpenMiDropMutipFileToastWindow();
                    }
                    _isExecuting = false;
                },
                (obj) => !_isExecuting); 
            }
        }



        /// <summary>
        /// The status is always synced to the settings page first. A source other than
        /// ControlCenter or Client throws in GetControlCenterMethod before anything is sent. The
        /// local popup handling is skipped when the last status is OnlySameAccountDevice.
        /// </summary>
        void IMiDropService.OpenMiDrop(bool open, EnumDefinition.Source source,int lastmidropstatus)
        {
            SyncMiDropStatusBetweenControlCenterAndSettingPage(open, GetControlCenterMethod(source), lastmidropstatus);
            if (lastmidropstatus != Convert.ToInt32(EnumDefinition.MiDropSettintPageStatus.OnlySameAccountDevice))
            {
                UpdateMiDropStatus(open);
            }           
        }

        private void OnClickTimerTick(object sender, object e)
        {
            _clickTimer.Stop();
            
            _miDropUIService.OneTrack.OnExposeMiDropFuncPage(_miDropUIService.OneTrack.Source);
            LogDebug("-->OneTrack.OnExposeMiDropFuncPage Source:" + _miDropUIService.OneTrack.Source);
        }

        private async Task OpenMiDropMutipFileToastWindow()
        {
            if (_startWindowHWndIntPtr == IntPtr.Zero)
            {
                return;
            }
            FileDialogHelper.SetStartWindow(_startWindowHWndIntPtr);

            // The folder falls back in order: the business layer's download folder, then the user
            // profile's Downloads. If the resulting path does not exist, the Desktop is used
            // instead.
            string downloadFolder = MiDropBusinessCLRWrapper.GetInstance().GetDownloadFolder();

            if (string.IsNullOrEmpty(downloadFolder))
            {
                downloadFolder = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + "\\Downloads";
            }
            if (!System.IO.Directory.Exists(downloadFolder))
            {
                downloadFolder = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            }
            // Task.Delay(0) is already completed, so execution continues synchronously here.
            await Task.Delay(0);
            UIDispathHelper.TryEnqueue(() =>
            {
                // A cancelled or empty pick shows nothing. Otherwise the first file's name labels
                // the toast, and the full list and its count are passed with isFolder false.
                IReadOnlyList<string> pickfiles = FileDialogHelper.ShowPicker(downloadFolder, "选择文件");
                if (pickfiles == null || pickfiles.Count == 0)
                {
                    return;
                }
                Boolean isFolder = false;
                var FileDisplayName = System.IO.Path.GetFileName(pickfiles[0]);
                _miDropUIService.ShowMiDropToastWindow(FileDisplayName, pickfiles.ToList(), (uint)pickfiles.Count, isFolder, false); },
                Microsoft.UI.Dispatching.DispatcherQueuePriority.Low);  
        }

        public void UpdateMiDropStatus(bool open)
        {         
            // Only turning the feature off has an effect here: it cancels the pending task-tip
            // popup.
            if (open == false)
            {
                _miDropUIService.CancelPopUpTaskTipWindow();
            }
        }

        private void SyncMiDropStatusBetweenControlCenterAndSettingPage(bool open,string method,int curmidropstatus)
        {
            // The parameters are serialized on their own, and that text becomes the Params string
            // of the outer message. For example, open true via the control-center method gives
            // Params holding the text {"control_center_status":true}.
            Dictionary<string, object> Params = new Dictionary<string, object> { };
            switch (method)
            {
                case ControlCenterMethodDefine.kSetMiDropControlCenterStatus:
                    Params.Add("control_center_status", open);
                    break;
                case ControlCenterMethodDefine.kSetMiDropStatus:
                    Params.Add("status", curmidropstatus);
                    break;
            }
            string param = JsonSerializer.Serialize(Params);
            string jsonMessage = JsonSerializer.Serialize(new JsPcControlMessage()
            {
                Id = ControlCenterMethodDefine.PcControlQueryId,
                Method = method,
                Params = param
            });
            CommonBusinessMessage commonBusinessMessage = new CommonBusinessMessage()
            {
                CurBusinessType = CommonBusinessMessage.BusinessType.MiDropStatusBussiness,
                Param = jsonMessage
            };

            // Delivered to recipients registered for CommonBusinessMessage under MessageToke. The
            // weak-reference messenger does not keep recipients alive.
            WeakReferenceMessenger.Default.Send<CommonBusinessMessage, string>(commonBusinessMessage, CommonBusinessMessage.MessageToke);
        }

        private string GetControlCenterMethod(EnumDefinition.Source source)
        {
            return source switch
            {
                EnumDefinition.Source.ControlCenter => ControlCenterMethodDefine.kSetMiDropControlCenterStatus,
                EnumDefinition.Source.Client => ControlCenterMethodDefine.kSetMiDropStatus,
                _ => throw new ArgumentException("Invalid source value", nameof(source)),
            };
        }

        private bool _isExecuting;

        private void LogDebug(string message)
        {
            LogHelper.LoggerInstance.Debug(ContinuityAppSharedLib.LogConsts.ControlCenter + "-->" + message);
        }
    }
}
