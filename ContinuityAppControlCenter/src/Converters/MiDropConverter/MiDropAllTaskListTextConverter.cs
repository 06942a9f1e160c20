/*
 * Turns a task status into localized result text. Done shows the send-success string and any other
 * parsed status shows send-failed.
 */
using ContinuityAppControlCenter.Helper;
using Microsoft.UI.Xaml.Data;
using System;

namespace ContinuityAppControlCenter.Converters.MiDropConverter
{
    internal class MiDropAllTaskListTextConverter : IValueConverter
    {
        object IValueConverter.Convert(object value, Type targetType, object parameter, string language)
        {
            string result = "";
            // A null value throws on ToString. A string that is neither a TaskStatus name nor a
            // number leaves the result empty.
            if (Enum.TryParse(value.ToString(), out EnumDefinition.TaskStatus taskStatus))
            {
                if (taskStatus == EnumDefinition.TaskStatus.Done)
                {
                    result = ResourcesHelper.Resources("SendSuccess/Text");
                }
                else
                {
                    result = ResourcesHelper.Resources("SendFailed/Text");
                }
            }
            return result;
        }

        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotSupportedException();
        }
    }
}
