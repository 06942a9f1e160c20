/*
 * Serves two kinds of binding from one TaskStatus. With no parameter it returns a row height as a
 * double; with a parameter it returns a Visibility. TaskStatusToString sorts statuses into "other"
 * or "Done", and the "Done" group gets the short file-row height or is hidden. Statuses missing
 * from that switch map to null and are treated like "other". When the value does not parse, the
 * result is swapped: Visible without a parameter, and height 33 with one.
 */
using ContinuityAppControlCenter.Helper;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using System;

namespace ContinuityAppControlCenter.Converters.LanviRaConverter
{
    internal class LanviRaTaskListHeightAdjusterConverter : IValueConverter
    {
        /// <summary>
        /// Statuses not listed, such as FileSending, FileReceiving or ConnectDeviceBusy, leave the
        /// result null and so never count as "Done".
        /// </summary>
        private string TaskStatusToString(EnumDefinition.TaskStatus state)
        {
            string _result = null;

            switch (state)
            {
                case EnumDefinition.TaskStatus.Normal:
                case EnumDefinition.TaskStatus.Prepare:
                case EnumDefinition.TaskStatus.Connecting:
                case EnumDefinition.TaskStatus.Connected:
                case EnumDefinition.TaskStatus.Other:
                    _result = "other";
                    break;
                case EnumDefinition.TaskStatus.Waiting:
                case EnumDefinition.TaskStatus.Failed:
                case EnumDefinition.TaskStatus.Done:
                case EnumDefinition.TaskStatus.Canceled:
                case EnumDefinition.TaskStatus.Rejected:
                    _result = "Done";
                    break;
            }

            return _result;
        }
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            // resHeight is the taller device-row height and resHeightFile the shorter file-row
            // height.
            double resHeight = 33; //@toApp devicelist height    
            double resHeightFile = 19; //@toApp filelist height 

            var paramEnum = parameter as string;

            // value must be non-null because ToString() is called on it.
            if (Enum.TryParse(value.ToString(), out EnumDefinition.TaskStatus state))
            {
                if (string.IsNullOrEmpty(paramEnum))
                {
                    // Example: Done gives "Done", is not Failed, and so returns 19; Failed is also
                    // in the "Done" group but returns 33 to keep the taller row.
                    if (TaskStatusToString(state) == "Done")
                    {
                        if (state == EnumDefinition.TaskStatus.Failed)
                        {
                            return resHeight;
                        }

                        return resHeightFile;
                    }

                    return resHeight;
                }
                else
                {
                    // Any non-empty parameter selects the visibility form; its content is not
                    // examined.
                    if (TaskStatusToString(state) == "Done")
                    {
                        return Visibility.Collapsed;
                    }

                    return Visibility.Visible;
                }
            }
            else
            {
                // In the unparsed case, a non-empty parameter gets a double and a missing one gets
                // Visibility, the reverse of the parsed branches.
                if (!string.IsNullOrEmpty(paramEnum))
                {
                    return resHeight;
                }

                return Visibility.Visible;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotImplementedException();
        }
    }
}
