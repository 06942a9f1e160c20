using ContinuityAppControlCenter.ViewModels;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;

namespace ContinuityAppControlCenter.Views.SubViews;

/// <summary>
/// An empty page that can be used on its own or navigated to within a Frame.
/// </summary>
public sealed partial class BlankPage : Page
{
    /// <summary>
    /// Empty placeholder sub-page; leaving it skips the default slide transition.
    /// </summary>
    public BlankPage()
    {
        InitializeComponent();
    }
}
