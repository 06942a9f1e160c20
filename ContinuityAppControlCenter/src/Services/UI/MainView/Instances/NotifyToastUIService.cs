/*
 * Manages desktop notification toasts. Each toast model gets its own window and page, and at most
 * five windows stay shown while older ones wait hidden in a stash. ShowCommonToast adds windows,
 * and RemoveWindowFromList takes a given window out and brings back the most recently stashed one.
 * UpdateAllWindowPosition then stacks every window vertically. The visible list and the stash are
 * shared state, guarded by a reader-writer lock in those three methods. Model close and button
 * actions lead back to CloseToast, which queues Close on the UI dispatcher for every window bound
 * to that model.
 */
using ContinuityAppControlCenter.Models.BaseWindow;
using ContinuityAppControlCenter.Models.ToastModels;
using ContinuityAppControlCenter.Services.UI.MainView.Interfaces;
using ContinuityAppSharedLib;
using System; 
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ContinuityAppControlCenter.Views.NotifyToast;
using Microsoft.UI.Xaml;
using ContinuityAppControlCenter.Helper;
using SolleRa;
using ContinuityAppControlCenter.ViewModels.NotifyToast;
using static ContinuityAppControlCenter.Helper.EnumDefinition;
 
namespace ContinuityAppControlCenter.Services.UI.MainView.Instances
{
    /// <summary>
    /// 系统通知弹窗UI服务
    /// </summary>
    public class NotifyToastUIService : INotifyToastUIService
    {
        /// <summary>
        /// Cap on the visible list; ShowCommonToast stashes anything beyond it, and
        /// RemoveWindowFromList refills up to it one window per call.
        /// </summary>
        private const int MaxWindowListShowCount = 5;

        /// <summary>
        /// Visible windows in insertion order: index 0 is the oldest shown window and the last
        /// entry is the newest.
        /// </summary>
        private readonly List<NotifyToastWindowBase> _notifyToastWindowBaseList = new List<NotifyToastWindowBase>();
        /// <summary>
        /// Hidden overflow windows; the top is the one stashed most recently, so it is the first
        /// restored and goes back to the front of the visible list.
        /// </summary>
        private readonly Stack<NotifyToastWindowBase> _notifyToastWindowBaseStash = new Stack<NotifyToastWindowBase>();

        /// <summary>
        /// Held in ShowCommonToast, UpdateAllWindowPosition and RemoveWindowFromList; CloseToast
        /// and IsToastVisible read the list and stash without it.
        /// </summary>
        private readonly ReaderWriterLockSlim _lock = new();
         
        public void Init()
        { 
        }

        #region 创建系统弹窗
         
        /// <summary>
        /// 显示通知弹窗
        /// </summary>
        /// <param name="timeout">毫秒级，开启自动关闭</param>
        public IToastModel ShowCommonToast(string title, string content, Uri? contentIconPath,
            string leftButtonContent, string rightButtonContent, Action leftAction, Action rightAction,
            string progressUnit, string progressContentPrefix, string checkboxContent, int timeout = 0)
        {
            LogDebug($"NotifyToastUIService.ShowCommonToast. " +
                $"title:{title}," +
                $"content:{content}," +
                $"contentIconPath:{contentIconPath?.AbsolutePath}," +
                $"leftButtonContent:{leftButtonContent}," +
                $"rightButtonContent:{rightButtonContent}," +
                $"progressUnit:{progressUnit}," +
                $"progressContentPrefix:{progressContentPrefix}," +
                $"checkboxContent:{checkboxContent}");

            var toastModel = new ToastModel();

            toastModel.NotifyType = NotifyToastType.CommonNotifyType;
            toastModel.SetToastCloseAction(() =>
            {
                CloseToast(toastModel);
            });
            toastModel.SetToastMain(title, content, contentIconPath);
            // Left and right buttons run the caller's action first and then close the toast; the
            // third action only closes it. A null action is skipped, so the toast still closes.
            toastModel.SetToastButton(leftButtonContent, rightButtonContent,
            () =>
            {
                leftAction?.Invoke();
                CloseToast(toastModel);
            },
            () =>
            {
                rightAction?.Invoke();
                CloseToast(toastModel);
            },
            () =>
            {
                CloseToast(toastModel);
            }, true, true);
            toastModel.SetToastProgress(progressUnit, progressContentPrefix);
            toastModel.SetToastCheckBox(checkboxContent);

            // A timeout of zero or less leaves the model without auto-close.
            if (timeout > 0)
            {
                toastModel.SetToastTimeout(timeout); 
            }

            ShowCommonToast(toastModel);

            // The same model is returned so the caller can later update its progress or close it
            // through this service.
            return toastModel;
        }
         
