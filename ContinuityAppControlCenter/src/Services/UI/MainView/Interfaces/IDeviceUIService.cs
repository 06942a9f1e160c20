/*
 * Merges IBaseUIService with ConnectionUIWrapper into one contract, adding no members.
 */
using SolleRa;

namespace ContinuityAppControlCenter.Services.UI.MainView.Interfaces
{
    public interface IDeviceUIService : IBaseUIService, ConnectionUIWrapper
    {
    }
}
