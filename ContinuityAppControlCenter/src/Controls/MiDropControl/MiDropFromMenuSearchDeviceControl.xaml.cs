/*
 * Code-behind for the menu-launched device-search control. Its constructor builds the XAML, then
 * sets the help link's localized text and target and chooses the dark or light search animation.
 */
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml;
using SolleRa.CommonSpace;

namespace ContinuityAppControlCenter.Controls.MiDropControl
{
    /// <summary>
    /// 搜索设备未打开-以后从菜单打开空投搜索设备控件
    /// </summary>
    public sealed partial class MiDropFromMenuSearchDeviceControl : UserControl
    {
        public MiDropFromMenuSearchDeviceControl()
        {
            // This runs first because it creates the named elements set below. The theme is read
            // only once here, so a later theme change does not swap the animation.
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
