/*
 * Merges IBaseUIService with CLRDesktopManagerUIInterfaceUI into one contract, adding no members.
 */
using SolleRa;

namespace ContinuityAppControlCenter.Services.UI.MainView.Interfaces
{
    public interface IPhoneUIService : IBaseUIService, CLRDesktopManagerUIInterfaceUI
    {
    }
}
