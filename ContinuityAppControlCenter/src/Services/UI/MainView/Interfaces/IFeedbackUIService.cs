/*
 * Merges IBaseUIService with FeedbackUICLRWrapper into one contract, adding no members.
 */
using SolleRa.FeedbackSpace;

namespace ContinuityAppControlCenter.Services.UI.MainView.Interfaces
{
    public interface IFeedbackUIService : IBaseUIService, FeedbackUICLRWrapper
    {
    }
}
