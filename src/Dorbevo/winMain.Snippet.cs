namespace Dorbevo
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Threading.Tasks;
    using Avalonia;
    using Avalonia.Controls;
    using Avalonia.Input;
    using Avalonia.Interactivity;
    using Avalonia.Media;
    using Avalonia.Platform.Storage;
    using Avalonia.VisualTree;

    /// <summary>
    /// Snippet tab: the source and output panes, their edit commands, fonts and find.
    /// </summary>
    internal partial class winMain
    {
        private const string SourceFontKey = "snippet_source_font";

        private const string OutputFontKey = "snippet_output_font";

        /// <summary>
        /// Saves the synchronized scrolling toggle when it changes, keeps the pane commands in step
        /// with the panes, and brings back the panes' fonts. Until a pane has had the focus, the
        /// edit commands and find act on the source pane.
        /// </summary>
        private void InitializeSnippetPanes()
        {
            _lastFocusWasSnippetSource = true;
            chkSyncScrolling.IsCheckedChanged += (_, _) => Options.MiscellaneousOptions.SyncScrolling = chkSyncScrolling.IsChecked == true;
            // Opening the main menu takes the focus from the pane; its Cut and Copy need the
            // selection still there.
            txtSnippetSource.ClearSelectionOnLostFocus = false;
            txtSnippetOutput.ClearSelectionOnLostFocus = false;
            // The selection has no change event, so the context menus catch up when they open.
            txtSnippetSource.ContextMenu.Opening += (_, _) => EnableSourceCodeActions();
            txtSnippetOutput.ContextMenu.Opening += (_, _) => EnableOutputCodeActions();
            txtSnippetOutput.TextChanged += (_, _) => EnableOutputCodeActions();
            RestoreFont(txtSnippetSource, SourceFontKey);
            RestoreFont(txtSnippetOutput, OutputFontKey);
        }

        private void mnuFileMenuInsertFile_Click(object sender, RoutedEventArgs e) => InsertFile();

        private void mnuEditMenuInsertFile_Click(object sender, RoutedEventArgs e) => InsertFile();

        private void tbInsertFile_Click(object sender, RoutedEventArgs e) => InsertFile();

        private void cmdInsertFile_Click(object sender, RoutedEventArgs e) => InsertFile();

        private void ctxInsertFile_Click(object sender, RoutedEventArgs e) => InsertFile();

        private async void InsertFile()
        {
            var filters = new List<FileFilter>
            {
                new FileFilter("Java Files", new List<string> { "*" + AppCore.JavaFileExtension }),
                new FileFilter("All Files", new List<string> { "*" })
            };
            var fileName = await DialogHelper.PickOpenFile("Insert File", filters, "", this);
            // An empty name means the picker was cancelled.
            if (fileName.Length > 0)
                await ReadFileIntoSource(fileName);
        }

        /// <summary>
        /// The file, read with the file encoding option, replaces the source pane's text, and the
        /// snippet tab is shown.
        /// </summary>
        private async Task ReadFileIntoSource(string fileName)
        {
            try
            {
                txtSnippetSource.Text = File.ReadAllText(fileName, FileEncodingSettings.Encoding);
                tabMain.SelectedIndex = (int)TheTabPages.Snippet;
                txtSnippetSource.Focus();
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                await DialogHelper.ShowErrorMessage(this, ex);
            }
        }

        /// <summary>
        /// The handler sees every drop on the window; only a file dropped on the source pane is read.
        /// </summary>
        private async void txtSnippetSource_DragDrop(object sender, DragEventArgs e)
        {
            string fileName = e.DataTransfer.TryGetFile()?.TryGetLocalPath();
            if ((e.Source as Visual)?.FindAncestorOfType<TextBox>(true) == txtSnippetSource && File.Exists(fileName))
            {
                e.Handled = true;
                await ReadFileIntoSource(fileName);
            }
        }

        /// <summary>
        /// The window's hot keys take Ctrl+X, C, V and Z from the text boxes, so the Edit menu acts
        /// on the pane that last had the focus itself; Paste goes to the source pane, the one that
        /// takes code.
        /// </summary>
        private TextBox LastFocusedPane => _lastFocusWasSnippetSource ? txtSnippetSource : txtSnippetOutput;

        private void mnuCut_Click(object sender, RoutedEventArgs e) => LastFocusedPane.Cut();

        private void mnuCopy_Click(object sender, RoutedEventArgs e) => LastFocusedPane.Copy();

        private void mnuPaste_Click(object sender, RoutedEventArgs e) => txtSnippetSource.Paste();

        private void mnuUndo_Click(object sender, RoutedEventArgs e) => LastFocusedPane.Undo();

        private void tbPaste_Click(object sender, RoutedEventArgs e) => txtSnippetSource.Paste();

        private void ctxSourceSelectAll_Click(object sender, RoutedEventArgs e) => txtSnippetSource.SelectAll();

        private void ctxSourceClear_Click(object sender, RoutedEventArgs e) => txtSnippetSource.Clear();

        private void ctxSourceCut_Click(object sender, RoutedEventArgs e) => txtSnippetSource.Cut();

        private void ctxSourceCopy_Click(object sender, RoutedEventArgs e) => txtSnippetSource.Copy();

        private void ctxSourcePaste_Click(object sender, RoutedEventArgs e) => txtSnippetSource.Paste();

        private void ctxSourceUndo_Click(object sender, RoutedEventArgs e) => txtSnippetSource.Undo();

        private void ctxOutputSelectAll_Click(object sender, RoutedEventArgs e) => txtSnippetOutput.SelectAll();

        private void ctxOutputCopyAll_Click(object sender, RoutedEventArgs e) => CopyAllConvertedCode();

        private void ctxOutputClear_Click(object sender, RoutedEventArgs e) => txtSnippetOutput.Clear();

        private void ctxOutputCopySelected_Click(object sender, RoutedEventArgs e) => txtSnippetOutput.Copy();

        private void ctxOutputSave_Click(object sender, RoutedEventArgs e) => SaveSnippetOutput();

        private void cmdOutputCopyAll_Click(object sender, RoutedEventArgs e) => CopyAllConvertedCode();

        private void mnuCopyAllConvertedCodeViaMainMenu_Click(object sender, RoutedEventArgs e) => CopyAllConvertedCode();

        private void tbCopyAllConvertedCode_Click(object sender, RoutedEventArgs e) => CopyAllConvertedCode();

        private async void CopyAllConvertedCode() => await TopLevel.GetTopLevel(this).Clipboard.SetTextAsync(txtSnippetOutput.Text);

        private void mnuSave_Click(object sender, RoutedEventArgs e) => SaveSnippetOutput();

        private void tbSave_Click(object sender, RoutedEventArgs e) => SaveSnippetOutput();

        private void cmdSaveSnippet_Click(object sender, RoutedEventArgs e) => SaveSnippetOutput();

        /// <summary>
        /// The converted code is written with the file encoding option (code page, and the byte
        /// order mark for UTF-8).
        /// </summary>
        private async void SaveSnippetOutput()
        {
            var filters = new List<FileFilter> { new FileFilter("C# Files", new List<string> { "*" + AppCore.CS_FileExt }) };
            var fileName = await DialogHelper.PickSaveFile("Save Converted Code", filters, AppCore.CS_FileExt, "", "", this);
            try
            {
                if (fileName.Length > 0)
                    File.WriteAllText(fileName, txtSnippetOutput.Text, FileEncodingSettings.Encoding);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                await DialogHelper.ShowErrorMessage(this, ex);
            }
        }

        private void mnuClear_Click(object sender, RoutedEventArgs e) => ClearSnippets();

        private void tbErase_Click(object sender, RoutedEventArgs e) => ClearSnippets();

        private void ClearSnippets()
        {
            txtSnippetSource.Clear();
            txtSnippetOutput.Clear();
        }

        private async void SourceFont_Click(object sender, RoutedEventArgs e) => await ChooseFont(txtSnippetSource, SourceFontKey);

        private async void OutputFont_Click(object sender, RoutedEventArgs e) => await ChooseFont(txtSnippetOutput, OutputFontKey);

        /// <summary>
        /// The chosen family and size apply to the pane and are kept for the next start.
        /// </summary>
        private async Task ChooseFont(TextBox pane, string key)
        {
            var dialog = new winFont(pane.FontFamily, pane.FontSize);
            await dialog.ShowDialog(this);
            if (dialog.Outcome == DialogOutcome.OK)
            {
                if (dialog.FamilyName != null)
                {
                    pane.FontFamily = new FontFamily(dialog.FamilyName);
                    DorbevoSettings.SaveSetting(key + "_family", dialog.FamilyName);
                }
                pane.FontSize = dialog.FontSizeChosen;
                DorbevoSettings.SaveSetting(key + "_size", dialog.FontSizeChosen);
            }
        }

        /// <summary>
        /// A pane keeps the theme's font until one has been chosen.
        /// </summary>
        private static void RestoreFont(TextBox pane, string key)
        {
            // An absent setting (as after a reset) gives the pane its default font back.
            string family = DorbevoSettings.GetSetting(key + "_family", "");
            if (family.Length > 0)
                pane.FontFamily = new FontFamily(family);
            else
                pane.ClearValue(TextBox.FontFamilyProperty);
            int size = DorbevoSettings.GetSetting(key + "_size", 0);
            if (size > 0)
                pane.FontSize = size;
            else
                pane.ClearValue(TextBox.FontSizeProperty);
        }

        private async void mnuFind_Click(object sender, RoutedEventArgs e) => await FindInSnippets();

        private async void tbFind_Click(object sender, RoutedEventArgs e) => await FindInSnippets();

        private async Task FindInSnippets()
        {
            if (_lastFocusWasSnippetSource)
                await _sourceSearch.FindInCode(CodeSide.OriginalCode);
            else
                await _outputSearch.FindInCode(CodeSide.ConvertedCode);
            EnableFindAgain();
        }

        private async void mnuFindAgain_Click(object sender, RoutedEventArgs e) =>
            await (_lastFocusWasSnippetSource ? _sourceSearch : _outputSearch).FindNext();

        // The scroll viewers exist once the panes' templates are applied, at the latest when the
        // pointer reaches a pane to scroll it.
        private void txtSnippetSource_PointerEntered(object sender, PointerEventArgs e) => SetTextboxScrollViewers();

        private void txtSnippetOutput_PointerEntered(object sender, PointerEventArgs e) => SetTextboxScrollViewers();

        private void txtSnippetSource_GotFocus(object sender, GotFocusEventArgs e)
        {
            _lastFocusWasSnippetSource = true;
            EnableSourceCodeActions();
        }

        private void txtSnippetOutput_GotFocus(object sender, GotFocusEventArgs e)
        {
            _lastFocusWasSnippetSource = false;
            EnableOutputCodeActions();
        }

        private void txtSnippetSource_TextChanged(object sender, TextChangedEventArgs e)
        {
            _sourceTextChangedAtLeastOnce = true;
            EnableSourceCodeActions();
        }
    }
}
