/*
 * Keeps the list of nearby drop devices for a transfer started from the control center, ordered so
 * that devices with FoundByLyraService set come before the rest. Append places each new device
 * with SerarchInsert's binary search, which puts it at the end of its group. UpdateDropDeviceList
 * reuses that search when a device's Rssi changes. Removal, lookup and visibility methods all work
 * on the one DropDevices collection, and most property changes are raised through
 * ObservableObject.
 */
using ContinuityAppControlCenter.Helper;
using static ContinuityAppControlCenter.Helper.EnumDefinition;
using ContinuityAppControlCenter.Models.DeviceModels;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Xaml;
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;

namespace ContinuityAppControlCenter.ViewModels.MiDropViewModel
{
    public class MiDropFromControlCenterViewModel : ObservableObject
    {
        /// <summary>
        /// Public and created with the object, so the count properties and methods that read
        /// _dropDevices directly see the same collection as DropDevices until its setter replaces
        /// it.
        /// </summary>
        public ObservableCollection<DropDeviceModels> _dropDevices = new ObservableCollection<DropDeviceModels>();
        private MiDropFromControlCenterPageStatus _dropPageStatus;
        private bool _isReceiving;                       // 新的状态 标记
        private DropDeviceModels _curDevice;
        private string _source;
        public string Source
        {
            get => _source;
            set
            {
                // Stored without SetProperty, so assigning Source raises no change notification,
                // unlike the properties below.
                _source = value;
            }
        }

        #region Getter and Setter

        // 支持传输的Pc 设备数量
        public int TransporttablePcQuantity
        {
            // Counted from the list on every read; an empty list gives 0.
            get => _dropDevices.Count(item => item.Type == DropDeviceType.kPC);
        }

        // 支持传输的Phone 设备数量
        public int TransporttablePhoneQuantity
        {
            get => _dropDevices.Count(item => item.Type == DropDeviceType.kPhone);
        }

        // 支持传输的搜寻到的Pad 设备数量
        public int TransporttablePadQuantity
        {
            get => _dropDevices.Count(item => item.Type == DropDeviceType.kPad);
        }

        public ObservableCollection<DropDeviceModels> DropDevices
        {
            get => _dropDevices;
            set
            {
                // SetProperty notifies only when the new collection differs from the current one;
                // the Transporttable counts are not announced again when the list changes.
                SetProperty(ref _dropDevices, value);
            }
        }
        // 是否处于接收传输状态
        public bool IsReceiving
        {
            get => _isReceiving;
            set
            {
                SetProperty(ref _isReceiving, value);
            }
        }

        // 当前高速互联的状态
        public MiDropFromControlCenterPageStatus DropPageStatus
        {
            get => _dropPageStatus;
            set
            {
                SetProperty(ref _dropPageStatus, value);
            }
        }

        // 当前文件传输对象
        public DropDeviceModels CurDevice
        {
            get => _curDevice;
            set
            {
                SetProperty(ref _curDevice, value);
            }
        }
        #endregion

        #region   Public Function
        // 清除列表信息
        public void Clear()
        {
            // Empties the current collection in place rather than replacing it.
            DropDevices.Clear();
        }

        // 增加显示近距离发现的设备(有序排序)
        public void Append(DropDeviceModels device)
        {
            // The position depends only on FoundByLyraService, not on Rssi.
            InsertDevice(device);
        }

        // 通过ID来去掉相应的信息
        public bool RemoveDataByID(uint id)
        {
            // Only the first entry with this ID is considered; a missing ID returns false.
            DropDeviceModels result = DropDevices.FirstOrDefault(d => d.ID == id);
            if (result == null)
            {
                return false;
            }
            // 手机选择图片时候的存在计时器
            if (result.IsOpenFilePopWindow == true)
            {
                // While the file pop window is open, the entry stays in the list and is only
                // marked invalid, and false reports that nothing was removed.
                result.IsValidDevice = false;   // 是否有效的设备
                return false;
            }
            else
            {
                DropDevices.Remove(result);
                return true;
            }
        }


