using System.Collections.Generic;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;

namespace ContinuityAppSharedLib.WebView
{
    /// <summary>
    /// One query from the page (or from the PC side): its id, whether the id stays registered for
    /// later pushes, and the request.
    /// </summary>
    public class JsMessage
    {
        [JsonPropertyName("id")]
        public long Id { get; set; }
        [JsonPropertyName("persistent")]
        public bool? Persistent { get; set; }
        [JsonPropertyName("request")]
        public JsRequest Request { get; set; }
    }

    /// <summary>
    /// A method name from JsMethodDefine and its parameters.
    /// </summary>
    public class JsRequest
    {
        [JsonPropertyName("method")]
        public string Method { get; set; }
        [JsonPropertyName("params")]
        public Dictionary<string, object> Params { get; set; }
    }

    /// <summary>
    /// The reply posted to the page for one query id.
    /// </summary>
    public class JsResponse
    {
        [JsonPropertyName("id")]
        public long Id { get; set; }
        [JsonPropertyName("status")]
        public int Status { get; set; }
        [JsonPropertyName("response")]
        public object Response { get; set; }
    }

    /// <summary>
    /// The body of a reply: a result code, its data and a message.
    /// </summary>
    public class JsResponseContext
    {
        [JsonPropertyName("code")]
        public int Code { get; set; }
        [JsonPropertyName("data")]
        public JsonObject Data { get; set; }
        [JsonPropertyName("message")]
        public string Message { get; set; }
    }

    /// <summary>
    /// What JsWindowRequest needs from the app that hosts the page; each app's App implements it.
    /// </summary>
    public interface IJsWindowHost
    {
        IWebViewService WebViewService { get; }
        void HideSplash();
        void CloseStartupWindow();
        void CloseAuthPage(string method, string response, long query_id);
    }
}
