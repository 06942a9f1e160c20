/*
 * Declares the toast notification service contract, in which each toast is represented by an
 * IToastModel. A model is either built and shown by ShowCommonToast from text, icon, buttons,
 * actions and progress settings, or created with GenerateToastModel and shown through the other
 * overload. That model is then passed back to update properties or progress, replace, query or
 * close the toast. Other members recalculate positions from a page size and manage the toast
 * windows asynchronously.
 */
using ContinuityAppControlCenter.Helper;
using ContinuityAppControlCenter.Models.BaseWindow;
using ContinuityAppControlCenter.Models.ToastModels;
using System;
using System.Threading.Tasks;
using static ContinuityAppControlCenter.Helper.EnumDefinition;

namespace ContinuityAppControlCenter.Services.UI.MainView.Interfaces
{
    /// <summary>
    /// 通知uiservice 的接口
    /// </summary>
    public interface INotifyToastUIService
    {
        /// <summary>
        /// Only title and content are required; every other argument defaults to null, and timeout
        /// defaults to 0.
        /// </summary>
        IToastModel ShowCommonToast(
            string title,
            string content,
            Uri contentIconPath = null,
            string leftButtonContent = null,
            string rightButtonContent = null,
            Action leftAction = null,
            Action rightAction = null,
            string progressUnit = null,
            string progressContentPrefix = null,
            string checkboxContent = null,
            int timeout = 0);

        /// <summary>
        /// Called without an argument, it creates a model of the common notification type.
        /// </summary>
        IToastModel GenerateToastModel(NotifyToastType type = NotifyToastType.CommonNotifyType);
        void ShowCommonToast(IToastModel model);
        void CloseToast(IToastModel model);
        /// <summary>
        /// 更新通知弹窗的属性
        /// </summary>
        void UpdatePropertyValue(IToastModel model, string propertyName, object value);

        /// <summary>
        /// 更新进度
        /// </summary>
        void UpdateProgressValue(IToastModel model, double curValue, double totalValue, string processUnit = null);

        /// <summary>
        /// The new model comes first and the old one second.
        /// </summary>
        void ReplaceToast(IToastModel newModel, IToastModel oldModel);

        /// <summary>
        /// Sets the bar value directly, unlike the overload that takes a current and a total value.
        /// </summary>
        void UpdateProgressValue(IToastModel model, double progressBarValue);

        /// <summary>
        /// The predicate is optional and defaults to null.
        /// </summary>
        bool IsToastVisible(IToastModel model, Func<IToastModel, bool> predicate = null);

        void RecalcToastPosition(int pageWidth, int pageHeight);

        Task UpdateAllWindowPosition();

        Task RemoveWindowFromList(NotifyToastWindowBase closeNotifyToastWindowBase);
    }
}
