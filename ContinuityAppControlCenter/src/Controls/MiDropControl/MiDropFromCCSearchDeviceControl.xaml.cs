/*
 * Code-behind for a device-search control. Once its XAML is loaded, it fills the help hyperlink's
 * text from resources, sets where the link navigates, and picks the search animation to match the
 * app theme.
 */
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml;
using SolleRa.CommonSpace;

namespace ContinuityAppControlCenter.Controls.MiDropControl
{
    /// <summary>
    /// 搜索设备未打开空投搜索设备控件
    /// </summary>
    public sealed partial class MiDropFromCCSearchDeviceControl : UserControl
    {
        public MiDropFromCCSearchDeviceControl()
        {
            // InitializeComponent must run first because it creates CannotFindDeviceHyper and
            // LottiePlayer, which the next lines set.
            this.InitializeComponent();
            CannotFindDeviceHyper.Content = global::ContinuityAppControlCenter.Helper.ResourcesHelper.Resources("MiDropCanNotFind/Text");
            CannotFindDeviceHyper.NavigateUri = new Uri("https://support.example/pc-manager-help");
            // The searching-devices rings, drawn for the app's theme.
            LottiePlayer.Source = Application.Current.RequestedTheme == ApplicationTheme.Dark
                ? new AnimatedVisuals.SearchDevice_Dark()
                : new AnimatedVisuals.SearchDevice_Light();
        }
    }
}
