/*
 * Routes the page's feedback calls to the feedback business wrapper, which answers later rather
 * than from the call. Execute stores each request's id in that method's field before calling the
 * wrapper. The matching Post method replies under the stored id, or does nothing if no request
 * came. Each field keeps only the newest id, so a second request made before the answer replaces
 * the first. Unknown methods and thrown exceptions both make Execute return false.
 */
using System;
using System.Reflection;
using System.Text.Json;
using ContinuityAppSharedLib;
using SolleRa.FeedbackSpace;

namespace ContinuityApp.WebView
{
    /// <summary>
    /// The page's feedback requests: the feedback types, sending a feedback and uploading its image. The native
    /// feedback business answers through 001's feedback service, whose messages reach the Post methods. The params
    /// use the page's camelCase names, as the answers do.
    /// </summary>
    internal class JsFeedbackHandler
    {
        /// <summary>
        /// -1 means no request of this kind has arrived yet, and the matching Post method drops its
        /// answer while it stays -1.
        /// </summary>
        private long _registerFeedbackTypeListId = -1;
        private long _addFeedbackId = -1;
        private long _uploadToFdsId = -1;

        /// <summary>
        /// Lazy builds the single shared instance on the first GetInstance call, and every caller
        /// then gets that same object.
        /// </summary>
        private static Lazy<JsFeedbackHandler> _instance = new(() => new JsFeedbackHandler());
        public static JsFeedbackHandler GetInstance()
        {
            return _instance.Value;
        }

        public bool Execute(JsMessage msg)
        {
            try
            {
                // A message without a Request yields a null method, which falls to default and
                // returns false.
                switch (msg.Request?.Method)
                {
                    case JsMethodDefine.kGetFeedbackTypeList:
                        // The id is stored before the wrapper is called, so an answer that arrives
                        // during the call still finds it.
                        _registerFeedbackTypeListId = msg.Id;
                        FeedbackBusinessCLRWrapper.GetInstance().HandleGetTypeList();
                        return true;
                    case JsMethodDefine.kAddFeedback:
                        {
                            _addFeedbackId = msg.Id;
                            var paras = JsRequestHandler.GetParams(msg);
                            // Absent fields become 0 or an empty string. isUploadProblemLog is set
                            // only by a JSON true, so a missing field or the string "true" gives
                            // false.
                            var data = new FeedbackDataWrapper
                            {
                                wide_tag_id = Int(paras, "wideTagId"),
                                tag_id = Int(paras, "tagId"),
                                problem_type = Int(paras, "problemType"),
                                is_upload_problem_log = paras.TryGetProperty("isUploadProblemLog", out var log) && log.ValueKind == JsonValueKind.True,
                                code = Text(paras, "code"),
                                content = Text(paras, "content"),
                                occurrence_time = Text(paras, "occurrenceTime"),
                                image_path = Text(paras, "imagePath"),
                                problem_class = Text(paras, "problemClass"),
                                contact_info = Text(paras, "contactInfo"),
                            };
                            FeedbackBusinessCLRWrapper.GetInstance().HandleAddData(data);
                            return true;
                        }
                    case JsMethodDefine.kUploadToFds:
                        _uploadToFdsId = msg.Id;
                        // GetProperty throws if imagePath is absent; the catch then returns false,
                        // though the id has already been stored.
                        FeedbackBusinessCLRWrapper.GetInstance().HandleUploadImage(JsRequestHandler.GetParams(msg).GetProperty("imagePath").GetString());
                        return true;
                    default:
                        return false;
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, and the caller cannot tell this false from
                // an unknown method.
                LogHelper.Warn(GetType().Name, $"-->{MethodBase.GetCurrentMethod().Name}, exception: {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// Returns 0 for an absent field or for a number outside the int range, such as 3000000000,
        /// which TryGetInt32 rejects.
        /// </summary>
        private static int Int(JsonElement paras, string name) =>
            paras.TryGetProperty(name, out var value) && value.TryGetInt32(out int number) ? number : 0;

        /// <summary>
        /// A JSON null or a number gives an empty string rather than text.
        /// </summary>
        private static string Text(JsonElement paras, string name) =>
            paras.TryGetProperty(name, out var value) && value.ValueKind == JsonValueKind.String ? value.GetString() : "";

        public void PostFeedbackTypeListResponse(string param)
        {
            if (_registerFeedbackTypeListId == -1) return;
            JsRequestHandler.PostResponse(JsMethodDefine.kGetFeedbackTypeList, param, _registerFeedbackTypeListId);
        }

        public void PostAddFeedbackResultResponse(string param)
        {
            if (_addFeedbackId == -1) return;
            JsRequestHandler.PostResponse(JsMethodDefine.kAddFeedback, param, _addFeedbackId);
        }

        public void PostUploadFdsUrlResponse(string param)
        {
            if (_uploadToFdsId == -1) return;
            JsRequestHandler.PostResponse(JsMethodDefine.kUploadToFds, param, _uploadToFdsId);
        }
    }
}
