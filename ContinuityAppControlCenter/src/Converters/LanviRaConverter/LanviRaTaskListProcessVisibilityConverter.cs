/*
 * Decides visibility for the parts of a task row from its TaskStatus and a string parameter. A
 * null or unparsable value collapses everything. With no parameter the element is the progress
 * area, shown while Connected, FileSending or FileReceiving. "TaskFail" shows for Failed or
 * ConnectDeviceBusy. Any other parameter is compared with the group name from TaskStatusToString:
 * "CancelBtn", "Done" or "other".
 */
using ContinuityAppControlCenter.Helper;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using System;

namespace ContinuityAppControlCenter.Converters.LanviRaConverter
{
    /*
     *Is done or not relative to the state-attribute?
     *Is fileItem or not relative to targetId?
     * Is Rejected ? The device received file or not relative to the targetId? 
     */
    internal class LanviRaTaskListProcessVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Canceled, Rejected, ConnectDeviceBusy and any other unlisted status map to null, which
        /// no non-null parameter matches.
        /// </summary>
        private string TaskStatusToString(EnumDefinition.TaskStatus state)
        {
            string result;

            switch (state)
            {
                case EnumDefinition.TaskStatus.Normal:
                case EnumDefinition.TaskStatus.Prepare:
                case EnumDefinition.TaskStatus.Connecting:
                case EnumDefinition.TaskStatus.Connected:
                case EnumDefinition.TaskStatus.Other:
                    result = "other";
                    break;
                case EnumDefinition.TaskStatus.Waiting:
                case EnumDefinition.TaskStatus.FileSending:
                case EnumDefinition.TaskStatus.FileReceiving:
                    result = "CancelBtn";
                    break;
                case EnumDefinition.TaskStatus.Failed:
                case EnumDefinition.TaskStatus.Done:
                    result = "Done";
                    break;
                default:
                    result = null;
                    break;
            }

            return result;
        }
        /// <summary>
        /// value -> TaskStatus .
        /// parameter -> param process area?CancelBtn?
        /// </summary>
        /// <param name="value"> TaskStatus   </param>
        /// <param name="targetType"> None  </param>
        /// <param name="parameter"> param process area?CancelBtn?  </param>
        /// <param name="language"> None  </param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            // Unlike the neighbouring converters, a null value is checked before ToString() is
            // called, so it simply collapses.
            if (value == null || !Enum.TryParse(value.ToString(), out EnumDefinition.TaskStatus state))
            {
                return Visibility.Collapsed;
            }


            var paramEnum = parameter as string;

            Boolean hasItem;

            // Null and empty string both select the progress area here.
            if (string.IsNullOrEmpty(paramEnum))
            {
                // Connected shows the progress area and also belongs to the "other" group, so an
                // element with parameter "other" is visible at the same time.
                if (state == EnumDefinition.TaskStatus.Connected ||
                     (state == EnumDefinition.TaskStatus.FileSending || state == EnumDefinition.TaskStatus.FileReceiving))
                {
                    hasItem = true;
                }
                else
                {
                    hasItem = false;
                }

                return hasItem ? Visibility.Visible : Visibility.Collapsed;
            }

            if (paramEnum == "TaskFail")
            {
                // ConnectDeviceBusy counts as a failure here, although it falls outside the "Done"
                // group used for other parameters.
                if (state == EnumDefinition.TaskStatus.Failed || state == EnumDefinition.TaskStatus.ConnectDeviceBusy)
                {
                    hasItem = true;
                }
                else
                {
                    hasItem = false;
                }

                return hasItem ? Visibility.Visible : Visibility.Collapsed;
            }

            // Example: FileSending with parameter "CancelBtn" is Visible, and with "Done" it is
            // Collapsed; Failed is Visible for both "Done" and "TaskFail".
            return paramEnum == TaskStatusToString(state) ? Visibility.Visible : Visibility.Collapsed;
        }
        

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotImplementedException();
        }
    }
}
