/*
 * Shows an element only when the device status maps to the name given as the converter parameter.
 */
using ContinuityAppControlCenter.Helper;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using System;

namespace ContinuityAppControlCenter.Converters.MiDropConverter
{
    internal class MiDropDeviceBusyVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Connected maps to "Busy", and every other status maps to "Prepare".
        /// </summary>
        private string StatusToString(EnumDefinition.DropDeviceStatus type)
        {
            string result = "Prepare";
            switch (type)
            {
                case EnumDefinition.DropDeviceStatus.Connected:
                    result = "Busy";
                    break;
                default:
                    break;
            }
            return result;
        }

        object IValueConverter.Convert(object value, Type targetType, object parameter, string language)
        {
            string parameterString = parameter as string;
            if (Enum.TryParse(value.ToString(), out EnumDefinition.DropDeviceStatus type))
            {
                var result = StatusToString((type));
                // Prepare status with parameter "Prepare" gives Visible. Any other parameter or an
                // unparseable value always gives Collapsed.
                if (parameterString == result)
                {
                    return Visibility.Visible;
                }
            }

            return Visibility.Collapsed;
        }

        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotSupportedException();
        }
    }
}
