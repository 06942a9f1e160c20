#pragma warning disable 1591

namespace ContinuityAppControlCenter.Views
{
    /// <summary>
    /// MainViewPage.
    /// </summary>
    public sealed partial class MainViewPage : global::Microsoft.UI.Xaml.Controls.Page
    {
        private readonly global::ContinuityAppControlCenter.ViewModels.MainViewModel _viewModel;

        /// <summary>
        /// MainViewPage Constructor
        /// </summary>
        public MainViewPage()
        {
            this.InitializeComponent();
            _viewModel = new global::ContinuityAppControlCenter.ViewModels.MainViewModel();
            this.DataContext = _viewModel;
        }
    }
}

#pragma warning restore 1591
