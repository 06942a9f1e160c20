using ContinuityApp.ViewModels;
using ContinuityAppControlCenter.Helper;
using ContinuityAppSharedLib;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Windows.Graphics;

namespace ContinuityApp.PopWindows
{
    /// <summary>
    /// Asks before the app exits from the tray (when the exit warning is on): leave, stay, or stop asking
    /// (CloseNotifyViewModel).
    /// </summary>
    public sealed partial class ExitPromptWindow : Window
    {
        private const int BaseWidth = 400;
        private const int BaseHeight = 200;

        public CloseNotifyViewModel ViewModel { get; } = CloseNotifyViewModel.GetInstance();

        public ExitPromptWindow()
        {
            InitializeComponent();
            RootGrid.DataContext = ViewModel;
            Title = ResourcesHelper.MainResources("AppProductName");
            if (AppWindow.Presenter is OverlappedPresenter presenter)
            {
                presenter.IsMaximizable = false;
                presenter.IsMinimizable = false;
                presenter.IsResizable = false;
                presenter.IsAlwaysOnTop = true;
            }

            // Centred on the primary display, at its scale.
            float scale = Win32Helper.GetWindowScaleFactor(this);
            int width = (int)(BaseWidth * scale);
            int height = (int)(BaseHeight * scale);
            var workArea = DisplayArea.Primary.WorkArea;
            AppWindow.MoveAndResize(new RectInt32(workArea.X + (workArea.Width - width) / 2, workArea.Y + (workArea.Height - height) / 2, width, height));
        }
    }
}
