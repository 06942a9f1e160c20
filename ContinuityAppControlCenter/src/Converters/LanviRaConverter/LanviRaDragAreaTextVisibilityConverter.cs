/*
 * Shows one of several drag-area texts depending on how many items are bound. The parameter
 * chooses the count an element stands for: "one" is 1, "two" is 2, and anything else, null
 * included, is 0. The element is Visible only when the bound count equals that number.
 */
using ContinuityAppControlCenter.Helper;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using System;

namespace ContinuityAppControlCenter.Converters.LanviRaConverter
{
    internal class LanviRaDragAreaTextVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// 0 -empty  1-oneDevice 2-twoDevice .
        /// </summary>
        /// <param name="value"> count </param>
        /// <param name="targetType"> None </param>
        /// <param name="parameter"> count </param>
        /// <param name="language"> None </param>
        /// <returns> Visibility </returns>
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            var paramEnum = parameter as string;
            double curCount = 0;//0  1  2
            if (paramEnum == "one") 
            {
                curCount = 1;
            }
            else if (paramEnum == "two")
            {
                curCount = 2;
            }

            // value must be a boxed double; unboxing a boxed int here throws InvalidCastException.
            // The comparison is exact, so a count of 1.0 matches "one" but 1.5 matches nothing.
            if ((double)value == curCount)
            {
                return Visibility.Visible;
            }
            else
            {
                return Visibility.Collapsed;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotImplementedException();
        }
    }
}
