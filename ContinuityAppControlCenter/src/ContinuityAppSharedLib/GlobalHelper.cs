/*
 * Holds process-wide shared state as mutable static fields. These include app constants, one
 * shared ContentDialog per purpose, and flags for meeting-assistant features such as portrait
 * centering, microphone and speaker noise reduction, subtitles, voiceprint enrollment and driver
 * scanning. Each feature also has an auto-reset wait handle. The only instance data, PcModel and a
 * cached executable path, lives on a lazily created singleton reached through GetInstance.
 */
using System;
using Microsoft.UI.Composition.SystemBackdrops;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.Win32;
using System.Diagnostics;
using System.Threading;

namespace ContinuityAppSharedLib;

public class GlobalHelper {
    public static readonly int ContinuityAppId = 37;
    public static readonly string PrivacyVersion = "v20250819";
    /// <summary>
    /// Lazy&lt;T&gt; defaults to thread-safe creation, so concurrent first calls to GetInstance
    /// still build exactly one GlobalHelper.
    /// </summary>
    private static Lazy<GlobalHelper> Instance =
        new Lazy<GlobalHelper>(() => { return new GlobalHelper(); });
    /// <summary>
    /// Each dialog is built once when the class is first used and then shared. Every user of a
    /// field gets the same object, with whatever content and state the last user left.
    /// </summary>
    public static ContentDialog OTAContentDialog = new ContentDialog();
    public static ContentDialog WithdrawConsentTipDialog = new ContentDialog();
    public static ContentDialog InstallConfictContentDialog = new ContentDialog();
    public static ContentDialog WebView2NotAvailableDialog = new ContentDialog();
    public static ContentDialog WhiteUserTipDialog = new ContentDialog();
    public static ContentDialog ServiceCheckTipDialog = new ContentDialog();
    public static bool IsShowPrivacyContentDialog = false;
    public static bool IsShowWebView2NotAvailableDialog = false;
    
    public static string InitSmartShareJoinedString = "";

  public static long RegisterPrivacyStatusId = -1;
  public static bool FirstStart = false;

  public static bool IsPortraitCenter = false;
  public static bool IsNoiseReduction = false;
  public static bool IsSubtitleTranscription = false;
  public static MicrophoneNoiseReductionType MicrophoneNoiseReductionType =
      MicrophoneNoiseReductionType.SingleVoiceNoiseReduction;
  public static bool IsSpeakerNoiseReduction = false;
  /// <summary>
  /// The two success flags start true, while every other flag here starts false.
  /// </summary>
  public static bool IsSetSpeakerNoiseSuccess = true;
  public static bool IsSetMicrophoneNoiseSuccess = true;
  public static bool IsNotUiSetSpeakerNoise = false;
  public static bool IsNotUiSetMicrophoneNoise = false;
  public static bool UpdateMicrophoneNoiseStatus = false;
  public static bool UpdateSpeakerNoiseStatus = false;
  public static string Param = "";
  public static bool IsVoiceprintRecordingPageShow = false;
  public static bool IsGetEnrollTrainDataSuccess = false;
  public static bool IsSetCancelEnrollSuccess = false;
  public static bool IsSetClearEnrollTrainDataSuccess = false;
  public static bool IsVoiceprintRecordingDialogShow = false;
  public static bool IsScanDriver = false;
  public static ContentDialog VoiceprintRecordingDialog = new ContentDialog();

  /// <summary>
  /// Each handle starts unsignaled. A Set releases exactly one waiting thread and then resets. A
  /// Set with no waiter stays signaled until the next wait, which then returns at once.
  /// </summary>
  public static EventWaitHandle WaitPortraitCenter =
      new AutoResetEvent(false);
  public static EventWaitHandle WaitMicrophoneNoiseReduction =
      new AutoResetEvent(false);
  public static EventWaitHandle WaitSpeakerNoiseReduction =
      new AutoResetEvent(false);
  public static EventWaitHandle WaitSubtitleTranscription =
      new AutoResetEvent(false);
  public static EventWaitHandle WaitGetEnrollTrainDataReduction =
      new AutoResetEvent(false);
  public static EventWaitHandle WaitSetStartEnrollReduction =
      new AutoResetEvent(false);
   public static EventWaitHandle WaitSetCancelEnrollReduction =
      new AutoResetEvent(false);
  public static EventWaitHandle WaitSetClearEnrollTrainDataReduction =
      new AutoResetEvent(false);
  private string _pcModel;
  public string PcModel {
    get {
      return _pcModel;
    }
    set { _pcModel = value; }
  }

  public static readonly int kCopyDataSearchFileFolderMsgID = 1;
  public static readonly int kCopyDataSearchFileOpenWindowMsgID = 2;
  public static readonly int kCopyDataAiSearchSwitchMsgID = 4;
  public static readonly int kCopyDataAiIndexPathMsgID = 5;
  public static readonly int kCopyDataTimeOfCreateIndexMsgID = 6;

  public const string PcClipboardName = "PcClipboard.exe";
  public const string PcClipboardPath = "PcClipboard";

  private string _exePath;
  public string ExePath {
    get {
      // The path is read on first access and cached. An empty or null cache triggers a re-read,
      // and a null MainModule would surface as a NullReferenceException despite the ! operators.
      if (string.IsNullOrEmpty(_exePath)) {
        _exePath = Process.GetCurrentProcess()!.MainModule!.FileName!;
      }

      return _exePath;
    }
  }

  public static GlobalHelper GetInstance() {
    return Instance.Value;
  }
}
