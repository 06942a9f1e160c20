/*
 * Shared values: button states (Close 0, Open 1), log tag strings and the application name, all
 * static readonly.
 */
namespace ContinuityAppSharedLib;

public class ButtonStatus {
  public static readonly int Close = 0;
  public static readonly int Open = 1;
}

public class LogConsts {
  public static readonly string AppTag = "App";
  public static readonly string ControlCenter = "ControlCenter";
  public static readonly string ExceptionTag = "Exception";
}

public class AppConsts {
  public static readonly string AppName = "ContinuityApp";
}
