/*
 * Turns a DropDeviceStatus into Visibility for a XAML element, where the converter parameter names
 * which element group is asking. Two group names get fixed rules and any other parameter must
 * equal the status name itself. The result is Collapsed when the value is not a DropDeviceStatus
 * or the parameter is not a string, and the conversion only runs one way.
 */
using static ContinuityAppControlCenter.Helper.EnumDefinition;
using ContinuityAppSharedLib;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using System;

namespace ContinuityAppControlCenter.Converters.MiDropConverter
{
    [Microsoft.UI.Xaml.Data.Bindable]
    public class MiDropDeviceElementVisibilityByCurrStatusConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            LogHelper.Debug("MiDropDeviceElementVisibilityByCurrStatusConverter", $"current device status:{parameter}");
            if (value is DropDeviceStatus)
            {
                var deviceStatus = (DropDeviceStatus)value;
                var statusName = parameter as string;
                if (statusName != null)
                {
                    switch (statusName)
                    {
                        case "TextStatus":
                            // Status text shows for every status except Normal and Other.
                            return (deviceStatus != DropDeviceStatus.Normal &&
                                deviceStatus != DropDeviceStatus.Other) ? Visibility.Visible : Visibility.Collapsed;
                        // Visible only while a device is Waiting or Connected, so one element can
                        // cover both states.
                        case "WaitingOrSending":
                            {
                                return (deviceStatus == DropDeviceStatus.Waiting ||
                                   deviceStatus == DropDeviceStatus.Connected) ? Visibility.Visible : Visibility.Collapsed;
                            }
                        // Compares the enum name with the parameter, case-sensitively, so a
                        // parameter of "Rejected" shows the element only when the status is
                        // Rejected.
                        default:
                            return deviceStatus.ToString() == statusName ? Visibility.Visible : Visibility.Collapsed;
                    }
                }
            }
            return Visibility.Collapsed;

        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            // Bindings using this converter must be one-way, since converting back always throws.
            throw new NotSupportedException();
        }
    }
}
