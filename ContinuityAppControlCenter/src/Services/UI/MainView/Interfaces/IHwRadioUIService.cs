/*
 * Merges IBaseUIService with IHwRadioWrapperUI into one contract, adding no members.
 */
using SolleRa.CommonSpace;

namespace ContinuityAppControlCenter.Services.UI.MainView.Interfaces
{
    public interface IHwRadioUIService : IBaseUIService, IHwRadioWrapperUI
    {
    }
}
