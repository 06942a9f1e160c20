/*
 * Holds the state of a task popup dialog: where it was opened from, which dialog type to show, the
 * task and device IDs it concerns, and two flags. Each setter raises PropertyChanged only when the
 * value actually changes.
 */
using ContinuityAppControlCenter.Helper;
using CommunityToolkit.Mvvm.ComponentModel;


using static ContinuityAppControlCenter.Helper.EnumDefinition;

namespace ContinuityAppControlCenter.ViewModels.MiDropViewModel
{
    public class MiDropTaskPopPageViewModel : ObservableObject
    {
        MiDropPopDialogType dialogtype;
        /// <summary>
        /// Before any setter runs, the popup counts as opened from the main page and TaskOperation
        /// is true; the other fields start at their zero values.
        /// </summary>
        private PopupSource _source = PopupSource.FromMainPage;
        private bool _taskOperation = true;
        private bool _clickRightButton;
        private int _curTaskId;
        private uint _curDeviceId;
        public MiDropTaskPopPageViewModel()
        {
         
        }
        public PopupSource DialogPopupSource
        {
            get => _source;
            set => SetProperty(ref _source, value);
        }
        public MiDropPopDialogType DialogType
        {
            get => dialogtype;
            set => SetProperty(ref dialogtype, value);
        }
        public int CurTaskId
        {
            get => _curTaskId;
            set => SetProperty(ref _curTaskId, value);
        }
        public uint CurDeviceID
        {
            get => _curDeviceId;
            set => SetProperty(ref _curDeviceId, value);
        }
        public bool TaskOperation
        {
            get => _taskOperation;
            set => SetProperty(ref _taskOperation, value);
        }
        public bool ClickRightButton
        {
            get => _clickRightButton;
            set => SetProperty(ref _clickRightButton, value);
        }
        
        }
}
