/*
 * Shows one shared tip dialog when the native service checker reports a service error, and hides
 * it again when that service reports a successful repair. Init registers the singleton as a UI
 * listener with ServiceCheckerCLrWrapper, and the wrapper's callbacks then reach this object. Each
 * callback moves its work onto the UI dispatcher at low priority. The error path and the repair
 * path both use the same dialog object held by the shared GlobalHelper. A boolean flag stops a
 * second error from opening that dialog while it is still shown.
 */
using System;
using ContinuityApp.Pages;
using ContinuityAppControlCenter.Helper;
using ContinuityAppSharedLib;
using Microsoft.UI.Xaml;
using SolleRa.CommonSpace;
using static SolleRa.CommonSpace.ServiceCheckerCLrWrapper;
using WindowGlobalHelper = ContinuityAppSharedLib.GlobalHelper;

namespace ContinuityApp.Services.Instances
{


    /**
     * <summary>显示LansaRa服务检查提示对话框</summary>
     */
    class ServiceCheckTipService : IServiceCheckerWrapperUI
    {

        /// <summary>
        /// Set just before ShowAsync and cleared once ShowAsync returns or throws, so error
        /// callbacks that arrive while the dialog is open are dropped.
        /// </summary>
        bool _isDialogShowed = false;

        /// <summary>
        /// Lazy builds the single instance on the first GetInstance call, and every later call
        /// returns that same object.
        /// </summary>
        private static Lazy<ServiceCheckTipService> _instance
            = new Lazy<ServiceCheckTipService>(() => { return new ServiceCheckTipService(); });

        public static ServiceCheckTipService GetInstance()
        {
            return _instance.Value;
        }

        public virtual void OnMiServiceStateChange(bool service_status)
        {

        }

        public virtual void OnShowMiServiceError()
        {

        }

        public virtual void OnShowSvrError(ServiceTypeWrapper service_name)
        {
            UIDispathHelper.TryEnqueue(async () =>
            {
                LogHelper.Debug(LogConsts.AppTag, $"[SmartShareHandle] SvrError is Unusuall service_name is {service_name}");
                if (_isDialogShowed) //服务对话框正常显示，
                {
                    LogHelper.Debug(LogConsts.AppTag, "ShowServiceCheckTipDialog is showed ，_isDialogShowed");
                    return;
                }
                // The flag only tracks dialogs opened by this method; IsLoaded also blocks a show
                // while the shared dialog is already in the visual tree.
                if (WindowGlobalHelper.ServiceCheckTipDialog.IsLoaded)
                {
                    LogHelper.Debug(LogConsts.AppTag, "ShowServiceCheckTipDialog is showed");
                    return;
                }
                _isDialogShowed = true;

                LogHelper.Debug(LogConsts.AppTag, "ShowIServiceCheckTipDialog");
                ServiceCheckTip serviceCheckerTip = new ServiceCheckTip();
                // A ContentDialog needs a XamlRoot before ShowAsync, so it is taken from the
                // startup window, and a fresh ServiceCheckTip page becomes the content each time.
                WindowGlobalHelper.ServiceCheckTipDialog.XamlRoot = App.Current.StartupWindow?.GetXamlRoot();
                WindowGlobalHelper.ServiceCheckTipDialog.Style = Application.Current.Resources["DefaultContentDialogStyle"] as Microsoft.UI.Xaml.Style;
                WindowGlobalHelper.ServiceCheckTipDialog.Content = serviceCheckerTip;

                try
                {
                    // Completes only when the dialog closes, including when OnRepairServiceSuccess
                    // calls Hide.
                    await WindowGlobalHelper.ServiceCheckTipDialog.ShowAsync();
                    LogHelper.Debug(LogConsts.AppTag, "ShowServiceCheckTipDialog  GlobalHelper.ServiceCheckTipDialog.ShowAsync();");

                }
                catch (Exception ex)
                {
                    // Exceptions are only logged, so execution still reaches the line that clears
                    // the flag below.
                    LogHelper.Debug(LogConsts.AppTag, $"ShowServiceCheckTipDialog Exception {ex}");

                }


                _isDialogShowed = false;
            }, Microsoft.UI.Dispatching.DispatcherQueuePriority.Low);

        }

        public virtual void OnRepairServiceSuccess(ServiceTypeWrapper service_name)
        {

            UIDispathHelper.TryEnqueue(() =>
            {
                LogHelper.Debug(LogConsts.AppTag, $"[SmartShareHandle]  service_name : {service_name} fix Success ");

                // Hiding ends the pending ShowAsync in OnShowSvrError, which then clears
                // _isDialogShowed so a later error can show the dialog again.
                WindowGlobalHelper.ServiceCheckTipDialog.Hide();




            }, Microsoft.UI.Dispatching.DispatcherQueuePriority.Low);

        }



        public void Init()
        {
            ServiceCheckerCLrWrapper.GetInstance().AddUI(this);
        }
    }

}
