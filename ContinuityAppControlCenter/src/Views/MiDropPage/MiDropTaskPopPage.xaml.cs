/*
 * Backs a MiDrop popup dialog page. The page binds to a MiDropTaskPopPageViewModel, which the
 * constructor creates and OnNavigatedTo replaces with one passed in through navigation. The right
 * button then runs the business action that matches the view model's DialogType, through the
 * MiDropBusinessCLRWrapper singleton.
 */
using ContinuityAppControlCenter.Helper;
using static ContinuityAppControlCenter.Helper.EnumDefinition;
using ContinuityAppControlCenter.Services.UI.MainView.Interfaces;
using ContinuityAppControlCenter.ViewModels.MiDropViewModel;
using SolleRa;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;
using System;

namespace ContinuityAppControlCenter.Views.MiDropPage
{
    public sealed partial class MiDropTaskPopPage : Page
    {
        private MiDropTaskPopPageViewModel _taskPopPageVM;
        /// <summary>
        /// Lazily creates a view model on first read whenever the backing field is null.
        /// </summary>
        public MiDropTaskPopPageViewModel TaskPopPageVM
        {
            get
            {
                if (_taskPopPageVM == null)
                    _taskPopPageVM = new MiDropTaskPopPageViewModel();
                return _taskPopPageVM;
            }
            set => _taskPopPageVM = value;
        }

        private IMiDropUIService miDropUIService = IocHelper.Services.GetService<IMiDropUIService>();
        public MiDropTaskPopPage()
        {
            this.InitializeComponent();

            if(_taskPopPageVM==null)
                _taskPopPageVM = new MiDropTaskPopPageViewModel();

            // Gives the XAML bindings a view model before any navigation happens.
            DataContext = _taskPopPageVM;
        }
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);

            // A view model wrapped in NavigationRootPageArgs is checked first. Otherwise the
            // parameter itself is taken as the view model.
            if (e.Parameter is NavigationRootPageArgs param && param.NavigationRootViewModel is MiDropTaskPopPageViewModel vm)
            {
                _taskPopPageVM = vm;
            }
            else if (e.Parameter != null)
            {
                _taskPopPageVM = e.Parameter as MiDropTaskPopPageViewModel;
            }

            // DataContext is set again so the bindings follow the view model chosen above rather
            // than the one from the constructor.
            DataContext = _taskPopPageVM;
        }
        private void RightButton_Click(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            Button senderButton = (Button)sender;
            senderButton.ReleasePointerCaptures();
            uint _tempId = Convert.ToUInt32(((Button)sender).DataContext);
            // MiracastSet opens the Miracast explorer, and StopFileTransfer cancels every task on
            // every device. Any other dialog type does nothing on this button.
            switch(_taskPopPageVM.DialogType)
            {
                case MiDropPopDialogType.MiracastSet:
                    {
                        MiDropBusinessCLRWrapper.GetInstance().HandleOpenMiracastExplorer(); 
                    }
                    break;
                case MiDropPopDialogType.StopFileTransfer:
                    {
                        MiDropBusinessCLRWrapper.GetInstance().HandleCancelAllTaskOfAllDevice(); 
                    }
                    break;
                default:
                    break;
            }
        }

        private void LeftButton_Click(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
        {

        }
    }
}
