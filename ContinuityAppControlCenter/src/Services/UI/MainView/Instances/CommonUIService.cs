/*
 * Subscribes to the CommonWrapper singleton in Init and turns its network-change and
 * install-conflict callbacks into CommonBusinessMessage broadcasts on WeakReferenceMessenger under
 * MessageToke, sent from the UI dispatcher at low priority. A network change is also passed
 * synchronously to PrivoLorSettingsCLRWrapper before the message is queued. The power callbacks
 * have no effect, and WifiStatusManager holds two process-wide static flags that both start true.
 */
using ContinuityAppControlCenter.EventMessage;
using ContinuityAppControlCenter.Helper;
using ContinuityAppControlCenter.Services.UI.MainView.Interfaces;
using ContinuityAppSharedLib;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using SolleRa;
using SolleRa.CommonSpace;
using System;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using WinRT;

namespace ContinuityAppControlCenter.Services.UI.MainView.Instances;

public static class WifiStatusManager
{
    public static Boolean cur_wifi_connect_status = true;
    public static Boolean cur_wifi_switch_status = true;
}

public class CommonUIService : ICommonUIService, ICommonWrapperUI
{
    public void Init()
    {
        SolleRa.CommonSpace.CommonWrapper.GetInstance().AddUI(this);
    }

    public void OnNetWorkChanage(bool is_connect)
    {
        // Runs on the caller's thread before the UI work is queued, so the settings wrapper learns
        // of the change first.
        SolleRa.PrivoLorSettingsCLRWrapper.GetInstance().NetWorkChanged(is_connect);
        UIDispathHelper.TryEnqueue(() =>
        {
            try
            {
                LogHelper.Debug(GetType().Name, $"-->{MethodBase.GetCurrentMethod().Name}, is_connect: {is_connect}");
                // 构建数据JSON
                var dataNode = new JsonObject
                {
                    ["status"] = is_connect ? 1 : 0
                };

                // Param carries {"status":1} when connected and {"status":0} otherwise.
                var message = new CommonBusinessMessage
                {
                    CurBusinessType = CommonBusinessMessage.BusinessType.OnNetworkChangeEvent,
                    Param = dataNode.ToJsonString()
                };

                WeakReferenceMessenger.Default.Send(message, CommonBusinessMessage.MessageToke);
            }
            catch (Exception e)
            {
                LogHelper.Warn(GetType().Name, $"-->{MethodBase.GetCurrentMethod().Name}, exception: {e.Message}");
            }
        },DispatcherQueuePriority.Low);
    }

    public void OnShowConflictBox()
    {
        UIDispathHelper.TryEnqueue(() =>
        {
            try
            {
                try
                {
                    LogHelper.Debug(GetType().Name, $"-->{MethodBase.GetCurrentMethod().Name}");

                    // The conflict message has no Param; its business type alone tells receivers
                    // to show the install conflict tip.
                    var message = new CommonBusinessMessage
                    {
                        CurBusinessType = CommonBusinessMessage.BusinessType.PopUpInstallConflictTip
                    };

                    WeakReferenceMessenger.Default.Send(message, CommonBusinessMessage.MessageToke);
                }
                catch (Exception e)
                {
                    LogHelper.Warn(GetType().Name, $"-->{MethodBase.GetCurrentMethod().Name}, exception: {e.Message}");
                }
            }
            catch (Exception e)
            {
                LogHelper.Warn(GetType().Name, $"-->{MethodBase.GetCurrentMethod().Name}, exception: {e.Message}");
            }
        },DispatcherQueuePriority.Low);
    }

    /// <summary>
    /// Both power events are accepted and ignored.
    /// </summary>
    public void OnPowerResume()
    {
    }
    
    public void OnPowerSuspend()
    {
    }
}