        // 二分查找的方法来插入 模型.注意这里是从大到小，右边开始是小，左边开始是大
        int SerarchInsert(ObservableCollection<DropDeviceModels> models, DropDeviceModels target)
        {

            // Orders by FoundByLyraService alone: true sorts before false, and two items with the
            // same flag compare equal.
            Func<DropDeviceModels, DropDeviceModels, int> Compare = (DropDeviceModels Left, DropDeviceModels Right) =>
            {
                if (Left.FoundByLyraService == true && Right.FoundByLyraService == false) return -1;
                if (Left.FoundByLyraService == false && Right.FoundByLyraService == true) return 1;
                return 0;
            };
            int count = models.Count();
            int left = 0, right = count - 1;
            // A null target goes to the front without searching.
            if (target == null) return 0;
            while (left <= right)
            {
                // The midpoint is taken as an offset from left; for example, left 2 and right 5
                // gives 1 + 2 = 3.
                int mid = (right - left >> 1) + left;
                DropDeviceModels item = models[mid];
                if (item != null)
                {
                    // Items that sort before or equal to the target push the search right, so the
                    // result is the slot just after the target's group. With [true, true, false]
                    // and a true target: mid 1 compares 0, so left becomes 2; mid 2 compares 1, so
                    // right becomes 1; the result is 2.
                    if (Compare(item, target) <= 0)
                    {
                        left = mid + 1;
                        continue;
                    }
                    else
                    {
                        right = mid - 1;
                        continue;
                    }
                }
                // A null entry stops the search, and the current left is returned as it is.
                break;
            }
            return left;
        }

        //插入一条记录
        void InsertDevice(DropDeviceModels device)
        {
            int insertPosition = SerarchInsert(DropDevices, device);
            // The result equals Count when the target's group is last, as for any false-flag
            // target, so the device is appended.
            if (insertPosition == DropDevices.Count)
            {
                DropDevices.Add(device);
            }
            else
            {
                DropDevices.Insert(insertPosition, device);
            }
        }

        public void UpdateDropDeviceList(int id, int rssi)
        {
            int oldPos = -1;
            for (int i = 0; i < DropDevices.Count; ++i)
            {
                // A device whose rssi has not changed is left where it is.
                if (DropDevices[i].ID == id && DropDevices[i].Rssi != rssi)
                {
                    oldPos = i;
                    break;
                }
            }
            if (oldPos > -1)
            {
                DropDeviceModels temp = DropDevices[oldPos];
                temp.Rssi = rssi;
                int newPos = SerarchInsert(DropDevices, temp);
                // The search ignores Rssi, so newPos is the end of the device's own group, and the
                // device stays put only if it is already last there. With [a true, b true, c
                // false], updating a at 0 gives newPos 2, so a is removed and reinserted at 1,
                // giving [b, a, c].
                if (newPos == oldPos || newPos == oldPos + 1)
                {
                    DropDevices[oldPos].Rssi = rssi;
                }
                else
                {
                    DropDevices.RemoveAt(oldPos);
                    InsertDevice(temp);
                }
            }
        }

        // 通过设备id获取设备信息
        public DropDeviceModels GetDropDeviceItemByID(uint id)
        {
            DropDeviceModels dropDeviceItem = null;
            // The loop does not break, so with duplicate IDs the last match is returned, while
            // RemoveDataByID acts on the first; no match gives null.
            for (int i = 0; i < _dropDevices.Count; i++)
            {
                if (_dropDevices[i].ID == id)
                {
                    dropDeviceItem = _dropDevices[i];
                }
            }
            return dropDeviceItem;
        }

        public void UpdateDeviceShowVisibility()
        {
            // The filtered entries are copied by ToList first, and every collapsed entry is made
            // visible.
            foreach (var d in _dropDevices.Where(d => d.IsShowDeviceVisibility == Visibility.Collapsed).ToList())
            {
                if (d != null) d.IsShowDeviceVisibility = Visibility.Visible;
            }
        }
        public void ResetDeviceShowVisibility()
        {
            // Only devices without FoundByLyraService are collapsed; Lyra-found devices keep their
            // current visibility.
            foreach (var d in _dropDevices.Where(d => d.FoundByLyraService == false).ToList())
            {
                if (d != null) d.IsShowDeviceVisibility = Visibility.Collapsed;
            }
        }
        #endregion
    }
}
