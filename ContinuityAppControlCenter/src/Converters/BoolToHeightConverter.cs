/*
 * Turns a bound bool into a height: true gives the integer parsed from the converter parameter and
 * false gives 0. Converting back reads a Visibility value instead.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using System;

namespace ContinuityAppControlCenter.Converters
{
    public class BoolToHeightConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            bool b = (bool)(value ?? false);
            // A missing or non-numeric parameter leaves height at 0, so true then also gives 0.
            int.TryParse(parameter?.ToString(), out int height);
            return b ? height : 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            if (value is Visibility visibility)
            {
                return visibility == Visibility.Visible;
            }

            return false;
        }
    }
}
