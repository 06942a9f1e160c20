/*
 * Binds this page's XAML to the view model returned by OTAViewModel.GetInstance.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using ContinuityApp.ViewModels;

namespace ContinuityApp.Pages;

public sealed partial class OTAPage : Page
{
    private readonly OTAViewModel _vm;

    public OTAPage()
    {
        InitializeComponent();
        _vm = OTAViewModel.GetInstance();
        // Bindings in the page resolve against this object.
        DataContext = _vm;
    }
}
