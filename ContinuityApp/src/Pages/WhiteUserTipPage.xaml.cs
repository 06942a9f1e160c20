using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using System;
using Windows.System;

// To learn more about WinUI, the WinUI project structure,
// and more about our project templates, see: http://aka.ms/winui-project-info.

namespace ContinuityApp.Pages
{
    public sealed partial class WhiteUserTipPage : Page
    {
        public WhiteUserTipPage()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// LaunchUriAsync is not awaited, so the catch sees only synchronous failures. The app
        /// exits whether or not the browser opened.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Launcher.LaunchUriAsync(new Uri("https://community.example/page/info/detail?postId=50325712&ref=banner"));
            }
            catch (Exception)
            { }

            App.Current.ExitApp();
        }
    }
}
