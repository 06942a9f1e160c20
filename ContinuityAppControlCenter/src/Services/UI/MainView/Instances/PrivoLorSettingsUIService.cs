/*
 * Receives result callbacks from the native settings wrapper (cloud space, download path, browser
 * and app launch, user info) and turns each into a CommonBusinessMessage for messenger
 * subscribers. Init resolves the toast service and hands this object to the
 * PrivoLorSettingsCLRWrapper singleton through SetPrivoLorSettingsUICLRWrapperPtr. Each callback
 * queues its work on the dispatcher queue captured at construction, builds a JSON payload where
 * there is data to carry, and sends the message under the CommonBusinessMessage.MessageToke token.
 * The native result code is passed through unchanged as the message Code, and exceptions in the
 * queued work are logged as warnings and swallowed.
 */
using Microsoft.Extensions.DependencyInjection;
using SolleRa;
using System;
using System.Reflection;
using System.Text.Json.Nodes;
using ContinuityAppControlCenter.EventMessage;
using ContinuityAppControlCenter.Helper;
using ContinuityAppControlCenter.Services.UI.MainView.Interfaces;
using ContinuityAppSharedLib;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.UI.Dispatching;

namespace ContinuityAppControlCenter.Services.UI.MainView.Instances
{
    public class PrivoLorSettingsUIService : IPrivoLorSettingsUIService, PrivoLorSettingsUICLRWrapper, IBaseUIService
    {
        /// <summary>
        /// Resolved from the service container in Init, so it stays null until Init has run.
        /// </summary>
        private INotifyToastUIService _uiService = null;
        /// <summary>
        /// Captured on whichever thread constructs the service, and
        /// DispatcherQueue.GetForCurrentThread returns null on a thread without a queue, so the
        /// service must be built on the UI thread for the callbacks below to be marshalled there.
        /// </summary>
        private DispatcherQueue curUIDiapatcherQueue = DispatcherQueue.GetForCurrentThread();
        #region init
        public PrivoLorSettingsUIService()
        {

        }

        /// <summary>
        /// Explicit interface implementation, so it can only be called through an IBaseUIService
        /// reference.
        /// </summary>
        void IBaseUIService.Init()
        {
            // Any failure in resolving or registering is logged at debug level and swallowed, so
            // Init never throws and the service may be left unregistered.
            try
            {
                _uiService = IocHelper.Services.GetService<INotifyToastUIService>();
                PrivoLorSettingsCLRWrapper.GetInstance().SetPrivoLorSettingsUICLRWrapperPtr(this);
            }
            catch (Exception ex)
            {
                LogHelper.Debug("MiDropUIService", "catch exception:" + ex.Message + ", " + ex.StackTrace, nameof(IBaseUIService.Init));
            }
        }

        /// <summary>
        /// Prefixes every message with the control-center log constant and an arrow before writing
        /// at debug level.
        /// </summary>
        private void LogDebug(string message)
        {
            LogHelper.LoggerInstance.Debug(LogConsts.ControlCenter + "-->" + message);
        }
        #endregion
        #region PrivoLorSettingsUICLRWrapper

        /// <summary>
        /// May be invoked from a non-UI thread, which is why all work is queued onto the captured
        /// dispatcher.
        /// </summary>
        void PrivoLorSettingsUICLRWrapper.OnGetCloudSpaceSize(ulong total,ulong free,int result_code)
        {
            // The bool returned by TryEnqueue is not checked, so if the queue has shut down the
            // callback is dropped without a log entry.
            curUIDiapatcherQueue.TryEnqueue(() =>
            {
                LogHelper.Debug(GetType().Name, "-->" + MethodBase.GetCurrentMethod().Name, nameof(PrivoLorSettingsUICLRWrapper.OnGetCloudSpaceSize));
                try
                {
                    var cloud_size_json = new JsonObject();
                    cloud_size_json["total_space"] = total;
                    // Used space is derived rather than reported: total 100 and free 30 give
                    // {"total_space":100,"used_space":70}.
                    cloud_size_json["used_space"] = total - free;
                    var message = new CommonBusinessMessage()
                    {
                        CurBusinessType = CommonBusinessMessage.BusinessType.PostCloudSpaceSizeToWeb,
                        Param = cloud_size_json.ToJsonString(),
                        Code = result_code
                    };
                    // Delivered synchronously to recipients registered with this token on the UI
                    // thread; recipients registered without the token do not receive it.
                    WeakReferenceMessenger.Default.Send(message, CommonBusinessMessage.MessageToke);
                }
                catch (Exception ex)
                {
                    LogHelper.Warn(GetType().Name, "-->" + MethodBase.GetCurrentMethod().Name + ", exception: " + ex.Message, nameof(PrivoLorSettingsUICLRWrapper.OnGetCloudSpaceSize));
                }
            });
        }

        void PrivoLorSettingsUICLRWrapper.OnGetDownloadPath(string dir_path, int result_code)
        {
            // Same queue-then-send pattern as the cloud-space callback, with only the payload and
            // business type differing.
            curUIDiapatcherQueue.TryEnqueue(() =>
            {
                LogHelper.Debug(GetType().Name, "-->" + MethodBase.GetCurrentMethod().Name, nameof(PrivoLorSettingsUICLRWrapper.OnGetDownloadPath));
                try
                {
                    var cloud_download_dir_json = new JsonObject();
                    // A null dir_path is written as a JSON null rather than an empty string.
                    cloud_download_dir_json["path"] = dir_path;
                    var message = new CommonBusinessMessage()
                    {
                        CurBusinessType = CommonBusinessMessage.BusinessType.PostCloudGetDownloadPathToWeb,
                        Param = cloud_download_dir_json.ToJsonString(),
                        Code = result_code
                    };
                    WeakReferenceMessenger.Default.Send(message, CommonBusinessMessage.MessageToke);
                }
                catch (Exception ex)
                {
                    LogHelper.Warn(GetType().Name, "-->" + MethodBase.GetCurrentMethod().Name + ", exception: " + ex.Message, nameof(PrivoLorSettingsUICLRWrapper.OnGetDownloadPath));
                }
            });
        }

