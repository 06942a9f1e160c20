/*
 * Decides whether a button drawn for a blue or white background should show for the current device
 * status.
 */
using ContinuityAppControlCenter.Helper;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using System;

namespace ContinuityAppControlCenter.Converters.MiDropConverter
{
    internal class MiDropCancleBtnVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Prepare and Connected count as the blue background, and every other status counts as
        /// white.
        /// </summary>
        private bool IsBlueBackground(EnumDefinition.DropDeviceStatus type)
        {
            if (type == EnumDefinition.DropDeviceStatus.Prepare ||
                type == EnumDefinition.DropDeviceStatus.Connected)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public object Convert(object value, Type targetType, object parameter, string language)
        {
            string parameterString = parameter as string;
            // state holds which background the parameter asks for. With an unknown parameter it
            // stays false, the same as "White".
            bool state = false;
            bool stateColor = false;
            if (Enum.TryParse(value.ToString(), out EnumDefinition.DropDeviceStatus type))
            {
                stateColor = IsBlueBackground(type);
                if (parameterString == "Blue")
                {
                    state = true;
                }
                else if (parameterString == "White")
                {
                    state = false;
                }
            }
            // The result is Visible only when the status's background matches the requested one.
            // Connected with "Blue" gives true^true, so Visible. Connected with "White" gives
            // true^false, so Collapsed. An unparseable value leaves both flags false, so Visible.
            if (stateColor ^ state)
            {
                return Visibility.Collapsed;
            }
            else
            {
                return Visibility.Visible;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotSupportedException();
        }
    }
}
