/*
 * Base for borderless, always-on-top popup windows that size themselves from the primary work area
 * and DPI scaling. The constructor stores the base size and position, then configures the
 * presenter and backdrop. SetWindowSize turns those values into screen pixels. It runs again on
 * code activation, and on each move or resize when autoResize is on. Root windows hide instead of
 * closing unless CloseWindow is forced. With autoClose, losing focus closes the window, and Escape
 * closes it once content is set through SetContent.
 */
using ContinuityAppSharedLib;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using System;
using Windows.Graphics;
using Windows.System;

namespace ContinuityAppControlCenter.Helper
{
    public class WindowBase : Window
    {
        private readonly AppWindow _appWindow;
        private int _baseWidth;
        private int _baseHeight;
        private int _basePosX;
        private int _basePosY;
        /// <summary>
        /// When true, Close only hides the window. CloseWindow(true) clears it so the window really
        /// closes.
        /// </summary>
        private bool _isRootWindow;
        private int _marginBottom;
        private bool _centerWindow;
        private int _marginRight;
        private bool _autoClose;
        private bool _autoResize;
        public bool _istopmost;

        public WindowBase(int posx = 0,
                          int posy = 0,
                          int width = 400,
                          int height = 600,
                          bool isRoot = true,
                          Action<object, WindowActivatedEventArgs> activedAction = null,
                          bool autoClose = true,
                          bool autoResize = true,
                          SystemBackdrop backdrop = null)
        {
            _baseWidth = width;
            _baseHeight = height;
            _basePosX = posx;
            _basePosY = posy;
            _isRootWindow = isRoot;
            _autoClose = autoClose;
            _autoResize = autoResize;

            _appWindow = this.AppWindow;
            // The caller's action runs before the built-in handler, which may close or resize the
            // window.
            Activated += (s, e) =>
            {
                activedAction?.Invoke(this, e);
                ActivatedHandler(s, e);
            };

            if (_appWindow != null)
            {
                Win32Helper.EnableWindowRoundCorner(this);
                _appWindow.IsShownInSwitchers = false;
                // These presenter settings remove the title bar, the border, minimize, maximize
                // and resizing, and keep the window above others.
                var presenter = _appWindow.Presenter as OverlappedPresenter;
                presenter.IsMinimizable = false;
                presenter.IsMaximizable = false;
                presenter.IsResizable = false;
                presenter.SetBorderAndTitleBar(false, false);
                presenter.IsAlwaysOnTop = true;

                // Without a supplied backdrop, the window uses desktop acrylic.
                SystemBackdrop = backdrop == null ? new DesktopAcrylicBackdrop() : backdrop;
            }
            Closed += CloseHandler;
            if (autoResize)
            {
                // Any size or position change is answered by SetWindowSize, so the window returns
                // to its computed rectangle.
                AppWindow.Changed += OnAppWindowChanged;
            }
        }

        public void SetContent(UIElement content)
        {
            // Unhooks the key handler from the old content, so replacing content leaves only one
            // Escape handler.
            if (Content != null)
            {
                Content.KeyUp -= KeyUpHandler;
            }
            Content = content;
            Content.KeyUp += KeyUpHandler;
        }

        /// <summary>
        /// With zero margins and centerWindow false, the window sits in the bottom-right corner of
        /// the work area unless a nonzero base position was given.
        /// </summary>
        public void ModifyWindowSize(int width, int height, int marginRight = 0,
            int marginBottom = 0, bool centerWindow = false, bool istopmost = false)
        {
            _baseWidth = width;
            _baseHeight = height;
            _marginRight = marginRight;
            _marginBottom = marginBottom;
            _centerWindow = centerWindow;
            _istopmost = istopmost;
            SetWindowSize();
        }

        public void CloseWindow(bool force = false)
        {
            if (force)
            {
                // Clearing the root flag lets CloseHandler allow the close instead of hiding.
                _isRootWindow = false;
            }
            Close();
        }

        private void CloseHandler(object o, WindowEventArgs e)
        {
            if (_isRootWindow)
            {
                // Setting Handled cancels the close, so the window object survives and can be
                // shown again.
                _appWindow.Hide();
                e.Handled = true;
            }
        }
        private void ActivatedHandler(object sender, WindowActivatedEventArgs args)
        {
            LogHelper.Debug(LogConsts.ControlCenter, $"-->ActivatedHandler, state: {args.WindowActivationState}");
            try
            {
                // With autoClose, clicking elsewhere closes the window. For a root window that
                // means hiding it.
                if (args.WindowActivationState == WindowActivationState.Deactivated)
                {
                    if (_autoClose)
                    {
                        if (this != null)
                        {
                            Close();
                        }
                    }
                }
                else if (args.WindowActivationState == WindowActivationState.CodeActivated)
                {
                    // Only programmatic activation re-applies the size and brings the window
                    // forward.
                    if (_autoResize && this.Visible)
                    {
                        SetWindowSize();
                        Win32Helper.SetForegroundWindow(this);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error("WindowBase", ex.Message);
            }
        }

        /// <summary>
        /// Escape goes through Close, so a root window hides rather than closes.
        /// </summary>
        private void KeyUpHandler(object sender, KeyRoutedEventArgs e)
        {
            if (e.Key == VirtualKey.Escape)
            {
                Close();
            }
        }

        private void SetWindowSize()
        {
            float scalingFactor = Win32Helper.GetWindowScaleFactor(this);
            RectInt32 displayPrimary = DisplayArea.Primary.WorkArea;
            // At 150% scaling, a 400x600 base becomes 600x900 physical pixels.
            int width = (int)(_baseWidth * scalingFactor);
            int height = (int)(_baseHeight * scalingFactor);
            int marginR = displayPrimary.Width - width - _marginRight;
            int marginB = displayPrimary.Height - height - _marginBottom;
            // A base coordinate of 0 anchors the window to the work area edge. For example, a work
            // area 1920 wide at X 0, a width of 600 and marginRight 10 give posx 1310.
            int posx = _basePosX == 0 ? displayPrimary.X + marginR : _basePosX;
            int posy = _basePosY == 0 ? displayPrimary.Y + marginB : _basePosY;
            // Centering overrides both the base position and the margins.
            if (_centerWindow)
            {
                posx = displayPrimary.X + (displayPrimary.Width - width) / 2;
                posy = displayPrimary.Y + (displayPrimary.Height - height) / 2;
            }


            AppWindow.MoveAndResize(new RectInt32(posx, posy, width, height));
            AppWindow.MoveInZOrderAtTop();
            LogHelper.Debug(LogConsts.ControlCenter, $"--SetWindowSize, scalingFactor:{scalingFactor} _baseWidth:{_baseWidth} _baseHeight:{_baseHeight}");
        }

        private void OnAppWindowChanged(AppWindow sender, AppWindowChangedEventArgs args)
        {
            LogHelper.Debug(LogConsts.ControlCenter, $"---OnAppWindowChanged, " +
                $"DidSizeChange: {args.DidSizeChange} DidPositionChange:{args.DidPositionChange} DidZOrderChange:{args.DidZOrderChange}");
            // Only size or position changes re-run the layout. A z-order change alone is ignored.
            if (args.DidSizeChange || args.DidPositionChange)
            {
                SetWindowSize();
            }
        }
    }
}
