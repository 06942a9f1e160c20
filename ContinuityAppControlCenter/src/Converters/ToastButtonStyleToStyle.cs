/*
 * Turns a toast button style value into a XAML Style, loaded by key from the button style
 * dictionary through ResourcesHelper.GetButtonStyle.
 */
using ContinuityAppControlCenter.Helper;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using System;
using Style = Microsoft.UI.Xaml.Style;

namespace ContinuityAppControlCenter.Converters
{
    public class ToastButtonStyleToStyle : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            // Starts as an empty Style, so an unparseable value or an unlisted member still
            // returns a non-null style with no setters.
            Style style = new Style();
            if (Enum.TryParse(value.ToString(), out EnumDefinition.ToastButtonStyle toastButtonStyle))
            {
                switch (toastButtonStyle)
                {
                    case EnumDefinition.ToastButtonStyle.kGrayBlackButton:
                        // GetButtonStyle builds a new ResourceDictionary on every call, so each
                        // conversion loads the style file again.
                        style = ResourcesHelper.GetButtonStyle("GrayBlackButton");
                        break;
                    case EnumDefinition.ToastButtonStyle.kBlueWhiteButton:
                        style = ResourcesHelper.GetButtonStyle("BlueWhiteButton");
                        break;
                    case EnumDefinition.ToastButtonStyle.kRedWhilteButton:
                        style = ResourcesHelper.GetButtonStyle("RedWhiteButton");
                        break;
                    default:
                        break;
                }
            }
            return style;
        }
        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotSupportedException();
        }
    }
}
