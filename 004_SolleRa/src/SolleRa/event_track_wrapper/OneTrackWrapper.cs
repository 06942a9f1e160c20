using System;

using event_track;

namespace SolleRa.event_track_wrapper
{
    public class OneTrackWrapper
    {
        private static OneTrackWrapper pWrapper = null;
        unsafe private IOneTrackBussiness* pBusiness_;
        /// <summary>
        /// Lazily creates the shared instance without locking; the constructor creates the native
        /// object.
        /// </summary>
        public static OneTrackWrapper GetInstance()
        {
            if (pWrapper == null)
            {
                pWrapper = new OneTrackWrapper();
            }
            return pWrapper;
        }
        /// <summary>
        /// Being public, extra constructions each create another native object.
        /// </summary>
        public unsafe OneTrackWrapper()
        {
            pBusiness_ = Module1.CreateOneTrackBussiness();
            GC.KeepAlive(this);
        }
    }
}
