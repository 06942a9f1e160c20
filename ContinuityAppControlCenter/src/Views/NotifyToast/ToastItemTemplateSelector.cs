using ContinuityAppControlCenter.Helper;
using ContinuityAppControlCenter.Models.ToastModels;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using static ContinuityAppControlCenter.Helper.EnumDefinition;

namespace ContinuityAppControlCenter.Views.NotifyToast
{
    public class ToastItemTemplateSelector : DataTemplateSelector
    {
        public DataTemplate CommonNotifyToast { get; set; }    //消息通知
        public DataTemplate LongContentToast { get; set; }//长内容
        public DataTemplate DriveDetectionToast { get; set; }//驱动检测
        public DataTemplate ProgressTemplate { get; set; }//进度


        /// <summary>
        /// Chooses the toast layout from the item, the toast model that NotifyToastPage's
        /// ContentControl shows. A common toast with a progress unit is a progress toast.
        /// </summary>
        protected override DataTemplate SelectTemplateCore(object item, DependencyObject container)
        {
            if (item != null)
            {
                if (item is IToastModel toastModel)
                {
                    if (toastModel != null)
                    {
                        // 根据具体逻辑判断模板类型
                        return toastModel.NotifyType switch
                        {
                            NotifyToastType.CommonNotifyType => toastModel.ProgressUnit != null ? ProgressTemplate : CommonNotifyToast,
                            NotifyToastType.LongContentType => LongContentToast,
                            NotifyToastType.DriveDetectionType => DriveDetectionToast,
                            _ => default
                        };
                    }
                }
            }

            // Returns null when the item is not a toast model, so no template is applied.
            return null;
        }

        // A ContentControl asks with the item alone.
        protected override DataTemplate SelectTemplateCore(object item)
        {
            return SelectTemplateCore(item, null);
        }
    }
}
