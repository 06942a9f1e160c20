/*
 * Keeps the dispatcher queue of the thread that called Init and queues callbacks onto it.
 */
using Microsoft.UI.Dispatching;

namespace ContinuityAppControlCenter.Helper
{
    public class UIDispathHelper
    {
        private static DispatcherQueue _dispatcherQueue;

        public static void Init()
        {
            _dispatcherQueue = DispatcherQueue.GetForCurrentThread();
        }

        public static bool TryEnqueue(DispatcherQueueHandler callback, DispatcherQueuePriority priority = DispatcherQueuePriority.Low)
        {
            // Before Init, or when Init ran on a thread without a queue, nothing is queued and the
            // method returns false.
            if (_dispatcherQueue == null)
            {
                return false;
            }
            return _dispatcherQueue.TryEnqueue(priority, callback);
        }

    }
}
