/*
 * Merges IBaseUIService with PrivoLorSettingsUICLRWrapper into one contract, adding no members.
 */
using SolleRa;

namespace ContinuityAppControlCenter.Services.UI.MainView.Interfaces
{
    public interface IPrivoLorSettingsUIService : IBaseUIService, PrivoLorSettingsUICLRWrapper
    {
    }
}
