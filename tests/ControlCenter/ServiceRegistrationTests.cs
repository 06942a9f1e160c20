using ContinuityAppControlCenter.Helper;
using ContinuityAppControlCenter.Services.UI.MainView.Interfaces;
using Microsoft.Extensions.DependencyInjection;

namespace Tests.ControlCenter;

public class ServiceRegistrationTests
{
    /// <summary>
    /// IocHelper.Init starts a registered service only when it is an IBaseUIService; each UI service of
    /// the control centre registers with its wrapper in that Init.
    /// </summary>
    [Fact]
    public void EveryUIService_IsRegistered_AndStartedByInit()
    {
        var registered = IocHelper.Services.GetRequiredService<IServiceProviderIsService>();
        Type[] uiServices =
        {
            typeof(IMiDropUIService), typeof(IBrivaTroService), typeof(IRecentAppsUIService), typeof(IPhoneUIService),
            typeof(IHwRadioUIService), typeof(IDeviceUIService), typeof(IQrCodeUIService), typeof(ICommonUIService),
            typeof(IFeedbackUIService), typeof(IPrivoLorSettingsUIService), typeof(IMirrorFileDropUIService), typeof(IClipboardSyncService),
        };

        foreach (var service in uiServices)
        {
            Assert.True(registered.IsService(service), service.Name);
            Assert.True(typeof(IBaseUIService).IsAssignableFrom(service), service.Name);
        }
    }
}