        /// <summary>
        /// Carries no data beyond the outcome, so receivers must read Code to learn whether the
        /// browser was opened.
        /// </summary>
        void PrivoLorSettingsUICLRWrapper.OnOpenBrower(int result_code)
        {
            curUIDiapatcherQueue.TryEnqueue(() =>
            {
                LogHelper.Debug(GetType().Name, "-->" + MethodBase.GetCurrentMethod().Name, nameof(PrivoLorSettingsUICLRWrapper.OnOpenBrower));
                try
                {
                    var message = new CommonBusinessMessage()
                    {
                        CurBusinessType = CommonBusinessMessage.BusinessType.PostOPenBrowserToWeb,
                        Param = "",
                        Code = result_code
                    };
                    WeakReferenceMessenger.Default.Send(message, CommonBusinessMessage.MessageToke);
                }
                catch (Exception ex)
                {
                    LogHelper.Warn(GetType().Name, "-->" + MethodBase.GetCurrentMethod().Name + ", exception: " + ex.Message, nameof(PrivoLorSettingsUICLRWrapper.OnOpenBrower));
                }
            });
        }

        /// <summary>
        /// Like the browser callback, the outcome travels only in Code with an empty Param.
        /// </summary>
        void PrivoLorSettingsUICLRWrapper.OnOpenPrivoLorApp(int result_code)
        {
            curUIDiapatcherQueue.TryEnqueue(() =>
            {
                LogHelper.Debug(GetType().Name, "-->" + MethodBase.GetCurrentMethod().Name, nameof(PrivoLorSettingsUICLRWrapper.OnOpenPrivoLorApp));
                try
                {
                    var message = new CommonBusinessMessage()
                    {
                        CurBusinessType = CommonBusinessMessage.BusinessType.PostOPenPrivoLorAppToWeb,
                        Param = "",
                        Code = result_code
                    };
                    WeakReferenceMessenger.Default.Send(message, CommonBusinessMessage.MessageToke);
                }
                catch (Exception ex)
                {
                    LogHelper.Warn(GetType().Name, "-->" + MethodBase.GetCurrentMethod().Name + ", exception: " + ex.Message, nameof(PrivoLorSettingsUICLRWrapper.OnOpenPrivoLorApp));
                }
            });
        }

        /// <summary>
        /// Reports the path and a success flag back after an attempt to change the download
        /// directory.
        /// </summary>
        void PrivoLorSettingsUICLRWrapper.OnSetDownloadPath(string dir_path, int result_code)
        {
            curUIDiapatcherQueue.TryEnqueue(() =>
            {
                LogHelper.Debug(GetType().Name, "-->" + MethodBase.GetCurrentMethod().Name, nameof(PrivoLorSettingsUICLRWrapper.OnSetDownloadPath));
                try
                {
                    var result = new JsonObject();
                    result["path"] = dir_path;
                    // Converts the native convention into a flag, so result_code 0 gives status 1,
                    // and any other value such as 5 gives status 0, while Code still holds the raw
                    // value.
                    result["status"] = result_code == 0 ? 1 : 0;
                    var message = new CommonBusinessMessage()
                    {
                        CurBusinessType = CommonBusinessMessage.BusinessType.PostCloudSetDownloadPathToWeb,
                        Param = result.ToJsonString(),
                        Code = result_code
                    };
                    WeakReferenceMessenger.Default.Send(message, CommonBusinessMessage.MessageToke);
                }
                catch (Exception ex)
                {
                    LogHelper.Warn(GetType().Name, "-->" + MethodBase.GetCurrentMethod().Name + ", exception: " + ex.Message, nameof(PrivoLorSettingsUICLRWrapper.OnSetDownloadPath));
                }
            });
        }

        /// <summary>
        /// Forwards the cloud account identity, and unlike the other callbacks it logs arguments
        /// along with the method name.
        /// </summary>
        void PrivoLorSettingsUICLRWrapper.OnGetUserInfo(string user_id, string data_center, int result_code)
        {
            curUIDiapatcherQueue.TryEnqueue(() =>
            {
                // Logs data_center and result_code but leaves user_id out of the log line.
                LogHelper.Debug(GetType().Name, $"-->{MethodBase.GetCurrentMethod().Name}, data_center:{data_center}, result_code: {result_code}", nameof(PrivoLorSettingsUICLRWrapper.OnGetUserInfo));
                try
                {
                    var user_info = new JsonObject();
                    // The JSON keys are camelCase (userid, dataCenter) and differ from the
                    // parameter names, so receivers must use these exact keys.
                    user_info["userid"] = user_id;
                    user_info["dataCenter"] = data_center;
                    var message = new CommonBusinessMessage()
                    {
                        CurBusinessType = CommonBusinessMessage.BusinessType.PostCloudAccountToWeb,
                        Param = user_info.ToJsonString(),
                        Code = result_code
                    };
                    WeakReferenceMessenger.Default.Send(message, CommonBusinessMessage.MessageToke);
                }
                catch (Exception ex)
                {
                    LogHelper.Warn(GetType().Name, "-->" + MethodBase.GetCurrentMethod().Name + ", exception: " + ex.Message, nameof(PrivoLorSettingsUICLRWrapper.OnGetUserInfo));
                }
            });
        }
        #endregion
    }
}
