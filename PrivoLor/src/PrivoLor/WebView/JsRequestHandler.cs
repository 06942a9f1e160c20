/*
 * Handles JS requests that the native side answers itself. Window minimize and close are served
 * directly, and any other message is offered to JsWindowRequest. The return value says whether
 * some handler took the message.
 */
using PrivoLor.Helper;
using System.Text.Json;

namespace PrivoLor.WebView
{
    internal class JsRequestHandler
    {
        public static bool HandleInternalRequest(JsMessage msg)
        {
            string? method = msg.Request?.Method;
            long id = msg.Id;
            
            if (HandleWindowRequest(method, id))
            {
                return true;
            }

            if (JsWindowRequest.GetInstance().Execute(msg))
            {
                return true;
            }

            return false;
        }

        private static bool HandleWindowRequest(string? method, long id)
        {
            switch (method)
            {
                case JsMethodDefine.kWindowEventMinimize:
                    {
                        if(App.Current.StartupWindow != null)
                        {
                            Win32Helper.ShowWindowMinimize(App.Current.StartupWindow);
                        }
                        
                        // Minimize reports the message as handled even when there is no startup
                        // window, so the message is not passed on to JsWindowRequest.
                        return true;
                    }
                case JsMethodDefine.kWindowEventClose:
                    {
                        // Close only hides the startup window; nothing here ends the app.
                        App.Current?.StartupWindow?.AppWindow.Hide();
                        return true;
                    }
                default:
                    return false;
            }
        }
    }
}
