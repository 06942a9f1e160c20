/*
 * Defines a common-type toast whose left button counts down. InitSetLeftButtonContentTimer derives
 * a seconds count from the base toast's timeout timer and starts a one-second timer that rewrites
 * LeftButtonContent through the UI dispatcher until the count reaches zero.
 */
using ContinuityAppControlCenter.Helper;
using Microsoft.UI.Dispatching;
using System.Timers;
using static ContinuityAppControlCenter.Helper.EnumDefinition;

namespace ContinuityAppControlCenter.Models.ToastModels
{
    public class SetPowerToastModel : ToastModel
    {
        public SetPowerToastModel()
        {
            NotifyType = NotifyToastType.CommonNotifyType;
        }

        public void InitSetLeftButtonContentTimer()
        {
            if(_timeoutTick != null) 
            {
                // The interval is divided by 1000 to get seconds. For example, 5000 gives 5, the
                // ticks then show 4, 3, 2 and 1, and the fifth tick stops the timer. Without a
                // timeout timer, nothing starts.
                var sec = _timeoutTick.Interval / 1000;
                System.Timers.Timer timer = new System.Timers.Timer(1000);
                timer.Elapsed += (object s, ElapsedEventArgs e) => {
                    if (--sec > 0)
                    {
                        UpdateTime(sec);
                    }
                    else
                    {
                        timer.Stop();
                    }
                };
                timer.Start();
            }           
        }

        private void UpdateTime(double sec)
        {
            // Elapsed fires on a thread-pool thread, so the text is set through the dispatcher at
            // low priority. The remaining seconds fill the resource string's format placeholder.
            UIDispathHelper.TryEnqueue(() =>
            {
                LeftButtonContent = string.Format(ResourcesHelper.MainResources("FirstPowerSavePopUp/cancel"), sec);
            },
            DispatcherQueuePriority.Low);
        }
    }
}
