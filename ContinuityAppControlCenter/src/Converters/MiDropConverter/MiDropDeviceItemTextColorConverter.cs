/*
 * Picks the text brush for a drop device item from its status, with one opaque colour for six
 * listed statuses and another for everything else. Each call returns a new SolidColorBrush, and
 * conversion back is not supported.
 */
using static ContinuityAppControlCenter.Helper.EnumDefinition;
using Microsoft.UI;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Media;
using System;
using Windows.UI;

namespace ContinuityAppControlCenter.Converters.MiDropConverter
{
    [Microsoft.UI.Xaml.Data.Bindable]
    class MiDropDeviceItemTextColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            // Parsing the value's text accepts either the enum itself or its name as a string, so
            // both binding sources work.
            if (Enum.TryParse(value.ToString(), out DropDeviceStatus status))
            {
                switch (status)
                {
                    // These six cases fall through to share the first brush.
                    case DropDeviceStatus.AlreadyExists:
                    case DropDeviceStatus.AlreadyInBlackList:
                    case DropDeviceStatus.Connecting:
                    case DropDeviceStatus.ConnectLost:
                    case DropDeviceStatus.Rejected:
                    case DropDeviceStatus.WiFiDisable:
                        return new SolidColorBrush(Color.FromArgb(255, 250, 49, 27));
                    default:
                        return new SolidColorBrush(Color.FromArgb(255, 52, 130, 255));
                }
            }
            // A value whose text does not parse as a DropDeviceStatus gets the same brush as the
            // default case, so bad input never leaves the text without a brush.
            return new SolidColorBrush(Color.FromArgb(255, 52, 130, 255));
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotSupportedException();
        }
    }
}
