using System;

using privolor;

namespace PeltaTor {
  public class PrivoLorAppWrapper {
    //start the cloud gallery; command_line is the program's joined command line
    public static void InitPrivoLor(string command_line) {
      PrivoLorAppBusiness.Instance.Init(command_line);
    }

    public static void UnInitPrivoLor() {
      PrivoLorAppBusiness.Instance.UnInit();
    }

    //delete the local cache of the cloud gallery
    public static void ClearMiCache() {
      PrivoLorAppBusiness.Instance.ClearCache();
    }

    //the window that owns the native side's dialogs
    public static void SetMainWindow(IntPtr hwnd) {
      PrivoLorAppBusiness.Instance.SetMainWindow(hwnd);
    }
  }
}
