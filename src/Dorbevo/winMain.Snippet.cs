namespace Dorbevo
{
    using System;
    using System.ComponentModel;
    using Avalonia.Controls;
    using Avalonia.Input;
    using Avalonia.Interactivity;

    /// <summary>
    /// Snippet tab: the source and output panes, their edit commands, fonts and find.
    /// </summary>
    internal partial class winMain
    {
        private void mnuFileMenuInsertFile_Click(object sender, RoutedEventArgs e)
        {
        }

        private void mnuEditMenuInsertFile_Click(object sender, RoutedEventArgs e)
        {
        }

        private void tbInsertFile_Click(object sender, RoutedEventArgs e)
        {
        }

        private void cmdInsertFile_Click(object sender, RoutedEventArgs e)
        {
        }

        private void ctxInsertFile_Click(object sender, RoutedEventArgs e)
        {
        }

        private void mnuCut_Click(object sender, RoutedEventArgs e)
        {
        }

        private void mnuCopy_Click(object sender, RoutedEventArgs e)
        {
        }

        private void mnuPaste_Click(object sender, RoutedEventArgs e)
        {
        }

        private void mnuUndo_Click(object sender, RoutedEventArgs e)
        {
        }

        private void tbPaste_Click(object sender, RoutedEventArgs e)
        {
        }

        private void ctxSourceSelectAll_Click(object sender, RoutedEventArgs e)
        {
        }

        private void ctxSourceClear_Click(object sender, RoutedEventArgs e)
        {
        }

        private void ctxSourceCut_Click(object sender, RoutedEventArgs e)
        {
        }

        private void ctxSourceCopy_Click(object sender, RoutedEventArgs e)
        {
        }

        private void ctxSourcePaste_Click(object sender, RoutedEventArgs e)
        {
        }

        private void ctxSourceUndo_Click(object sender, RoutedEventArgs e)
        {
        }

        private void ctxOutputSelectAll_Click(object sender, RoutedEventArgs e)
        {
        }

        private void ctxOutputCopyAll_Click(object sender, RoutedEventArgs e)
        {
        }

        private void ctxOutputClear_Click(object sender, RoutedEventArgs e)
        {
        }

        private void ctxOutputCopySelected_Click(object sender, RoutedEventArgs e)
        {
        }

        private void ctxOutputSave_Click(object sender, RoutedEventArgs e)
        {
        }

        private void cmdOutputCopyAll_Click(object sender, RoutedEventArgs e)
        {
        }

        private void mnuCopyAllConvertedCodeViaMainMenu_Click(object sender, RoutedEventArgs e)
        {
        }

        private void tbCopyAllConvertedCode_Click(object sender, RoutedEventArgs e)
        {
        }

        private void mnuSave_Click(object sender, RoutedEventArgs e)
        {
        }

        private void tbSave_Click(object sender, RoutedEventArgs e)
        {
        }

        private void cmdSaveSnippet_Click(object sender, RoutedEventArgs e)
        {
        }

        private void mnuClear_Click(object sender, RoutedEventArgs e)
        {
        }

        private void tbErase_Click(object sender, RoutedEventArgs e)
        {
        }

        private void SourceFont_Click(object sender, RoutedEventArgs e)
        {
        }

        private void OutputFont_Click(object sender, RoutedEventArgs e)
        {
        }

        private void mnuFind_Click(object sender, RoutedEventArgs e)
        {
        }

        private void tbFind_Click(object sender, RoutedEventArgs e)
        {
        }

        private void mnuFindAgain_Click(object sender, RoutedEventArgs e)
        {
        }

        private void txtSnippetSource_DragDrop(object sender, DragEventArgs e)
        {
        }

        private void txtSnippetSource_PointerEntered(object sender, PointerEventArgs e)
        {
        }

        private void txtSnippetOutput_PointerEntered(object sender, PointerEventArgs e)
        {
        }

        private void txtSnippetSource_GotFocus(object sender, GotFocusEventArgs e)
        {
        }

        private void txtSnippetOutput_GotFocus(object sender, GotFocusEventArgs e)
        {
        }

        private void txtSnippetSource_TextChanged(object sender, TextChangedEventArgs e)
        {
        }
    }
}
