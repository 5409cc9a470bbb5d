/*
 * A modal one-line prompt: the caller shows it, then reads Outcome and the text box itself, and
 * Outcome starts as Cancel, so closing the window any way but OK counts as cancelled.
 */
using System;
using Avalonia.Controls;
using Avalonia.Interactivity;

namespace Dorbevo
{
    /// <summary>
    /// Asks for one line of text; Outcome is OK only when OK was clicked.
    /// </summary>
    internal partial class winInputBox : Window, IOutcomeDialog
    {
        public DialogOutcome Outcome { get; set; } = DialogOutcome.Cancel;

        public winInputBox() => InitializeComponent();

        /// <summary>
        /// Chained to the parameterless constructor so the named controls exist before the title
        /// and prompt are set.
        /// </summary>
        public winInputBox(string title, string prompt) : this()
        {
            Title = title;
            lblPrompt.Content = prompt;
        }

        protected override void OnOpened(EventArgs e)
        {
            base.OnOpened(e);
            // Focus is given once the window is shown, so the user can type without clicking
            // first.
            txtInput.Focus();
        }

        private void cmdOK_Click(object sender, RoutedEventArgs e)
        {
            Outcome = DialogOutcome.OK;
            Close();
        }

        private void cmdCancel_Click(object sender, RoutedEventArgs e) => Close();
    }
}
