using System;
using System.Collections.Generic;

using privolor;

namespace PeltaTor {
  public class JSToNativeExecutorWrapper {
    private static JSToNativeExecutorWrapper instance_ = null;
    private List<NativeToJsWrapper> native_to_js_callbacks_;

    /// <summary>
    /// Lazily creates the shared instance without locking.
    /// </summary>
    public static JSToNativeExecutorWrapper GetInstance() {
      if (instance_ == null) {
        instance_ = new JSToNativeExecutorWrapper();
      }
      return instance_;
    }

    /// <summary>
    /// Creates the callback list and forwards every reply of the native side to each callback.
    /// </summary>
    public JSToNativeExecutorWrapper() {
      native_to_js_callbacks_ = new List<NativeToJsWrapper>();
      JsNativeBridgeBusiness.Instance.PostMessageToJS += (method, response) => {
        foreach (NativeToJsWrapper callback in native_to_js_callbacks_.ToArray()) {
          callback.PostMessageToJS(method, response);
        }
      };
    }

    public void AddNativeToJsCallback(NativeToJsWrapper callback) {
      native_to_js_callbacks_.Add(callback);
      GC.KeepAlive(this);
    }

    //run one request of the web page; json_params is its params object as JSON
    public void Execute(string method, string json_params) {
      JsNativeBridgeBusiness.Instance.Execute(method, json_params);
    }
  }
}
