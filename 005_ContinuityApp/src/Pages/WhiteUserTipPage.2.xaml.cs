using ContinuityApp.Models;
using ContinuityApp.Processors.AppProcessors;
using ContinuityApp.Services.Instances;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media.Imaging;
using Windows.Foundation;

namespace ContinuityApp.Pages;

[WinRT.GeneratedBindableCustomProperty]
public sealed partial class WhiteUserTipPage : Page
{

    public WhiteUserTipPage()
    {
        this.InitializeComponent();

        // SetColor needs the named borders that InitializeComponent creates, so it must follow
        // that call. Each of the four borders is set once, all with false.
        MainProcessor.SetColor(LightControlColorBorder, false);
        MainProcessor.SetColor(ControlColorBorder, false);
        MainProcessor.SetColor(LightWarnColorBorder, false);
        MainProcessor.SetColor(WarnColorBorder, false);

    }
}
