using ContinuityAppControlCenter.Helper;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using System;

namespace ContinuityAppControlCenter.Converters.LanviRaConverter
{
    /// <summary>
    /// value-> LanviRaFromMenuPageStatus  parameter->LanviRaFromMenuPageStatus
    /// </summary>
    internal class LanviRaPageControlVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Returns the page names the XAML passes as parameters. Statuses not listed fall back to
        /// "DeviceSearching".
        /// </summary>
        private string Enum2Hstring(EnumDefinition.LanviRaFromMenuPageStatus status)
        {
            String result = "DeviceSearching";

            switch (status)
            {
                case EnumDefinition.LanviRaFromMenuPageStatus.DeviceSearching:
                    result = "DeviceSearching";
                    break;
                case EnumDefinition.LanviRaFromMenuPageStatus.DeviceList:
                    result = "DeviceList";
                    break;
                case EnumDefinition.LanviRaFromMenuPageStatus.WifiClosed:
                    result = "WifiClosed";
                    break;
            }

            return result;
        }
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            var paramEnum = parameter as string;
            Boolean isItem = false;

            // An unparsable value collapses every element.
            if (Enum.TryParse(value.ToString(), out EnumDefinition.LanviRaFromMenuPageStatus status))
            {
                // With no parameter, the element is collapsed while searching and shown for
                // DeviceList and WifiClosed. Any other status also collapses, because isItem stays
                // false.
                if (paramEnum == null)
                {
                    switch(status)
                    {
                        case EnumDefinition.LanviRaFromMenuPageStatus.DeviceSearching:
                            isItem = false;
                            break;
                        case EnumDefinition.LanviRaFromMenuPageStatus.DeviceList:
                        case EnumDefinition.LanviRaFromMenuPageStatus.WifiClosed:
                            isItem = true; break;
                    }

                    
                    if (isItem)
                    {
                        return Visibility.Visible;
                    }
                    else
                    {
                        return Visibility.Collapsed;
                    }
                }

                // A parameter naming the current page shows the element. Because of the fallback,
                // statuses not listed match "DeviceSearching".
                if (Enum2Hstring(status) == paramEnum)
                {
                    return Visibility.Visible;
                }

                // Must come before the general "ControlButton" return below: control buttons show
                // on every page except WifiClosed.
                if (paramEnum == "ControlButton" && status == EnumDefinition.LanviRaFromMenuPageStatus.WifiClosed)
                {
                    return Visibility.Collapsed;
                }

                if (paramEnum == "ControlButton")
                {
                    return Visibility.Visible;
                }

                return Visibility.Collapsed;
            }
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotImplementedException();
        }
    }
}
