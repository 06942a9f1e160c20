/*
 * Binding converter that produces a Visibility. With no parameter it inverts a nullable bool, so
 * true gives Collapsed and false or null gives Visible. With a string parameter it shows the
 * element only when the value's text equals that parameter.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;

namespace ContinuityAppControlCenter.Converters.MiDropConverter;

internal class VisibilityNegationConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        // A parameter that is neither null nor a string leaves this false, which gives Collapsed.
        bool isVisible = false;

        if (parameter == null)
        {
            // 如果没有提供参数，直接处理value是bool的情况
            isVisible = !((bool?)value ?? false);
        }
        else if (parameter is string targetValue)
        {
            // 如果提供了参数，比较value是否等于参数
            isVisible = value?.ToString() == targetValue;
        }

        // 根据isVisible来决定Visibility的值
        return isVisible ? Visibility.Visible : Visibility.Collapsed;
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        // 反向转换：将Visibility的值转获为bool
        if (value is Visibility visibility)
        {
            return visibility == Visibility.Visible;
        }
        return false;
    }
}
