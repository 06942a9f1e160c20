/*
 * Maps a LanviRaReceiveProgressStatus to a Visibility so that two icon elements swap as a receive
 * moves between states. The converter parameter names which element is asking: IDLE and
 * TRANSFERING show "BigIcon" and hide "SmallIcon", while CANCEL, COMPLETE and READY do the
 * reverse. Conversion is one-way.
 */
using ContinuityAppControlCenter.Models;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using System;

namespace ContinuityAppControlCenter.Converters.LanviRaConverter
{
    public class LanviRaDeviceElementVisibilityByCurrStatusConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            if(value is LanviRaReceiveProgressStatus status)
            {
                switch (status)
                {
                    case LanviRaReceiveProgressStatus.IDLE:
                    case LanviRaReceiveProgressStatus.TRANSFERING:
                        {
                            // The comparison is exact and case-sensitive, so "bigicon" falls
                            // through to the default below.
                            if (parameter is string str)
                            {
                                if (str.Equals("BigIcon"))
                                {
                                    return Visibility.Visible;
                                }
                                else if (str.Equals("SmallIcon"))
                                {
                                    return Visibility.Collapsed;
                                }
                            }

                            // A null, non-string or unrecognized parameter gets the big-icon
                            // answer; for example, TRANSFERING with no parameter gives Visible.
                            return Visibility.Visible;
                        }
                    case LanviRaReceiveProgressStatus.CANCEL:
                    case LanviRaReceiveProgressStatus.COMPLETE:
                    case LanviRaReceiveProgressStatus.READY:
                        {
                            if (parameter is string str)
                            {
                                if (str.Equals("BigIcon"))
                                {
                                    return Visibility.Collapsed;
                                }
                                else if (str.Equals("SmallIcon"))
                                {
                                    return Visibility.Visible;
                                }
                            }

                            return Visibility.Collapsed;
                        }
                }
            }
            // Reached for null, non-status values, or a status not listed above.
            return Visibility.Collapsed; 
        }

        /// <summary>
        /// Throws, so bindings using this converter must be one-way.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotSupportedException();
        }
    }
}
