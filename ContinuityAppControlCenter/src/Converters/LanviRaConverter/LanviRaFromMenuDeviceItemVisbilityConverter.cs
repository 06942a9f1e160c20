/*
 * Maps a bool to Visibility for a device item. With no parameter, true hides and false shows; with
 * any non-null parameter the mapping is inverted. A null value counts as false.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using System;

namespace ContinuityAppControlCenter.Converters.LanviRaConverter
{
    internal class LanviRaFromMenuDeviceItemVisbilityConverter : IValueConverter
    {
        /// <summary>
        /// true collapsed false visible 
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="language"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            // Example: value true with parameter null gives Collapsed; the same value with
            // parameter "x" gives Visible. A non-bool value throws on the cast.
            return parameter == null ? ((bool)(value ?? false) ? Visibility.Collapsed : Visibility.Visible) :
                (!(bool)(value ?? false) ? Visibility.Collapsed : Visibility.Visible);

        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
             // Ignores parameter: Visible always maps back to true, which matches the parameter
             // form; Collapsed or any other value maps to false.
             return (value is Visibility.Visible) ? true :  false;
        }
    }
}
