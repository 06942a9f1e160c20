/*
 * Picks a background brush from a bool drag state and a string parameter naming the target
 * element, "Rectangle" or "Grid". Each call builds a new SolidColorBrush.
 */
using ContinuityAppControlCenter.Helper;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Media;
using System;
using Windows.UI;

namespace ContinuityAppControlCenter.Converters.MiDropConverter
{
    internal class DraggingToBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            string parameterString = parameter as string;
            // A null value counts as true here, unlike the bool converters, which treat null as
            // false.
            if (parameterString == "Rectangle")
            {
                //这里是 小图标背景 color
                if ((bool)(value ?? true))
                {
                    return new SolidColorBrush(Color.FromArgb(255, 52, 130, 255));
                }
                else
                {
                    return new SolidColorBrush(Color.FromArgb(255, 153, 153, 153));
                }
            }
            else if (parameterString == "Grid")
            {
                // True picks a blue fill with alpha 12 of 255, which is nearly transparent. False
                // picks an opaque light gray.
                if ((bool)(value ?? true))
                {
                    //这里是 蓝色背景 color
                    return new SolidColorBrush(Color.FromArgb(12, 52, 130, 255));
                }
                else
                {
                    return new SolidColorBrush(Color.FromArgb(255, 248, 249, 252));
                }
            }
            else
            {
                // Any other or missing parameter gets a fixed light color with alpha 248.
                return new SolidColorBrush(Color.FromArgb(248, 249, 252, 255));
            }
        }

        /// <summary>
        /// Ignores its input and returns the same fallback brush as an unknown parameter.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            return new SolidColorBrush(Color.FromArgb(248, 249, 252, 255));
        }
    }
}
