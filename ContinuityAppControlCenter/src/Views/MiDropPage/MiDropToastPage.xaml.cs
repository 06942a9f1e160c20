using ContinuityAppControlCenter.Helper;
using ContinuityAppControlCenter.Services.UI.MainView.Interfaces;
using ContinuityAppControlCenter.ViewModels.MiDropViewModel;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace ContinuityAppControlCenter.Views.MiDropPage
{
    /// <summary>
    /// 投送面板页：待发送文件的预览，我的设备与其他设备列表，搜索中与WLAN未开启的状态
    /// </summary>
    public sealed partial class MiDropToastPage : Page
    {
        private IMiDropUIService _miDropUIService = IocHelper.Services.GetService<IMiDropUIService>();

        /// <summary>
        /// The service's view model, which MiDropToastWindow fills with the file name, the file list
        /// and the from-menu flag before it navigates here. The XAML's x:Bind paths read it, and the
        /// device tiles bind to it as the page's DataContext.
        /// </summary>
        private MiDropToastPageViewModel ViewModel { get; }

        public MiDropToastPage()
        {
            ViewModel = _miDropUIService.DropToastPageVM;
            InitializeComponent();
            DataContext = ViewModel;
        }

        /// <summary>
        /// Leaves the cancel question without cancelling: the transfers go on.
        /// </summary>
        private void KeepSendingButton_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.IsOverlayVisible = false;
        }
    }
}
