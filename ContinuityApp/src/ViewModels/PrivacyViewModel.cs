/*
 * Backs the privacy consent dialog and the consent-withdrawal dialog. Bindable properties drive
 * their text, checkboxes, button state and error canvases, while relay commands save consent
 * through PrivacyService, hide the dialog windows and answer the embedded web page with JSON
 * responses. Withdrawal runs in two stages: WithdrawAgreement opens the withdraw state and starts
 * a ten-second countdown before the button is enabled, then WithdrawAsync runs the network check,
 * runtime disable and consent save on a pool thread. WithdrawCancel can interrupt either stage
 * through the shared _cancellationTokenSource and _isCheckWithdrawCancleButton. Every UI change
 * made from a background thread goes through UIDispathHelper.TryEnqueue at low priority.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using ContinuityAppControlCenter.Helper;
using ContinuityAppSharedLib;
using ContinuityApp.Services.Instances;
using ContinuityApp.WebView;
using ContinuityApp.WebView.Setting;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using SolleRa;
using System.Text.Json;
using System.Text.Json.Nodes;
using Windows.Networking.Connectivity;
using Windows.Storage;
using static ContinuityApp.WebView.Setting.JsSetPageManage;
using static ContinuityApp.WebView.Setting.JsSetPrivacy;

namespace ContinuityApp.ViewModels
{
    public partial class PrivacyViewModel : ObservableObject
    {
        /// <summary>
        /// Lazy&lt;T&gt; in its default mode creates the instance once, on the first GetInstance
        /// call, even when several threads call it at the same time.
        /// </summary>
        private static readonly Lazy<PrivacyViewModel> _instance = new(() => new PrivacyViewModel());

        /// <summary>
        /// Returns the shared instance; objects made through the public constructor below have
        /// their own separate fields and are not reached through GetInstance.
        /// </summary>
        public static PrivacyViewModel GetInstance()
        {
            return _instance.Value;
        }

        public PrivacyViewModel()
        {
        }

        /// <summary>
        /// Set by WithdrawCancel and cleared when WithdrawAgreement starts a new countdown.
        /// WithdrawFunction reads it after consent is cleared to decide whether to roll the
        /// withdrawal back.
        /// </summary>
        private bool _isCheckWithdrawCancleButton = false;
        private bool _privacyWithdrawProtocolChecked = false;
        public bool PrivacyWithdrawProtocolChecked
        {
            get => _privacyWithdrawProtocolChecked;
            set => SetProperty(ref _privacyWithdrawProtocolChecked, value);
        }

        private bool _privacyProtocolChecked = false;
        public bool PrivacyProtocolChecked
        {
            get => _privacyProtocolChecked;
            set => SetProperty(ref _privacyProtocolChecked, value);
        }

        /// <summary>
        /// 用户体验开关，true为开，false为关
        /// </summary>
        private bool _userExperienceProgramChecked = false;
        public bool UserExperienceProgramChecked
        {
            get => _userExperienceProgramChecked;
            set => SetProperty(ref _userExperienceProgramChecked, value);
        }

        private UIType _uIType = UIType.kFirstSetup;

        private PrivacyState _privacyState;
        public PrivacyState PrivacyState
        {
            get => _privacyState;
            set => SetProperty(ref _privacyState, value);
        }

        private string _content;
        public string Content
        {
            get => _content;
            set => SetProperty(ref _content, value);
        }

        private string _cancelContent;
        public string CancelContent
        {
            get => _cancelContent;
            set => SetProperty(ref _cancelContent, value);
        }

        private string _withDrawButtonText;
        public string WithDrawButtonText
        {
            get => _withDrawButtonText;
            set => SetProperty(ref _withDrawButtonText, value);
        }

        private bool _withDrawButtonAnble = false;
        public bool WithDrawButtonAnble
        {
            get => _withDrawButtonAnble;
            set => SetProperty(ref _withDrawButtonAnble, value);
        }

        private string _privacyAgreementContentText;
        public string PrivacyAgreementContentText
        {
            get => _privacyAgreementContentText;
            set => SetProperty(ref _privacyAgreementContentText, value);
        }

        private string _privacyRejectContentText;
        public string PrivacyRejectContentText
        {
            get => _privacyRejectContentText;
            set => SetProperty(ref _privacyRejectContentText, value);
        }

        [RelayCommand]
        private void AgreementReject()
        {
            // The SetPrivacy result only decides whether the register_privacy_agree reply with
            // agree 0 is sent; the closing steps below run either way.
            if (PrivacyService.GetInstance().SetPrivacy(false))
            {
                PostAgreeDateToWeb("register_privacy_agree", false, JsSetPrivacy.RegisterPrivacyAgreeId);
                LogHelper.Debug(LogConsts.AppTag, "[Privacy] AgreementReject is Success");
            }
            else
            {
                LogHelper.Error(LogConsts.AppTag, "[Privacy] AgreementReject is Failed");
            }

            // Closing runs regardless of the save result: the dialog flag is cleared, the windows
            // are hidden and the popup query is answered with agree 0, even when saving the
            // refusal failed.
            GlobalHelper.IsShowPrivacyContentDialog = false;
            PrivacyService.GetInstance().HidePrivacyWindows();
            PostPrivacyAgreeResult("show_privacy_agree_popup", false, JsSetPrivacy.ChecktPrivacyStatusId);
        }

        [RelayCommand]
        private void WithdrawAgreement()
        {
            // Resets the withdraw dialog: the button is disabled and shows its text instead of the
            // loading indicator. The cancel flag is cleared so that a cancel from an earlier round
            // does not roll back this one.
            WithDrawButtonAnble = false;
            WithDrawButtonTextBlockVisibility = Visibility.Visible;
            WithDrawButtonLoadingPlayer = Visibility.Collapsed;
            PrivacyState = PrivacyState.kPrivacyWithdrawAgree;
            _isCheckWithdrawCancleButton = false;

            // Each countdown gets a fresh source, so WithdrawCancel reaches only the latest
            // countdown and an earlier cancel has no effect on this one.
            _cancellationTokenSource = new CancellationTokenSource();
            var token = _cancellationTokenSource.Token;
            Task.Run(() =>
            {
                string time_string;
                // Countdown trace: second starts at 10, a label update is queued, second drops to
                // 9 and the thread sleeps one second. The tenth pass leaves second at 0 and ends
                // the loop, so the button is enabled about ten seconds after the command.
                int second = 10;
                do
                {
                    // Cancellation is checked only here, at the top of each pass. After
                    // WithdrawCancel the thread may still sleep up to one second before it
                    // returns, and a cancel that arrives after the last check does not stop the
                    // final update below.
                    if (token.IsCancellationRequested)
                    {
                        return;
                    }
                    time_string = second.ToString();


                    // This loop runs on a pool thread, so bound properties are changed only
                    // through the dispatcher queue.
                    UIDispathHelper.TryEnqueue(() =>
                    {
                        var withDrawButtonContent = ResourcesHelper.MainResources("WithDrawButtonCountdownContent");
                        WithDrawButtonText = string.Format(withDrawButtonContent, time_string);
                    }, DispatcherQueuePriority.Low);
                    second--;
                    Thread.Sleep(1000);
                } while (second != 0);

                // After the countdown the button gets its normal label; this is the only place in
                // the view model that sets WithDrawButtonAnble to true.
                UIDispathHelper.TryEnqueue(() =>
                {
                    WithDrawButtonText = ResourcesHelper.MainResources("WithDrawButtonContent");
                    WithDrawButtonAnble = true;
                    PrivacyState = PrivacyState.kPrivacyWithdrawAgree;
                }, DispatcherQueuePriority.Low);
            });
        }

        [RelayCommand]
        public async Task WithdrawAsync()
        {
            // Shows the loading indicator and disables the button and the protocol checkbox while
            // the withdrawal runs.
            WithDrawButtonTextBlockVisibility = Visibility.Collapsed;
            WithDrawButtonLoadingPlayer = Visibility.Visible;
            WithDrawButtonAnble = false;
            PrivacyWithdrawProtocolChecked = false;

            // On false nothing more happens here, because WithdrawFunction has already queued the
            // network-error, failure or cancel UI updates.
            bool isWithdrawSuccess = await WithdrawFunction();
            if (isWithdrawSuccess)
            {
                PrivacyService.GetInstance().HidePrivacyWithdrawTipWindows();
                GlobalHelper.IsShowPrivacyContentDialog = false;

                // Two replies go to the page: register_privacy_agree with agree 0, then
                // popup_privacy with the reject result.
                PostAgreeDateToWeb("register_privacy_agree", false, JsSetPrivacy.RegisterPrivacyAgreeId);
                PostToWeb(PopupPrivacyResult.kReject);
            }
        }

        [RelayCommand]
        private void UnableUpdateCancel()
        {
            // Answers the pending popup_privacy query with the kOther result and changes no saved
            // state.
            PostToWeb(PopupPrivacyResult.kOther);
        }

        [RelayCommand]
        private void AgreementAgree()
        {
            // Unlike AgreementReject, this command does not clear
            // GlobalHelper.IsShowPrivacyContentDialog.
            var result = PrivacyService.GetInstance().SetPrivacy(true);
            if (result)
            {
                // The runtime is enabled only when the consent was saved.
                LansaRaWrapper.GetInstance().HandleLorroTraEnableRuntime();  // 控制中心隐私政策开启
                PostAgreeDateToWeb("register_privacy_agree", true, JsSetPrivacy.RegisterPrivacyAgreeId);
                LogHelper.Debug(LogConsts.AppTag, "[Privacy] AgreementAgree is Success");
            }
            else
            {
                LogHelper.Error(LogConsts.AppTag, "[Privacy] AgreementAgree is Failed");
            }

            PrivacyService.GetInstance().HidePrivacyWindows();
            // The popup query is answered with the actual save result, so a failed save reports
            // agree 0 to the page.
            PostPrivacyAgreeResult("show_privacy_agree_popup", result, JsSetPrivacy.ChecktPrivacyStatusId);
        }

        [RelayCommand]
        private void WithdrawAgreementCancel()
        {
            LogHelper.Debug(LogConsts.AppTag, "[Privacy] WithdrawAgreementCancel is Success");
            // Closes the withdraw tip window and hides both error canvases, so the next opening
            // starts without stale errors.
            PrivacyService.GetInstance().HidePrivacyWithdrawTipWindows();
            GlobalHelper.IsShowPrivacyContentDialog = false;
            NetworkErrorCanvasVisibility = Visibility.Collapsed;
            WithDrawFailCanvasVisibility = Visibility.Collapsed;

            PrivacyWithdrawProtocolChecked = false;
        }

        [RelayCommand]
        private void WithdrawCancel()
        {
            LogHelper.Debug(LogConsts.AppTag, "[Privacy] WithdrawCancel is Success");
            // Stops the countdown loop and raises the flag that WithdrawFunction checks. If
            // WithdrawAsync is already running, the flag makes it restore consent after its steps
            // finish instead of stopping partway through.
            _cancellationTokenSource.Cancel();
            _isCheckWithdrawCancleButton = true;

            GlobalHelper.IsShowPrivacyContentDialog = false;
            NetworkErrorCanvasVisibility = Visibility.Collapsed;
            WithDrawFailCanvasVisibility = Visibility.Collapsed;
        }

        [RelayCommand]
        private void UnableUpdateToAgree()
        {

        }

        private void PostToWeb(PopupPrivacyResult res)
        {
            // The payload is {"result": n}, where n is the enum's integer value. Code 0 and an
            // empty Message wrap it in the common response shape, which is serialized with
            // System.Text.Json.
            var jsonObj = new JsonObject();
            jsonObj["result"] = (int)res;
            var response = new JsResponseContext()
            {
                Code = 0,
                Data = jsonObj,
                Message = "",
            };

            var message = JsonSerializer.Serialize(response);
            // The method name and query id tie this reply to the page's popup_privacy request.
            WebViewService.PostResponse("popup_privacy", message, JsSetPrivacy.PopupPrivacyId);
        }

        /// <summary>
        /// Consent is sent as the number 1 or 0 under "agree", not as a JSON boolean; method and
        /// query_id choose which pending page request is answered.
        /// </summary>
        public void PostAgreeDateToWeb(string method, bool res, long query_id)
        {
            var data = new JsonObject();
            if (res)
            {
                LogHelper.Debug(LogConsts.AppTag, "SetPageManage, method:" + method + ", btn_switch: ButtonStatus.Open");
                data["agree"] = 1;
            }
            else
            {
                LogHelper.Debug(LogConsts.AppTag, "SetPageManage, method:" + method + ", btn_switch: ButtonStatus.Close");
                data["agree"] = 0;
            }

            var response = new JsResponseContext()
            {
                Code = 0,
                Data = data,
                Message = "",
            };
            string message = JsonSerializer.Serialize(response);
            WebViewService.PostResponse(method, message, query_id);
        }

        /// <summary>
        /// 拿到第一次隐私协议同意后的请求
        /// </summary>
        private void PostPrivacyAgreeResult(string method, bool res, long query_id)
        {
            // Builds the same payload and response shape as PostAgreeDateToWeb: "agree" is 1 for
            // true and 0 for false.
            var data = new JsonObject();
            if (res)
            {
                LogHelper.Debug(LogConsts.AppTag, "SetPageManage, method:" + method + ", btn_switch: ButtonStatus.Open");
                data["agree"] = 1;
            }
            else
            {
                LogHelper.Debug(LogConsts.AppTag, "SetPageManage, method:" + method + ", btn_switch: ButtonStatus.Close");
                data["agree"] = 0;
            }

            var response = new JsResponseContext()
            {
                Code = 0,
                Data = data,
                Message = "",
            };
            string message = JsonSerializer.Serialize(response);
            WebViewService.PostResponse(method, message, query_id);
        }

        /// <summary>
        /// Callers cannot await this async void method, and the property changes only after the
        /// file read finishes; a failed read leaves the text empty.
        /// </summary>
        public async void SetPrivacyAgreementContent()
        {
            PrivacyAgreementContentText = await GetPrivacyAgreementContent();
        }

        private async Task<string> GetPrivacyAgreementContent()
        {
            try
            {
                // The path is the app's base directory plus a fixed relative asset path. A missing
                // or unreadable file throws, the exception is caught below, and the method returns
                // an empty string.
                string filePath = AppContext.BaseDirectory + "Assets\\privacy_content\\privacy.txt";
                StorageFile storageFile = await StorageFile.GetFileFromPathAsync(filePath);
                if (storageFile != null)
                {
                    return await FileIO.ReadTextAsync(storageFile);
                }
            }
            catch (Exception)
            {
            }

            return "";
        }

        public async void SetPrivacyWithdrawContent()
        {
            // Uses the same pattern as SetPrivacyAgreementContent, reading cancel_privacy.txt into
            // PrivacyRejectContentText.
            PrivacyRejectContentText = await GetPrivacyWithdrawContent();
        }

        private async Task<string> GetPrivacyWithdrawContent()
        {
            try
            {
                string filePath = AppContext.BaseDirectory + "Assets\\privacy_content\\cancel_privacy.txt";
                StorageFile storageFile = await StorageFile.GetFileFromPathAsync(filePath);
                if (storageFile != null)
                {
                    return await FileIO.ReadTextAsync(storageFile);
                }
            }
            catch (Exception)
            {
            }

            return "";
        }

        private async Task<bool> WithdrawFunction()
        {
            // Runs the blocking wrapper calls on a pool thread, so every UI change inside goes
            // through the dispatcher.
            return await Task.Run(() =>
            {
                try
                {
                    bool isWithdrawSuccess = false;
                    // With no network the withdrawal stops before anything is changed;
                    // CheckNetWork has already queued the network-error UI.
                    if (!CheckNetWork())
                    {
                        LogHelper.Debug(LogConsts.AppTag, "[Privacy] Withdraw is Failed because NetWork is error.");
                        return isWithdrawSuccess;
                    }

                    LogHelper.Debug(LogConsts.AppTag, "[Privacy] Withdraw HandleMiContDisableRuntime");

                    // Order matters here. The download path reset and the runtime disable run
                    // first, and consent is cleared only after the runtime reports it is disabled,
                    // so a failed disable returns before SetPrivacy is called.
                    PrivoLorSettingsCLRWrapper.GetInstance().ResetDownloadPath();
                    isWithdrawSuccess = LansaRaWrapper.GetInstance().HandleLorroTraDisableRuntime();
                    if (!isWithdrawSuccess)
                    {
                        WithdrawFailedFunction();
                        LogHelper.Error(LogConsts.AppTag, "[Privacy] Withdraw is Failed because HandleMiContDisableRuntime is false.");
                        return isWithdrawSuccess;
                    }
                    else
                    {
                        LogHelper.Debug(LogConsts.AppTag, "[Privacy] Withdraw HandleMiContDisableRuntime is Success");
                    }

                    isWithdrawSuccess = PrivacyService.GetInstance().SetPrivacy(false);
                    if (isWithdrawSuccess)
                    {
                        LogHelper.Debug(LogConsts.AppTag, "[Privacy] Withdraw is Success");
                    }
                    else
                    {
                        WithdrawFailedFunction();
                        LogHelper.Error(LogConsts.AppTag, "[Privacy] Withdraw is Failed because SetPrivacy is false");
                        return isWithdrawSuccess;
                    }

                    // WithdrawCancel may have been pressed while the steps above were running. In
                    // that case consent is saved as true again, the runtime is enabled again and the
                    // call returns false, so WithdrawAsync posts no reject to the web page.
                    if (_isCheckWithdrawCancleButton)
                    {
                        LogHelper.Error(LogConsts.AppTag, "[Privacy] Withdraw is Failed because The cancel button was clicked during the withdrawal process");
                        PrivacyService.GetInstance().SetPrivacy(true);
                        LansaRaWrapper.GetInstance().HandleLorroTraEnableRuntime();
                        // Only the loading indicator is swapped back for the button text; a
                        // cancelled withdrawal shows no failure canvas.
                        UIDispathHelper.TryEnqueue(() =>
                        {
                            WithDrawButtonLoadingPlayer = Visibility.Collapsed;
                            WithDrawButtonTextBlockVisibility = Visibility.Visible;
                        }, DispatcherQueuePriority.Low);
                        return false;
                    }
                    else
                    {
                        return isWithdrawSuccess;
                    }
                }
                catch (Exception e)
                {
                    // Any exception from the steps above is logged, shows the failure UI and makes
                    // the call return false.
                    LogHelper.Error(LogConsts.AppTag, $"[Privacy] WithdrawFunction Exception {e}");
                    WithdrawFailedFunction();
                    return false;
                }
            });
        }

        /// <summary>
        /// Called from the pool thread inside WithdrawFunction, so it queues its changes: the
        /// failure canvas is shown, the loading indicator is hidden and the button stays disabled.
        /// </summary>
        private void WithdrawFailedFunction()
        {
            UIDispathHelper.TryEnqueue(() =>
            {
                LogHelper.Error(LogConsts.AppTag, $"[Privacy] WithdrawFailedFunction when Withdraw is Failed ");
                WithDrawFailCanvasVisibility = Visibility.Visible;
                WithDrawButtonLoadingPlayer = Visibility.Collapsed;
                WithDrawButtonTextBlockVisibility = Visibility.Visible;
                WithDrawButtonAnble = false;
            }, DispatcherQueuePriority.Low);
        }

        /// <summary>
        /// Only NetworkConnectivityLevel.InternetAccess counts as online. LocalAccess,
        /// ConstrainedInternetAccess, None and a null internet profile all count as offline.
        /// </summary>
        private bool CheckNetWork()
        {
            ConnectionProfile connection = NetworkInformation.GetInternetConnectionProfile();
            if (connection != null && connection.GetNetworkConnectivityLevel() == NetworkConnectivityLevel.InternetAccess)
            {
                // Hides any earlier network error, so a retry after reconnecting clears the
                // message.
                UIDispathHelper.TryEnqueue(() =>
                {
                    NetworkErrorCanvasVisibility = Visibility.Collapsed;
                }, DispatcherQueuePriority.Low);
                return true;
            }
            else
            {
                // Offline: shows the network error, restores the button text and keeps the button
                // disabled.
                UIDispathHelper.TryEnqueue(() =>
                {
                    NetworkErrorCanvasVisibility = Visibility.Visible;
                    WithDrawButtonTextBlockVisibility = Visibility.Visible;
                    WithDrawButtonLoadingPlayer = Visibility.Collapsed;
                    WithDrawButtonAnble = false;
                }, DispatcherQueuePriority.Low);
                return false;
            }
        }

        private Visibility _networkErrorCanvasVisibility = Visibility.Collapsed;
        public Visibility NetworkErrorCanvasVisibility
        {
            get => _networkErrorCanvasVisibility;
            set => SetProperty(ref _networkErrorCanvasVisibility, value);
        }
        private Visibility _withDrawFailCanvasVisibility = Visibility.Collapsed;
        public Visibility WithDrawFailCanvasVisibility
        {
            get => _withDrawFailCanvasVisibility;
            set => SetProperty(ref _withDrawFailCanvasVisibility, value);
        }
        private Visibility _withdrawButtonTextBlockVisibility = Visibility.Visible;
        public Visibility WithDrawButtonTextBlockVisibility
        {
            get => _withdrawButtonTextBlockVisibility;
            set => SetProperty(ref _withdrawButtonTextBlockVisibility, value);
        }
        private Visibility _withdrawButtonLoadingPlayer = Visibility.Collapsed;
        public Visibility WithDrawButtonLoadingPlayer
        {
            get => _withdrawButtonLoadingPlayer;
            set => SetProperty(ref _withdrawButtonLoadingPlayer, value);
        }

        /// <summary>
        /// Created up front so that WithdrawCancel has a source to cancel even before any countdown
        /// has started; WithdrawAgreement replaces it for each countdown.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();

        /// <summary>
        /// Lets other code check whether the latest withdraw round was cancelled; the flag stays
        /// set until WithdrawAgreement starts a new round.
        /// </summary>
        public bool GetIsCheckWithdrawCancleButtonStatus()
        {
            return _isCheckWithdrawCancleButton;
        }
    }
}
