/*
 * Builds the app-run warning page: after loading its markup, the constructor passes four named
 * borders to MainProcessor.SetColor, each with the flag false.
 */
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
public sealed partial class AppRunWarnPage : Page
{

    public AppRunWarnPage()
    {
        this.InitializeComponent();
        // These calls must follow InitializeComponent, which creates the named borders; before it,
        // these fields would still be null.
        MainProcessor.SetColor(LightControlColorBorder, false); 
        MainProcessor.SetColor(ControlColorBorder, false); 
        MainProcessor.SetColor(LightWarnColorBorder, false); 
        MainProcessor.SetColor(WarnColorBorder, false); 
    }

}
