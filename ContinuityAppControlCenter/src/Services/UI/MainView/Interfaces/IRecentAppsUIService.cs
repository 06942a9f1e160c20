/*
 * Merges IBaseUIService with RecentAppsUICLRWrapper into one contract, adding no members.
 */
using SolleRa;

namespace ContinuityAppControlCenter.Services.UI.MainView.Interfaces
{
    public interface IRecentAppsUIService : IBaseUIService, RecentAppsUICLRWrapper
    {
    }
}
