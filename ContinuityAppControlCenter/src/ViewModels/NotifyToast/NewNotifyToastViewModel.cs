using CommunityToolkit.Mvvm.ComponentModel;
using ContinuityAppControlCenter.Models.ToastModels;

namespace ContinuityAppControlCenter.ViewModels.NotifyToast
{
    /// <summary>
    /// View model of one NotifyToastPage: it carries the toast's model, which the page shows and
    /// whose NotifyType picks the toast template.
    /// </summary>
    public class NewNotifyToastViewModel : ObservableObject
    {
        private IToastModel _toastModel;
        public IToastModel ToastModel { get { return _toastModel; } set { SetProperty(ref _toastModel, value); } }

        public NewNotifyToastViewModel(IToastModel toastModel)
        {
            ToastModel = toastModel;
        }
    }
}
