/*
 * Keeps the in-memory registry of known devices, keyed by IdHash, and notifies subscribers of
 * changes. Adds and removes raise OnDevicesChanged on the caller's thread, and feature changes
 * raise OnDeviceUpdate. Connection state and name changes are looked up at once but applied to the
 * model later on the UI dispatcher. Snapshot methods copy the current values, so lists already
 * returned do not follow later changes.
 */
using ContinuityAppControlCenter.Helper;
using ContinuityAppControlCenter.Models.DeviceModels;
using ContinuityAppControlCenter.Services.Business.MainBusiness.Interfaces;
using ContinuityAppSharedLib;
using Microsoft.UI.Dispatching;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Windows.Media.Protection.PlayReady;
using NLog;

namespace ContinuityAppControlCenter.Services.Business.MainBusiness.Instances
{
    public class DeviceService : IDeviceService
    {
        private const uint kDiscoveryMediaTypeMdns = 4;

        public event Action<DeviceModel, NotifyCollectionChangedAction>? OnDevicesChanged;
        public event Action<DeviceModel, DeviceUpdateAction, DeviceFeatureType>? OnDeviceUpdate;
        /// <summary>
        /// The concurrent dictionary lets callers on different threads add, remove and look up
        /// devices without extra locking.
        /// </summary>
        private ConcurrentDictionary<string, DeviceModel> _deviceModels { get; } = new ConcurrentDictionary<string, DeviceModel>();

        public DeviceService()
        {
        }

        /// <summary>
        /// add
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool DeviceAdded(DeviceModel model)
        {
            // TryAdd fails when the IdHash is already present. A duplicate add therefore returns
            // false, keeps the existing model and raises no event.
            if (this._deviceModels.TryAdd(model.IdHash, model))
            {
                this.LogDebug($"DeviceService-->DeviceAdded, id: {model.IdHash}, ModelsCount: {this._deviceModels.Count}");

                // notify
                this.OnDevicesChanged?.Invoke(model, NotifyCollectionChangedAction.Add);
                return true;
            }
            return false;
        }

        /// <summary>
        /// remove
        /// </summary>
        /// <param name="idhash"></param>
        /// <returns></returns>
        public bool DeviceRemoved(string idhash, out DeviceModel model)
        {
            // The removed model comes back through the out parameter and is also passed to
            // subscribers. An unknown id returns false, with model set to default.
            if (this._deviceModels.TryRemove(idhash, out model))
            {
                this.LogDebug($"DeviceService-->DeviceRemoved, id: {model?.IdHash}, ModelsCount: {this._deviceModels.Count}");

                // notify
                this.OnDevicesChanged?.Invoke(model, NotifyCollectionChangedAction.Remove);
                return true;
            }
            return false;
        }

        public IList<T> GetSubClass<T>() where T : IDeviceModel
        {
            return this._deviceModels.Values.OfType<T>().ToList();
        }

        public IEnumerable<DeviceModel> GetAllDevices()
        {
            // Copies the current values into a new collection that is not tied to the dictionary,
            // so later adds and removes do not appear in it.
            return new ObservableCollection<DeviceModel>(this._deviceModels.Values);
        }

        public void SetDeviceConnectState(string idhash, DeviceConnectState connectState)
        {
            if (this._deviceModels.TryGetValue(idhash, out DeviceModel model) && model != null)
            {
                // The lookup happens now, but the property change is queued on the UI dispatcher
                // at low priority, so bound views update on their own thread.
                UIDispathHelper.TryEnqueue(() =>
                {
                    model.CurDeviceConnectState = connectState;

                    // When the state becomes None, Disconnected or Error, the synergy stage is
                    // also reset to None.
                    if ((model.CurDeviceConnectState == DeviceConnectState.None) ||
                        (model.CurDeviceConnectState == DeviceConnectState.Disconnected) ||
                        (model.CurDeviceConnectState == DeviceConnectState.Error))
                    {
                        model.CurDeviceSynergyStage.State = DeviceSynergyState.None;
                    }
                },
                Microsoft.UI.Dispatching.DispatcherQueuePriority.Low);
            }
        }

