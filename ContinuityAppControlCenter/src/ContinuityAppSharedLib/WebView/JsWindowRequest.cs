/*
 * Carries requests from a web page to the native window. Execute picks a handler by the request's
 * method string. The register_ methods only store the message id, so that later pushes such as
 * RegisterCloseClientWindow reply under it. Status queries are answered at once through the host's
 * web view service. Close, splash and auth requests go to the application object when it
 * implements IJsWindowHost. One shared instance holds the active flag, which callers set through
 * SetWindowActived. A true result means the method was recognised; false means it was unknown or
 * threw.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Text.Json;
using Microsoft.Windows.AppLifecycle;
using Windows.ApplicationModel;
using Windows.Graphics.Capture;
using WinRT.Interop;
using Microsoft.UI.Xaml;
using JsonObject = System.Text.Json.Nodes.JsonObject;

namespace ContinuityAppSharedLib.WebView;

public class JsWindowRequest {

    /// <summary>
    /// Stays false until SetWindowActived is called, and is what PostWebWindowActiveStatus reports.
    /// </summary>
    private bool _isWindowActived = false;

    /// <summary>
    /// -1 until a page sends register_window_active_change. Each registration overwrites the
    /// previous id, so only the latest registrant is addressed.
    /// </summary>
    private long _registerWindowActiveChangeQueryId = -1;

    /// <summary>
    /// RegisterCloseClientWindow posts under this id, and still posts with -1 if nothing
    /// registered.
    /// </summary>
    private long _registerCloseClientWindowQueryId = -1;

    private long _registerIsScanDriverQueryId = -1;

    /// <summary>
    /// Lazy with its default mode builds the instance once, on the first GetInstance call, even if
    /// threads race.
    /// </summary>
    private static Lazy<JsWindowRequest> _instance = new(() => {
        return new JsWindowRequest();
    });

    /// <summary>
    /// Resolved on every access. It is null when the current Application does not implement
    /// IJsWindowHost, and then every Host?. call below does nothing.
    /// </summary>
    private static IJsWindowHost Host => Application.Current as IJsWindowHost;

    public static JsWindowRequest GetInstance()
    {
        return _instance.Value;
    }

    public bool Execute(JsMessage msg)
    {
        try
        {
            var method = msg.Request?.Method;
            var query_id = msg.Id;
            // Params is re-serialized and parsed so the handlers can read it as a JsonElement
            // whatever its runtime type.
            var paras_str = JsonSerializer.Serialize(msg.Request.Params);
            var doc = JsonDocument.Parse(paras_str);
            var root = doc.RootElement;

            if (method == "register_window_active_change")
            {
                _registerWindowActiveChangeQueryId = query_id;
            }
            else if (method == "get_window_active_status")
            {
                PostWebWindowActiveStatus(method, query_id);
            }
            else if (method == "register_close_client_window")
            {
                _registerCloseClientWindowQueryId = query_id;
            }
            else if (method == "close_client_window")
            {
                // Throws if Params lacks a boolean is_closed; the catch below then turns that into
                // a false result.
                CloseClientWindow(root);
            } else if (method == "set_window_active")
            {
            } else if (method == "hide_native_shade")
            {
                Host?.HideSplash();
            } else if (method == "closeAuthPage")
            {
                // The auth page always gets Code 0 and an empty message. Closing and posting the
                // reply are left to the host.
                var responseText = JsonSerializer.Serialize(new JsResponseContext()
                {
                    Code = 0,
                    Message = ""
                });
                Host?.CloseAuthPage(method, responseText, query_id);
            }
            else if (method == "set_js_log")
            {
                 HandleJsLogOutput(msg);
            }
            else
            {
                return false;
            }
            return true;
        }
        catch (Exception)
        {
            // Any exception counts the same as an unknown method, including a null Request, which
            // fails on reading Params.
            return false;
        }
    }

    public long GetRegisterWindowActiveChangeQueryId()
    {
        return _registerWindowActiveChangeQueryId;
    }

    public void SetWindowActived(bool active)
    {
        _isWindowActived = active;
    }

    public bool GetWindowActived()
    {
        return _isWindowActived;
    }

    /// <summary>
    /// Replies under the caller's own method name and id with {"active": flag}. Nothing is sent
    /// when the host or its web view service is missing.
    /// </summary>
    public void PostWebWindowActiveStatus(string method, long query_id)
    {
        var webview = Host?.WebViewService;
        var data = new JsonObject();
        data["active"] = _isWindowActived;
        var responseText = JsonSerializer.Serialize(new JsResponseContext()
        {
            Code = 0,
            Data = data,
            Message = ""
        });
        webview?.PostResponse(method, responseText, query_id);
    }

    /// <summary>
    /// A push, not a reply: it answers the earlier register_close_client_window request with
    /// is_closing set to true.
    /// </summary>
    public void RegisterCloseClientWindow()
    {
        var webview = Host?.WebViewService;
        var data = new JsonObject();
        data["is_closing"] = true;
        var responseText = JsonSerializer.Serialize(new JsResponseContext()
        {
            Code = 0,
            Data = data,
            Message = ""
        });
        webview?.PostResponse("register_close_client_window", responseText, _registerCloseClientWindowQueryId);
    }

    /// <summary>
    /// Only a true is_closed closes the startup window; false is just logged.
    /// </summary>
    public void CloseClientWindow(JsonElement json_element)
    {
        var is_closed = json_element.GetProperty("is_closed").GetBoolean();
        LogHelper.Debug(LogConsts.AppTag, $"JsWindowRequest is_closed : {is_closed}");
        if (is_closed)
        {
            Host?.CloseStartupWindow();
        }
    }

    public long GetRegisterIsScanDriverQueryId()
    {
        return _registerIsScanDriverQueryId;
    }

    /// <summary>
    /// Logs log_info only when it is present and a string. Other shapes are ignored without error.
    /// </summary>
    private void HandleJsLogOutput(JsMessage msg)
    {
        var paras_str = JsonSerializer.Serialize(msg.Request.Params);
        var doc = JsonDocument.Parse(paras_str);
        var root = doc.RootElement;

        if (root.TryGetProperty("log_info", out var logElement) && logElement.ValueKind == JsonValueKind.String)
        {
            string logInfo = logElement.GetString();
            LogHelper.Debug(GetType().Name, "-->" + MethodBase.GetCurrentMethod().Name + ", log_info: " + logInfo);
        } 
    }
}
