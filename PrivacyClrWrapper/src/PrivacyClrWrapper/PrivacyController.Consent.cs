using System;

namespace PrivacyClrWrapper
{
    /// <summary>
    /// Told by the native side, with the app id, the statement version and the consent, each time a consent is stored.
    /// </summary>
    public delegate void ClrPrivacyInfoCallBack(int app_id, string version, bool agree);

    /// <summary>
    /// The rest of PrivacyController: the native authorisation library's log and consent store.
    /// </summary>
    public partial class PrivacyController
    {
        private void InitPrivacyLog()
        {
            Module1.InitPrivacyLog();
            miprivacy.Authorization.Instance.AuthorizationChanged += (app_id, version, agree) => call_back_?.Invoke(app_id, version, agree);
        }

        /// <summary>
        /// True only when the app agreed to this version of its privacy statement.
        /// </summary>
        public bool IsAuthorized(int app_id, string version)
        {
            return miprivacy.Authorization.Instance.IsAuthorized(app_id, version);
        }

        /// <summary>
        /// Stores the consent to this version of the statement; false when it could not be stored.
        /// </summary>
        public bool SetAuthorization(int app_id, string version, bool agree)
        {
            return miprivacy.Authorization.Instance.SetAuthorization(app_id, version, agree);
        }
    }
}
