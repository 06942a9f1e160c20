/*
 * Tracks one device's collaboration state as a bit set of DeviceSynergyState values, together with
 * a list of per-state sub-states and the app currently on screen, and raises change notifications
 * through ObservableObject. SetState and ClearState add and remove bits, and ClearState also drops
 * that state's sub-state entry. SetSubWorkState replaces a state's entry and, for the two opening
 * sub-states, also sets the state's bit. GetSubWorkState reports Normal unless the bit is set and
 * an entry exists, so a sub-state stored while its bit is clear stays hidden until the bit is set.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ContinuityAppControlCenter.Models.DeviceModels
{
    /// <summary>
    /// 手柄功能状态
    /// </summary>
    public class DeviceSynergyStage : ObservableObject
    {
        /// <summary>
        /// 手柄主状态；
        /// </summary>
        private DeviceSynergyState _state;
        public DeviceSynergyState State
        {
            get => _state;
            set
            {
                SetProperty(ref _state, value);
            }
        }

        /// <summary>
        /// 手柄子状态
        /// </summary>
        private ObservableCollection<KeyValuePair<DeviceSynergyState, DeviceSubWorkState>> _subWorkStates = new ObservableCollection<KeyValuePair<DeviceSynergyState, DeviceSubWorkState>>();

        public ObservableCollection<KeyValuePair<DeviceSynergyState, DeviceSubWorkState>> SubWorkStates
        {
            get => _subWorkStates;
            set
            {
                SetProperty(ref _subWorkStates, value);
            }
        }

        /// <summary>
        /// 当前投屏到的App
        /// </summary>
        private OnScreenApp _onScreenApp;
        public OnScreenApp OnScreenApp
        {
            get => _onScreenApp;
            set
            {
                SetProperty(ref _onScreenApp, value);
            }
        }

        public DeviceSynergyStage()
        {
            this.OnScreenApp = new OnScreenApp();
        }

        public void SetState(DeviceSynergyState state)
        {
            // This goes through the State setter, so bound views see the new combined value; bits
            // that were already set remain.
            State |= state;
        }

        public void ClearState(DeviceSynergyState state)
        {
            State = State & (~state);
            // When the state has no entry, FirstOrDefault yields a default pair, and Remove leaves
            // the list unchanged unless it holds an equal pair.
            var subState = SubWorkStates.Where(x => x.Key == state).FirstOrDefault();
            SubWorkStates.Remove(subState);
        }

        public bool HasState(DeviceSynergyState testState)
        {
            // Every bit of testState must be present: with State holding bits 1 and 2 (value 3),
            // testing 2 gives true but testing 6 gives false.
            return (State & testState) == testState;
        }

        public DeviceSubWorkState GetSubWorkState(DeviceSynergyState state)
        {
            if (!HasState(state))
            {
                return DeviceSubWorkState.Normal;
            }

            var arr = SubWorkStates.Where(x => x.Key == state);
            if (arr.Count() > 0)
            {
                return arr.First().Value;
            }
            return DeviceSubWorkState.Normal;
        }

        public void SetSubWorkState(DeviceSynergyState state, DeviceSubWorkState subState)
        {
            if (subState == DeviceSubWorkState.Openning || subState == DeviceSubWorkState.Openned)
            {
                SetState(state);
            }
            var subStateItem = SubWorkStates.Where(x => x.Key == state).FirstOrDefault();
            // Removing before adding keeps at most one entry per state; the new pair goes to the
            // end of the collection.
            SubWorkStates.Remove(subStateItem);
            SubWorkStates.Add(new KeyValuePair<DeviceSynergyState, DeviceSubWorkState>(state, subState));
        }
    }


    /// <summary>
    /// 当前投屏App
    /// </summary>
    public class OnScreenApp : ObservableObject
    {
        private String _name;

        public String Name
        {
            get { return _name; }
            set => SetProperty(ref _name, value);
        }
        private String _icon;

        public String Icon
        {
            get { return _icon; }
            set => SetProperty(ref _icon, value);
        }

    }
}
