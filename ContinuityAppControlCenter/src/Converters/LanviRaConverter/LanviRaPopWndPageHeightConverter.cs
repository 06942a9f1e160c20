/*
 * Picks a popup height from its NotifyContentType. It returns 140 for SEND_REQUIRE_R and
 * RECEIVE_FILE_R, and 161 for RECEIVING_R. Every other type, including the NFC variants, keeps the
 * default of 80.
 */
using ContinuityAppControlCenter.Helper;
using Microsoft.UI.Xaml.Data;
using System;

namespace ContinuityAppControlCenter.Converters.LanviRaConverter
{
    internal class LanviRaPopWndPageHeightConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            // Also the result when value.ToString() does not parse as a NotifyContentType.
            double height = 80;

            if (Enum.TryParse(value.ToString(), out  EnumDefinition.NotifyContentType presentation))
            {
                if (presentation == EnumDefinition.NotifyContentType.SEND_REQUIRE_R || presentation == EnumDefinition.NotifyContentType.RECEIVE_FILE_R)
                {
                    height =  140;
                }
                else if (presentation == EnumDefinition.NotifyContentType.RECEIVING_R)
                {
                    height =  161;
                }
            }

            return height;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotImplementedException();
        }
    }
}
