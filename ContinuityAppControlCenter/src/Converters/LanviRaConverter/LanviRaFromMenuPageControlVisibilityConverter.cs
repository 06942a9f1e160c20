/*
 * Shows an element only when the bound MiDropFromMenuPageStatus equals the status named by the
 * string parameter.
 */
using ContinuityAppControlCenter.Helper;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using System;

namespace ContinuityAppControlCenter.Converters.LanviRaConverter
{
    /// <summary>
    /// value-> MiDropFromMenuPageStatus  parameter->MiDropFromMenuPageStatus
    /// </summary>
    internal class LanviRaFromMenuPageControlVisibilityConverter : IValueConverter
    {
        /// <param name="value"> UiPageStatus </param>
        /// <param name="targetType">None</param>
        /// <param name="parameter">UiPageStatus String </param>
        /// <param name="language"> None</param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            // The TryParse result is not checked: when parameter names no member, type is left at
            // the enum's default (value 0), so that status is the one matched. A non-string
            // parameter throws on the cast.
            Enum.TryParse((string)parameter, out EnumDefinition.MiDropFromMenuPageStatus type);
            // value must be a boxed MiDropFromMenuPageStatus; the direct unboxing cast throws for
            // a string or other type.
            return type == (EnumDefinition.MiDropFromMenuPageStatus)value ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotImplementedException();
        }
    }
}
