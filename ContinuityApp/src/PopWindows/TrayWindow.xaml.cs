using System;
using ContinuityAppSharedLib;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Windows.Graphics;

namespace ContinuityApp.PopWindows
{
    /// <summary>
    /// The tray icon's menu (TrayControl): a small borderless window at the click point that closes when it loses
    /// the focus, as a menu does.
    /// </summary>
    public sealed partial class TrayWindow : Window
    {
        private const int BaseWidth = 160;
        private const int BaseHeight = 140;

        public TrayWindow()
        {
            InitializeComponent();
            if (AppWindow.Presenter is OverlappedPresenter presenter)
            {
                presenter.IsMaximizable = false;
                presenter.IsMinimizable = false;
                presenter.IsResizable = false;
                presenter.IsAlwaysOnTop = true;
                presenter.SetBorderAndTitleBar(false, false);
            }
            AppWindow.IsShownInSwitchers = false;
        }

        /// <summary>
        /// x and y are the click point in screen pixels: the menu opens above it and to its left, kept inside the
        /// work area of the display there.
        /// </summary>
        public void ResetWindowPos(int x, int y)
        {
            float scale = Win32Helper.GetWindowScaleFactor(this);
            int width = (int)(BaseWidth * scale);
            int height = (int)(BaseHeight * scale);
            var workArea = DisplayArea.GetFromPoint(new PointInt32(x, y), DisplayAreaFallback.Primary).WorkArea;
            int left = Math.Max(workArea.X, Math.Min(x - width, workArea.X + workArea.Width - width));
            int top = Math.Max(workArea.Y, Math.Min(y - height, workArea.Y + workArea.Height - height));
            AppWindow.MoveAndResize(new RectInt32(left, top, width, height));
        }

        private void OnWindowActivated(object sender, WindowActivatedEventArgs args)
        {
            if (args.WindowActivationState == WindowActivationState.Deactivated)
            {
                Close();
            }
        }
    }
}
