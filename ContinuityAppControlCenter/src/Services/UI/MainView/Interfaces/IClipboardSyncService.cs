/*
 * Merges IBaseUIService with ClrClipboardSyncWrapperUI into one contract, adding no members.
 */
using SolleRa;

namespace ContinuityAppControlCenter.Services.UI.MainView.Interfaces
{
    public interface IClipboardSyncService : IBaseUIService, ClrClipboardSyncWrapperUI
    {
    }
}
