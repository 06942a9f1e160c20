/*
 * Runs a page for entering a numeric code across a row of single-digit boxes. An ItemsControl
 * builds one TextBox per item from its template, and each box adds itself to _codeBoxes on Loaded,
 * so list order is load order. Typing moves focus forward, and Backspace and the arrow keys move
 * it within the row. Once every box is non-empty, the code submits after a short delay, and the
 * boxes are disabled while that runs. ShowError and SetCodeLength reset the boxes from outside the
 * page.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.Foundation;
using Windows.Foundation.Collections;
using PrivoLor.Helper;

namespace PrivoLor.Views.Pages
{
    public sealed partial class DataProtectionCodeVerificationPage : Page
    {
        /// <summary>
        /// Filled only by CodeBox_Loaded, never from ItemsSource. A box's index here is what the
        /// focus moves use.
        /// </summary>
        private readonly List<TextBox> _codeBoxes = new List<TextBox>();

        private const int CODE_LENGTH = 6;

        private string CurrentCode
        {
            // Concatenates box texts; empty boxes add nothing, so the length is below the box count
            // until every box is filled.
            get => string.Join("", _codeBoxes.Select(box => box.Text));
        }

        public DataProtectionCodeVerificationPage()
        {
            InitializeComponent();
            InitializeCodeBoxes();
        }

        /// <summary>
        /// The strings "0" to "5" only give the ItemsControl one item per box; the TextBoxes
        /// themselves come from its template.
        /// </summary>
        private void InitializeCodeBoxes()
        {
            var codeStrList = new List<string>();
            for (int i = 0; i < CODE_LENGTH; i++)
            {
                codeStrList.Add(i.ToString());
            }
            CodeItemsControl.ItemsSource = codeStrList;
        }

        private void CodeBox_Loaded(object sender, RoutedEventArgs e)
        {
            if (sender is TextBox textBox)
            {
                _codeBoxes.Add(textBox);
                // The first box to load gets TabIndex 0 and is the only one that takes focus here.
                textBox.TabIndex = _codeBoxes.Count - 1;
                
                if (_codeBoxes.Count == 1)
                {
                    textBox.Focus(FocusState.Programmatic);
                }
            }
        }

        private void CodeBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (sender is TextBox textBox)
            {
                // Typing a digit removes the previous error message; clearing a box does not.
                if (!string.IsNullOrEmpty(textBox.Text))
                {
                    ClearError();
                }

                var index = _codeBoxes.IndexOf(textBox);
                
                // Focus moves only when text was entered and the box is not the last; typing in
                // index 2 focuses index 3.
                if (!string.IsNullOrEmpty(textBox.Text) && index < _codeBoxes.Count - 1)
                {
                    _codeBoxes[index + 1].Focus(FocusState.Programmatic);
                }
                
                CheckCodeCompletion();
            }
        }

        private void CodeBox_KeyDown(object sender, Microsoft.UI.Xaml.Input.KeyRoutedEventArgs e)
        {
            if (sender is TextBox textBox)
            {
                var index = _codeBoxes.IndexOf(textBox);
                
                // An empty box with a left neighbour steps back and selects that digit so the next
                // key replaces it. A filled box is cleared in place. The key is always marked
                // handled, so the TextBox's own deletion never runs.
                if (e.Key == Windows.System.VirtualKey.Back)
                {
                    if (string.IsNullOrEmpty(textBox.Text) && index > 0)
                    {
                        _codeBoxes[index - 1].Focus(FocusState.Programmatic);
                        _codeBoxes[index - 1].SelectAll();
                    }
                    else if (!string.IsNullOrEmpty(textBox.Text))
                    {
                        textBox.Text = "";
                    }
                    e.Handled = true;
                }
                else if (e.Key == Windows.System.VirtualKey.Left && index > 0)
                {
                    _codeBoxes[index - 1].Focus(FocusState.Programmatic);
                    e.Handled = true;
                }
                else if (e.Key == Windows.System.VirtualKey.Right && index < _codeBoxes.Count - 1)
                {
                    _codeBoxes[index + 1].Focus(FocusState.Programmatic);
                    e.Handled = true;
                }
            }
        }

        private void CheckCodeCompletion()
        {
            // On an empty list All is true, but SubmitCode's own guard stops the submit.
            if (_codeBoxes.All(box => !string.IsNullOrEmpty(box.Text)))
            {
                AutoSubmitCode();
            }
        }

        private async void AutoSubmitCode()
        {
            // The completeness check runs again after the delay. A box cleared within those 300 ms
            // stops the submit.
            await System.Threading.Tasks.Task.Delay(300);
            SubmitCode();
        }

        private async void SubmitCode()
        {
            // With boxes "1","2","","4","5","6" the joined code is "12456", length 5 against 6
            // boxes, so nothing is submitted.
            if (_codeBoxes.Count == 0 || CurrentCode.Length != _codeBoxes.Count)
                return;

            ShowLoading(true);
            
            try
            {
                await System.Threading.Tasks.Task.Delay(0);
            }
            finally
            {
                // The finally re-enables the boxes even if the awaited work throws.
                ShowLoading(false);
            }
        }

        /// <summary>
        /// Needs at least one registered box because it indexes _codeBoxes[0]. Clearing the boxes
        /// fires TextChanged with empty text, which does not call ClearError, so the message stays
        /// shown.
        /// </summary>
        public void ShowError(string errorMessage = "验证码错误，请重试")
        {
            ErrorTextBlock.Text = errorMessage;
            ClearAllCodeBoxes();
            _codeBoxes[0].Focus(FocusState.Programmatic);
        }

        public void ClearError()
        {
            ErrorTextBlock.Text = "";
        }

        /// <summary>
        /// Each cleared box fires TextChanged with empty text, which neither moves focus nor
        /// triggers a submit.
        /// </summary>
        public void ClearAllCodeBoxes()
        {
            foreach (var box in _codeBoxes)
            {
                box.Text = "";
            }
        }

        public void ShowLoading(bool isLoading)
        {
            foreach (var box in _codeBoxes)
            {
                box.IsEnabled = !isLoading;
            }
        }

        /// <summary>
        /// Resets the list before a new ItemsSource so the recreated boxes register from index 0.
        /// </summary>
        public void SetCodeLength(int length)
        {
            _codeBoxes.Clear();
            var codeStrList = new List<string>();
            for (int i = 0; i < length; i++)
            {
                codeStrList.Add(i.ToString());
            }
            CodeItemsControl.ItemsSource = codeStrList;
        }

        /// <summary>
        /// Does nothing until some box has loaded.
        /// </summary>
        public void FocusFirstCodeBox()
        {
            if (_codeBoxes.Count > 0)
            {
                _codeBoxes[0].Focus(FocusState.Programmatic);
            }
        }

        private void ResendCodeVerification_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
