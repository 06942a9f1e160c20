using System;
using ContinuityApp.Enums;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;

namespace ContinuityApp.Converters
{
    /// <summary>
    /// The "o2v" converter of OTAPage: the parameter names the element, and the state decides whether it shows. The
    /// update content and its button show for both updates, the cancel button only when the update may be skipped;
    /// the prompt content and its two buttons only for the prompt.
    /// </summary>
    public class OTAStateToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            var state = value is OTAState otaState ? otaState : OTAState.kPrompt;
            bool visible = parameter?.ToString() switch
            {
                "UpdateContentGrid" or "OTANewVersionTitleTextBlock" or "OTAUpdateButton" => state != OTAState.kPrompt,
                "OTACancelUpdateButton" => state == OTAState.kUpdate,
                "PromptContentGrid" or "OTAPromptTitleTextBlock" or "OTAPromptConfirmButton" or "OTAPromptCancelButton" => state == OTAState.kPrompt,
                _ => false,
            };
            return visible ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotImplementedException();
        }
    }
}
