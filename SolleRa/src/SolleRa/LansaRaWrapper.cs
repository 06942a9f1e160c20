using System;
using System.Runtime.InteropServices;

namespace SolleRa {
  public class LansaRaWrapper {
    public static LansaRaWrapper GetInstance() {
      if (instance_ == null) {
        instance_ = new LansaRaWrapper();
      }

      return instance_;
    }

    /// <summary>
    /// Starts invisible, so the first visible=true call is always forwarded.
    /// </summary>
    public LansaRaWrapper() {
      is_visible_ = false;
    }

    public void InitLog() {
      Module1.InitLansaRaLog();
    }

    //start the runtime; command_line is the program's joined command line
    public void Init(string command_line) {
      Module1.InitLansaRa(command_line);
    }

    public void UnInit() {
      Module1.UnInitLansaRa();
    }

    //handle window expose or hide
    //visibility: true--visible; false--invisible;
    public void HandleWindowVisibilityChange([MarshalAs(UnmanagedType.U1)] bool visible) {
      // Only forwards real transitions; repeating the same state makes no native call.
      if (is_visible_ != visible) {
        is_visible_ = visible;
        Module1.WindowVisibilityChange(visible);
      }
    }

    //handle scenario which maybe cause uwp suspend or pause
    //disable runtime in function-scope include all runtime action
    //return value: true=enable, false=disable;
    [return: MarshalAs(UnmanagedType.U1)]
    public bool HandleLorroTraDisableRuntime() {
      var ret = Module1.DisableLorroTraRuntime();
      GC.KeepAlive(this);
      return ret;
    }

    //handle scenario which maybe cause uwp resume or activate
    public void HandleLorroTraEnableRuntime() {
      Module1.EnalbeLorroTraRuntime();
    }

    public string HandleGetSystemLanguage() {
      return Module1.GetSystemLanguage();
    }

    public void HandleSetPowerSaveMode([MarshalAs(UnmanagedType.U1)] bool power_save_mode) {
      Module1.SetPowerSaveMode(power_save_mode);
    }

    private static LansaRaWrapper instance_;
    private bool is_visible_;
  }
}
