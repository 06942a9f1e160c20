/*
 * Bridges callbacks from the native desktop manager into the WinUI side. Init registers the
 * instance with CLRDesktopManagerWrapper, and after that the manager calls the On* methods,
 * possibly off the UI thread. Every callback hands its work to UIDispathHelper.TryEnqueue at low
 * priority, so all use of _map and of the toast service happens inside those queued callbacks. A
 * screen-share state change becomes a CommonBusinessMessage for the web layer, and every other
 * callback shows a common notify toast through INotifyToastUIService, keeping one toast model per
 * key in _map. Exceptions inside a queued callback are caught and logged by message, so none reach
 * the caller.
 */
using ContinuityAppControlCenter.Models.ToastModels;
using ContinuityAppControlCenter.Services.UI.MainView.Interfaces;
using SolleRa;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Reflection;
using System.Collections.Generic;
using CommunityToolkit.Mvvm.Messaging;
using ContinuityAppControlCenter.EventMessage;
using Microsoft.UI.Dispatching;
using Windows.UI.Notifications;
using ContinuityAppControlCenter.Services.UI.MainView.Interfaces;
using ContinuityAppControlCenter.Helper;
using System.Text.Json.Nodes;
using System.Text.Json;
using ContinuityAppControlCenter.Models.ToastModels;
using ContinuityAppControlCenter.Services.UI.MainView.Interfaces;
using ContinuityAppSharedLib;
using static ContinuityAppControlCenter.Helper.EnumDefinition;
using static ContinuityAppControlCenter.EventMessage.CommonBusinessMessage;
using static ContinuityAppControlCenter.Helper.EnumDefinition;

namespace ContinuityAppControlCenter.Services.UI.MainView.Instances
{
    /// <summary>
    /// Implements both the app's IPhoneUIService and the native callback interface
    /// CLRDesktopManagerUIInterfaceUI, so one instance is both the resolved service and the target
    /// the manager calls back.
    /// </summary>
    class PhoneUIService : IPhoneUIService, CLRDesktopManagerUIInterfaceUI
    {
        /// <summary>
        /// Caches toast models under a fixed string key per callback, and a key mapped to null
        /// means the model has not been built yet. Reusing the same model lets IsToastVisible tell
        /// whether that toast is already on screen, so repeated callbacks do not stack copies.
        /// </summary>
        private Dictionary<string, IToastModel> _map = new();

        /// <summary>
        /// Must run before any callback can be delivered, because the wrapper only reaches this
        /// instance after AddUI.
        /// </summary>
        public void Init()
        {
            CLRDesktopManagerWrapper.GetInstance().AddUI(this);
        }

        public void OnDeviceScreenShareOpened(ScreenShareStatesWrapper state, string device_id)
        {
            // Logged before queuing, so the entry is written even if the queued work later fails.
            LogHelper.Debug(GetType().Name, $"-->{MethodBase.GetCurrentMethod().Name}, device_id: {device_id}, opend: {state}");
            // Low priority lets pending higher-priority UI work run first, so the message can go
            // out a little after the callback returns.
            UIDispathHelper.TryEnqueue(() =>
            {
                try
                {
                    // The enum is sent as its integer value, so for a state whose underlying value
                    // is 2 the payload is {"shared_desktop_status":2}. device_id is only logged
                    // and is not part of the message.
                    var para = new JsonObject
                    {
                        ["shared_desktop_status"] = (int)state
                    };
                    // PostSmartShareStatusToWeb tells the receiver what Param holds; no Code or Id
                    // is set here, unlike the QR code results.
                    var msg = new CommonBusinessMessage
                    {
                        CurBusinessType = CommonBusinessMessage.BusinessType.PostSmartShareStatusToWeb,
                        Param = para.ToJsonString(),
                    };
                    // Sent on the shared MessageToke channel. WeakReferenceMessenger delivers only
                    // to recipients registered for CommonBusinessMessage with that token and holds
                    // them weakly, so with no listener the message is dropped.
                    WeakReferenceMessenger.Default.Send(msg, CommonBusinessMessage.MessageToke);
                }
                catch (Exception ex)
                {
                    // Only ex.Message is logged, and a failure here means the web side gets no
                    // status update for this change.
                    LogHelper.Error("PhoneUIService-OnDeviceScreenShareOpened", ex.Message);
                }
            }, DispatcherQueuePriority.Low);
        }

