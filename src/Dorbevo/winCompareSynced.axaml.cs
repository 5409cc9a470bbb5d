using System.Collections.Generic;
using System.IO;
using Avalonia.Controls;
using Avalonia.Interactivity;

namespace Dorbevo
{
    /// <summary>
    /// The original and converted files in pairs; the chosen pair's texts are shown side by side.
    /// </summary>
    internal partial class winCompareSynced : Window
    {
        private readonly List<string> _originalFiles, _convertedFiles;

        public winCompareSynced() => InitializeComponent();

        public winCompareSynced(List<string> originalFiles, List<string> convertedFiles) : this()
        {
            _originalFiles = originalFiles;
            _convertedFiles = convertedFiles;
            for (int i = 0; i < originalFiles.Count && i < convertedFiles.Count; i++)
                lsbFiles.Items.Add(originalFiles[i] + "  ->  " + convertedFiles[i]);
            lsbFiles.SelectedIndex = 0;
        }

        /// <summary>
        /// A converted file that is not there (yet) shows as empty.
        /// </summary>
        private void lsbFiles_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int i = lsbFiles.SelectedIndex;
            if (i < 0)
                return;
            txtOriginal.Text = File.ReadAllText(_originalFiles[i], FileEncodingSettings.Encoding);
            txtConverted.Text = File.Exists(_convertedFiles[i]) ? File.ReadAllText(_convertedFiles[i], FileEncodingSettings.Encoding) : "";
        }

        private void cmdClose_Click(object sender, RoutedEventArgs e) => Close();
    }
}
