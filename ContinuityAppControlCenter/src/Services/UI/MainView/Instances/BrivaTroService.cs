/*
 * Receives account callbacks from the native BrivaTro business wrapper and turns them into JSON
 * account messages for the UI. Init hands this instance to the wrapper's singleton, which then
 * calls back through the explicit interface methods below. Login failure, login success and logout
 * each queue work on the UI dispatcher. That work builds a JsonObject with is_login,
 * cookies_valid, user_id, user_name and user_icon, and sends it with WeakReferenceMessenger under
 * the shared message token. On success the local avatar path is rewritten into a URL on a fixed
 * host; the remaining callbacks only write a log line.
 */
using ContinuityAppControlCenter.EventMessage;
using ContinuityAppControlCenter.Helper;
using ContinuityAppControlCenter.Models;
using ContinuityAppControlCenter.Services.UI.MainView.Interfaces;
using ContinuityAppSharedLib;
using CommunityToolkit.Mvvm.Messaging;
using SolleRa;
using System;
using System.Linq;
using System.Reflection;
using System.Text.Json.Nodes;

namespace ContinuityAppControlCenter.Services.UI.MainView.Instances;

internal class BrivaTroService : IBrivaTroService
{
    public bool IsLogin { get; private set; } = false;
    public AccountModel AccoutInfo { get; private set; }

    private readonly string hostName = "hyper-connect-windows.example";

    public BrivaTroService()
    {
    }

    void IBaseUIService.Init()
    {
        // Until this registration runs, the wrapper has no instance to call, so none of the
        // callbacks below can fire.
        BrivaTroBusinessCLRWrapper.GetInstance().SetBrivaTroUICLRWrapperPtr(this);
    }

    void BrivaTroUICLRWrapper.OnLoginFailed()
    {
        LogHelper.Info(GetType().Name, $"-->{MethodInfo.GetCurrentMethod().Name}");
        // The payload is built and sent inside the queued action, so receivers handle it on the UI
        // dispatcher rather than on the thread that made the callback.
        UIDispathHelper.TryEnqueue(() =>
        {
            // A failed login publishes the same cleared payload as logout, so receivers see both
            // as the signed-out state.
            var loginInfo = new JsonObject()
            {
                ["is_login"] = 0,
                ["cookies_valid"] = 0,
                ["user_id"] = string.Empty,
                ["user_name"] = "",
                ["user_icon"] = "",
            };
            var message = new CommonBusinessMessage()
            {
                CurBusinessType = CommonBusinessMessage.BusinessType.OnAccountLoginEvent,
                Param = loginInfo.ToJsonString(),
            };
            WeakReferenceMessenger.Default.Send(message, CommonBusinessMessage.MessageToke);
        });
    }

    void BrivaTroUICLRWrapper.OnLoginSuccess(string brivatro_id, string name, string avatar_path)
    {      
        // Only the length of the avatar path is logged, not the path itself.
        LogHelper.Debug(GetType().Name, $"-->{MethodInfo.GetCurrentMethod().Name}, name: {name}, avatar_path size : {avatar_path.Count()}");
        UIDispathHelper.TryEnqueue(() =>
        {
            // Exceptions inside the queued action, for example from building the icon URL, are
            // caught and logged as a warning, and no message is sent.
            try
            {
                // is_login becomes 1 here, but cookies_valid stays 0 just as in the signed-out
                // payloads.
                var loginInfo = new JsonObject()
                {
                    ["is_login"] = 1,
                    ["cookies_valid"] = 0,
                    ["user_id"] = brivatro_id,
                    ["user_name"] = name,
                    ["user_icon"] = ConvertSpecificPath(avatar_path),
                };

                var message = new CommonBusinessMessage()
                {
                    CurBusinessType = CommonBusinessMessage.BusinessType.OnAccountLoginEvent,
                    Param = loginInfo.ToJsonString(),
                };
                WeakReferenceMessenger.Default.Send(message, CommonBusinessMessage.MessageToke);
            }
            catch (Exception ex)
            {
                LogHelper.Warn(GetType().Name, $"-->{MethodInfo.GetCurrentMethod().Name}, exception: {ex.Message}");
            }
        });
    }

    void BrivaTroUICLRWrapper.OnLogout()
    {
        LogHelper.Info(GetType().Name, $"-->{MethodInfo.GetCurrentMethod().Name}");
        UIDispathHelper.TryEnqueue(() =>
        {
            var loginInfo = new JsonObject()
            {
                ["is_login"] = 0,
                ["cookies_valid"] = 0,
                ["user_id"] = string.Empty,
                ["user_name"] = "",
                ["user_icon"] = "",
            };

            var message = new CommonBusinessMessage()
            {
                CurBusinessType = CommonBusinessMessage.BusinessType.OnAccountLoginEvent,
                Param = loginInfo.ToJsonString(),
            };
            WeakReferenceMessenger.Default.Send(message, CommonBusinessMessage.MessageToke);
        });
    }

    /// <summary>
    /// No message is sent for this callback; the id, name and avatar path only reach the log.
    /// </summary>
    void BrivaTroUICLRWrapper.OnBrivaTroToBeConfirmed(string brivatro_id, string name, string avatar_path)
    {
        LogHelper.Debug(GetType().Name, $"-->{MethodInfo.GetCurrentMethod().Name}, brivatro_id: {brivatro_id}, name: {name}, avatar_path: {avatar_path}");
    }

    void BrivaTroUICLRWrapper.OnShowDisconnectWarning()
    {
        LogHelper.Info(GetType().Name, $"-->{MethodInfo.GetCurrentMethod().Name}");
    }

    void BrivaTroUICLRWrapper.OnLoginExpose()
    {
        LogHelper.Info(GetType().Name, $"-->{MethodInfo.GetCurrentMethod().Name}");
    }

    private string ConvertSpecificPath(string filePath)
    {
        if (string.IsNullOrWhiteSpace(filePath))
        {
            return filePath;
        }
        string domain = "https://" + hostName + "/";
        string targetDir = "x86\\Icon\\";
        int index = filePath.IndexOf(targetDir, StringComparison.OrdinalIgnoreCase);

        if (index >= 0)
        {
            string extracted = filePath.Substring(index);
            return domain + extracted.Replace('\\', '/');
        }

        return filePath;
    }
}
