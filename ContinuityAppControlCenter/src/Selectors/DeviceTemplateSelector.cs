/*
 * Picks the item template for a device list entry. A DeviceModel gets the phone template for Phone
 * or More and the pad template for Pad, a null item also gets the phone template, and any other
 * type or device kind gets null.
 */
using ContinuityAppControlCenter.Models.DeviceModels;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace ContinuityAppControlCenter.Selectors
{
    public class DeviceTemplateSelector : DataTemplateSelector
    {
        public DataTemplate DevicePhoneDataTemplate { get; set; }
        public DataTemplate DevicePadDataTemplate { get; set; }
  
        protected override DataTemplate SelectTemplateCore(object item, DependencyObject container)
        {
            if (item == null)
            {
                return DevicePhoneDataTemplate;
            }

            if (item is DeviceModel model)
            {
                // 根据具体逻辑判断模板类型
                return model.CurDeviceType switch
                {

                    DeviceType.More => DevicePhoneDataTemplate,
                    DeviceType.Phone => DevicePhoneDataTemplate,
                    DeviceType.Pad => DevicePadDataTemplate,
                    _ => default
                };
            }
            return default;
        }
    }
}
