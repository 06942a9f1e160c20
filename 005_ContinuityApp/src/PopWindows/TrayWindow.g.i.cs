#pragma warning disable CS0169, CS0414, CS0649
namespace ContinuityApp.PopWindows
{
    /// <summary>
    /// TrayWindow.
    /// </summary>
    public sealed partial class TrayWindow : global::Microsoft.UI.Xaml.Window, global::Microsoft.UI.Xaml.Markup.IComponentConnector
    {
        /// <summary>
        /// InitializeComponent ()
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2506")]
        public void InitializeComponent()
        {
        if (_contentLoaded)
        {
            return;
        }
        _contentLoaded = true;
            global::System.Uri resourceLocator = new global::System.Uri("ms-appx:///PopWindows/TrayWindow.xaml");
            global::Microsoft.UI.Xaml.Application.LoadComponent(this, resourceLocator, global::Microsoft.UI.Xaml.Controls.Primitives.ComponentResourceLocation.Application);
        }
        /// <summary>
        /// Connect()
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2506")]
        public void Connect(int connectionId, object target)
        {
            switch(connectionId)
            {
            case 1: // PopWindows/TrayWindow.xaml line 2
                {
                    global::Microsoft.UI.Xaml.Window element1 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Window>(target);
                    ((global::Microsoft.UI.Xaml.Window)element1).Activated += this.OnWindowActivated;
                }
                break;
            case 2: // PopWindows/TrayWindow.xaml line 9
                this.RootGrid = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Grid>(target);
                break;
            case 3: // PopWindows/TrayWindow.xaml line 10
                this.TrayMenu = global::WinRT.CastExtensions.As<global::ContinuityApp.UserControls.TrayControl>(target);
                break;
            default:
                break;
            }
            _contentLoaded = true;
        }

        /// <summary>
        /// GetBindingConnector(int connectionId, object target)
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2506")]
        public global::Microsoft.UI.Xaml.Markup.IComponentConnector GetBindingConnector(int connectionId, object target)
        {
            return null;
        }
    }
}

namespace ContinuityApp.PopWindows
{
    /// <summary>
    /// TrayWindow.
    /// </summary>
    public sealed partial class TrayWindow : global::Microsoft.UI.Xaml.Window
    {

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2506")]
        private global::Microsoft.UI.Xaml.Controls.Grid RootGrid;
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2506")]
        private global::ContinuityApp.UserControls.TrayControl TrayMenu;
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2506")]
        private bool _contentLoaded;
    }
}
