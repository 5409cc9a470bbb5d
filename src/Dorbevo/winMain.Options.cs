namespace Dorbevo
{
    using System;
    using System.ComponentModel;
    using Avalonia.Controls;
    using Avalonia.Input;
    using Avalonia.Interactivity;

    /// <summary>
    /// Options: the option dialogs, and export, import and reset of the options.
    /// </summary>
    internal partial class winMain
    {
        private void ExportOptions_Click(object sender, RoutedEventArgs e)
        {
        }

        private void ImportOptions_Click(object sender, RoutedEventArgs e)
        {
        }

        private void BackupAndResetOptionsToDefault_Click(object sender, RoutedEventArgs e)
        {
        }

        private void FindInOptionDialogs_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Fills the Conversion Options menu with one item per option dialog.
        /// </summary>
        private void AddOptionDialogMenuItems()
        {
        }
    }
}
