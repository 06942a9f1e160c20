/*
 * Carries feedback results from the native feedback wrapper to the web page as JSON messages. Init
 * registers this instance with the wrapper's singleton, which then invokes the callbacks. Each
 * forwarding callback queues work on the UI dispatcher. That work packs the callback's arguments
 * into a JsonObject and sends a CommonBusinessMessage whose business type names the web-side
 * target, through WeakReferenceMessenger under the shared token. Exceptions inside the queued work
 * are logged as warnings, and no message is sent in that case.
 */
using ContinuityAppControlCenter.EventMessage;
using ContinuityAppControlCenter.Helper;
using ContinuityAppControlCenter.Services.UI.MainView.Interfaces;
using ContinuityAppSharedLib;
using System;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Unicode;
using CommunityToolkit.Mvvm.Messaging;
using SolleRa.FeedbackSpace;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.UI.Dispatching;

namespace ContinuityAppControlCenter.Services.UI.MainView.Instances
{
    public class FeedbackUIService : IFeedbackUIService
    {
        public void Init()
        {
            // Until this registration runs, the wrapper has no target for any of the callbacks
            // below.
            FeedbackBusinessCLRWrapper.GetInstance().SetFeedbackUICLRWrapperPtr(this);
        }

        public void OnTypeListCallback(IEnumerable<FeedbackTypeWrapper> type_list, int result)
        {
            // This callback logs before queuing; the others log inside the queued action.
            LogHelper.Debug(GetType().Name, $"-->{MethodBase.GetCurrentMethod().Name}");
            UIDispathHelper.TryEnqueue(() =>
            {
                try
                {
                    // type_list is only enumerated when the queued action runs, not when the
                    // callback returns. An empty sequence produces {"list":[]}.
                    JsonArray typeList = new JsonArray();
                    foreach (var item in type_list)
                    {
                        // Each wrapper field is copied under a camelCase key, for example
                        // is_enable_log becomes enableLog and wide_tag_sort becomes wideTagSort,
                        // with no conversion or filtering of the values.
                        var feedbackTypeItem = new JsonObject()
                        {
                            ["enableLog"] = item.is_enable_log,
                            ["moduleId"] = item.module_id,
                            ["showType"] = item.show_type,
                            ["sort"] = item.sort,
                            ["tagContent"] = item.tag_content,
                            ["tagId"] = item.tag_id,
                            ["tagStatus"] = item.tag_status,
                            ["wideTagContent"] = item.wide_tag_content,
                            ["wideTagId"] = item.wide_tag_id,
                            ["wideTagSort"] = item.wide_tag_sort,
                        };
                        typeList.Add(feedbackTypeItem);
                    }
                    // The web side receives the array wrapped in an object under "list", not as a
                    // bare array.
                    var typeListResult = new JsonObject()
                    {
                        ["list"] = typeList,
                    };
                    var message = new CommonBusinessMessage()
                    {
                        CurBusinessType = CommonBusinessMessage.BusinessType.PostFeedbackTypeListToWeb,
                        Param = typeListResult.ToJsonString(),
                    };

                    WeakReferenceMessenger.Default.Send(message, CommonBusinessMessage.MessageToke);
                }
                catch (Exception ex)
                {
                    LogHelper.Warn(GetType().Name, $"-->{MethodBase.GetCurrentMethod().Name}, exception: {ex.Message}");
                }
            });
        }

        public void OnAddDataCallback(string tag, int result)
        {
            UIDispathHelper.TryEnqueue(() =>
            {
                try
                {
                    // Here the log call sits inside the try, so it runs on the dispatcher along
                    // with the message.
                    LogHelper.Debug(GetType().Name, $"-->{MethodBase.GetCurrentMethod().Name}, tag: {tag},result: {result}");
                    // Only the result code is forwarded; tag appears in the log but not in the
                    // payload.
                    var addDataResult = new JsonObject()
                    {
                        ["result"] = result,
                    };
                    var message = new CommonBusinessMessage()
                    {
                        CurBusinessType = CommonBusinessMessage.BusinessType.PostFeedbackAddResultToWeb,
                        Param = addDataResult.ToJsonString(),
                    };

                    WeakReferenceMessenger.Default.Send(message, CommonBusinessMessage.MessageToke);
                }
                catch (Exception ex)
                {
                    LogHelper.Warn(GetType().Name, $"-->{MethodBase.GetCurrentMethod().Name}, exception: {ex.Message}");
                }
            });
        }

        public void OnImageUrlCallback(string upload_url, string download_url, int result)
        {
            UIDispathHelper.TryEnqueue(() =>
            {
                try
                {
                    LogHelper.Debug(GetType().Name, $"-->{MethodBase.GetCurrentMethod().Name}, upload_url: {upload_url}, download_url: {download_url}, result: {result}");
                    // Both URLs and the result code go to the web page exactly as received, under
                    // uploadUrl, downloadUrl and result.
                    var imageUrlResult = new JsonObject()
                    {
                        ["uploadUrl"] = upload_url,
                        ["downloadUrl"] = download_url,
                        ["result"] = result,
                    };
                    var message = new CommonBusinessMessage()
                    {
                        CurBusinessType = CommonBusinessMessage.BusinessType.postFeedbackUploadToFdsResultToWeb,
                        Param = imageUrlResult.ToJsonString(),
                    };

                    WeakReferenceMessenger.Default.Send(message, CommonBusinessMessage.MessageToke);
                }
                catch (Exception ex)
                {
                    LogHelper.Warn(GetType().Name, $"-->{MethodBase.GetCurrentMethod().Name}, exception: {ex.Message}");
                }
            });
        }
        public void OnHistoryCallback(string history, int result)
        {
        }

        public void OnPopVerifyWnd()
        {
            UIDispathHelper.TryEnqueue(() =>
            {
                try
                {
                    LogHelper.Debug(GetType().Name, $"-->{MethodBase.GetCurrentMethod().Name}");
                    // No Param is set, so receivers get only the business type, which asks them to
                    // show the white-user tip.
                    var message = new CommonBusinessMessage()
                    {
                        CurBusinessType = CommonBusinessMessage.BusinessType.PopWhiteUserTip,
                    };

                    WeakReferenceMessenger.Default.Send(message, CommonBusinessMessage.MessageToke);
                }
                catch (Exception ex)
                {
                    LogHelper.Warn(GetType().Name, $"-->{MethodBase.GetCurrentMethod().Name}, exception: {ex.Message}");
                }
            });
        }
    }
}
