/*
 * Merges IBaseUIService with ICommonWrapperUI into one contract, adding no members.
 */
using SolleRa.CommonSpace;

namespace ContinuityAppControlCenter.Services.UI.MainView.Interfaces
{
    public interface ICommonUIService : IBaseUIService, ICommonWrapperUI
    {
    }
}