        /// <summary>
        /// 创建Toast窗口
        /// </summary>
        public void ShowCommonToast(IToastModel toastModel)
        {
            LogDebug($"NotifyToastUIService.ShowCommonToast");
             
            _lock.EnterWriteLock();
             
            // Page and window are built while the write lock is held, but the page is attached to
            // the window only after the lock is released.
            var toastPage = new NotifyToastPage(new NewNotifyToastViewModel(toastModel));
             
            var toastWindow = new NotifyToastWindowBase(toastModel);

            try
            {
                // New toasts are appended, so the front of the list holds the oldest visible ones,
                // and those are the ones moved to the stash on overflow, one by one until five are
                // left.
                _notifyToastWindowBaseList.Add(toastWindow);
                // With A to E shown, adding F pushes A; adding G then pushes B, leaving C to G
                // shown and B on top of A in the stash.
                if (_notifyToastWindowBaseList.Count > MaxWindowListShowCount)
                {
                    while (_notifyToastWindowBaseList.Count > MaxWindowListShowCount)
                    {
                        var window = _notifyToastWindowBaseList[0];
                        _notifyToastWindowBaseList.Remove(window);
                        _notifyToastWindowBaseStash.Push(window);

                    }
                }
            }
            finally
            {
                _lock.ExitWriteLock();
            }
             
            toastWindow.SetContent(toastPage);
        }

