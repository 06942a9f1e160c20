/*
 * Binding converter that turns a Visibility into a left margin. Visible gives 184, and anything
 * else, including null or a non-Visibility value, gives 210.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;

namespace ContinuityAppControlCenter.Converters.MiDropConverter
{
    public class MiDropWindowDoubtBtnMarginConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            if (value is Visibility visibility)
            {
                if (visibility == Visibility.Visible)
                {
                    //平板
                    return new Thickness(184, 0, 0, 0);
                }
            }
            //pc
            return new Thickness(210, 0, 0, 0);
        }

        /// <summary>
        /// Only one-way binding is supported, since a two-way binding would throw here.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotSupportedException();
        }
    }

}
