/*
 * Passes analytics events from managed code to the native tracking business. The shared instance
 * creates a native business object when built, while TrackEvent and the enable switch call the
 * business singleton; TrackEvent unpacks a properties wrapper into its four typed dictionaries.
 */
using System;

using event_track;

namespace SolleRa.event_track_wrapper
{
    public class OneTrackWrapper
    {
        private static OneTrackWrapper pWrapper = null;
        unsafe private IOneTrackBussiness* pBusiness_;
        public static OneTrackWrapper GetInstance()
        {
            if (pWrapper == null)
            {
                pWrapper = new OneTrackWrapper();
            }
            return pWrapper;
        }
        public unsafe OneTrackWrapper()
        {
            pBusiness_ = Module1.CreateOneTrackBussiness();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Records the event with its properties while tracking is enabled.
        /// </summary>
        public void TrackEvent(string event_name, TrackEventPropertiesWrapper properties)
        {
            // properties must not be null, since its dictionaries are read directly; empty
            // dictionaries are passed as well.
            OneTrackBussiness.Instance.TrackEvent(event_name, properties.str_properties, properties.int64_properties,
                                                  properties.double_prpperties, properties.bool_properties);
        }

        public void SetEnableTrack(bool enable)
        {
            OneTrackBussiness.Instance.SetEnableTrack(enable);
        }
    }
}
