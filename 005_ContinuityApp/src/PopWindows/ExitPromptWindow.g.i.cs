#pragma warning disable CS0169, CS0414, CS0649
namespace ContinuityApp.PopWindows
{
    /// <summary>
    /// ExitPromptWindow.
    /// </summary>
    public sealed partial class ExitPromptWindow : global::Microsoft.UI.Xaml.Window, global::Microsoft.UI.Xaml.Markup.IComponentConnector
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
            global::System.Uri resourceLocator = new global::System.Uri("ms-appx:///PopWindows/ExitPromptWindow.xaml");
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
            case 1: // PopWindows/ExitPromptWindow.xaml line 7
                this.RootGrid = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Grid>(target);
                break;
            case 2: // PopWindows/ExitPromptWindow.xaml line 15
                {
                    global::Microsoft.UI.Xaml.Controls.CheckBox element2 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.CheckBox>(target);
                    ((global::Microsoft.UI.Xaml.Controls.Primitives.ToggleButton)element2).Checked += this.ViewModel.CheckBoxChecked;
                    ((global::Microsoft.UI.Xaml.Controls.Primitives.ToggleButton)element2).Unchecked += this.ViewModel.CheckBoxUnchecked;
                }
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
    /// ExitPromptWindow.
    /// </summary>
    public sealed partial class ExitPromptWindow : global::Microsoft.UI.Xaml.Window
    {

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2506")]
        private global::Microsoft.UI.Xaml.Controls.Grid RootGrid;
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2506")]
        private bool _contentLoaded;
    }
}
