namespace Dorbevo
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using Avalonia.Controls;
    using Avalonia.Input;
    using Avalonia.Interactivity;
    using AvaloniaMVVM.ViewModels;

    /// <summary>
    /// Project and Folder Converter tab: what to convert, the conversion, its progress and the history.
    /// </summary>
    internal partial class winMain
    {
        private const string FILE_ENCODING_CONFIRMED = "file_encoding_confirmed";

        /// <summary>
        /// What the chosen kind converts: the source folder, or the Java project file whose folder
        /// is converted.
        /// </summary>
        private string ChosenSource => (optProject.IsChecked == true ? txtProjectSource.Text : txtFolderSource.Text).Trim();

        private static string FolderOf(string source) => File.Exists(source) ? Path.GetDirectoryName(Path.GetFullPath(source)) : source;

        private static readonly List<string> ProjectFileNames = new List<string> { "pom.xml", "build.gradle", ".project" };

        private ConversionHistoryEntry SelectedHistoryEntry => grdHistory.SelectedItem as ConversionHistoryEntry;

        private async void cmdFolderBrowse_Click(object sender, RoutedEventArgs e)
        {
            string folder = await DialogHelper.PickFolder("Select the Source Folder", txtFolderSource.Text, this);
            if (folder.Length > 0)
                txtFolderSource.Text = folder;
        }

        private async void cmdProjectBrowse_Click(object sender, RoutedEventArgs e)
        {
            var filters = new List<FileFilter> { new FileFilter("Java Project Files", ProjectFileNames) };
            string file = await DialogHelper.PickOpenFile("Select the Java Project File", filters, Path.GetDirectoryName(txtProjectSource.Text), this);
            if (file.Length > 0)
                txtProjectSource.Text = file;
        }

        private async void cmdOutputFolderBrowse_Click(object sender, RoutedEventArgs e)
        {
            string folder = await DialogHelper.PickFolder("Select the Target Folder", txtTarget.Text, this);
            if (folder.Length > 0)
                txtTarget.Text = folder;
        }

        private void txtTarget_DoubleTapped(object sender, TappedEventArgs e) => cmdOutputFolderBrowse_Click(sender, e);

        private async void cmdConvert_Click(object sender, RoutedEventArgs e) => await ConvertFolder(ChosenSource, txtTarget.Text.Trim());

        private void mnuConvertFolder_Click(object sender, RoutedEventArgs e)
        {
            optFolder.IsChecked = true;
            cmdConvert_Click(sender, e);
        }

        private void mnuConvertProject_Click(object sender, RoutedEventArgs e)
        {
            optProject.IsChecked = true;
            cmdConvert_Click(sender, e);
        }

        /// <summary>
        /// Converts every .java file under the source folder (or the project file's folder) into
        /// the target folder, after the path checks and, the first time, the confirmation of the
        /// file encoding. A finished conversion is added to the history.
        /// </summary>
        private async Task ConvertFolder(string source, string target)
        {
            if (await MainWindowHost.WarnIfConverting())
            {
                await NotRespondingNotice();
                return;
            }
            if (!await CheckPaths(source, target))
                return;
            if (!DorbevoSettings.GetBool(FILE_ENCODING_CONFIRMED, false))
            {
                var encodingDialog = new winFileEncoding(true);
                await encodingDialog.ShowDialog(this);
                if (encodingDialog.Outcome != DialogOutcome.OK)
                    return;
                DorbevoSettings.SetBool(FILE_ENCODING_CONFIRMED, true);
            }

            ConversionRequest request;
            AppCore.EmergencyBreakActive = false;
            try
            {
                request = new ConversionRequest(FolderOf(source), target);
                await ConversionActions.RunConversion(request);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                await DialogHelper.ShowErrorMessage(this, ex);
                return;
            }
            // A cancelled conversion keeps the files written so far, but no history row.
            bool cancelled = AppCore.EmergencyBreakActive;
            AppCore.EmergencyBreakActive = false;
            if (cancelled)
                return;

            int messages = new RemainingMessagesViewModel(request.ConvertedFiles, out _).Messages.Count;
            _viewModel.ConversionHistory.Insert(0, new ConversionHistoryEntry { OriginalSource = source, ConvertedOutput = target, DateConverted = DateTime.Now, OriginalMessages = messages.ToString() });
            await MainWindowHost.ShowConversionResult(request.LinesConverted == 0);
            await MainWindowHost.NagScreenDoDialog();
        }

        /// <summary>
        /// The source must be an existing folder or Java project file (pom.xml, build.gradle or
        /// .project) and a target folder must be given; the conversion makes the target folder
        /// when it is not there yet.
        /// </summary>
        private async Task<bool> CheckPaths(string source, string target)
        {
            string message = null;
            if (source.Length == 0)
                message = "Please choose the project or source folder to convert.";
            else if (!Directory.Exists(source) && !(File.Exists(source) && ProjectFileNames.Contains(Path.GetFileName(source))))
                message = "The path " + source + " was not found.";
            else if (target.Length == 0)
                message = "Please choose the target folder.";
            if (message != null)
                await DialogHelper.ShowInfoMessage(this, message);
            return message == null;
        }

        /// <summary>
        /// Stops a running conversion after the file at hand; if the converter has reported
        /// nothing for a long time, the user is told so.
        /// </summary>
        private async void cmdCancel_Click(object sender, RoutedEventArgs e)
        {
            if (MainWindowHost.IsConverting)
            {
                AppCore.EmergencyBreakActive = true;
                await NotRespondingNotice();
            }
        }

        /// <summary>
        /// Opens the folder in the system's file manager.
        /// </summary>
        private async Task ViewFolder(string folder)
        {
            if (!Directory.Exists(folder))
                await DialogHelper.ShowInfoMessage(this, "The path " + folder + " was not found.");
            else if (!HelpLauncher.StartBrowser(folder))
                await DialogHelper.ShowInfoMessage(this, "No file manager could be started to show the folder " + folder + ".");
        }

        private async void linkViewOutputFolder_LinkClicked(object sender, RoutedEventArgs e) => await ViewFolder(txtTarget.Text.Trim());

        private async void linkConversionMessages_LinkClicked(object sender, RoutedEventArgs e) => await ConversionActions.ShowRemainingMessages(txtTarget.Text.Trim());

        private async void linkCompare_LinkClicked(object sender, RoutedEventArgs e) => await ConversionActions.CompareFiles(FolderOf(ChosenSource), txtTarget.Text.Trim());

        private async void ctxViewDestinationFolder_Click(object sender, RoutedEventArgs e) => await ViewFolder(SelectedHistoryEntry.ConvertedOutput);

        private async void ctxRepeatConversion_Click(object sender, RoutedEventArgs e)
        {
            var entry = SelectedHistoryEntry;
            ShowInFields(entry);
            await ConvertFolder(entry.OriginalSource, entry.ConvertedOutput);
        }

        private async void ctxCompareConvertedCodeToOriginalCode_Click(object sender, RoutedEventArgs e) =>
            await ConversionActions.CompareFiles(FolderOf(SelectedHistoryEntry.OriginalSource), SelectedHistoryEntry.ConvertedOutput);

        private async void ctxConversionMessages_Click(object sender, RoutedEventArgs e) => await ConversionActions.ShowRemainingMessages(SelectedHistoryEntry.ConvertedOutput);

        private void ctxDeleteFromList_Click(object sender, RoutedEventArgs e)
        {
            foreach (var entry in grdHistory.SelectedItems.Cast<ConversionHistoryEntry>().ToList())
                _viewModel.ConversionHistory.Remove(entry);
        }

        private void ctxClearEntireList_Click(object sender, RoutedEventArgs e) => _viewModel.ConversionHistory.Clear();

        /// <summary>
        /// Puts the row's paths back in the fields, with the kind that fits the source.
        /// </summary>
        private void ShowInFields(ConversionHistoryEntry entry)
        {
            bool project = File.Exists(entry.OriginalSource);
            (project ? txtProjectSource : txtFolderSource).Text = entry.OriginalSource;
            (project ? optProject : optFolder).IsChecked = true;
            txtTarget.Text = entry.ConvertedOutput;
        }

        private void grdHistory_DoubleTapped(object sender, TappedEventArgs e)
        {
            if (SelectedHistoryEntry != null)
                ShowInFields(SelectedHistoryEntry);
        }

        /// <summary>
        /// The grid sorts by the clicked column itself; the message counts are sorted as numbers
        /// rather than as text.
        /// </summary>
        private void grdHistory_Sorting(object sender, DataGridColumnEventArgs e)
        {
            _sortingHistoryByMessageCount = Equals(e.Column.Header, "Original Messages");
            if (_sortingHistoryByMessageCount)
                e.Column.CustomSortComparer ??= Comparer<object>.Create((a, b) =>
                    int.Parse(((ConversionHistoryEntry)a).OriginalMessages).CompareTo(int.Parse(((ConversionHistoryEntry)b).OriginalMessages)));
        }

        /// <summary>
        /// The row commands need selected rows; clearing needs a history.
        /// </summary>
        private void HistoryRightClickMenu_Opening(object sender, CancelEventArgs e)
        {
            bool anySelected = grdHistory.SelectedItems.Count > 0;
            foreach (var item in new[] { ctxViewDestinationFolder, ctxRepeatConversion, ctxCompareConvertedCodeToOriginalCode, ctxConversionMessages, ctxDeleteFromList })
                item.IsEnabled = anySelected;
            ctxClearEntireList.IsEnabled = _viewModel.ConversionHistory.Count > 0;
        }

        /// <summary>
        /// The history grid shows the window's view model; the two source kinds get their Browse
        /// button, and Convert Project its handler. The radio buttons caption the two source
        /// boxes, so the one source caption is not shown: beside them it would stand on the
        /// target folder's row. The progress bar shows only while a conversion runs.
        /// </summary>
        private void InitializeBrowseConvertFunctions()
        {
            DataContext = _viewModel;
            lblSource.IsVisible = false;
            TurnOffProgress();
            cmdProjectBrowse.Click += cmdProjectBrowse_Click;
            mnuConvertProject.Click += mnuConvertProject_Click;
            optProject.IsCheckedChanged += SourceKind_CheckedChanged;
            optFolder.IsChecked = true;
            SourceKind_CheckedChanged(optFolder, null);
        }

        /// <summary>
        /// Only the source box and Browse button of the chosen kind are enabled.
        /// </summary>
        private void SourceKind_CheckedChanged(object sender, RoutedEventArgs e)
        {
            bool project = optProject.IsChecked == true;
            txtProjectSource.IsEnabled = cmdProjectBrowse.IsEnabled = project;
            txtFolderSource.IsEnabled = cmdFolderBrowse.IsEnabled = !project;
        }

        public void SetPass(string pass) => lblPass.Content = pass;

        // A label reads "_" as an access-key mark; doubled, it shows as it is.
        public void SetFileName(string fileName) => lblFile.Content = fileName.Replace("_", "__");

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
