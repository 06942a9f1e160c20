/*
 * Groups NotifyContentType values into three tip states and shows the element whose parameter
 * names the current group. Received files map to "RecvSucess", a send request to "RecvBefore", and
 * an active receive to "Recving", with each NFC variant joined to its regular type. Unlisted types
 * map to an empty string, so tips with named parameters stay collapsed.
 */
using ContinuityAppControlCenter.Helper;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using System;

namespace ContinuityAppControlCenter.Converters.LanviRaConverter
{
    internal class LanviRaRecvPopTipVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// The returned strings are matched literally against XAML parameters, so their spelling,
        /// including "RecvSucess", must stay in step with the markup.
        /// </summary>
        private string EnumToVisibilityString(EnumDefinition.NotifyContentType type)
        {
            string visibility = string.Empty;

            switch (type)
            {
                case EnumDefinition.NotifyContentType.RECEIVE_FILE_R:
                case EnumDefinition.NotifyContentType.NFC_RECEIVE_FILE_R:
                    visibility = "RecvSucess";
                    break;
                case EnumDefinition.NotifyContentType.SEND_REQUIRE_R:
                    visibility = "RecvBefore";
                    break;
                case EnumDefinition.NotifyContentType.RECEIVING_R:
                case EnumDefinition.NotifyContentType.NFC_RECEIVING_R:
                    visibility = "Recving";
                    break;
            }

            return visibility;
        }
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            string visibility = string.Empty;

            var paramEnum = parameter as string;

            // value must be non-null because ToString() is called on it.
            if (Enum.TryParse(value.ToString(), out EnumDefinition.NotifyContentType presentation))
            {
                visibility = EnumToVisibilityString(presentation);

                // Example: NFC_RECEIVING_R maps to "Recving", so only the element whose parameter
                // is "Recving" becomes Visible.
                if (paramEnum == visibility)
                {
                    return Visibility.Visible;
                }
            }
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotImplementedException();
        }
    }
}
