/*
 * One navigation entry. Only Navigated raises change notification, through SetProperty; Display
 * and NavigationCommand are plain properties.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System.Windows.Input;
namespace ContinuityApp.ViewModels
{
    public class AppNavigationModel:ObservableObject
    {
        private bool _navigated;
        public string Display { get; set; }
        public ICommand NavigationCommand { get; set; }
        public bool Navigated
        {
            get => _navigated;
            set => SetProperty(ref _navigated, value);
        }        
    }
}
