/*
 * Turns a DropDeviceStatus into the localized status line shown on a device item. The bound value
 * is parsed from its ToString() form, so either a boxed enum or a string holding a member name
 * works. Each handled status is looked up through ResourcesHelper.Resources by a fixed resource
 * key. Anything unparsable or unhandled yields an empty string, and the conversion is one-way
 * only.
 */
using ContinuityAppControlCenter.Helper;
using Microsoft.UI.Xaml.Data;
using System;

namespace ContinuityAppControlCenter.Converters.LanviRaConverter
{
    internal class LanviRaDeviceItemTextConverter : IValueConverter
    {
        /// <summary>
        /// value -> device status .
        /// parameter -> None .
        /// </summary>
        /// <param name="value"> device status </param>
        /// <param name="targetType"> None </param>
        /// <param name="parameter"> None </param>
        /// <param name="language"> None </param>
        /// <returns> Text </returns>
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            // Stays empty for unparsable input and for statuses that have no case below, such as
            // NFCReceived or Connected, so the bound text goes blank rather than stale.
            string convertText = "";
            // value must be non-null because ToString() is called on it; the generic Enum.TryParse
            // is case-sensitive and also accepts numeric strings, so "3" parses to whatever member
            // has value 3.
            if (Enum.TryParse(value.ToString(), out EnumDefinition.DropDeviceStatus state))
            {
                switch (state)
                {
                    case EnumDefinition.DropDeviceStatus.Prepare:
                        convertText = ResourcesHelper.Resources("PrepareSendindFile/Text");
                        break;
                    case EnumDefinition.DropDeviceStatus.Waiting:
                        convertText = ResourcesHelper.Resources("WaitReceiving/Text");
                        break;
                    case EnumDefinition.DropDeviceStatus.SendSuccess:
                        convertText = ResourcesHelper.Resources("SendSuccess/Text");
                        break;
                    case EnumDefinition.DropDeviceStatus.ReceivedSuccess:
                        convertText = ResourcesHelper.Resources("ReceivedSuccess/Text");
                        break;
                    case EnumDefinition.DropDeviceStatus.SendCanceled:
                        convertText = ResourcesHelper.Resources("SendCanceled/Text");
                        break;
                    case EnumDefinition.DropDeviceStatus.ReceiveCanceled:
                        // ReceiveCanceled reuses the resource key ConnectDeviceAleradyCancel
                        // rather than a key named after the status; the key spelling must match
                        // the resource file exactly.
                        convertText = ResourcesHelper.Resources("ConnectDeviceAleradyCancel/Text");
                        break;
                    case EnumDefinition.DropDeviceStatus.SendFailed:
                        convertText = ResourcesHelper.Resources("SendFailed/Text");
                        break;
                    case EnumDefinition.DropDeviceStatus.ReceivedFailed:
                        convertText = ResourcesHelper.Resources("ReceivedFailed/Text");
                        break;
                    // DeviceBussy is shown with the DeviceReject text, so a busy device and a
                    // rejecting device read alike apart from the separate Rejected case below.
                    case EnumDefinition.DropDeviceStatus.DeviceBussy:
                        convertText = ResourcesHelper.Resources("DeviceReject/Text");
                        break;
                    case EnumDefinition.DropDeviceStatus.Rejected:
                        convertText = ResourcesHelper.Resources("Reject/Text");
                        break;
                    default:
                        break;
                }
            }
            return convertText;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            // Binding must be OneWay; a TwoWay binding would hit this throw on the first
            // write-back.
            throw new NotImplementedException();
        }
    }
}
