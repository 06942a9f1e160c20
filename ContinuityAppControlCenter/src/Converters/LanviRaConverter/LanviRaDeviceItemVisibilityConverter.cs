/*
 * Decides whether one part of a device item is visible, from the item's DropDeviceStatus and a
 * string parameter naming that part. "FinishBtn" and "CancelBtn" are answered directly from the
 * status. Any other parameter is treated as a background variant: IsBlueBackground classifies the
 * status, and the element shows only when that class agrees with whether the parameter is "Blue".
 * The two private predicates are the only places that list which statuses count for each rule.
 */
using ContinuityAppControlCenter.Helper;
using Windows.UI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using System;

namespace ContinuityAppControlCenter.Converters.LanviRaConverter
{
    internal class LanviRaDeviceItemVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// True for twelve listed statuses; any other DropDeviceStatus member, such as Connected,
        /// is treated as the white-background state.
        /// </summary>
        private bool IsBlueBackground(EnumDefinition.DropDeviceStatus type)
        {
            if (type == EnumDefinition.DropDeviceStatus.Prepare ||
                type == EnumDefinition.DropDeviceStatus.Waiting ||
                type == EnumDefinition.DropDeviceStatus.SendCanceled ||
                type == EnumDefinition.DropDeviceStatus.SendFailed ||
                type == EnumDefinition.DropDeviceStatus.ReceiveCanceled ||
                type == EnumDefinition.DropDeviceStatus.ReceivedFailed ||
                type == EnumDefinition.DropDeviceStatus.SendSuccess ||
                type == EnumDefinition.DropDeviceStatus.ReceivedSuccess ||
                type == EnumDefinition.DropDeviceStatus.DeviceBussy ||
                type == EnumDefinition.DropDeviceStatus.Rejected ||
                type == EnumDefinition.DropDeviceStatus.NFCReceived ||
                type == EnumDefinition.DropDeviceStatus.NFCReceiveFailed)
            {
                return true;
            }
            else 
            {
                return false;
            }
        }

        /// <summary>
        /// Cancel is offered while the transfer is pending (Prepare, Waiting) and after a failure,
        /// but not after success, cancellation or rejection.
        /// </summary>
        private bool IsCancelBtn(EnumDefinition.DropDeviceStatus type)
        {
            if (type == EnumDefinition.DropDeviceStatus.Prepare ||
                type == EnumDefinition.DropDeviceStatus.Waiting || 
                type == EnumDefinition.DropDeviceStatus.SendFailed ||
                type == EnumDefinition.DropDeviceStatus.ReceivedFailed
                )
            {
                return true;
            }
            else 
            {
                return false;
            }
        }

        /// <summary>
        /// value -> device Status  .
        /// parameter -> bg color && visible or invisible element string  .
        /// </summary>
        /// <param name="value"> device Status   </param>
        /// <param name="targetType"> None  </param>
        /// <param name="parameter"> color && text </param>
        /// <param name="language"> None  </param>
        /// <returns>  Visibility </returns>
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            var paramEnum = parameter as string;
            // Both flags start false, so an unparsable value reaches the XOR as false ^ false and
            // returns Visible.
            Boolean hasBlueBackground = false, isBlueBackgroundState = false;

            if (Enum.TryParse(value.ToString(), out EnumDefinition.DropDeviceStatus status))
            {
                if (paramEnum == "FinishBtn")
                {
                    // Only SendSuccess shows the finish button; ReceivedSuccess does not.
                    if (status == EnumDefinition.DropDeviceStatus.SendSuccess)
                    {
                        return Visibility.Visible;
                    }
                    else
                    {
                        return Visibility.Collapsed;
                    }
                }

                else if (paramEnum == "CancelBtn")
                {
                    if (IsCancelBtn(status))
                    {
                        return Visibility.Visible;
                    }
                    else
                    {
                        return Visibility.Collapsed;
                    }
                }
                else 
                {
                    // A parameter other than "Blue" or "White", including null, leaves
                    // hasBlueBackground false and so behaves exactly like "White".
                    isBlueBackgroundState = IsBlueBackground(status);
                    if (paramEnum == "Blue")
                    {
                        hasBlueBackground = true;
                    }
                    else if (paramEnum == "White")
                    {
                        hasBlueBackground = false;
                    }
                }
            }
            
            // XOR shows the element only when the state's class matches the requested variant:
            // status Waiting is blue, so parameter "Blue" gives true ^ true = false and Visible,
            // while "White" gives true ^ false = true and Collapsed.
            if (isBlueBackgroundState ^ hasBlueBackground)
            {
                return Visibility.Collapsed;
            }
            else
            {
                return Visibility.Visible;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotImplementedException();
        }
    }
}
