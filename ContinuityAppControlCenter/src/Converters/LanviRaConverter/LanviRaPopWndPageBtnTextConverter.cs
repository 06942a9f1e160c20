/*
 * Supplies the labels for the two buttons of a notification popup from its NotifyContentType. The
 * parameter "Left" or "Right" picks the button. Each NFC variant shares its labels with the
 * matching non-NFC type. A finished receive shows Close and View, a send request shows Ignore and
 * Receive, and an active receive shows CancelReceiving and Stealth. Other types or parameters
 * produce an empty string.
 */
using ContinuityAppControlCenter.Helper;
using Microsoft.UI.Xaml.Data;
using System;

namespace ContinuityAppControlCenter.Converters.LanviRaConverter
{
    internal class LanviRaPopWndPageBtnTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            // Returned unchanged for unparsable values, for types not listed below, and for any
            // parameter other than "Left" or "Right", so the button shows no text.
            string resText = string.Empty;
            var paramLocation = parameter as string;
            // value must be non-null because ToString() is called on it; a boxed enum or its
            // member name both parse.
            if (Enum.TryParse(value.ToString(), out  EnumDefinition.NotifyContentType presentation))
            {
                // The parameter comparison is exact and case-sensitive; "left" gets no text.
                if (paramLocation == "Left")
                {
                    if (presentation == EnumDefinition.NotifyContentType.RECEIVE_FILE_R || presentation == EnumDefinition.NotifyContentType.NFC_RECEIVE_FILE_R)
                    {
                        resText = ResourcesHelper.Resources("Close/Text");
                    }
                    else if (presentation == EnumDefinition.NotifyContentType.SEND_REQUIRE_R)
                    {
                        resText = ResourcesHelper.Resources("Ignore/Text");
                    }
                    else if (presentation == EnumDefinition.NotifyContentType.RECEIVING_R || presentation == EnumDefinition.NotifyContentType.NFC_RECEIVING_R)
                    {
                        resText = ResourcesHelper.Resources("CancelReceiving/Text");
                    }
                }
                else if (paramLocation == "Right")
                {
                    // The Right branch must list the same types as the Left branch, or a popup
                    // would show one labelled button beside a blank one.
                    if (presentation == EnumDefinition.NotifyContentType.RECEIVE_FILE_R || presentation ==EnumDefinition.NotifyContentType.NFC_RECEIVE_FILE_R)
                    {
                        resText = ResourcesHelper.Resources("View/Text");
                    }
                    else if (presentation == EnumDefinition.NotifyContentType.SEND_REQUIRE_R)
                    {
                        resText = ResourcesHelper.Resources("Receive/Text");
                    }
                    else if (presentation == EnumDefinition.NotifyContentType.RECEIVING_R || presentation == EnumDefinition.NotifyContentType.NFC_RECEIVING_R)
                    {
                        resText = ResourcesHelper.Resources("Stealth/Text");
                    }
                }
            }
            // Always a string, never null, because resText starts as string.Empty.
            return resText;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotImplementedException();
        }
    }
}
