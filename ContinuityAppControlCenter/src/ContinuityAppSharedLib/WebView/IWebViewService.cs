/*
 * Contract for a WebView2 bridge: Init takes a CoreWebView2 and Uninit pairs with it, around
 * handling of JavaScript queries, responses with query ids and error codes, cookie events,
 * requests and reloads.
 */
using Microsoft.Web.WebView2.Core;

namespace ContinuityAppSharedLib.WebView;

public interface IWebViewService
{
    void Init(CoreWebView2 coreWebView2);
    void Uninit();

    void HandleJsQuery(JsQuery query);
    bool HandleJsResponse(string method, string response, long query_id, int error_code);

    void HandleCookiesEvent(string method, string response);
    void SendRequest(JsMessage msg);

    void Reload();
    void PostResponse(string method, string response, long query_id = 0);
}