        public void OnShowRemoteSwitchOffWindow()
        {
            UIDispathHelper.TryEnqueue(() =>
            {
                LogHelper.Debug(GetType().Name, "-->" + MethodBase.GetCurrentMethod().Name);
                try
                {
                    // Seeding the key with null first means the indexer reads below never throw
                    // KeyNotFoundException, and the null then marks the model as still to be
                    // built.
                    if (!_map.ContainsKey("switchOffWindow"))
                    {
                        _map.Add("switchOffWindow", null);
                    }
                    // Texts and the button are set only when the model is first built, so later
                    // calls reuse the same model and wording.
                    if (_map["switchOffWindow"] == null)
                    {
                        var text = ResourcesHelper.Resources("SmartShareDesktopClosed/Text");
                        var detail = ResourcesHelper.Resources("SmartShareDesktopClosedNotify/Text");
                        var buttonText = ResourcesHelper.Resources("SmartShareDesktopBotton/Text");
                        // The toast service is resolved from IocHelper.Services on each use.
                        // GetService returns null when no INotifyToastUIService is registered, and
                        // the resulting NullReferenceException ends up in the catch below.
                        _map["switchOffWindow"] = IocHelper.Services.GetService<INotifyToastUIService>().GenerateToastModel(NotifyToastType.CommonNotifyType);
                        _map["switchOffWindow"].SetToastMain(text, detail);
                        _map["switchOffWindow"].SetToastButton(null, buttonText);
                    }
                    // Shows the toast only if this cached model is not already visible, so a
                    // repeat callback while it is on screen does nothing.
                    if (!IocHelper.Services.GetService<INotifyToastUIService>().IsToastVisible(_map["switchOffWindow"]))
                    {
                        IocHelper.Services.GetService<INotifyToastUIService>().ShowCommonToast(_map["switchOffWindow"]);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.Error("PhoneUIService-OnShowRemoteSwitchOffWindow", ex.Message);
                }
            }, DispatcherQueuePriority.Low);
        }

        /// <summary>
        /// Follows the same build-once, show-if-hidden pattern under the "appUninstalled" key. This
        /// toast has no title, only body text, and its resource names have no "/Text" suffix,
        /// unlike the others.
        /// </summary>
        public void OnPhoneAppUninstalled()
        {
            UIDispathHelper.TryEnqueue(() =>
            {
                LogHelper.Debug(GetType().Name, "-->" + MethodBase.GetCurrentMethod().Name);
                try
                {
                    var key = "appUninstalled";
                    if (!_map.ContainsKey(key))
                    {
                        _map.Add(key, null);
                    }
                    if (_map[key] == null)
                    {
                        var text = ResourcesHelper.Resources("SmartShareDesktopPhoneAppUninstalled");
                        var buttonText = ResourcesHelper.Resources("GotitText");
                        _map[key] = IocHelper.Services.GetService<INotifyToastUIService>().GenerateToastModel(NotifyToastType.CommonNotifyType);
                        _map[key].SetToastMain(null, text);
                        _map[key].SetToastButton(null, buttonText);
                    }
                    if (!IocHelper.Services.GetService<INotifyToastUIService>().IsToastVisible(_map[key]))
                    {
                        IocHelper.Services.GetService<INotifyToastUIService>().ShowCommonToast(_map[key]);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.Error("PhoneUIService-OnPhoneAppUninstalled", ex.Message);
                }
            }, DispatcherQueuePriority.Low);
        }

        /// <summary>
        /// Same pattern under "maxScreenWarning": body text only, with the shared
        /// SmartShareDesktopBotton label.
        /// </summary>
        public void OnMaxScreenWarning()
        {
            UIDispathHelper.TryEnqueue(() =>
            {
                LogHelper.Debug(GetType().Name, "-->" + MethodBase.GetCurrentMethod().Name);
                try
                {
                    if (!_map.ContainsKey("maxScreenWarning"))
                    {
                        _map.Add("maxScreenWarning", null);
                    }
                    if (_map["maxScreenWarning"] == null)
                    {
                        var text = ResourcesHelper.Resources("SmartShareDesktopMaxScreenWarn/Text");
                        var buttonText = ResourcesHelper.Resources("SmartShareDesktopBotton/Text");
                        _map["maxScreenWarning"] = IocHelper.Services.GetService<INotifyToastUIService>().GenerateToastModel(NotifyToastType.CommonNotifyType);
                        _map["maxScreenWarning"].SetToastMain(null, text);
                        _map["maxScreenWarning"].SetToastButton(null, buttonText);
                    }
                    if (!IocHelper.Services.GetService<INotifyToastUIService>().IsToastVisible(_map["maxScreenWarning"]))
                    {
                        IocHelper.Services.GetService<INotifyToastUIService>().ShowCommonToast(_map["maxScreenWarning"]);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.Error("PhoneUIService-OnMaxScreenWarning", ex.Message);
                }
            }, DispatcherQueuePriority.Low);
        }

        /// <summary>
        /// Same pattern under "unSupportScreenShare", with body text and the shared button label.
        /// </summary>
        public void OnUnSupportScreenShare()
        {
            UIDispathHelper.TryEnqueue(() =>
            {
                LogHelper.Debug(GetType().Name, "-->" + MethodBase.GetCurrentMethod().Name);
                try
                {
                    if (!_map.ContainsKey("unSupportScreenShare"))
                    {
                        _map.Add("unSupportScreenShare", null);
                    }
                    if (_map["unSupportScreenShare"] == null)
                    {
                        var text = ResourcesHelper.Resources("SmartShareDesktopUnSupport/Text");
                        var buttonText = ResourcesHelper.Resources("SmartShareDesktopBotton/Text");
                        _map["unSupportScreenShare"] = IocHelper.Services.GetService<INotifyToastUIService>().GenerateToastModel(NotifyToastType.CommonNotifyType);
                        _map["unSupportScreenShare"].SetToastMain(null, text);
                        _map["unSupportScreenShare"].SetToastButton(null, buttonText);
                    }
                    if (!IocHelper.Services.GetService<INotifyToastUIService>().IsToastVisible(_map["unSupportScreenShare"]))
                    {
                        IocHelper.Services.GetService<INotifyToastUIService>().ShowCommonToast(_map["unSupportScreenShare"]);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.Error("PhoneUIService-OnUnSupportScreenShare", ex.Message);
                }
            }, DispatcherQueuePriority.Low);
        }

        /// <summary>
        /// Same pattern under "screenShareConflict". Its body resource is also used for the
        /// kOtherBusinessBusy case of OnShowRunPinAppTips.
        /// </summary>
        public void OnScreenShareConflict()
        {
            UIDispathHelper.TryEnqueue(() =>
            {
                LogHelper.Debug(GetType().Name, "-->" + MethodBase.GetCurrentMethod().Name);
                try
                {
                    if (!_map.ContainsKey("screenShareConflict"))
                    {
                        _map.Add("screenShareConflict", null);
                    }
                    if (_map["screenShareConflict"] == null)
                    {
                        var text = ResourcesHelper.Resources("SmartShareDesktopConflict/Text");
                        var buttonText = ResourcesHelper.Resources("SmartShareDesktopBotton/Text");
                        _map["screenShareConflict"] = IocHelper.Services.GetService<INotifyToastUIService>().GenerateToastModel(NotifyToastType.CommonNotifyType);
                        _map["screenShareConflict"].SetToastMain(null, text);
                        _map["screenShareConflict"].SetToastButton(null, buttonText);
                    }
                    if (!IocHelper.Services.GetService<INotifyToastUIService>().IsToastVisible(_map["screenShareConflict"]))
                    {
                        IocHelper.Services.GetService<INotifyToastUIService>().ShowCommonToast(_map["screenShareConflict"]);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.Error("PhoneUIService-OnScreenShareConflict", ex.Message);
                }
            }, DispatcherQueuePriority.Low);
        }

        /// <summary>
        /// Unlike the other toasts, the text depends on device_name. The model is cached, but its
        /// text is rebuilt on each call where the toast is not visible, and no button is set.
        /// </summary>
        public void OnScreenSharePermission(string device_name)
        {
            UIDispathHelper.TryEnqueue(() =>
            {
                LogHelper.Debug(GetType().Name, "-->" + MethodBase.GetCurrentMethod().Name);
                try
                {
                    if (!_map.ContainsKey("screenSharePermission"))
                    {
                        _map.Add("screenSharePermission", null);
                    }
                    if (_map["screenSharePermission"] == null)
                    {
                        _map["screenSharePermission"] = IocHelper.Services.GetService<INotifyToastUIService>().GenerateToastModel(NotifyToastType.CommonNotifyType);
                    }
                    // While the toast is visible the call is ignored, so a second device name
                    // arriving then is not shown.
                    if (!IocHelper.Services.GetService<INotifyToastUIService>().IsToastVisible(_map["screenSharePermission"]))
                    {
                        var title = ResourcesHelper.Resources("SmartShareDesktopPermissionTitle/Text");
                        // The device name sits between a prefix and a suffix resource, so for
                        // "Pad" the body reads prefix + "Pad" + suffix. A null device_name
                        // contributes nothing because C# string concatenation treats null as
                        // empty.
                        var content = ResourcesHelper.Resources("SmartShareDesktopPermission/Text") + device_name + ResourcesHelper.Resources("SmartShareDesktopPermissions/Text");
                        _map["screenSharePermission"].SetToastMain(title, content);
                        IocHelper.Services.GetService<INotifyToastUIService>().ShowCommonToast(_map["screenSharePermission"]);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.Error("PhoneUIService-OnScreenSharePermission", ex.Message);
                }
            }, DispatcherQueuePriority.Low);
        }

        /// <summary>
        /// Same build-once, show-if-hidden pattern under "showAPUsedWindow".
        /// </summary>
        public void OnShowAPUsedWindow()
        {
            UIDispathHelper.TryEnqueue(() =>
            {
                LogHelper.Debug(GetType().Name, "-->" + MethodBase.GetCurrentMethod().Name);
                try
                {
                    if (!_map.ContainsKey("showAPUsedWindow"))
                    {
                        _map.Add("showAPUsedWindow", null);
                    }
                    if (_map["showAPUsedWindow"] == null)
                    {
                        var text = ResourcesHelper.Resources("SmartShareDesktopApUsed/Text");
                        var buttonText = ResourcesHelper.Resources("SmartShareDesktopBotton/Text");
                        _map["showAPUsedWindow"] = IocHelper.Services.GetService<INotifyToastUIService>().GenerateToastModel(NotifyToastType.CommonNotifyType);
                        _map["showAPUsedWindow"].SetToastMain(null, text);
                        _map["showAPUsedWindow"].SetToastButton(null, buttonText);
                    }
                    if (!IocHelper.Services.GetService<INotifyToastUIService>().IsToastVisible(_map["showAPUsedWindow"]))
                    {
                        IocHelper.Services.GetService<INotifyToastUIService>().ShowCommonToast(_map["showAPUsedWindow"]);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.Error("PhoneUIService-OnShowAPUsedWindow", ex.Message);
                }
            }, DispatcherQueuePriority.Low);
        }

        /// <summary>
        /// The text depends on type, so unlike the other toasts a new model is generated on every
        /// call and overwrites whatever was cached under "runPinAppTips".
        /// </summary>
        public void OnShowRunPinAppTips(RunPinAppTipsTypeWrapper type)
        {
            UIDispathHelper.TryEnqueue(() =>
            {
                LogHelper.Debug(GetType().Name, "-->" + MethodBase.GetCurrentMethod().Name);
                try
                {
                    if (!_map.ContainsKey("runPinAppTips"))
                    {
                        // Adding null only makes sure the key exists; the value is replaced a few
                        // lines down either way.
                        _map.Add("runPinAppTips", null);
                    }
                    // Both start empty. kOtherBusinessBusy and kShortcutAlreadyExist set only
                    // content and leave an empty title, and any type not listed in the switch
                    // leaves both empty.
                    string title = "";
                    string content = "";
                    switch (type)
                    {
                        case RunPinAppTipsTypeWrapper.kDeviceNotFound:
                            title = ResourcesHelper.Resources("DeviceNotFoundTitle/Text");
                            content = ResourcesHelper.Resources("DeviceNotFound/Text");
                            break;
                        case RunPinAppTipsTypeWrapper.kOtherBusinessBusy:
                            content = ResourcesHelper.Resources("SmartShareDesktopConflict/Text");
                            break;
                        case RunPinAppTipsTypeWrapper.kNotSameAccount:
                            title = ResourcesHelper.Resources("NotSameAccountDeviceTitle/Text");
                            content = ResourcesHelper.Resources("NotSameAccountDevice/Text");
                            break;
                        case RunPinAppTipsTypeWrapper.kShortcutAlreadyExist:
                            content = ResourcesHelper.Resources("ShortcutAlreadyExist/Text");
                            break;
                    }
                    var buttonText = ResourcesHelper.Resources("SmartShareDesktopBotton/Text");
                    _map["runPinAppTips"] = IocHelper.Services.GetService<INotifyToastUIService>().GenerateToastModel(NotifyToastType.CommonNotifyType);
                    _map["runPinAppTips"].SetToastMain(title, content);
                    _map["runPinAppTips"].SetToastButton(null, buttonText);
                    if (!IocHelper.Services.GetService<INotifyToastUIService>().IsToastVisible(_map["runPinAppTips"]))
                    {
                        IocHelper.Services.GetService<INotifyToastUIService>().ShowCommonToast(_map["runPinAppTips"]);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.Error("PhoneUIService-OnShowRunPinAppTips", ex.Message);
                }
            }, DispatcherQueuePriority.Low);
        }
    }
}
