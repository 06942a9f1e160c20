/*
 * Receives recent-app lists from the business layer and forwards them to the web side as JSON.
 * Init registers this object with the business wrapper so that its callbacks reach OnAppsDataList.
 * That callback moves the work onto the dispatcher queue captured at construction, builds the JSON
 * and sends it as a PostAppListToWeb message. Errors in either step are logged and not rethrown.
 */
using System;
using ContinuityAppControlCenter.Helper;
using ContinuityAppControlCenter.Services.UI.MainView.Interfaces;
using ContinuityAppSharedLib;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml.Data;
using SolleRa;
using System.Collections.Concurrent;
using System.Text.Json.Nodes;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.UI.Notifications;
using Windows.UI.Notifications.Management;
using CommunityToolkit.Mvvm.Messaging;
using System.Text.Json;
using ContinuityAppControlCenter.EventMessage;
using ContinuityAppControlCenter.Models;
using System.Buffers.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Windows.UI.WindowManagement;
using NLog;
using System.Reflection;

namespace ContinuityAppControlCenter.Services.UI.MainView.Instances
{
    public class RecentAppsUIService : IRecentAppsUIService, RecentAppsUICLRWrapper, IBaseUIService
    {
        private INotifyToastUIService? _uiService;
        /// <summary>
        /// Captured from the thread that constructs the service. GetForCurrentThread returns null
        /// on a thread without a dispatcher queue, so the service must be built on the UI thread
        /// for callbacks to be marshalled.
        /// </summary>
        DispatcherQueue curUIDiapatcherQueue = DispatcherQueue.GetForCurrentThread();


        public RecentAppsUIService()
        {

        }
        void IBaseUIService.Init()
        {
            try
            {
                _uiService = IocHelper.Services.GetService<INotifyToastUIService>();
                // Registration comes after resolving the toast service, so an exception from the
                // container also skips the registration.
                RecentAppsBusinessCLRWrapper.GetInstance().SetRecentAppsUICLRWrapperPtr(this);
            }
            catch (Exception ex)
            {
                LogHelper.Debug("MiDropUIService", "catch exception:" + ex.Message + ", " + ex.StackTrace, "Init");
            }
        }
  
        void RecentAppsUICLRWrapper.OnAppsDataList(AppsInfoWrapper app_lists)
        {
            curUIDiapatcherQueue.TryEnqueue(() =>
            {
                LogHelper.Debug(GetType().Name, "-->" + MethodBase.GetCurrentMethod().Name, "OnAppsDataList");


                try
                {

                    // Produces {"device_id":…, "app_list":[{"app_name","app_id","app_icon"},…]},
                    // renaming package_name to app_id and icon_data to app_icon.
                    var obj = new JsonObject();
                    obj["device_id"] = app_lists.device_id;

                    var ListArray = new JsonArray();
                    foreach (var i in app_lists.apps_list)
                    {
                        var entryObj = new JsonObject()
                        {
                            ["app_name"] = i.app_name,
                            ["app_id"] = i.package_name,
                            ["app_icon"] = i.icon_data
                        };
                        ListArray.Add(entryObj);
                    }
                    obj["app_list"] = ListArray;

                    CommonBusinessMessage commonBusinessMessage = new CommonBusinessMessage()
                    {
                        CurBusinessType = CommonBusinessMessage.BusinessType.PostAppListToWeb,
                        Param = obj.ToJsonString()
                    };

                    WeakReferenceMessenger.Default.Send<CommonBusinessMessage, string>(commonBusinessMessage, CommonBusinessMessage.MessageToke);
                }
                catch (Exception ex)
                {

                    // Failures while building or sending are logged as warnings, so a bad list is
                    // dropped without affecting later callbacks.
                    LogHelper.Warn(GetType().Name, "-->" + MethodBase.GetCurrentMethod().Name + ", exception: " + ex.Message, "OnAppsDataList");
                }
            }
                );
        }
        private void LogDebug(string message)
        {
            LogHelper.LoggerInstance.Debug(ContinuityAppSharedLib.LogConsts.ControlCenter + "-->" + message);
        }

   
    }
}
