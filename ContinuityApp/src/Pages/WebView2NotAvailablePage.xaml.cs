using ContinuityAppSharedLib;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

// To learn more about WinUI, the WinUI project structure,
// and more about our project templates, see: http://aka.ms/winui-project-info.

namespace ContinuityApp.Pages
{
    public sealed partial class WebView2NotAvailablePage : Page
    {
        public WebView2NotAvailablePage()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Clears the flag that keeps the runtime dialog from showing twice, then exits.
        /// </summary>
        private void Exit_Click(object sender, RoutedEventArgs e)
        {
            LogHelper.Debug(LogConsts.AppTag, $"Exit app by webview2 not available!");
            GlobalHelper.IsShowWebView2NotAvailableDialog = false;
            App.Current.ExitApp();
        }
    }
}
