/*
 * Templated WinUI control carrying one bindable DeviceName string. Its visuals come entirely from
 * the default style keyed to its own type.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Markup;

namespace ContinuityAppControlCenter.Controls
{
    public class DevicePhoneControl : Microsoft.UI.Xaml.Controls.Control
    {
        public string DeviceName
        {
            get { return (string)GetValue(DeviceNameProperty); }       
            set { SetValue(DeviceNameProperty, value); }
        }

        /// <summary>
        /// The empty-string default means a binding that never sets DeviceName still yields a
        /// non-null string.
        /// </summary>
        public static readonly Microsoft.UI.Xaml.DependencyProperty DeviceNameProperty = Microsoft.UI.Xaml.DependencyProperty.Register("DeviceName", typeof(string), typeof(DevicePhoneControl), new PropertyMetadata(string.Empty));

        public DevicePhoneControl()
        {
            // Without this key the control would not pick up its own default style and would
            // render no template.
            DefaultStyleKey = typeof(DevicePhoneControl);
        }
    }
}
