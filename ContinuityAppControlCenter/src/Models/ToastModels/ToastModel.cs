/*
 * View model for a popup toast: title, content, optional icon, up to two buttons, progress, a
 * checkbox or radio option and an optional auto-close timer. Callers configure it through the Set*
 * methods. Setting a text or icon also updates the matching visibility flag, and text and progress
 * widths are derived from fixed window margins. NotifyType should be set before SetToastMain and
 * SetToastButton, because both branch on it. SetToastCloseAction must run before any button, close
 * or timeout command fires, because those commands call CloseBtnAction. The timer closes the toast
 * through CloseCommand, and Dispose tears the timer down.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using ContinuityAppControlCenter.Helper;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using System;
using System.Threading;
using System.Windows.Input;
using static ContinuityAppControlCenter.Helper.EnumDefinition;

namespace ContinuityAppControlCenter.Models.ToastModels
{
    public class ToastModel : ObservableObject, IToastModel, IDisposable
    {
        /// <summary>
        /// Extra width taken off the text and progress areas by SetToastMain and SetToastProgress.
        /// </summary>
        private readonly int _textWrapTrimMargin;

        private NotifyToastType _notifyType;
        public NotifyToastType NotifyType { get { return _notifyType; } set { SetProperty(ref _notifyType, value); } }

        /// <summary>
        /// Fixed layout sizes in pixels, used only to compute TextWidth and ProgressWidth from
        /// PopupWindowWidth.
        /// </summary>
        private readonly int _windowLeftMargin = 20;
        private readonly int _windowRightMargin = 20;
        private readonly int _windowIconWidth = 54;
        private readonly int _windowIconToTitle = 12;
        private int _popupWindowWidth = 328;
        public int PopupWindowWidth { get { return _popupWindowWidth; } set { SetProperty(ref _popupWindowWidth, value); } }

        private int _popupPageWidth = 328;
        public int PopupPageWidth { get { return _popupPageWidth; } set { SetProperty(ref _popupPageWidth, value); } }

        private ICommand _closeCommand;
        public ICommand CloseCommand { get { return _closeCommand;} set { SetProperty(ref _closeCommand, value);} }

        private Uri _icon;
        /// <summary>
        /// The icon shows whenever a Uri is set. SetToastMain relies on this flag being updated
        /// before it computes the text width.
        /// </summary>
        public Uri Icon { get { return _icon; } set { SetProperty(ref _icon, value); IconVisibility = _icon != null; } }

        private bool _iconVisibility;
        public bool IconVisibility  { get { return _iconVisibility; } set { SetProperty(ref _iconVisibility, value); } } 

        private int _textWidth = 204;
        public int TextWidth { get { return _textWidth; } set { SetProperty(ref _textWidth, value); } }

        private int _progressBarWidth = 240;
        public int ProgressWidth { get { return _progressBarWidth; } set { SetProperty(ref _progressBarWidth, value); } }

        private string _title;
        public string Title { get { return _title; } set { SetProperty(ref _title, value); TitleVisibility = _title?.Length > 0; } }

        private bool _titleVisibility;
        public bool TitleVisibility { get { return _titleVisibility;} set { SetProperty(ref _titleVisibility, value);} }

        private string _content;
        public string Content { get { return _content; } set { SetProperty(ref _content, value); ContentVisibility = _content?.Length > 0; } }

        private bool _contentVisibility;
        public bool ContentVisibility { get { return _contentVisibility; }  set { SetProperty(ref _contentVisibility, value); } }

        private string _leftButtonContent;
        /// <summary>
        /// The panel flag is recomputed after each label changes. When SetToastButton sets the left
        /// label first, the panel uses the right button's previous visibility until the right label
        /// is set a moment later.
        /// </summary>
        public string LeftButtonContent { get { return _leftButtonContent; } set { SetProperty(ref _leftButtonContent, value); LeftButtonVisibility = _leftButtonContent?.Length > 0; ButtonPanelVisibility = LeftButtonVisibility || RightButtonVisibility; } }

        private bool _leftButtonVisibility;
        public bool LeftButtonVisibility { get { return _leftButtonVisibility; } set { SetProperty(ref _leftButtonVisibility, value);} }

        private string _rightButtonContent;
        public string RightButtonContent { get { return _rightButtonContent; } set { SetProperty(ref _rightButtonContent, value); RightButtonVisibility = _rightButtonContent?.Length > 0; ButtonPanelVisibility = LeftButtonVisibility || RightButtonVisibility; } }

        private bool _rightButtonVisibility;
        public bool RightButtonVisibility { get { return _rightButtonVisibility; } set { SetProperty(ref _rightButtonVisibility, value); } }

        private bool _buttonPanelVisibility;
        public bool ButtonPanelVisibility { get { return _buttonPanelVisibility; } set { SetProperty(ref _buttonPanelVisibility, value); } }

        private ICommand _leftCommand;
        public ICommand LeftCommand { get { return _leftCommand; } set { SetProperty(ref _leftCommand, value); } }

        private ICommand _rightCommand;
        public ICommand RightCommand { get { return _rightCommand; } set { SetProperty(ref _rightCommand, value); } }

        private int _contentMaxHeight = 114;
        public int ContentMaxHeight { get { return _contentMaxHeight; } set { SetProperty(ref _contentMaxHeight, value);} }

        /// <summary>
        /// The timer is created by SetToastTimeout. _timeoutExit defaults to true, so a timeout
        /// closes the toast unless the four-argument overload says otherwise.
        /// </summary>
        protected System.Timers.Timer? _timeoutTick;
        private bool _timeoutExit = true;

        private double _progressCurValue;
        public double ProgressCurValue { get { return _progressCurValue; } set { SetProperty(ref _progressCurValue, value); } }

        private double _progressTotalValue;
        public double ProgressTotalValue { get { return _progressTotalValue; } set { SetProperty(ref _progressTotalValue, value); } }

        private double _progressBarValue;
        public double ProgressBarValue { get { return _progressBarValue; } set { SetProperty(ref _progressBarValue, value); } }

        private string? _progressUnit;
        public string? ProgressUnit { get { return _progressUnit; } set { SetProperty(ref _progressUnit, value); } }

        private string? _progressContentPrefix;
        public string? ProgressContentPrefix { get { return _progressContentPrefix; } set { SetProperty(ref _progressContentPrefix, value); } }

        private string? _checkboxContent;
        public string? CheckboxContent { get { return _checkboxContent; } set { SetProperty(ref _checkboxContent, value); } }

        private bool _checkboxChecked;
        public bool CheckboxChecked { get { return _checkboxChecked; } set { SetProperty(ref _checkboxChecked, value); } }


        private int _minContentHeight = 40;

        public int MinContentHeight { get { return _minContentHeight; } set { SetProperty(ref _minContentHeight, value); } }


        private int _maxLines;

        public int MaxLines { get { return _maxLines ; } set { SetProperty(ref _maxLines, value);} }

        private CornerRadius _checkBoxCornerRadius = new CornerRadius(1);

        public CornerRadius CheckBoxCornerRadius { get { return _checkBoxCornerRadius; } set { SetProperty(ref _checkBoxCornerRadius, value);} }

        private Thickness _contentMargin = new Thickness(0, 20, 0, 20);

        public Thickness ContentMargin { get { return _contentMargin; } set { SetProperty(ref _contentMargin ,value);} }

        private Thickness _pregressMargin = new Thickness(0, 4 , 0, 0);

        public Thickness ProgressMargin { get { return _pregressMargin; } set { SetProperty(ref _pregressMargin, value);} }

        private Thickness _checkBoxMargin = new Thickness(0, 4, 0, 0);

        public Thickness CheckBoxMargin { get { return _checkBoxMargin; } set { SetProperty(ref _checkBoxMargin, value);} }

        private VerticalAlignment _imageVerticalAlignment = VerticalAlignment.Center;

        public VerticalAlignment ImageVerticalAlignment { get { return _imageVerticalAlignment; } set { SetProperty(ref _imageVerticalAlignment, value);} }

        private bool _showAppIcon = false;
        public bool ShowAppIcon { get { return _showAppIcon; } set { SetProperty(ref _showAppIcon, value); }  }

        public Action? LeftBtnAction { get; set; }
        public Action? RightBtnAction { get; set; }
        public Action CloseBtnAction { get; set; }

        public Action TimeoutAction { get; set; }

        private ToastButtonStyle _leftButtonStyle;
        public ToastButtonStyle LeftButtonStyle { get { return _leftButtonStyle; } set { SetProperty(ref _leftButtonStyle, value); } }

        private ToastButtonStyle _rightButtonStyle = ToastButtonStyle.kBlueWhiteButton;
        public ToastButtonStyle RightButtonStyle { get { return _rightButtonStyle; } set { SetProperty(ref _rightButtonStyle, value); } }


        /// <summary>
        /// Wraps the caller's close action so that the timeout timer is stopped first, which
        /// prevents a later timeout from closing the toast again. The wrapped action becomes
        /// CloseCommand and is also what the button commands call.
        /// </summary>
        public void SetToastCloseAction(Action closeAction)
        {
            CloseBtnAction = () =>
            {
                this._timeoutTick?.Stop();
                closeAction();
            };
            CloseCommand = new RelayCommand(CloseBtnAction);
        }

        public void SetToastMain(string title, string content, Uri? contentIconPath = null, VerticalAlignment alignment = VerticalAlignment.Center) {
            Icon = contentIconPath;
            Title = title;
            Content = content;

            if (contentIconPath is not null)
            {
                ImageVerticalAlignment = alignment;
            }
            // Example with the default width of 328: a common toast with an icon gets 328 − 20 −
            // 20 − (54 + 12) = 222, minus the trim margin. LongContentType and toasts without an
            // icon get 288, minus the trim margin.
            if (NotifyType == NotifyToastType.LongContentType)
            {

                TextWidth = PopupWindowWidth - _windowLeftMargin - _windowRightMargin - _textWrapTrimMargin;
            }
            else
            {
                TextWidth = PopupWindowWidth - _windowLeftMargin - _windowRightMargin - (IconVisibility ? _windowIconWidth + _windowIconToTitle : 0) - _textWrapTrimMargin;
            }

        }

        public void SetContentMaxLines(int maxLines)
        {
            MaxLines = maxLines;
        }


        /// <summary>
        /// A label that is null or empty hides its button. A common toast with any button label
        /// gets a 32-pixel top content margin. A long-content toast always gets 24, and other types
        /// keep their current margin. CloseCommand is replaced here, so the exit action runs before
        /// the close action set by SetToastCloseAction.
        /// </summary>
        public void SetToastButton(string? leftButtonContent, string? rightButtonContent, Action? leftAction = null, Action? rightAction = null, Action? exitAction = null, bool leftBtnExit = true, bool rightBtnExit = true) {
            LeftButtonContent = leftButtonContent;
            RightButtonContent = rightButtonContent;
            switch (NotifyType)
            {
                case NotifyToastType.CommonNotifyType:
                    if (leftButtonContent?.Length > 0 || rightButtonContent?.Length > 0)
                    {
                        ContentMargin = new Thickness(0, 32, 0, 20);
                    }
                    break;
                case NotifyToastType.LongContentType:
                    ContentMargin = new Thickness(0, 24, 0, 20);
                    break;
            }
            CloseCommand = new RelayCommand(() =>
            {
                exitAction?.Invoke();
                CloseBtnAction();
            });

            // The action is stored only when the button is pressed, then run. The toast closes
            // afterwards unless leftBtnExit was false. The right command follows the same pattern.
            LeftCommand = new RelayCommand(() =>
            {
                LeftBtnAction = leftAction;
                LeftBtnAction?.Invoke();
                if (leftBtnExit)
                {
                    CloseBtnAction();
                }
            });

            RightCommand = new RelayCommand(() =>
            {
                RightBtnAction = rightAction;
                RightBtnAction?.Invoke();
                if (rightBtnExit)
                {
                    CloseBtnAction();
                }
            }); 
        }


        /// <summary>
        /// Does nothing when progressUnit is null. Otherwise the width is adjusted from its current
        /// value: without an icon, 240 becomes 294, then the trim margin is taken off. A second
        /// call shifts it again, so the icon should be set before this method is called.
        /// </summary>
        public void SetToastProgress(string? progressUnit,string? progressContentPrefix)
        {
            if (progressUnit is not null)
            {
                ProgressContentPrefix = progressContentPrefix;
                ProgressUnit = progressUnit;
                if (Icon ==null)
                {
                    ProgressWidth += _windowIconWidth;
                }
                ProgressWidth-=_textWrapTrimMargin;
            }
        }

        public void SetToastCheckBox(string? checkboxContent)
        {
            SetToastCheckBoxRadioButton(checkboxContent, 1);
        }

        /// <summary>
        /// Same content handling as the checkbox but with a corner radius of 10. The 10-pixel top
        /// margin is applied even when the content is null.
        /// </summary>
        public void SetToastRadioButton(string? radioButtonContent)
        {

            SetToastCheckBoxRadioButton(radioButtonContent, 10);
            CheckBoxMargin = new Thickness(0, 10, 0, 0);
        }

        private void SetToastCheckBoxRadioButton(string? content,int  cornerRadius)
        {
            if (content is not null)
            {
                CheckboxContent = content;
                CheckBoxCornerRadius = new CornerRadius(cornerRadius);
            }
        }

        /// <summary>
        /// The interval is in milliseconds, so 5 seconds becomes 5000. With autoReset false the
        /// timer fires once. The constructor of System.Timers.Timer throws for an interval of zero
        /// or less. Each call creates a new timer without stopping the one it replaces.
        /// </summary>
        public void SetToastTimeout(int timeoutSeconds, bool autoReset=false ) {

            this._timeoutTick = new System.Timers.Timer(timeoutSeconds * 1000);
            this._timeoutTick .AutoReset = autoReset;
            this._timeoutTick .Enabled = true;       //是否执行System.Timers.Timer.Elapsed事件；   
            this._timeoutTick.Elapsed += new System.Timers.ElapsedEventHandler(_timeoutTick_Elapsed);   //到达时间的时候执行事件  
            _timeoutTick.Start();
        }

        /// <summary>
        /// Runs on a thread-pool thread, not the UI thread. The timeout action runs first, then the
        /// toast closes through CloseCommand when _timeoutExit is set.
        /// </summary>
        private void _timeoutTick_Elapsed(object? sender, System.Timers.ElapsedEventArgs e)
        {
            TimeoutAction?.Invoke();
            if (_timeoutExit)
            {
                CloseCommand?.Execute(null);
            }
        }

        /// <summary>
        /// The timer is started before the action and exit flag are stored, so both are read only
        /// when the timer fires.
        /// </summary>
        public void SetToastTimeout(int timeoutSeconds , System.Action timeoutAction, bool timeoutExit, bool autoReset = false)
        {
            SetToastTimeout(timeoutSeconds, autoReset);
            this.TimeoutAction = timeoutAction;
            this._timeoutExit = timeoutExit;
        }

        public void SetLeftToastButtonStyle(ToastButtonStyle style)
        {
            LeftButtonStyle = style;
        }

        public void SetRightToastButtonStyle(ToastButtonStyle style)
        {
            RightButtonStyle = style;
        }

        /// <summary>
        /// Turns the timer off, detaches the handler and disposes it, so no timeout fires
        /// afterwards. Calling Dispose again is harmless because the field is cleared.
        /// </summary>
        public void Dispose()
        {
            if (_timeoutTick != null)
            {
                _timeoutTick.Enabled = false;
                _timeoutTick.Elapsed -= _timeoutTick_Elapsed;
                _timeoutTick.Dispose();
                _timeoutTick = null;
            }
        }
    }
}
