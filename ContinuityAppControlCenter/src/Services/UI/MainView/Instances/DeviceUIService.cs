/*
 * Listens to ConnectionClrWrapper device-list updates and handles each update in two ways. First,
 * a JSON list is posted as a PostDeviceListToWeb CommonBusinessMessage from the UI dispatcher.
 * Second, the IDeviceService store is synchronously reconciled on the calling thread. The
 * reconciliation adds phones and pads, renames known ones, sets each listed device's connection
 * state, and removes stored devices missing from the list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using SolleRa;
using ContinuityAppControlCenter.EventMessage;
using ContinuityAppControlCenter.Helper;
using ContinuityAppControlCenter.Models;
using ContinuityAppControlCenter.Models.DeviceModels;
using ContinuityAppControlCenter.Services.Business.MainBusiness.Interfaces;
using ContinuityAppControlCenter.Services.UI.MainView.Interfaces;
using ContinuityAppSharedLib;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Dispatching;

namespace ContinuityAppControlCenter.Services.UI.MainView.Instances;

using static SolleRa.ConnectionClrWrapper;

internal class DeviceUIService : IDeviceUIService, ConnectionUIWrapper
{
    private IDeviceService _deviceService;

    public DeviceUIService()
    {
    }

    /// <summary>
    /// _deviceService is resolved before the wrapper gets this listener, because AddUI reports the
    /// current list at once.
    /// </summary>
    void IBaseUIService.Init()
    {
        _deviceService = IocHelper.Services.GetService<IDeviceService>();
        SolleRa.ConnectionClrWrapper.GetInstance().AddUI(this);
    }

    /// <summary>
    /// The enumerable is read later on the UI thread for the web message, and at once for the
    /// typed device store.
    /// </summary>
    void ConnectionUIWrapper.OnUpdateDeviceList(IEnumerable<DeviceInfoWrapper> device_info_list)
    {
        LogHelper.Debug(GetType().Name, $"-->{MethodBase.GetCurrentMethod().Name}");

        // Enumerating device_info_list inside this lambda and again in the loop below means the
        // same sequence is walked twice, at different times and on different threads.
        UIDispathHelper.TryEnqueue(() =>
        {
            try
            {
                JsonArray list = new JsonArray();

                foreach (var device in device_info_list)
                {
                    // history_device and device_status are written as 1 or 0, and support_app_list
                    // is the inverse of is_lower_os3. An online, non-history phone therefore gets
                    // "history_device":0 and "device_status":1.
                    JsonObject deviceEntry = new JsonObject
                    {
                        ["device_name"] = device.name,
                        ["device_id"] = device.idhash,
                        ["history_device"] = device.is_history ? 1 : 0,
                        ["device_status"] = device.is_online ? 1 : 0,
                        ["cta_switch"] = device.share_on,
                        ["smart_share_desktop"] = device.smart_share_desktop,
                        ["device_type"] = JsonSerializer.SerializeToNode(device.device_type),

                        ["support_app_list"] = !device.is_lower_os3
                    };
                    list.Add(deviceEntry);
                }

                // The payload shape is {"list":[...]}, and an empty update yields {"list":[]}.
                JsonObject json_obj = new JsonObject
                {
                    ["list"] = list
                };

                var post_device_list_Msg = new CommonBusinessMessage
                {
                    CurBusinessType = CommonBusinessMessage.BusinessType.PostDeviceListToWeb,
                    Param = json_obj.ToJsonString()
                };
                WeakReferenceMessenger.Default.Send(post_device_list_Msg, CommonBusinessMessage.MessageToke);
            }
            catch (Exception e)
            {
                // A failure while building or sending is logged as a warning; the store update
                // below still runs, because it is outside this lambda.
                LogHelper.Warn(GetType().Name, $"-->{MethodBase.GetCurrentMethod().Name}, exception: {e.Message}");
            }
        }, DispatcherQueuePriority.Low);

        // The store follows the list: phones and pads are added (a known one gets its new name),
        // being online is being connected, and a device no longer listed is removed.
        var listed = new HashSet<string>();
        foreach (var device in device_info_list)
        {
            // Every listed id is recorded, including ids of devices that are neither phone nor
            // pad, so such ids are never removed by the sweep below.
            listed.Add(device.idhash);
            // Types other than phone or pad map to null. They are neither added nor renamed, but
            // their connection state is still set below.
            DeviceModel model = device.device_type switch
            {
                CDeviceTypeWrapper.Phone or CDeviceTypeWrapper.ApplePhone => new DevicePhoneModel(device.idhash, device.name, device.model_name, 0, false),
                CDeviceTypeWrapper.Pad or CDeviceTypeWrapper.ApplePad => new DevicePadModel(device.idhash, device.name, device.model_name, 0, false),
                _ => null
            };
            // A false result from DeviceAdded is taken to mean the id is already stored, so only
            // the name is updated.
            if (model != null && !_deviceService.DeviceAdded(model))
            {
                _deviceService.SetDeviceName(device.idhash, device.name);
            }
            _deviceService.SetDeviceConnectState(device.idhash, device.is_online ? DeviceConnectState.Connected : DeviceConnectState.Disconnected);
        }
        // The sweep compares the store against this update only. For example, with A and B stored
        // and only A listed, B is removed; an empty update removes every stored device.
        foreach (var model in _deviceService.GetAllDevices())
        {
            if (!listed.Contains(model.IdHash))
            {
                _deviceService.DeviceRemoved(model.IdHash, out _);
            }
        }
    }
}
