/*
 * Shows an element only when the string parameter equals the name of the current MiDropPopWndType.
 * EnumToString covers the Short, Height and Medium members, and Convert compares its result with
 * the parameter. Unparsable values and unmatched names collapse the element.
 */
using ContinuityAppControlCenter.Helper;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using System;

namespace ContinuityAppControlCenter.Converters.LanviRaConverter
{
    /// <summary>
    /// value-> MiDropPopWndType  parameter-> MiDropPopWndType  String
    /// </summary>
    internal class LanviRaPopWndPageVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Returns the member's own name for the three handled members and an empty string for any
        /// other member, which no named parameter matches.
        /// </summary>
        private string EnumToString(EnumDefinition.MiDropPopWndType type)
        {
            string result = string.Empty;

            switch (type)
            {
                case EnumDefinition.MiDropPopWndType.Short:
                    result = "Short";
                    break;
                case EnumDefinition.MiDropPopWndType.Height:
                    result = "Height";
                    break;
                case EnumDefinition.MiDropPopWndType.Medium:
                    result = "Medium";
                    break;
            }

            return result;
        }
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            var paramToString = parameter as string;

            // value must be non-null because ToString() is called on it.
            if (Enum.TryParse(value.ToString(), out EnumDefinition.MiDropPopWndType type))
            {
                string typeName = EnumToString(type);
                // The comparison is ordinal and case-sensitive, so the XAML parameter must be
                // spelled exactly "Short", "Height" or "Medium".
                if (paramToString == typeName) return Visibility.Visible;
            }

            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotImplementedException();
        }
    }
}
