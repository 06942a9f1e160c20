/*
 * Reports how the user unlocked the session, by fingerprint or not, as an analytics event.
 * StartOneTrackWatcher subscribes to session switch notifications and watches the Biometrics
 * operational log for records with EventID 1004. Such a record sets a flag and a lock clears it.
 * An unlock waits two seconds and then reports according to the flag. StopWatcher disposes the log
 * watcher once per start.
 */
using ContinuityAppSharedLib;
using SolleRa.event_track_wrapper;
using System;
using System.Diagnostics.Eventing.Reader;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Win32;

namespace ContinuityAppControlCenter.Helper.onetrack
{
    public class OneTrackDeviceMonitor : Singleton<OneTrackDeviceMonitor>

    {
        private EventLogWatcher _eventWatcher;
        private bool _isEventWritten;
        private bool _isStartMonitor;

        /// <summary>
        /// Private, so Singleton creates the only instance through Activator with non-public
        /// access.
        /// </summary>
        private OneTrackDeviceMonitor()
        {
        }

        public void StartOneTrackWatcher()
        {
            StartEventWatcher();
            _isStartMonitor = true;
        }

        public void StartEventWatcher()
        {
            // SessionSwitch is attached on the system events thread, which is the thread that
            // raises these notifications.
            SystemEvents.InvokeOnEventsThread(() =>
            {
                SystemEvents.SessionSwitch += new SessionSwitchEventHandler(SystemEventsSessionSwitch);
            });
            // Filters the log to records with EventID 1004. Any such record marks the next unlock
            // as biometric.
            string query = "*[System/EventID=1004]";
            var logQuery = new EventLogQuery("Microsoft-Windows-Biometrics/Operational", PathType.LogName, query);
            _eventWatcher = new EventLogWatcher(logQuery);

            _eventWatcher.EventRecordWritten += new EventHandler<EventRecordWrittenEventArgs>(EventWritten);
            // Records are delivered only after Enabled is set.
            _eventWatcher.Enabled = true;
        }

        public void SystemEventsSessionSwitch(object sender, SessionSwitchEventArgs e)
        {
            if (e.Reason == SessionSwitchReason.SessionUnlock)
            {
                Task.Run(() =>
                {
                    // Waits two seconds so that a log record written around the unlock can set the
                    // flag before it is read.
                    Thread.Sleep(2000);
                    if (_isEventWritten)
                    {
                        // The Chinese label is sent verbatim as the unlocking_type property.
                        OneTrackLock("指纹解锁");
                    }
                    else
                    {
                        OneTrackLock("非指纹解锁");
                    }
                });
            }
            else if ((e.Reason == SessionSwitchReason.SessionLock))
            {
                // Clearing on lock means each unlock is judged only by records written since the
                // last lock.
                _isEventWritten = false;
            }
        }

        public void EventWritten(object sender, EventRecordWrittenEventArgs e)
        {
            _isEventWritten = true;
        }
        public void OneTrackLock(string lockMethod)
        {
            LogHelper.Debug("OneTrackLock", lockMethod ?? "");
            // Tracking runs on a pool thread so the caller is not held up.
            Task.Run(() =>
            {
                TrackEventPropertiesWrapper properties = new TrackEventPropertiesWrapper();
                properties.AddProperty("tip", "1262.0.0.0.35381");
                properties.AddProperty("unlocking_type", lockMethod);
                OneTrackWrapper.GetInstance().TrackEvent("device_unlocking", properties);
            });
        }

        public void StopWatcher()
        {
            LogHelper.Info("StopWatcher", "[StopWatcher Start]");
            // The flag makes repeated calls dispose the watcher only once per start.
            if (_isStartMonitor)
            {
                _isStartMonitor = false;
                LogHelper.Debug("OneTrack", "StartDispose");
                _eventWatcher?.Dispose();
                LogHelper.Debug("OneTrack", "EndDispose");
            }

            LogHelper.Info("StopWatcher", "[StopWatcher End]");
        }
    }
}
