using ContinuityAppControlCenter.Helper;
using ContinuityAppControlCenter.ViewModels.NotifyToast;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using static ContinuityAppControlCenter.Helper.EnumDefinition;

namespace ContinuityAppControlCenter.Selectors
{
    public class ToastTemplateSelector : DataTemplateSelector
    {
        public DataTemplate CommonNotifyToast { get; set; }    //消息通知
        public DataTemplate LongContentToast { get; set; }//长内容
        public DataTemplate DriveDetectionToast { get; set; }//驱动检测


        /// <summary>
        /// Chooses the toast layout from the container's DataContext, not from the item that is
        /// passed in.
        /// </summary>
        protected override DataTemplate SelectTemplateCore(object item, DependencyObject container)
        {
            var itemsControl = container as FrameworkElement;
            if (itemsControl != null && itemsControl.DataContext != null)
            {
                if (itemsControl.DataContext is NewNotifyToastViewModel newNotifyToastViewModel)
                {
                    if (newNotifyToastViewModel != null)
                    {
                        // 根据具体逻辑判断模板类型
                        return newNotifyToastViewModel.ToastModel.NotifyType switch
                        {
                            NotifyToastType.CommonNotifyType => CommonNotifyToast,
                            NotifyToastType.LongContentType => LongContentToast,
                            NotifyToastType.DriveDetectionType => DriveDetectionToast,
                            _ => default
                        };
                    }
                }
            }

            // Returns null when the DataContext is missing or is not a NewNotifyToastViewModel, so
            // no template is applied.
            return null;
        }


    }
}