        public void SetDeviceName(string idhash, string device_name)
        {
            if (this._deviceModels.TryGetValue(idhash, out DeviceModel model) && model != null)
            {
                UIDispathHelper.TryEnqueue(() =>
                {
                    model.Name = device_name;
                },
                Microsoft.UI.Dispatching.DispatcherQueuePriority.Low);
            }
        }

        private string? GetDeviceName(string idhash)
        {
            if (this._deviceModels.TryGetValue(idhash, out DeviceModel model) && model != null)
            {
                return model.Name;
            }
            return null;
        }
        /// <summary>
        /// Empties the registry without raising OnDevicesChanged, so subscribers keep whatever they
        /// built from earlier events.
        /// </summary>
        public void Clear()
        {
            this._deviceModels.Clear();
        }

        public void UpdateDeviceFeature(string idhash, DeviceFeatureType feature, DeviceUpdateAction action)
        {
            if (this._deviceModels.TryGetValue(idhash, out DeviceModel model) && model != null)
            {
                this.LogDebug($"DeviceService-->SetDeviceFeature, id: {model?.IdHash}, cur: {model.CurDeviceFeature}, update: {feature}, action: {action}");

                // Features are bit flags. If the current value is A|B, adding C gives A|B|C and
                // removing B gives A; the other bits are untouched.
                if (action == DeviceUpdateAction.FeatureAdd)
                {
                    model!.CurDeviceFeature |= feature;
                }
                else if (action == DeviceUpdateAction.FeatureRemove)
                {
                    model!.CurDeviceFeature &= (~feature);
                }

                // Raised for every action on a known device, including an action that matched
                // neither branch and left the flags unchanged. An unknown id raises nothing.
                this.OnDeviceUpdate?.Invoke(model, action, feature);
            }
        }

        public bool GetDevice(string idHash, out DeviceModel model)
        {
            return this._deviceModels.TryGetValue(idHash, out model);
        }

        public void CameraDeviceAdded(DeviceModel model)
        {
            // A known device only has its name refreshed, and only when the name differs; the
            // rename is queued on the dispatcher and raises no OnDevicesChanged. An unknown device
            // goes through DeviceAdded and its notification.
            if (this._deviceModels.ContainsKey(model.IdHash))
            {
                if (GetDeviceName(model.IdHash) != model.Name)
                {
                    this.LogDebug($"DeviceService-->CameraDeviceAdded, id: {model.Name}, ModelsCount: {this._deviceModels.Count}");

                    this.SetDeviceName(model.IdHash, model.Name);
                }                   
            }
            else
            {
                this.DeviceAdded(model);
            }        
        }

        public void UpdateDeviceInfoByIdHash(string idHash, DeviceModel newDeviceInfo)
        {
            // The existing instance is re-keyed rather than replaced. It is removed under the old
            // hash, updated in place from newDeviceInfo, then added under the new hash, so holders
            // of the object keep the same reference. No OnDevicesChanged is raised for the move.
            if (this._deviceModels.TryRemove(idHash, out var deviceModel) && deviceModel != null)
            {
                // idhash已经改变
                this.LogDebug($"DeviceService-->UpdateDeviceInfoByIdHash, old_id_hash: {idHash}, new_id_hash: {newDeviceInfo.IdHash}, new_device_name: {newDeviceInfo.Name}");

                deviceModel.UpdateDeviceModel(newDeviceInfo);

                this._deviceModels.TryAdd(newDeviceInfo.IdHash, deviceModel);
            }
        }

        public void UpdateDeviceDscvType(string idHash, uint dscv_type)
        {
        }

        private void LogDebug(string message)
        {
            LogHelper.LoggerInstance.Debug(ContinuityAppSharedLib.LogConsts.ControlCenter + "-->" + message);
        }

   
    }
}
