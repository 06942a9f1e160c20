using System;
using System.Collections.Generic;

namespace SolleRa.FeedbackSpace {
  public class FeedbackBusinessCLRWrapper {
    private static FeedbackBusinessCLRWrapper feedback_business_clr_wrapper_ptr_ = null;
    private List<FeedbackUICLRWrapper> feedback_ui_clr_wrapper_ptr_;

    /// <summary>
    /// Lazily creates the shared instance; the null check is unlocked.
    /// </summary>
    public static FeedbackBusinessCLRWrapper GetInstance() {
      if (feedback_business_clr_wrapper_ptr_ == null) {
        feedback_business_clr_wrapper_ptr_ = new FeedbackBusinessCLRWrapper();
      }
      return feedback_business_clr_wrapper_ptr_;
    }

    public FeedbackBusinessCLRWrapper() {
      feedback_ui_clr_wrapper_ptr_ = new List<FeedbackUICLRWrapper>();
    }

    public void SetFeedbackUICLRWrapperPtr(FeedbackUICLRWrapper feedback_ui_clr_wrapper_ptr) {
      feedback_ui_clr_wrapper_ptr_.Add(feedback_ui_clr_wrapper_ptr);
      GC.KeepAlive(this);
    }

    public List<FeedbackUICLRWrapper> GetFeedbackUICLRWrapperPtr() {
      return feedback_ui_clr_wrapper_ptr_;
    }
  }
}
