/*
 * Chooses a width for an item from its DropDeviceStatus. It returns 87 when the status is
 * Connected and no parameter is given, and 206 in every other case.
 */
using ContinuityAppControlCenter.Helper;
using Microsoft.UI.Xaml.Data;
using System;

namespace ContinuityAppControlCenter.Converters.LanviRaConverter
{
    internal class LanviRaFromMenuPageWidthAdjusterConverter : IValueConverter
    {
        /// <summary>
        /// Connected is the only status treated as transferring, so only it switches to the
        /// narrower width.
        /// </summary>
        private bool IsTransfferingStatus(EnumDefinition.DropDeviceStatus type)
        {
            if (type == EnumDefinition.DropDeviceStatus.Connected)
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
            // widthFile is used for the transferring layout and widthDevice for every other case.
            double widthDevice = 206, widthFile = 87;

            var paramEnum = parameter as string;

            // All three conditions must hold; any non-empty parameter forces widthDevice even
            // while Connected. value must be non-null because ToString() is called on it.
            if (Enum.TryParse(value.ToString(), out EnumDefinition.DropDeviceStatus status) 
                    && string.IsNullOrEmpty(paramEnum) && IsTransfferingStatus(status))
            {
                return widthFile;
            }
            else
            {
                return widthDevice;
            }
        }
        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotImplementedException();
        }
    }
}
