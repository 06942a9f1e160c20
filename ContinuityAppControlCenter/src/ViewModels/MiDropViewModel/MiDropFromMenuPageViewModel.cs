/*
 * Holds the ordered list of nearby drop devices for a transfer started from the menu page, along
 * with the page status, current task, current device, file name and file count text. Append places
 * each device with a binary search, so devices with FoundByLyraService set come first and each new
 * device lands at the end of its group. UpdateDropDeviceList stores a new Rssi and moves the
 * device only when that same search puts it elsewhere. RemoveData, RemoveDataByID, lookup and the
 * visibility methods all act on the single DropDevices collection created in the constructor.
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
    public class MiDropFromMenuPageViewModel : ObservableObject
    {
        /// <summary>
        /// Null until the constructor runs; the count properties and several methods read this
        /// field directly, so they see whatever collection was last assigned through DropDevices.
        /// </summary>
        public ObservableCollection<DropDeviceModels> _dropDevices;
        private MiDropFromMenuPageStatus _dropPageStatus;
        private string _fileName;
        private string _fileCountText;
        private bool _isReceiving;                       // 新的状态 标记
        private DropTaskModel _curFileItem;
        private DropDeviceModels _curDevice;
        /// <summary>
        /// The default text comes from the resource key RightButtonFromMenu/Text, and the setter
        /// below stores a new value without any change notification.
        /// </summary>
        private string _source = ResourcesHelper.Resources("RightButtonFromMenu/Text");
        public string Source
        {
            get => _source;
            set
            {
                _source = value;
            }
        }
        public MiDropFromMenuPageViewModel()
        {
            // Assigned through the property, so SetProperty fills _dropDevices before any other
            // member reads the field.
            DropDevices = new ObservableCollection<DropDeviceModels>();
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

        // 文件高速互联的状态
        public MiDropFromMenuPageStatus DropPageStatus
        {
            get => _dropPageStatus;
            set
            {
                SetProperty(ref _dropPageStatus, value);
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

        public DropTaskModel CurFileItem
        {
            get => _curFileItem;
            set
            {
                // SetProperty notifies only when the new task differs from the current one.
                SetProperty(ref _curFileItem, value);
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
        //  传输文件的总数
        public string FileCountText
        {
            get => _fileCountText;
            set
            {
                SetProperty(ref _fileCountText, value);
            }
        }
        // 传输文件的文件名
        public string FileName
        {
            get => _fileName;
            set
            {
                SetProperty(ref _fileName, value);
            }
        }

        // 显示近距离发现的设备
        public ObservableCollection<DropDeviceModels> DropDevices
        {
            get => _dropDevices;
            set
            {
                SetProperty(ref _dropDevices, value);
            }
        }
        #endregion

        #region   Public Function
        // 清除列表信息
        public void Clear()
        {
            // Empties the existing collection in place, so the same instance stays in
            // _dropDevices.
            DropDevices.Clear();
        }

        // 增加显示近距离发现的设备(有序排序)
        public void Append(DropDeviceModels device)
        {
            // The position depends only on FoundByLyraService; Rssi plays no part in the order.
            InsertDevice(device);
        }

        // 删除某个设备的信息
        public void RemoveData(DropDeviceModels data)
        {
            // Removes only the first entry that equals data, then stops; if no entry matches,
            // nothing happens.
            for (int i = 0; i < DropDevices.Count; i++)
            {
                if (DropDevices[i] == data)
                {
                    DropDevices.RemoveAt(i);
                    break;
                }
            }
        }

        // 通过ID来去掉相应的信息
        public bool RemoveDataByID(uint id)
        {
            // Only the first entry with this ID is examined; an unknown ID returns false.
            DropDeviceModels result = DropDevices.FirstOrDefault(d => d.ID == id);
            if (result == null)
            {
                return false;
            }
            // 手机选择图片时候的存在计时器
            if (result.IsOpenFilePopWindow == true)
            {
                // While the file pop window is open, the device is kept and only flagged invalid,
                // and false tells the caller it is still in the list.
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

            // A true FoundByLyraService sorts before false, and equal flags compare as 0, so ties
            // keep insertion order.
            Func<DropDeviceModels, DropDeviceModels, int> Compare = (DropDeviceModels Left, DropDeviceModels Right) =>
            {
                if (Left.FoundByLyraService == true && Right.FoundByLyraService == false) return -1;
                if (Left.FoundByLyraService == false && Right.FoundByLyraService == true) return 1;
                return 0;
            };
            int count = models.Count();
            int left = 0, right = count - 1;
            // A null target is placed at index 0 without searching.
            if (target == null) return 0;
            while (left <= right)
            {
                int mid = (right - left >> 1) + left;
                DropDeviceModels item = models[mid];
                if (item != null)
                {
                    // Equal-or-earlier items move left past them, so the result is the upper bound
                    // of the target's group. With [true, false] and a false target: mid 0 compares
                    // -1, so left becomes 1; mid 1 compares 0, so left becomes 2, which equals
                    // Count, and InsertDevice appends.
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
                // A null entry ends the search early, and the current left is used as the
                // position.
                break;
            }
            return left;
        }
        //插入一条记录
        void InsertDevice(DropDeviceModels device)
        {
            int insertPosition = SerarchInsert(DropDevices, device);
            // Add when the search returns Count, otherwise Insert shifts the later entries right.
            if (insertPosition == DropDevices.Count)
            {
                DropDevices.Add(device);
            }
            else
            {
                DropDevices.Insert(insertPosition, device);
            }
        }

        /// <summary>
        /// Applies a new Rssi to the first device with this ID whose Rssi differs; if the Rssi is
        /// unchanged or the ID is unknown, nothing happens.
        /// </summary>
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
                // The search ignores Rssi and returns the slot after the device's group. If that
                // is oldPos or oldPos + 1, the device is already last in its group and stays.
                // Otherwise, for example [a true, b true] updating a gives 2, so a is removed and
                // reinserted at 1.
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
        // 通过ID获取设备模型
        public DropDeviceModels GetDropDeviceItemByID(uint id)
        {
            DropDeviceModels dropDeviceItem = null;
            // No break, so duplicate IDs return the last match, and no match returns null.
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
            // Every collapsed entry becomes visible; the filtered set is copied by ToList before
            // it is changed.
            foreach (var d in _dropDevices.Where(d => d.IsShowDeviceVisibility == Visibility.Collapsed).ToList())
            {
                if (d != null) d.IsShowDeviceVisibility = Visibility.Visible;
            }
        }
        public void ResetDeviceShowVisibility()
        {
            // Collapses only devices without FoundByLyraService, leaving Lyra-found devices as
            // they are.
            foreach (var d in _dropDevices.Where(d => d.FoundByLyraService == false).ToList())
            {
                if (d != null) d.IsShowDeviceVisibility = Visibility.Collapsed;
            }
        }
        #endregion
    }
}
