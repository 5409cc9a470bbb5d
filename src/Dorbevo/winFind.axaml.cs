/*
 * A find dialog that collects a search term and options, hands them to a FindController's
 * StartSearch, and closes once that search completes. Checking the regex option disables the
 * whole-word checkbox, and the Find button is enabled only while the term is non-empty.
 */
using Avalonia.Controls;
using Avalonia.Interactivity;

using System;

namespace Dorbevo
{
    internal partial class winFind : Window
    {
        private readonly FindController _snippetSearchInstance;

        public winFind() => InitializeComponent(true);

        public winFind(string title, string findTerm, bool matchCase, bool matchWholeWord, bool useRegex, FindController controller)
            : this()
        {
            _snippetSearchInstance = controller;
            Title = title;
            txtFindTerm.Text = findTerm;
            cmdFind.IsEnabled = findTerm.Length > 0;
            chkMatchCase.IsChecked = matchCase;
            chkRegex.IsChecked = useRegex;
            // With regex on, the whole-word box is disabled and not set from matchWholeWord.
            if (useRegex)
            {
                chkMatchWholeWord.IsEnabled = false;
            }
            else
            {
                chkMatchWholeWord.IsChecked = matchWholeWord;
            }
        }

        protected override void OnOpened(EventArgs e)
        {
            base.OnOpened(e);
            // Focus is set after the base open handling so typing starts in the term box.
            txtFindTerm.Focus();
        }

        public void cmdClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void chkRegex_CheckedChanged(object sender, RoutedEventArgs e)
        {
            chkMatchWholeWord.IsEnabled = !chkRegex.IsChecked.Value;
        }

        private async void cmdFind_Click(object sender, RoutedEventArgs e)
        {
            // The dialog stays open until the awaited search finishes, and the whole-word state is
            // passed even while its box is disabled.
            await _snippetSearchInstance.StartSearch(txtFindTerm.Text, chkMatchCase.IsChecked.Value, chkMatchWholeWord.IsChecked.Value, chkRegex.IsChecked.Value);

            Close();
        }

        private void txtFind_TextChanged(object sender, Avalonia.Controls.TextChangedEventArgs e)
        {
            // Same rule as the constructor, so an emptied term disables Find again.
            cmdFind.IsEnabled = txtFindTerm.Text.Length > 0;
        }
    }
}
