using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace ContinuityAppControlCenter.Controls
{
    /// <summary>
    /// 设备UI控件
    /// </summary>
    public class DevicePadControl : Control
    {
        public string DeviceName
        {
            get { return (string)GetValue(DeviceNameProperty); }
            set { SetValue(DeviceNameProperty, value); }
        }

        /// <summary>
        /// Default is an empty string, so DeviceName is non-null unless set to null.
        /// </summary>
        public readonly static DependencyProperty DeviceNameProperty =
            DependencyProperty.Register(nameof(DeviceName),
                                        typeof(string),
                                        typeof(DevicePadControl),
                                        new PropertyMetadata(string.Empty));

        public DevicePadControl()
        {
            // Uses the default style keyed on this type; without that template nothing is drawn.
            this.DefaultStyleKey = typeof(DevicePadControl);
        }
    }
}
