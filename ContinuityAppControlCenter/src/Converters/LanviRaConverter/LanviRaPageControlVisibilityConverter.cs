/*
 * Shows parts of a page according to its MiDropFromMenuPageStatus and a string parameter. With a
 * null parameter the element is a list item, visible for DeviceList and WifiClosed and hidden
 * while DeviceSearching. Otherwise the element is visible when the parameter names the current
 * status through Enum2Hstring. A parameter of "ControlButton" is visible in every status except
 * WifiClosed. An unparsable value collapses the element.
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
    internal class LanviRaPageControlVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Returns the member name for the three known statuses; any other member falls back to
        /// "DeviceSearching", so such a status matches a "DeviceSearching" parameter.
        /// </summary>
        private string Enum2Hstring(EnumDefinition.MiDropFromMenuPageStatus status)
        {
            String result = "DeviceSearching";

            switch (status)
            {
                case EnumDefinition.MiDropFromMenuPageStatus.DeviceSearching:
                    result = "DeviceSearching";
                    break;
                case EnumDefinition.MiDropFromMenuPageStatus.DeviceList:
                    result = "DeviceList";
                    break;
                case EnumDefinition.MiDropFromMenuPageStatus.WifiClosed:
                    result = "WifiClosed";
                    break;
            }

            return result;
        }
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            var paramEnum = parameter as string;
            // Starts false, so a status not listed in the switch below collapses the list item.
            Boolean isItem = false;

            if (Enum.TryParse(value.ToString(), out EnumDefinition.MiDropFromMenuPageStatus status))
            {
                // Only null takes this branch; an empty string falls through to the name
                // comparison and, matching no name, ends Collapsed.
                if (paramEnum == null)
                {
                    switch(status)
                    {
                        case EnumDefinition.MiDropFromMenuPageStatus.DeviceSearching:
                            isItem = false;
                            break;
                        case EnumDefinition.MiDropFromMenuPageStatus.DeviceList:
                        case EnumDefinition.MiDropFromMenuPageStatus.WifiClosed:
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

                // Example: status DeviceList with parameter "DeviceList" returns Visible here,
                // before the ControlButton checks run.
                if (Enum2Hstring(status) == paramEnum)
                {
                    return Visibility.Visible;
                }

                // This check must come before the general ControlButton rule, or WifiClosed would
                // show the control button too.
                if (paramEnum == "ControlButton" && status == EnumDefinition.MiDropFromMenuPageStatus.WifiClosed)
                {
                    return Visibility.Collapsed;
                }

                if (paramEnum == "ControlButton")
                {
                    return Visibility.Visible;
                }

                // Any other parameter that does not name the current status is hidden.
                return Visibility.Collapsed;
            }
            // Reached only when value.ToString() does not parse as a MiDropFromMenuPageStatus.
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotImplementedException();
        }
    }
}
