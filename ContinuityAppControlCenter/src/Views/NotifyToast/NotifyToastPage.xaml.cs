/*
 * Hosts the notification toast page, binds it to the injected view model, and picks item templates
 * through a selector from the page's resources.
 */
using ContinuityAppControlCenter.ViewModels.NotifyToast;

using Microsoft.UI.Xaml.Controls;

namespace ContinuityAppControlCenter.Views.NotifyToast;

public sealed partial class NotifyToastPage : Page {
    private readonly NewNotifyToastViewModel _viewModel;
    public NotifyToastPage(NewNotifyToastViewModel notifyToastViewModel) {
        InitializeComponent();
        _viewModel = notifyToastViewModel;
        DataContext = _viewModel;

        // This must run after InitializeComponent, which loads Resources; the "as" cast leaves the
        // selector null if the entry is not a DataTemplateSelector.
        NotifyPageContentControl.ContentTemplateSelector =
            Resources["ToastItemSelector"] as DataTemplateSelector;
    }
}
