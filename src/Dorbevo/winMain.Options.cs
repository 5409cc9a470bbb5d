namespace Dorbevo
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using Avalonia.Controls;
    using Avalonia.Input;
    using Avalonia.Interactivity;
    using static AppState;

    /// <summary>
    /// Options: the option dialogs, and export, import and reset of the options.
    /// </summary>
    internal partial class winMain
    {
        /// <summary>
        /// The option dialogs in menu order: caption, and a maker that takes the tab to open on
        /// (-1 for the first).
        /// </summary>
        private static readonly (string Caption, Func<int, Window> Create)[] OptionDialogs =
        {
            ("_Miscellaneous Options...", tab => new winMiscOptions()),
            ("_White Space Formatting...", tab => new winWhiteSpaceFormatting(tab)),
            ("_Type and Member Replacements...", tab => new winTypeAndMemberReplacements()),
            ("_Additions and Omissions...", tab => new winAdditionsAndOmissions()),
            ("Conversion _Message Options...", tab => new winMessageActivation()),
            ("File _Encoding Options...", tab => new winFileEncoding(false)),
        };

        private async void ExportOptions_Click(object sender, RoutedEventArgs e)
        {
            var filters = new List<FileFilter> { new FileFilter("Option Files", new List<string> { "*.opt" }) };
            string fileName = await DialogHelper.PickSaveFile("Export to " + AppCore.ProductName + " Options File", filters, "opt", OptionsFileFolder, "JavaToCSharpConverter.opt", this);
            if (fileName.Length == 0)
                return;
            OptionsFileFolder = Path.GetDirectoryName(fileName);
            DorbevoSettings.ExportOptions(fileName);
            await DialogHelper.ShowInfoMessage(this, "The options were exported to " + fileName);
        }

        private async void ImportOptions_Click(object sender, RoutedEventArgs e)
        {
            await ImportOptions();
            chkSyncScrolling.IsChecked = Options.MiscellaneousOptions.SyncScrolling;
            RestoreFont(txtSnippetSource, SourceFontKey);
            RestoreFont(txtSnippetOutput, OutputFontKey);
        }

        /// <summary>
        /// The backup goes beside the settings file, under the date and time of the reset.
        /// </summary>
        private async void BackupAndResetOptionsToDefault_Click(object sender, RoutedEventArgs e)
        {
            if (!await DialogHelper.ConfirmYesNo(this, "All options will be set back to their defaults, after a backup of the current options - continue?"))
                return;
            string backup = Path.Combine(Path.GetDirectoryName(DorbevoSettings.SettingsFile), "Options Backup " + DateTime.Now.ToString("yyyy-MM-dd HHmmss") + ".opt");
            DorbevoSettings.ExportOptions(backup);
            DorbevoSettings.ResetOptions();
            mdlConversions.UpdateMRRegex();
            chkSyncScrolling.IsChecked = Options.MiscellaneousOptions.SyncScrolling;
            RestoreFont(txtSnippetSource, SourceFontKey);
            RestoreFont(txtSnippetOutput, OutputFontKey);
            await DialogHelper.ShowInfoMessage(this, "The options are set back to their defaults. The previous options were saved to " + backup + " (File > Import Options from File restores them).");
        }

        /// <summary>
        /// Opens the first option dialog with a caption holding the term, on the tab that holds
        /// it.
        /// </summary>
        private async void FindInOptionDialogs_Click(object sender, RoutedEventArgs e)
        {
            var prompt = new winInputBox("Find in Option Dialogs", "Find the option dialog with this text:");
            await prompt.ShowDialog(this);
            string term = prompt.txtInput.Text?.Trim() ?? "";
            if (prompt.Outcome != DialogOutcome.OK || term.Length == 0)
                return;
            foreach (var dialog in OptionDialogs)
            {
                // Each dialog is built only to be searched, and closed again.
                var probe = dialog.Create(-1);
                bool found = DialogHelper.FindControlByText(term, probe, out int tabIndex);
                probe.Close();
                if (found)
                {
                    await dialog.Create(tabIndex).ShowDialog(this);
                    return;
                }
            }
            await DialogHelper.ShowInfoMessage(this, "No option dialog holds '" + term + "'.");
        }

        /// <summary>
        /// Fills the Conversion Options menu with one item per option dialog.
        /// </summary>
        private void AddOptionDialogMenuItems()
        {
            foreach (var dialog in OptionDialogs)
                mnuOptions.Items.Add(CreateMenuItem(dialog.Caption, async (sender, e) => await dialog.Create(-1).ShowDialog(this)));
        }
    }
}
