/*
 * Lets the user enter one member replacement for a type and checks it against that type's other
 * entries. The constructor fills the fields from an existing entry, if one is given. It also picks
 * the list to check against. OK builds a new replacement from the trimmed fields and refuses it if
 * either name is empty or another entry clashes. Only an accepted replacement sets
 * NewMemberReplacement and an OK outcome. Any other close leaves the outcome at Cancel.
 */
using System.Collections.Generic;
using Avalonia.Controls;
using Avalonia.Interactivity;

namespace Dorbevo
{
    /// <summary>
    /// Adds or edits one member replacement of a replaced type.
    /// </summary>
    internal partial class winMemberReplacement : Window, IOutcomeDialog
    {
        /// <summary>
        /// May be null. It is left out of the duplicate check, so an entry being edited does not
        /// clash with itself.
        /// </summary>
        private readonly MemberReplacement _existing;
        private readonly List<MemberReplacement> _typeReplacements;

        public DialogOutcome Outcome { get; set; } = DialogOutcome.Cancel;
        public MemberReplacement NewMemberReplacement { get; private set; }

        public winMemberReplacement()
        {
            InitializeComponent();
        }

        public winMemberReplacement(bool isNew, MemberReplacement existing, string typeName, Dictionary<string, List<MemberReplacement>> allReplacements) : this()
        {
            Title = (isNew ? "Add" : "Edit") + " Member Replacement of " + typeName;
            _existing = existing;
            // A type that is not yet in the dictionary gets a new empty list, so nothing can clash
            // with it. That list is not added to the dictionary.
            _typeReplacements = allReplacements.TryGetValue(typeName, out var list) ? list : new List<MemberReplacement>();
            if (existing != null)
            {
                txtOriginalFunction.Text = existing.OriginalFunction;
                txtReplacementFunction.Text = existing.ReplacementFunction;
                numExpectedArguments.Value = existing.ExpectedArguments;
                chkAnyArgs.IsChecked = existing.AnyArgs;
                chkIgnoreArgs.IsChecked = existing.IgnoreArgs;
            }
        }

        private async void cmdOK_Click(object sender, RoutedEventArgs e)
        {
            var replacement = new MemberReplacement
            {
                OriginalFunction = txtOriginalFunction.Text?.Trim() ?? "",
                ReplacementFunction = txtReplacementFunction.Text?.Trim() ?? "",
                ExpectedArguments = (int)(numExpectedArguments.Value ?? 0),
                AnyArgs = chkAnyArgs.IsChecked.Value,
                IgnoreArgs = chkIgnoreArgs.IsChecked.Value,
            };
            if (replacement.OriginalFunction.Length == 0 || replacement.ReplacementFunction.Length == 0)
            {
                await DialogHelper.ShowInfoMessage(this, "Enter the member to replace and its replacement.");
                return;
            }
            // A clash needs the same original name and the same argument count; AnyArgs and
            // IgnoreArgs do not count. For example, "get" with 2 arguments clashes with another
            // "get" with 2 arguments, but not with "get" with 3.
            if (_typeReplacements.Exists(other => other != _existing && other.OriginalFunction == replacement.OriginalFunction && other.ExpectedArguments == replacement.ExpectedArguments))
            {
                await DialogHelper.ShowInfoMessage(this, "There is already a replacement for " + replacement.OriginalFunction + " with " + replacement.ExpectedArguments + " arguments.");
                return;
            }
            // The caller should read NewMemberReplacement only when the outcome is OK; otherwise
            // it stays null.
            NewMemberReplacement = replacement;
            Outcome = DialogOutcome.OK;
            Close();
        }

        private void cmdCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
