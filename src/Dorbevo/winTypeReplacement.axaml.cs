/*
 * Lets the user enter one type replacement, checked against the keys of all replacements. OK trims
 * both fields and requires the original type. It refuses an original type that is already a key,
 * unless that is the type being edited. Only then does it publish the two names and an OK outcome.
 * Cancel or closing leaves the outcome at Cancel.
 */
using System.Collections.Generic;
using Avalonia.Controls;
using Avalonia.Interactivity;

namespace Dorbevo
{
    /// <summary>
    /// Adds or edits one type replacement of Type and Member Replacements.
    /// </summary>
    internal partial class winTypeReplacement : Window, IOutcomeDialog
    {
        private readonly string _originalType;
        /// <summary>
        /// Keyed by original type; it is read here and never changed.
        /// </summary>
        private readonly Dictionary<string, string> _allReplacements;

        public DialogOutcome Outcome { get; set; } = DialogOutcome.Cancel;
        public string NewOriginalType { get; private set; }
        public string NewReplacementType { get; private set; }

        public winTypeReplacement()
        {
            InitializeComponent();
        }

        public winTypeReplacement(string originalType, string replacementType, Dictionary<string, string> allReplacements) : this()
        {
            _originalType = originalType;
            _allReplacements = allReplacements;
            txtOriginalType.Text = originalType;
            txtReplacementType.Text = replacementType;
        }

        private async void cmdOK_Click(object sender, RoutedEventArgs e)
        {
            string original = txtOriginalType.Text?.Trim() ?? "";
            if (original.Length == 0)
            {
                await DialogHelper.ShowInfoMessage(this, "Enter the type to replace.");
                return;
            }
            // Keeping the edited entry's own name is allowed. Renaming it to a name that is
            // already a key is refused.
            if (original != _originalType && _allReplacements.ContainsKey(original))
            {
                await DialogHelper.ShowInfoMessage(this, "There is already a replacement for " + original + ".");
                return;
            }
            NewOriginalType = original;
            // The replacement may be empty; only the original type is required.
            NewReplacementType = txtReplacementType.Text?.Trim() ?? "";
            Outcome = DialogOutcome.OK;
            Close();
        }

        private void cmdCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
