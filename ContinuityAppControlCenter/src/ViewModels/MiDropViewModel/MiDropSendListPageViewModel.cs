/*
 * Backs a send-list page for one target device. Append adds a task to the bound DropTaskItems
 * collection and indexes it by TaskId, and RemoveTaskByID drops it five seconds later through the
 * UI dispatcher queue captured at construction. When the list empties, the border brush, the
 * dragging flag and the drop area return to their starting state. Setting BackButtonVisibility
 * also shifts the content by rewriting DynamicMargin. RemovoCurDevice clears the target device
 * when its ID matches.
 */
using ContinuityAppControlCenter.Helper;
using ContinuityAppControlCenter.Models.DeviceModels;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using Windows.ApplicationModel.DataTransfer;
using Microsoft.UI.Xaml.Media.Imaging;
using System.Resources;



namespace ContinuityAppControlCenter.ViewModels.MiDropViewModel
{
    /// <summary>
    /// Holds the send list for one target device; the UI collection and ItemDictionary track the
    /// same tasks.
    /// </summary>
    public class MiDropSendListPageViewModel : ObservableObject
    {
        private ObservableCollection<DropTaskModel> _dropTaskItems;
        private DropDeviceModels _curDevice;
        private bool _addFileButtonEnable = true;
        private SolidColorBrush _borderBrush;
        private Visibility _backButtonVisibility = Visibility.Collapsed;
        private bool _dragAreaVisibility;
        /// <summary>
        /// Keyed by TaskId, as the lookups are; an item added with a duplicate TaskId stays in the
        /// list but is not tracked here.
        /// </summary>
        private ConcurrentDictionary<int,DropTaskModel>  ItemDictionary { get;  set; } = new ConcurrentDictionary<int, DropTaskModel>();
        /// <summary>
        /// Captured from the constructing thread; GetForCurrentThread returns null off a UI thread,
        /// so the instance must be created on the UI thread for RemoveItem's enqueued updates to
        /// run.
        /// </summary>
        DispatcherQueue curUIDiapatcherQueue = DispatcherQueue.GetForCurrentThread();
        public MiDropSendListPageViewModel()
        {
            // Starts with the drop area shown and the same grey border that RemoveItem restores
            // when the list empties.
            DragAreaVisibility = true;
            _borderBrush = new SolidColorBrush(Windows.UI.Color.FromArgb(255, 134, 144, 156));
            _dropTaskItems = new ObservableCollection<DropTaskModel>();
           
        }
     
        public DropDeviceModels CurDevice
        {
            get => _curDevice;
            set => SetProperty(ref _curDevice , value);
        }
        private bool _isReceiving;

        public bool IsReceiving
        {
            get => _isReceiving;
            set => SetProperty(ref _isReceiving, value);
        }

        private bool _isDraging;
        public bool IsDraging
        {
            get => _isDraging;
            set => SetProperty(ref _isDraging, value);
        }
        public ObservableCollection<DropTaskModel> DropTaskItems
        {
            get => _dropTaskItems;
            set => SetProperty(ref _dropTaskItems, value);
        }
        public SolidColorBrush BorderColor
        {
            get => _borderBrush;
            set => SetProperty(ref _borderBrush , value);
        }
      
        public Visibility BackButtonVisibility
        {
            get => _backButtonVisibility;
            // Runs UpdateMargin on every assignment, even when the value is unchanged: Visible
            // gives a left margin of 170+14 = 184, and Collapsed gives 210.
            set
            {
                SetProperty(ref _backButtonVisibility , value);
                if (_backButtonVisibility == Visibility.Visible)
                {
                    UpdateMargin(170+14, 0, 0, 0);
                }
                else
                {
                    UpdateMargin(210, 0, 0, 0);
                }
            } 
        }
        public bool DragAreaVisibility
        {
            get => _dragAreaVisibility;
            set => SetProperty(ref _dragAreaVisibility , value);
        }
        public bool AddFileButtonEnable
        {
            get => _addFileButtonEnable;
            set => SetProperty(ref _addFileButtonEnable , value);
        }
        /// <summary>
        /// Adds to the bound collection directly, not through the dispatcher queue, so callers have
        /// to be on the UI thread.
        /// </summary>
        public void Append(DropTaskModel item)
        {
            _dropTaskItems.Add(item);
            ItemDictionary.TryAdd(item.TaskId, item);
        }
        /// <summary>
        /// Empties only the list: ItemDictionary keeps its entries, and the border and drag-area
        /// reset done in RemoveItem does not run.
        /// </summary>
        public void Clear()
        {
            _dropTaskItems.Clear();
        }
        /// <summary>
        /// Being async void, callers cannot await it. After the 5000 ms delay it checks every index
        /// without stopping at the first match; because RemoveItem only enqueues the actual
        /// removal, the list does not change while this loop walks it.
        /// </summary>
        public async void RemoveTaskByID(int id)
        {

            await Task.Delay(5000);

            for (int i = 0; i < _dropTaskItems.Count; i++)
            {
                if (_dropTaskItems[i].TaskId == id)
                {
                    RemoveItem(DropTaskItems[i]);
                }
            }
        }
        private  void RemoveItem(DropTaskModel item)
        {
            // TryRemove makes removal happen once per TaskId even if several delayed calls target
            // the same item.
            if (ItemDictionary.TryRemove(item.TaskId,out _))
            {
                curUIDiapatcherQueue.TryEnqueue(
                    new DispatcherQueueHandler(
                        () => 
                        {
                            // Runs on the dispatcher thread; when this removal leaves the list
                            // empty, for example after the last remaining task, the page returns
                            // to its empty-state look.
                            _dropTaskItems.Remove(item);
                            if (_dropTaskItems.Count == 0)
                            {
                                BorderColor = new SolidColorBrush(Windows.UI.Color.FromArgb(255, 134, 144, 156));
                             
                                IsDraging = false;
                                DragAreaVisibility = true;
                            }
                        }  
                    )
                );
            }

        }

        /// <summary>
        /// A linear scan that returns the first task with this TaskId, or null when none matches.
        /// It reads the list rather than ItemDictionary, so it still finds items whose queued
        /// removal has not run yet.
        /// </summary>
        public  DropTaskModel GetTaskByID(int id)
        {
            for (int i = 0; i < _dropTaskItems.Count; i++)
            {
                if (_dropTaskItems[i].TaskId == id)
                {
                    return _dropTaskItems[i];
                }
            }
            return null;
        }

        private Thickness _dynamicMargin;

        public Thickness DynamicMargin
        {
            get => _dynamicMargin;
            // Unlike the SetProperty setters, this raises PropertyChanged on every set, even for
            // an equal Thickness.
            set
            {
                _dynamicMargin = value;
                OnPropertyChanged(nameof(DynamicMargin));
            }
        }

        public void UpdateMargin(double left, double top, double right, double bottom)
        {
            // 更新 DynamicMargin 属性为新的 Thickness 值
            DynamicMargin = new Thickness(left, top, right, bottom);
        }

        /// <summary>
        /// Clears CurDevice only when it is set, its ID equals id and it is valid; any other case
        /// leaves it unchanged.
        /// </summary>
        public void RemovoCurDevice(uint id)
        {
            if (CurDevice != null && CurDevice.ID == id && CurDevice.IsValidDevice)
            {
                CurDevice = null;
            }
        }
    }
}
