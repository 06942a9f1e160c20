/*
 * Merges IBaseUIService with QrCodeConnectUIClrWrapper into one contract, adding no members.
 */
using SolleRa;

namespace ContinuityAppControlCenter.Services.UI.MainView.Interfaces
{
    public interface IQrCodeUIService : IBaseUIService, QrCodeConnectUIClrWrapper
    {
    }
}
