/*
 * Value record pairing a device's type, id and name with a task id and file list.
 */
using System;

namespace ContinuityAppControlCenter.Services.UI.MainView.Instances
{
    internal struct TaskInfo
    {
        public SolleRa.MirrorDeviceTypeWrapper type;
        public string device_id;
        public string device_name;
        public UInt64 task_id;
        public string[] file_list;
    }
}
