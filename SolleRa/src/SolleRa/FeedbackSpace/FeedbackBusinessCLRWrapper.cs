/*
 * Relays between the feedback page's listeners and FeedbackBusiness through one lazily created
 * shared instance. Requests go out through the Handle methods, and the answers come back on
 * FeedbackBusiness events. The constructor subscribes to those events and passes each answer to
 * every registered listener. A listener must be registered before an answer arrives, or it misses
 * that answer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

using smart_share;

namespace SolleRa.FeedbackSpace {
  public class FeedbackBusinessCLRWrapper {
    private static FeedbackBusinessCLRWrapper feedback_business_clr_wrapper_ptr_ = null;
    private List<FeedbackUICLRWrapper> feedback_ui_clr_wrapper_ptr_;

    public static FeedbackBusinessCLRWrapper GetInstance() {
      if (feedback_business_clr_wrapper_ptr_ == null) {
        feedback_business_clr_wrapper_ptr_ = new FeedbackBusinessCLRWrapper();
      }
      return feedback_business_clr_wrapper_ptr_;
    }

    /// <summary>
    /// Creates the listener list and forwards the feedback server's answers, and its call to verify the user, to every listener.
    /// </summary>
    public FeedbackBusinessCLRWrapper() {
      feedback_ui_clr_wrapper_ptr_ = new List<FeedbackUICLRWrapper>();
      FeedbackBusiness.Instance.TypeListDone += (types, result) => {
        // The records are copied into wrappers once, and the same list is handed to every
        // listener.
        var type_list = types.Select(t => new FeedbackTypeWrapper {
          module_id = t.module_id, wide_tag_id = t.wide_tag_id, tag_id = t.tag_id, wide_tag_sort = t.wide_tag_sort,
          tag_status = t.tag_status, show_type = t.show_type, sort = t.sort, is_enable_log = t.is_enable_log,
          wide_tag_content = t.wide_tag_content, tag_content = t.tag_content
        }).ToList();
        // ToArray takes a snapshot, so a listener that registers during the callback does not
        // change the list being enumerated, which would throw.
        foreach (FeedbackUICLRWrapper ui in GetFeedbackUICLRWrapperPtr().ToArray()) {
          ui.OnTypeListCallback(type_list, result);
        }
      };
      FeedbackBusiness.Instance.AddDataDone += (tag, result) => {
        foreach (FeedbackUICLRWrapper ui in GetFeedbackUICLRWrapperPtr().ToArray()) {
          ui.OnAddDataCallback(tag, result);
        }
      };
      FeedbackBusiness.Instance.ImageUrlDone += (upload_url, download_url, result) => {
        foreach (FeedbackUICLRWrapper ui in GetFeedbackUICLRWrapperPtr().ToArray()) {
          ui.OnImageUrlCallback(upload_url, download_url, result);
        }
      };
      FeedbackBusiness.Instance.PopVerifyWnd += () => {
        foreach (FeedbackUICLRWrapper ui in GetFeedbackUICLRWrapperPtr().ToArray()) {
          ui.OnPopVerifyWnd();
        }
      };
    }

    public void SetFeedbackUICLRWrapperPtr(FeedbackUICLRWrapper feedback_ui_clr_wrapper_ptr) {
      // Duplicates are not checked, so a listener added twice gets every callback twice.
      feedback_ui_clr_wrapper_ptr_.Add(feedback_ui_clr_wrapper_ptr);
      GC.KeepAlive(this);
    }

    //ask the server for the feedback types; the answer comes through OnTypeListCallback
    public void HandleGetTypeList() {
      FeedbackBusiness.Instance.GetTypeList();
    }

    //send one feedback; the answer comes through OnAddDataCallback
    public void HandleAddData(FeedbackDataWrapper data) {
      // The fields keep their own names as keys. is_upload_problem_log goes separately, and
      // FeedbackBusiness then adds the native log under "log" when that log exists.
      var fields = new JsonObject {
        ["wide_tag_id"] = data.wide_tag_id, ["tag_id"] = data.tag_id, ["problem_type"] = data.problem_type,
        ["code"] = data.code, ["content"] = data.content, ["occurrence_time"] = data.occurrence_time,
        ["image_path"] = data.image_path, ["problem_class"] = data.problem_class, ["contact_info"] = data.contact_info
      };
      FeedbackBusiness.Instance.AddData(fields, data.is_upload_problem_log);
    }

    //upload an image for a feedback; its addresses come through OnImageUrlCallback
    public void HandleUploadImage(string image_path) {
      FeedbackBusiness.Instance.UploadImage(image_path);
    }

    /// <summary>
    /// Returns the live list rather than a copy, so anything added to it is called back like a
    /// registered listener.
    /// </summary>
    public List<FeedbackUICLRWrapper> GetFeedbackUICLRWrapperPtr() {
      return feedback_ui_clr_wrapper_ptr_;
    }
  }
}