        public async Task UpdateAllWindowPosition()
        {
            _lock.EnterReadLock();
            try
            {
                await Task.Delay(0);

                var windowList = new List<NotifyToastWindowBase>();
                if (_notifyToastWindowBaseList.Count > 0)
                {
                    // Visible windows are listed newest first and unhidden; with C to G shown the
                    // order is G, F, E, D, C.
                    for (int i = _notifyToastWindowBaseList.Count - 1; i >= 0; i--)
                    {
                        var window = _notifyToastWindowBaseList[i];
                        window.SetHideWindow(false);
                        windowList.Add(window);
                    }
                }

                if (_notifyToastWindowBaseStash.Count > 0)
                {
                    // Stack ElementAt counts from the top, so walking i from Count-1 down goes
                    // bottom to top: with B on A, A is listed before B. Stashed windows are hidden
                    // but still get positions.
                    for (int i = _notifyToastWindowBaseStash.Count - 1; i >= 0; i--)
                    {
                        var window = _notifyToastWindowBaseStash.ElementAt(i);
                        window.SetHideWindow(true);
                        windowList.Add(window);
                    }
                }

                // Each window is offset by the heights of all earlier ones plus a gap of 5, so
                // three windows of height 100 get offsets 0, 105 and 210.
                int curHeight = 0;
                const int itemSpace = 5;
                for (int i = 0; i < windowList.Count; i++)
                {
                    var window = windowList[i];
                    window.CalcNotifyToastWindowPosition(curHeight);
                    curHeight += window.GetWindowHeight() + itemSpace;
                }
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        public async Task RemoveWindowFromList(NotifyToastWindowBase closeNotifyToastWindowBase)
        {
            _lock.EnterWriteLock();
            try
            {
                // A stashed toast that closes leaves the stash too, so it never comes back.
                if (!_notifyToastWindowBaseList.Remove(closeNotifyToastWindowBase))
                {
                    // Where enumerates the stack top first, so Reverse puts the bottom first, and
                    // pushing in that order rebuilds the original stacking without the closed
                    // window: with B on A and A closed, only B is pushed back.
                    var stash = _notifyToastWindowBaseStash.Where(window => window != closeNotifyToastWindowBase).Reverse().ToList();
                    _notifyToastWindowBaseStash.Clear();
                    stash.ForEach(_notifyToastWindowBaseStash.Push);
                }

                // Only one window is restored per removal: the top of the stash goes to index 0,
                // ahead of every shown window.
                if (_notifyToastWindowBaseList.Count < MaxWindowListShowCount && _notifyToastWindowBaseStash.Count > 0)
                {
                    var restoredWindow = _notifyToastWindowBaseStash.Pop();
                    if (restoredWindow != null)
                    {
                        _notifyToastWindowBaseList.Insert(0, restoredWindow);
                    }                   
                }
            }
            finally
            {
                _lock.ExitWriteLock();
            }

            // Positions are recomputed only after the write lock is released, since
            // UpdateAllWindowPosition takes the read lock itself and the lock does not allow
            // entering it while already held.
            await UpdateAllWindowPosition();
        }

        /// <summary>
        /// 关闭通知弹窗
        /// </summary>
        public void CloseToast(IToastModel model)
        {
            LogDebug($"NotifyToastUIService.CloseToast");

            if (model == null)
                return;

            // Visible and stashed toasts alike.
            _notifyToastWindowBaseList.Concat(_notifyToastWindowBaseStash).ToList().ForEach(window =>
            {
                if (window.ToastModel == model)
                {
                    // Close is queued on the UI dispatcher at low priority, so the window is still
                    // listed when CloseToast returns. Every window bound to the model is closed,
                    // including duplicates.
                    UIDispathHelper.TryEnqueue(() =>
                    {
                        window.Close();
                    }, Microsoft.UI.Dispatching.DispatcherQueuePriority.Low);
                }
            });
        }
        #endregion

        #region 设置控件属性/移动位置
        /// <summary>
        /// 设置Toast某个属性的值
        /// </summary>
        public void UpdatePropertyValue(IToastModel model, string propertyName, object value)
        {
            try
            {
                var modelType = model.GetType();
                // The value is converted to the property's declared type, for example the string
                // "12" to an int. A missing property makes GetProperty return null, and the access
                // that follows throws into the catch. A null conversion result leaves the property
                // unchanged.
                var newValue = Convert.ChangeType(value, modelType.GetProperty(propertyName).PropertyType);
                if (newValue != null)
                {
                    modelType.GetProperty(propertyName).SetValue(model, newValue);
                }
            }
            catch (Exception e)
            {
                LogHelper.Error("notify-toast", $"SetPropertyValue error:" + e.Message + e.StackTrace);
            }
        }

        public void UpdateProgressValue(IToastModel model, double curValue, double totalValue, string processUnit)
        {
            UIDispathHelper.TryEnqueue(() =>
            {
                // Displayed values are rounded to two places, but the bar percentage uses the
                // unrounded inputs: 1.234 of 4 shows 1.23 and 4 with the bar at 30.85. A total of
                // zero gives 0 rather than dividing by zero, and a null unit keeps the current
                // one.
                model.ProgressCurValue = Math.Round(curValue, 2);
                model.ProgressTotalValue = Math.Round(totalValue, 2);
                model.ProgressBarValue = (totalValue == 0 ? 0 : (curValue * 100) / totalValue);
                if (processUnit != null)
                    model.ProgressUnit = processUnit;
            }, Microsoft.UI.Dispatching.DispatcherQueuePriority.Low);
        }

        public void UpdateProgressValue(IToastModel model, double progressBarValue)
        {
            UIDispathHelper.TryEnqueue(() =>
            {
                // Sets the bar directly, with no rounding or range check.
                model.ProgressBarValue = progressBarValue;
            }, Microsoft.UI.Dispatching.DispatcherQueuePriority.Low);
        }

        public void RecalcToastPosition(int pageWidth, int pageHeight)
        {
            // Only logs the size; no window is moved here.
            LogDebug($"NotifyToastUIService.RecalcToastPosition. pageWidth:{pageWidth},pageHeight:{pageHeight}"); 
        }

        /// <summary>
        /// 替换内容弹窗
        /// </summary>
        public void ReplaceToast(IToastModel newModel, IToastModel oldModel)
        {
            LogDebug("-->INotifyToastUIService ReplaceToast");

            // The old window's close is only queued, so the new toast is added while the old one
            // still counts in the list and can push the oldest shown window into the stash.
            CloseToast(oldModel);

            ShowCommonToast(newModel);
        }

        public IToastModel GenerateToastModel(NotifyToastType type)
        {
            LogDebug($"NotifyToastUIService.GenerateToastModel. NotifyToastType:{type}");

            // The model gets only its type and close action; content, buttons and timeout are left
            // for the caller to set before ShowCommonToast.
            IToastModel toastModel = new ToastModel();

            void CloseToastAction()
            {
                CloseToast(toastModel);
            }

            toastModel.NotifyType = type;
            toastModel.SetToastCloseAction(CloseToastAction);

            return toastModel;
        }

        public bool IsToastVisible(IToastModel model,
            Func<IToastModel, bool> predicate = null)
        {
            // Only shown windows count, so a toast that is still stashed reports false.
            if (_notifyToastWindowBaseList.Count == 0)
                return false;

            var notifyToastModelList =
                _notifyToastWindowBaseList.Select(window => window.ToastModel).ToList();


            // A given predicate decides on its own and model is ignored.
            if (predicate != null)
            {
                return notifyToastModelList.Any(d => predicate.Invoke(d));
            }

            return notifyToastModelList.Contains(model);
        }
        #endregion
         
        private void LogDebug(string message)
        {
            LogHelper.LoggerInstance.Debug($"NotifyToastUIService-->{message}");
        }

    }
}
