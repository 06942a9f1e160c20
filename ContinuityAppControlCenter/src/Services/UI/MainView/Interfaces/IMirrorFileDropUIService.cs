/*
 * Merges IBaseUIService with IMirrorFileDropUICLRWrapper into one contract, adding no members.
 */
using SolleRa;

namespace ContinuityAppControlCenter.Services.UI.MainView.Interfaces
{
    public interface IMirrorFileDropUIService : IBaseUIService, IMirrorFileDropUICLRWrapper
    {
    }
}
