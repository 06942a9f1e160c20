using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using System;

// To learn more about WinUI, the WinUI project structure,
// and more about our project templates, see: http://aka.ms/winui-project-info.

namespace ContinuityApp.Pages
{
    public sealed partial class WebOnlineServicePage : Page
    {
        public WebOnlineServicePage()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Throws if url is null or not an absolute URI, since new Uri rejects both.
        /// </summary>
        public void SetSource(string url)
        {
            this.MyOnlineService.Source = new Uri(url);
        }

        public void Close()
        {
            this.MyOnlineService.Close();
        }
    }
}
