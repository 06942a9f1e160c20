/*
 * Maps a bound bool to Visible or Collapsed, and maps a Visibility value back to a bool.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using System;

namespace ContinuityAppControlCenter.Converters
{
    public class BoolToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            // Any non-null parameter inverts the input, so true with a parameter gives Collapsed.
            // A null value counts as false.
            return (parameter != null ? !(bool)(value ?? false) : (bool)(value ?? false)) ?
                    Visibility.Visible : Visibility.Collapsed;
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
