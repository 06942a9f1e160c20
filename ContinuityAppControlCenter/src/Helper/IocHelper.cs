/*
 * Builds one application-wide dependency-injection container of singleton UI and business
 * services, and gives access to it through the static Services property. The static constructor
 * creates the provider the first time the class is used and keeps the registration list. Init then
 * walks that list once, resolves each service and calls Init on those that implement
 * IBaseUIService.
 */
using ContinuityAppControlCenter.Services.Business.MainBusiness.Instances;
using ContinuityAppControlCenter.Services.Business.MainBusiness.Interfaces;
using ContinuityAppControlCenter.Services.UI.MainView.Instances;
using ContinuityAppControlCenter.Services.UI.MainView.Interfaces;
using ContinuityAppSharedLib;
using Microsoft.Extensions.DependencyInjection;
using System;

namespace ContinuityAppControlCenter.Helper
{
    public class IocHelper
    {
        /// <summary>
        /// Set only by the static constructor; reading it is what triggers construction of the
        /// container.
        /// </summary>
        public static IServiceProvider Services { get;private set; }

        /// <summary>
        /// Kept so that Init can list every registration again after the provider has been built.
        /// </summary>
        private static ServiceCollection serviceCollection;
        private static bool _inited = false;
        static IocHelper()
        {
            Services = ConfigureServices();
        }

        /// <summary>
        /// Repeated calls do nothing after the first one finishes; singletons are created here in
        /// registration order unless something resolved them earlier.
        /// </summary>
        public static void Init()
        {
            if (_inited)
            {
                return;
            }
            foreach (var item in serviceCollection)
            {
                // Services that do not implement IBaseUIService cast to null and are skipped by
                // the null-conditional call.
                var service = Services.GetService(item.ServiceType) as IBaseUIService;
                service?.Init();
            }

            _inited = true;
        }

        private static IServiceProvider ConfigureServices()
        {
            ServiceCollection services = new ServiceCollection();
            try
            {
                #region UIService
                services.AddSingleton<INotifyToastUIService, NotifyToastUIService>();
                #endregion

                #region BusinessService
                services.AddSingleton<IMiDropService  ,MiDropService>();
                services.AddSingleton<IDeviceService  ,DeviceService>();
                #endregion

                services.AddSingleton<IMainControlService  , MainControlService>();
                services.AddSingleton<IMiDropUIService  ,MiDropUIService>();
                services.AddSingleton<IBrivaTroService  , BrivaTroService>();
                services.AddSingleton<IRecentAppsUIService  ,RecentAppsUIService>();
                services.AddSingleton<IPhoneUIService  ,PhoneUIService>();
                services.AddSingleton<IHwRadioUIService  ,HwRadioUIService>();
                services.AddSingleton<IDeviceUIService , DeviceUIService>();
                services.AddSingleton<IQrCodeUIService  , QrCodeUIService>();
                services.AddSingleton<ICommonUIService  , CommonUIService>();
                services.AddSingleton<IFeedbackUIService  , FeedbackUIService>();
                services.AddSingleton<IPrivoLorSettingsUIService  , PrivoLorSettingsUIService>();
                services.AddSingleton<IMirrorFileDropUIService  , MirrorFileDropUIService>();
                services.AddSingleton<IClipboardSyncService, ClipboardSyncService>();
                serviceCollection = services;
            }
            catch (Exception ex)
            {
                LogHelper.Debug("IocHelper", $"catch excepton:{ex.Message +" "+ex.StackTrace}");
            }
            // Builds the provider from whatever was registered, even when the try block above
            // stopped early.
            return services.BuildServiceProvider();
        }
    }
}
