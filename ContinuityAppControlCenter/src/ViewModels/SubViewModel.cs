using CommunityToolkit.Mvvm.ComponentModel;
using System.Windows.Input;

namespace ContinuityAppControlCenter.ViewModels
{
    /// <summary>
    /// Header of SubViewPage: back button, title and help button. It is handed to each sub-page in
    /// NavigationRootPageArgs, so the page sets its own title and help command.
    /// </summary>
    public class SubViewModel : ObservableObject
    {
        private bool _showBackButton;
        public bool ShowBackButton { get { return _showBackButton; } set { SetProperty(ref _showBackButton, value); } }

        private string _subViewTitle;
        public string SubViewTitle { get { return _subViewTitle; } set { SetProperty(ref _subViewTitle, value); } }

        /// <summary>
        /// Null hides the help button.
        /// </summary>
        private ICommand _helpButtonCommand;
        public ICommand HelpButtonCommand { get { return _helpButtonCommand; } set { SetProperty(ref _helpButtonCommand, value); } }
    }
}
