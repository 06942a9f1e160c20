/*
 * Hands out one lazily created shared controller whose construction sets up privacy logging, and
 * passes authorization requests on to Module1.ReleaseAuthorization.
 */
using System;
using System.Runtime.InteropServices;

namespace PrivacyClrWrapper
{
    public partial class PrivacyController : IDisposable
    {
        public static ClrPrivacyInfoCallBack call_back_;

        private static PrivacyController instance_ = null;

        public PrivacyController()
        {
            InitPrivacyLog();
        }

        /// <summary>
        /// The first call builds the instance and later calls return it, so InitPrivacyLog runs
        /// once through this path; calling new directly runs it again.
        /// </summary>
        public static PrivacyController GetInstance()
        {
            if (instance_ == null)
            {
                instance_ = new PrivacyController();
            }

            return instance_;
        }

        public static void ShowMiServiceAuthorization()
        {
            Module1.ReleaseAuthorization();
        }

        /// <summary>
        /// The body is empty, so disposing frees nothing here.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
}
