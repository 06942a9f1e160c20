/*
 * Sets up dependency injection and the LansaRaWrapper once, then shows the main page through a
 * service resolved on first use of the class.
 */
using CommunityToolkit.Mvvm.DependencyInjection;
using ContinuityAppControlCenter.Helper;
using ContinuityAppControlCenter.Services.UI.MainView.Interfaces;
using ContinuityAppSharedLib;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Dispatching;
using SolleRa;
using NativeApiWrapper;
using System.Text.Json;
using System.Text.Json.Serialization;


namespace ContinuityAppControlCenter
{
    public class ContinuityAppControlCenter
    {
        /// <summary>
        /// Runs once, on first use of the class; the field stays null if no service is registered.
        /// </summary>
        static ContinuityAppControlCenter()
        {
            _mainControlService = IocHelper.Services.GetService<IMainControlService>();
        }

        public static void ShowMainPanel()
        {
            LogHelper.Debug(nameof(ContinuityAppControlCenter), "ShowMainPanelStart", nameof(ShowMainPanel));
            // No-op when no service was resolved.
            _mainControlService?.ShowMainPage();
        }

        public static void InitSmartShare(string commline)
        {
            // Repeat calls do nothing; the container is set up before the wrapper.
            if (!_hasInit)
            {
                IocHelper.Init();
                LansaRaWrapper.GetInstance().Init(commline);
                _hasInit = true;
            }
        }

        public static void UnInitSmartShare()
        {
            // Skipped when InitSmartShare never ran.
            if (_hasInit)
            {
                LansaRaWrapper.GetInstance().UnInit();
            }
        }

        private static bool _hasInit = false;
        private static IMainControlService _mainControlService;
     
    }
}
