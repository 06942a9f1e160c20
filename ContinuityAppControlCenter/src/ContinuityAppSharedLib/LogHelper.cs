using System.Runtime.CompilerServices;
using NLog;

namespace ContinuityAppSharedLib;

/// <summary>
/// The shared log: each line is "[tag] message (member:line)". The app hands its configured NLog
/// logger to Init; until then lines go to NLog's default logger.
/// </summary>
public static class LogHelper {
  public static Logger LoggerInstance { get; private set; } = LogManager.GetLogger(AppConsts.AppName);

  public static void Init(Logger logger) {
    LoggerInstance = logger;
  }

  public static void Debug(string tag, string msg, [CallerMemberName] string member = "", [CallerLineNumber] int line = 0) {
    LoggerInstance.Debug(Format(tag, msg, member, line));
  }

  public static void Info(string tag, string msg, [CallerMemberName] string member = "", [CallerLineNumber] int line = 0) {
    LoggerInstance.Info(Format(tag, msg, member, line));
  }

  public static void Warn(string tag, string msg, [CallerMemberName] string member = "", [CallerLineNumber] int line = 0) {
    LoggerInstance.Warn(Format(tag, msg, member, line));
  }

  public static void Error(string tag, string msg, [CallerMemberName] string member = "", [CallerLineNumber] int line = 0) {
    LoggerInstance.Error(Format(tag, msg, member, line));
  }

  private static string Format(string tag, string msg, string member, int line) {
    return $"[{tag}] {msg} ({member}:{line})";
  }
}
