using System;
using System.Reflection;
using ContinuityAppSharedLib;
using SolleRa;

namespace ContinuityApp.WebView
{
    /// <summary>
    /// The page's account requests: sign in, sign out, and the listener for the login state. The native account
    /// business answers through 001's account service, whose OnAccountLoginEvent reaches the Post methods.
    /// </summary>
    internal class JsAccountRequest
    {
        private long _requestLoginId = -1;
        private long _requestLogoutId = -1;
        private long _registerLoginChangedId = -1;
        /// <summary>
        /// The latest login state, for a page that registers after it was reported.
        /// </summary>
        private string _loginInfo;

        private static Lazy<JsAccountRequest> _instance = new(() => new JsAccountRequest());
        public static JsAccountRequest GetInstance()
        {
            return _instance.Value;
        }

        /// <summary>
        /// True when the method is an account request; false otherwise, or when handling it threw.
        /// </summary>
        public bool Execute(JsMessage msg)
        {
            try
            {
                switch (msg.Request?.Method)
                {
                    case JsMethodDefine.kRequestLogin:
                        _requestLoginId = msg.Id;
                        BrivaTroBusinessCLRWrapper.GetInstance().HandleLogin();
                        return true;
                    case JsMethodDefine.kRequestLogout:
                        _requestLogoutId = msg.Id;
                        BrivaTroBusinessCLRWrapper.GetInstance().HandleLogout();
                        return true;
                    case JsMethodDefine.kRegisterLoginChanged:
                        _registerLoginChangedId = msg.Id;
                        if (_loginInfo != null)
                        {
                            PostLoginChangedResponse(_loginInfo);
                        }
                        return true;
                    default:
                        return false;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Warn(GetType().Name, $"-->{MethodBase.GetCurrentMethod().Name}, exception: {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// A pending sign-in request is answered once, with the login state that followed it.
        /// </summary>
        public void PostRequestLoginResponse(string param)
        {
            if (_requestLoginId == -1) return;
            JsRequestHandler.PostResponse(JsMethodDefine.kRequestLogin, param, _requestLoginId);
            _requestLoginId = -1;
        }

        public void PostRequestLogoutResponse(string param)
        {
            if (_requestLogoutId == -1) return;
            JsRequestHandler.PostResponse(JsMethodDefine.kRequestLogout, param, _requestLogoutId);
            _requestLogoutId = -1;
        }

        public void PostLoginChangedResponse(string param)
        {
            _loginInfo = param;
            if (_registerLoginChangedId == -1) return;
            JsRequestHandler.PostResponse(JsMethodDefine.kRegisterLoginChanged, param, _registerLoginChangedId);
        }
    }
}
