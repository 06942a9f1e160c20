/*
 * Sends exceptions to the log. The handler writes WinUI unhandled-exception events as errors,
 * appending the HRESULT for COM exceptions. ThrowException either rethrows the exception or logs
 * it at debug level.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.UI.Xaml;

namespace ContinuityAppSharedLib;

public static class ExceptionHelper {
  public static void OnUnhandledException(object sender, Microsoft.UI.Xaml.UnhandledExceptionEventArgs e) {
    var msg =
        $"OnUnhandledException, msg: {e.Message}, exception: {e.Exception},StackTrace:{e.Exception.StackTrace}";

    if (e.Exception is COMException ex) {
      msg += $"COMException HRESULT:{ex.ErrorCode}";
    }

    LogHelper.Error(LogConsts.AppTag, msg);
  }

  /// <summary>
  /// The compiler fills member and line from the call site, so callers pass only the exception and
  /// throwOut.
  /// </summary>
  public static void ThrowException(Exception ex, bool throwOut = false,
    [CallerMemberName] string member = "",
    [CallerLineNumber] int line = 0) {
    if (throwOut) {
      throw ex;
    }

    LogHelper.Debug(LogConsts.ExceptionTag,
      $"Catch exception: \"{ex.Message}\",StackTrace:{ex.StackTrace}, CallerMemeber: {member}, CallerLineNumber: {line}",
      ex.Source);
  }
}
