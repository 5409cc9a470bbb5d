using System.Collections.Generic;
using System.IO;
using System.Linq;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.VisualTree;

namespace Dorbevo
{
    /// <summary>
    /// The original and converted files in pairs; the chosen pair's texts are shown side by side
    /// and scroll together.
    /// </summary>
    internal partial class winCompareSynced : Window
    {
        private readonly List<string> _originalFiles, _convertedFiles;

        // The viewer moved to follow the other one, whose own ScrollChanged is then an echo.
        private ScrollViewer _followingViewer;

        public winCompareSynced()
        {
            InitializeComponent();
            txtOriginal.AddHandler(ScrollViewer.ScrollChangedEvent, Text_ScrollChanged);
            txtConverted.AddHandler(ScrollViewer.ScrollChangedEvent, Text_ScrollChanged);
        }

        /// <summary>
        /// Vertical scrolling of one side moves the other to the same relative place, as the
        /// snippet panes of the main window do; the echo of that move is swallowed once.
        /// </summary>
        private void Text_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            var from = (ScrollViewer)e.Source;
            if (from == _followingViewer)
                _followingViewer = null;
            else if (e.OffsetDelta.Y != 0)
            {
                var to = (sender == txtOriginal ? txtConverted : txtOriginal).GetVisualDescendants().OfType<ScrollViewer>().First();
                var before = to.Offset;
                _followingViewer = to;
                DialogHelper.MatchScrollPosition(from, to);
                if (to.Offset == before)
                    _followingViewer = null;
            }
        }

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
