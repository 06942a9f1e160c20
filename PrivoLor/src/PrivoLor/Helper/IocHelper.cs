using System;
using Microsoft.Extensions.DependencyInjection;
using PrivoLor.Services.Instances;
using PrivoLor.Services.Interfaces;

namespace PrivoLor.Helper
{
    /// <summary>
    /// The app's service container; every registration is a singleton, created on first use.
    /// </summary>
    public class IocHelper
    {
        private static IServiceProvider s_services;

        public static void Init()
        {
            ServiceCollection services = new ServiceCollection();
            services.AddSingleton<IWebViewService, WebViewService>();
            services.AddSingleton<IWebViewServiceTwo, WebViewServiceTwo>();
            services.AddSingleton<IPhotoGalleryProxyService, PhotoGalleryProxyService>();
            s_services = services.BuildServiceProvider();
        }

        /// <summary>
        /// Null before Init or for a type that is not registered.
        /// </summary>
        public static T GetService<T>() where T : class
        {
            return s_services?.GetService<T>();
        }
    }
}
