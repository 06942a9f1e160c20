/*
 * Shows a borderless, non-resizable toast window that is hidden from task switchers and anchored
 * to the bottom-right of the primary work area. PreShowToastWindow turns off snap-back and
 * stretches the window to the work-area size. ResetWindowPosition then takes the page's logical
 * size and either hides the window (width zero) or sizes and places it, turning snap-back on
 * again. While snap-back is on, a NotifyToastPage window that is moved or resized returns to the
 * stored size and corner.
 */
using ContinuityAppControlCenter.Helper;
using Microsoft.UI;
using Microsoft.UI.Windowing;
using NativeApiWrapper;
using System;
using Windows.Win32;
using Windows.Win32.Foundation;
using Windows.Win32.UI.WindowsAndMessaging;
using WinRT.Interop;
using static Windows.Win32.PInvoke;
using static Windows.Win32.UI.WindowsAndMessaging.SET_WINDOW_POS_FLAGS;

namespace ContinuityAppControlCenter.Views.NotifyToast;

public sealed partial class NotifyToastWindow
{
    private HWND _curHwnd;
    /// <summary>
    /// Logical page size in 96-DPI units, set by ResetWindowPosition; a width of zero makes
    /// SetWindowSize return without doing anything.
    /// </summary>
    private int _baseWidth;
    private int _baseHeight;
    /// <summary>
    /// Stays false until ResetWindowPosition shows the window, so position and size changes made
    /// before that are not undone.
    /// </summary>
    private bool _appWindowChangedAvailable;

    public NotifyToastWindow(Type type, object param = null)
    {
        InitializeComponent();

        _curHwnd = (HWND)WinRT.Interop.WindowNative.GetWindowHandle(this);
        AppWindow.IsShownInSwitchers = false;

        if (AppWindow.Presenter is OverlappedPresenter presenter)
        {
            presenter.IsMinimizable = false;
            presenter.IsMaximizable = false;
            presenter.IsResizable = false;
            presenter.SetBorderAndTitleBar(false, false);
        }

        ToastFrame.Navigate(type, param);

        if (type == typeof(NotifyToastPage))
        {
            // Only NotifyToastPage windows subscribe, so other page types can be moved freely.
            AppWindow.Changed += AppWindow_Changed;
        }
    }

    private void AppWindow_Changed(AppWindow sender, AppWindowChangedEventArgs args)
    {
        if (!_appWindowChangedAvailable) return;

        if (args.DidSizeChange || args.DidPositionChange)
        {
            // 现阶段针对移动与尺寸变化的处理一致，主要是为了解决在动态调整缩放比后待机页闪烁的问题
            ContinuityAppSharedLib.LogHelper.Debug("NotifyToastWindow", $"DidSizeChange||DidPositionChange,width:{_baseWidth},height:{_baseHeight}");
            SetWindowSize(_baseWidth, _baseHeight);
        }
    }

    public void PreShowToastWindow()
    {
        ContinuityAppSharedLib.LogHelper.Debug("NotifyToastWindow", "PreShowToastWindow");

        _appWindowChangedAvailable = false;

        // SWP_NOMOVE keeps the current position and changes only the size.
        SetWindowPos(_curHwnd, InsertAfter, 0, 0, DisplayArea.Primary.WorkArea.Width, DisplayArea.Primary.WorkArea.Height, SWP_NOMOVE);
    }

    public void ResetWindowPosition(int pageWidth, int pageHeight)
    {
        ContinuityAppSharedLib.LogHelper.Debug("NotifyToastWindow", $"ResetWindowPosition,width:{pageWidth},height:{pageHeight}");

        this._baseWidth = pageWidth;
        this._baseHeight = pageHeight;

        if (_baseWidth == 0)
        {
            AppWindow.Hide();
        }
        else
        {
            SetWindowSize(_baseWidth, _baseHeight);
            _appWindowChangedAvailable = true;
        }
    }

    private void SetWindowSize(int pageWidth, int pageHeight)
    {
        ContinuityAppSharedLib.LogHelper.Debug("NotifyToastWindow", $"SetWindowSize,width:{pageWidth},height:{pageHeight},_baseWidth:{_baseWidth}");

        if (_baseWidth == 0)
        {
            return;
        }

        var dpi = GetDpiForWindow(_curHwnd);
        // For example, 144 DPI gives 1.5, so a 300x100 page becomes 450x150 physical pixels.
        var scalingFactorDPI = dpi / 96f;

        var display = DisplayArea.Primary;
        var width = (int)(pageWidth * scalingFactorDPI); // 根据页面大小调整窗口大小
        var height = (int)(pageHeight * scalingFactorDPI);
        // Leaves MARGIN_RIGHT and MARGIN_BOTTOM between the window and the work area's
        // bottom-right corner; adding WorkArea.X and Y keeps this correct when the work area does
        // not start at the screen origin.
        var distancePaddingX = display.WorkArea.Width - width - GlobalConsts.MARGIN_RIGHT; // 距离工作区右侧边缘的间距
        var distancePaddingY = display.WorkArea.Height - height - GlobalConsts.MARGIN_BOTTOM; // 距离工作区底部边缘的间距
        var targetX = display.WorkArea.X + distancePaddingX;
        var targetY = display.WorkArea.Y + distancePaddingY;
        // The window is shown without taking focus from the active application.
        SetWindowPos(_curHwnd, InsertAfter, targetX, targetY, width, height, SWP_NOACTIVATE | SWP_SHOWWINDOW);
    }

    public void MoveAndResizeWindow(int x, int y, int width, int height)
    {
        SetWindowPos(_curHwnd, InsertAfter, x, y, width, height, SWP_NOACTIVATE | SWP_SHOWWINDOW);
    }

    /// <summary>
    /// Drops out of the topmost band when a fullscreen app is in the foreground.
    /// </summary>
    private HWND InsertAfter => WindowHelper.IsForegroundFullscreen() ? HWND.HWND_NOTOPMOST : HWND.HWND_TOPMOST;
}
