namespace ContinuityApp.UserControls;

public sealed partial class NavigationButton : UserControl
{

    //将可绑定的命令公开为依赖项属性
    public static readonly DependencyProperty NavigatedProperty = DependencyProperty.Register(nameof(Navigated), typeof(bool),
  typeof(NavigationButton), new PropertyMetadata(default, OnNavigatedChanged));

    private static void OnNavigatedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        // A binding or style writes through SetValue alone; the setter applies the color.
        ((NavigationButton)d).Navigated = (bool)e.NewValue;
    }

    public static readonly DependencyProperty DisplayContentProperty = DependencyProperty.Register(nameof(DisplayContent), typeof(string),
        typeof(NavigationButton), new PropertyMetadata(default));

    public static readonly DependencyProperty NavigationCommandProperty = DependencyProperty.Register(nameof(NavigationCommand), typeof(ICommand),
  typeof(NavigationButton), new PropertyMetadata(default));

    //将其公开为 CLR 属性以对其进行编辑
    public bool Navigated
    {
        get { return (bool)GetValue(NavigatedProperty); }
        set
        {
            SetValue(NavigatedProperty, value);
            // The highlight is applied in this setter, which the registered change callback also
            // runs, so a value written through SetValue alone updates the color as well.
            if (value)
            {
                // An opaque accent color marks the active page.
                CurBtn.Foreground = new SolidColorBrush(Windows.UI.Color.FromArgb(255, 52, 130, 255));
            }
            else
            {
                // Inactive pages use an opaque grey.
                CurBtn.Foreground = new SolidColorBrush(Windows.UI.Color.FromArgb(255, 153, 153, 153));
            }
        }
    }

    public string DisplayContent
    {
        get { return (string)GetValue(DisplayContentProperty); }
        set { SetValue(DisplayContentProperty, value); }
    }

    public ICommand NavigationCommand
    {
        get { return (ICommand)GetValue(NavigationCommandProperty); }
        set { SetValue(NavigationCommandProperty, value); }
    }

    public NavigationButton()
    {
        InitializeComponent();
    }
}
