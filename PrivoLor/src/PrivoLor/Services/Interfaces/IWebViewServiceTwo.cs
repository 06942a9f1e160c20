/*
 * Same member list as IWebViewService, with JsQuery and JsMessage resolved through
 * PrivoLor.WebView; it binds to a CoreWebView2 and handles queries, responses, cookies and
 * reloads.
 */
using Microsoft.Web.WebView2.Core;
using PrivoLor.WebView;

namespace PrivoLor.Services.Interfaces;

public interface IWebViewServiceTwo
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
