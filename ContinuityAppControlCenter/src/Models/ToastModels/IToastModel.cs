/*
 * Declares the view model behind a toast popup, grouped into a title area, an icon-and-text label,
 * two buttons, a progress bar and a checkbox, each with width, text and visibility members for the
 * view to bind. Behaviour comes in two forms: ICommand properties for binding, and plain Action
 * properties for the work run on left, right, close and timeout. The Set* methods fill a whole
 * group in one call instead of setting its properties one by one. Dispose is declared directly
 * rather than inherited from IDisposable, so a using statement cannot dispose a value typed as
 * IToastModel.
 */
using static ContinuityAppControlCenter.Helper.EnumDefinition;
using Microsoft.UI;
using Microsoft.UI.Xaml;
using System.Windows.Input;


namespace ContinuityAppControlCenter.Models.ToastModels
{
    /// <summary>
    /// Every parameter of SetToastMain and SetToastButton is optional, so a call with no arguments
    /// compiles; omitted strings, actions and the icon Uri arrive as null, alignment as
    /// VerticalAlignment.Center, and leftBtnExit and rightBtnExit as true. SetToastTimeout has two
    /// overloads: one takes only the seconds, the other adds a timeout action with timeoutExit
    /// defaulting to true, and both default autoReset to false. SetToastProgress requires a unit,
    /// while its prefix may be omitted.
    /// </summary>
    public interface IToastModel
    {
        // 标题区域

        // 提醒类型
        public NotifyToastType NotifyType { get; set; }
        // 页面宽度
        public int PopupPageWidth { get; set; }
        // 窗口宽度
        public int PopupWindowWidth { get; set; }
        // 关闭按钮命令
        public ICommand CloseCommand { get; set; }

        // 标签(图标+提示语)区域

        // 图标路径
        public Uri Icon { get; set; }
        // 图标是否可见
        public bool IconVisibility { get; set; }
        // 图文文字宽度
        public int TextWidth { get; set; }
        // 进度条宽度
        public int ProgressWidth { get; set; }
        // 标题
        public string Title { get; set; }
        // 标题文本是否可见
        public bool TitleVisibility { get; set; }
        // 内容
        public string Content { get; set; }
        // 内容文本是否可见
        public bool ContentVisibility { get; set; }

        // 按钮区域

        // 左侧按钮的标题
        public string LeftButtonContent { get; set; }
        // 左侧按钮是否可见
        public bool LeftButtonVisibility { get; set; }
        // 左侧按钮的命令
        public ICommand LeftCommand { get; set; }
        // 右侧按钮的标题
        public string RightButtonContent { get; set; }
        // 右侧按钮是否可见
        public bool RightButtonVisibility { get; set; }
        // 右侧按钮的命令
        public ICommand RightCommand { get; set; }
        // 按钮面板是否可见
        public bool ButtonPanelVisibility { get; set; }

        // 进度条区域

        // 进度条当前值
        public double ProgressCurValue { get; set; }
        // 进度条总值
        public double ProgressTotalValue { get; set; }
        // 进度条的值
        public double ProgressBarValue { get; set; }
        // 进度单位
        public string ProgressUnit { get; set; }
        // 进度内容前缀
        public string ProgressContentPrefix { get; set; }

        // 多选区域

        // 多选复选框文本
        public string CheckboxContent { get; set; }
        // 是否已选中
        public bool CheckboxChecked { get; set; }

        // 左按钮执行的任务
        public Action LeftBtnAction { get; set; }
        // 右按钮执行的任务
        public Action RightBtnAction { get; set; }
        // 关闭按钮执行的任务
        public Action CloseBtnAction { get; set; }
        // 超时执行的任务
        public Action TimeoutAction { get; set; }

        // 设置指示器的圆角
        public CornerRadius CheckBoxCornerRadius { get; set; }

        // 左按钮样式
        public ToastButtonStyle LeftButtonStyle { get; set; }
        // 右按钮样式
        public ToastButtonStyle RightButtonStyle { get; set; }

        // 是否显示APP图标
        public bool ShowAppIcon { get; set; }

        // 设置关闭事件
        public void SetToastCloseAction(Action closeAction);
        // 设置标题、内容、图标
        public void SetToastMain(string title = default, string content = default, Uri? contentIconPath = default, VerticalAlignment alignment = VerticalAlignment.Center);
        // 设置按钮的文本、动作(不指定则使用默认)、关闭操作等
        public void SetToastButton(string leftButtonContent = default, string rightButtonContent = default, Action leftAction = default, Action rightAction = default, Action exitAction = default, bool leftBtnExit = true, bool rightBtnExit = true);
        // 设置进度条单位、格式化
        public void SetToastProgress(string progressUnit, string progressContentPrefix = default);
        // 设置CheckedBox
        public void SetToastCheckBox(string checkboxContent);
        // 设置CheckedBox作为RadioButton
        public void SetToastRadioButton(string radioButtonContent);
        // 设置超时
        public void SetToastTimeout(int timeoutSeconds, bool autoReset = false);
        // 设置超时任务
        public void SetToastTimeout(int timeoutSeconds, Action timeoutAction, bool timeoutExit = true, bool autoReset = false);
        // 设置左按钮样式
        public void SetLeftToastButtonStyle(ToastButtonStyle style);
        // 设置右按钮样式
        public void SetRightToastButtonStyle(ToastButtonStyle style);
        // 设置内容区域最大行数
        public void SetContentMaxLines(int maxLines);

        // 释放资源
        public void Dispose();

    }
}
