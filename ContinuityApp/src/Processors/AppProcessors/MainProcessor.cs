using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Windows.UI;

namespace ContinuityApp.Processors.AppProcessors
{
    /// <summary>
    /// Colours the sample borders of the warning pages: a border named ...WarnColorBorder takes the warning colour,
    /// the others the control (accent) colour; a Light... border takes the pale tint of its colour.
    /// </summary>
    public static class MainProcessor
    {
        public static void SetColor(Border border, bool isDarkTheme)
        {
            Color color = border.Name.Contains("Warn")
                ? Color.FromArgb(255, 255, 103, 0)
                : Color.FromArgb(255, 52, 130, 255);
            if (border.Name.StartsWith("Light"))
            {
                color.A = isDarkTheme ? (byte)64 : (byte)32;
            }
            border.Background = new SolidColorBrush(color);
        }
    }
}
