namespace Dorbevo
{
    using System;
    using System.ComponentModel;
    using Avalonia.Controls;
    using Avalonia.Interactivity;
    using Avalonia.Threading;

    /// <summary>
    /// Window-level jobs of the main window: caption, tab states, start and close, the error box,
    /// and the About and licence agreement dialogs.
    /// </summary>
    internal partial class winMain
    {
        /// <summary>
        /// The Tests items and the output structure choice are not part of this edition; the
        /// option dialogs get their menu items.
        /// </summary>
        private void InitializeMenuAndToolbar()
        {
            mnuMainMenuTests.IsVisible = false;
            tbOutputLabel.IsVisible = false;
            cboOutputStructure.IsVisible = false;
            mnuConvertGroup.IsEnabled = false;
            AddOptionDialogMenuItems();
        }

        private void SetMainCaption()
        {
            Title = AppCore.ProductName + (LicenseState.IsFree ? " - Free Edition" : " - Premium Edition");
        }

        private bool SetFolderConversionActiveState
        {
            set
            {
                mnuConvertFolder.IsEnabled = value;
                mnuConvertProject.IsEnabled = value && !AppCore.IsCoreEngine && !AppCore.IsVsProEdition;
                cmdConvert.IsEnabled = value;
            }
        }

        private bool SetSnippetConversionActiveState
        {
            set
            {
                mnuConvertSnippet.IsEnabled = value;
                ctxConvertSnippet.IsEnabled = value;
                cmdConvertSnippet.IsEnabled = value;
            }
        }

        /// <summary>
        /// The commands that act on the snippet panes; on the snippet tab their context menus are
        /// enabled again, after ActivateAggregateTab turned them off.
        /// </summary>
        private void EnableSnippetTabFunctions(bool on)
        {
            foreach (var item in new Control[] { mnuCut, mnuCopy, mnuPaste, mnuUndo, mnuFileMenuInsertFile, mnuEditMenuInsertFile,
                mnuSave, mnuCopyAllConvertedCodeViaMainMenu, mnuFind, mnuSourceFont, mnuOutputFont,
                tbPaste, tbInsertFile, tbSave, tbFind, tbCopyAllConvertedCode })
                item.IsEnabled = on;
            mnuFindAgain.IsEnabled = on && FindController.HasSearchTerm;
            if (on)
            {
                txtSnippetSource.ContextMenu.IsEnabled = true;
                txtSnippetOutput.ContextMenu.IsEnabled = true;
                tbConvert.IsEnabled = true;
                tbErase.IsEnabled = true;
                mnuClear.IsEnabled = true;
            }
        }

        /// <summary>
        /// Source pane commands follow its text and selection.
        /// </summary>
        private void EnableSourceCodeActions()
        {
            bool hasText = !string.IsNullOrEmpty(txtSnippetSource.Text);
            bool hasSelection = txtSnippetSource.SelectionStart != txtSnippetSource.SelectionEnd;
            ctxSourceSelectAll.IsEnabled = hasText;
            ctxSourceClear.IsEnabled = hasText;
            ctxSourceCut.IsEnabled = hasSelection;
            ctxSourceCopy.IsEnabled = hasSelection;
        }

        /// <summary>
        /// Output pane commands follow its text and selection.
        /// </summary>
        private void EnableOutputCodeActions()
        {
            bool hasText = !string.IsNullOrEmpty(txtSnippetOutput.Text);
            foreach (var item in new Control[] { ctxOutputSelectAll, ctxOutputCopyAll, ctxOutputClear, ctxOutputSave, cmdOutputCopyAll, cmdSaveSnippet,
                mnuSave, tbSave, mnuCopyAllConvertedCodeViaMainMenu, tbCopyAllConvertedCode })
                item.IsEnabled = hasText;
            ctxOutputCopySelected.IsEnabled = txtSnippetOutput.SelectionStart != txtSnippetOutput.SelectionEnd;
        }

        protected override void OnOpened(EventArgs e)
        {
            base.OnOpened(e);
            DialogPositionMemory.RestoreWindowState(this);
            tabMain.SelectedIndex = DorbevoSettings.GetSetting(LAST_MAIN_TAB, 0);
        }

        protected override void OnPropertyChanged(Avalonia.AvaloniaPropertyChangedEventArgs change)
        {
            base.OnPropertyChanged(change);
            // Remember the last state and size that was not minimized, so a window closed while
            // minimized comes back as it was before.
            if (change.Property == WindowStateProperty && WindowState != WindowState.Minimized)
                _lastNonMinimizedWindowState = WindowState;
            else if (change.Property == ClientSizeProperty && WindowState == WindowState.Normal)
            {
                _lastNormalStateWidth = (int)Width;
                _lastNormalStateHeight = (int)Height;
            }
        }

        protected override void OnClosing(WindowClosingEventArgs e)
        {
            base.OnClosing(e);
            // A conversion still running stops at its next check once the main window closes.
            if (MainWindowHost.IsConverting)
                AppCore.EmergencyBreakActive = true;
            DialogPositionMemory.SaveWindowState(this, _lastNonMinimizedWindowState, _lastNormalStateWidth, _lastNormalStateHeight);
            DorbevoSettings.SaveSetting(LAST_MAIN_TAB, tabMain.SelectedIndex);
        }

        private void mnuExit_Click(object sender, RoutedEventArgs e) => Close();

        private async void mnuAbout_Click(object sender, RoutedEventArgs e) => await new winAbout().ShowDialog(this);

        private async void mnuEULA_Click(object sender, RoutedEventArgs e) => await new winEUA(true).ShowDialog(this);

        /// <summary>
        /// An exception no try/catch caught is logged and shown in the error box.
        /// </summary>
        private void OnDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            var exception = e.ExceptionObject as Exception;
            TraceLog.Write("unhandled exception: " + exception);
            Dispatcher.UIThread.Post(() => _ = DialogHelper.ShowErrorMessage(this, exception, exception?.StackTrace ?? ""));
        }
    }
}
