namespace Dorbevo
{
    using System;
    using System.ComponentModel;
    using Avalonia.Controls;
    using Avalonia.Input;
    using Avalonia.Interactivity;

    /// <summary>
    /// Project and Folder Converter tab: what to convert, the conversion, its progress and the history.
    /// </summary>
    internal partial class winMain
    {
        private void cmdFolderBrowse_Click(object sender, RoutedEventArgs e)
        {
        }

        private void cmdOutputFolderBrowse_Click(object sender, RoutedEventArgs e)
        {
        }

        private void cmdConvert_Click(object sender, RoutedEventArgs e)
        {
        }

        private void mnuConvertFolder_Click(object sender, RoutedEventArgs e)
        {
        }

        private void cmdCancel_Click(object sender, RoutedEventArgs e)
        {
        }

        private void linkViewOutputFolder_LinkClicked(object sender, RoutedEventArgs e)
        {
        }

        private void linkConversionMessages_LinkClicked(object sender, RoutedEventArgs e)
        {
        }

        private void linkCompare_LinkClicked(object sender, RoutedEventArgs e)
        {
        }

        private void ctxViewDestinationFolder_Click(object sender, RoutedEventArgs e)
        {
        }

        private void ctxRepeatConversion_Click(object sender, RoutedEventArgs e)
        {
        }

        private void ctxCompareConvertedCodeToOriginalCode_Click(object sender, RoutedEventArgs e)
        {
        }

        private void ctxConversionMessages_Click(object sender, RoutedEventArgs e)
        {
        }

        private void ctxDeleteFromList_Click(object sender, RoutedEventArgs e)
        {
        }

        private void ctxClearEntireList_Click(object sender, RoutedEventArgs e)
        {
        }

        private void txtTarget_DoubleTapped(object sender, TappedEventArgs e)
        {
        }

        private void grdHistory_DoubleTapped(object sender, TappedEventArgs e)
        {
        }

        private void grdHistory_Sorting(object sender, DataGridColumnEventArgs e)
        {
        }

        private void HistoryRightClickMenu_Opening(object sender, CancelEventArgs e)
        {
        }

        private void InitializeBrowseConvertFunctions()
        {
        }

        public void SetPass(string pass) => lblPass.Content = pass;

        public void SetFileName(string fileName) => lblFile.Content = fileName;

        public void SetProgress(int value) => prgProgress.Value = value;

        public void ReviseProgressMaximum(int maximum) => prgProgress.Maximum = maximum;

        public void TurnOnProgress(int maximum)
        {
            prgProgress.Value = 0;
            prgProgress.Maximum = maximum;
            prgProgress.IsVisible = true;
            FolderConversionAllowed = false;
        }

        public void TurnOffProgress()
        {
            prgProgress.IsVisible = false;
            prgProgress.Value = 0;
            SetPass("");
            SetFileName("");
            FolderConversionAllowed = true;
        }
    }
}
