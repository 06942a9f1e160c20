/*
 * Holds one file transfer task for display in a device's task list: its device, file icon, count,
 * size and path, plus the title, failure text, progress and status that the view binds to. TaskId
 * and DeviceId are fixed by the constructor and have no setters, and DropDeviceModels finds tasks
 * by TaskId. Properties set through SetProperty notify the view. StartTime, DeviceName, Id,
 * FileSize, FileCount and FilePath assign their fields without notifying.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.Runtime.CompilerServices;
using static ContinuityAppControlCenter.Helper.EnumDefinition;
using TaskStatus = ContinuityAppControlCenter.Helper.EnumDefinition.TaskStatus;

namespace ContinuityAppControlCenter.Models.DeviceModels
{
    public class DropTaskModel : ObservableObject
    {
        /// <summary>
        /// If never set, StartTime holds DateTime.MinValue.
        /// </summary>
        private DateTime _startTime;
        public DateTime StartTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }
        private String _deviceName;
        public String DeviceName
        {
            get { return _deviceName; }
            set { _deviceName = value; }
        }
        private String _taskTitle;

        public String TaskTitle
        {
            get { return _taskTitle; }
            set { SetProperty(ref _taskTitle, value); }
        }
        private String _taskfaildescription;
        public String TaskFailDescription
        {
            get { return _taskfaildescription; }
            set { SetProperty(ref _taskfaildescription, value); }
        }
        private string _fileIcon;

        public string FileIcon
        {
            get { return _fileIcon; ; }
            set { SetProperty(ref _fileIcon, value); }
        }
        private int _id;

        /// <summary>
        /// Id is separate from TaskId: it has a setter and starts at 0, while the constructor's id
        /// argument goes only to TaskId.
        /// </summary>
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        private ulong _fileSize;
        public ulong FileSize
        {
            get { return _fileSize; }
            set { _fileSize = value; }
        }
        private int _taskId;

        public int TaskId
        {
            get { return _taskId; }
        }
        private uint _fileCount;

        public uint FileCount
        {
            get { return _fileCount; }
            set { _fileCount = value; }
        }
        private String _filepath;
        private uint _deviceId;

        public uint DeviceId
        {
            get { return _deviceId; }
        }
        public String FilePath
        {
            get { return _filepath; }
            set { _filepath = value; }
        }

        private int _progressValue;
        public int ProgressValue
        {
            get { return _progressValue; }
            set { SetProperty(ref _progressValue, value); }
        }
        private String _progressTiptext;
        public String ProgressTipText
        {
            get { return _progressTiptext; }
            set { SetProperty(ref _progressTiptext, value); }
        }
        /// <summary>
        /// ProcessVisibility starts false, so the view shows no progress until it is set.
        /// </summary>
        private bool _processVisibility;

        public bool ProcessVisibility
        {
            get { return _processVisibility; }
            set { SetProperty(ref _processVisibility, value); }
        }
        private TaskStatus _curtaskStatus;
        /// <summary>
        /// If never set, the status is Normal (value 0).
        /// </summary>
        public TaskStatus CurTaskStatus
        {
            get { return _curtaskStatus; }
            set => SetProperty(ref _curtaskStatus, value);
        }
        private CurrentTaskType _curtaskType;
        /// <summary>
        /// If never set, the type is kSend (value 0), so a receive task must set this explicitly to
        /// show as receiving.
        /// </summary>
        public CurrentTaskType CurrentTaskType
        {
            get { return _curtaskType; }
            set => SetProperty(ref _curtaskType, value);
        }
        private bool _taskStateVisibility;
        public bool TaskStatusVisibility
        {
            get { return _taskStateVisibility; }
            set => SetProperty(ref _taskStateVisibility, value);
        }

        /// <summary>
        /// Inside the constructor, the parameter FileCount hides the property of the same name, so
        /// _fileCount takes the argument. filePath is null when omitted. The title starts as an
        /// empty string, while the failure text stays null.
        /// </summary>
        public DropTaskModel(String deviceName, string fileIcon, int id, uint FileCount, uint device_id, String filePath = null)
        {
            _deviceName = deviceName;
            _fileIcon = fileIcon;
            _taskId = id;
            _fileCount = FileCount;
            _deviceId = device_id;
            _progressValue = 0;
            _taskTitle = String.Empty;
            _taskStateVisibility = false;
            _filepath = filePath;
           
        }
    }
}
