using System;
using System.Collections.ObjectModel;

namespace AvaloniaMVVM.ViewModels
{
    /// <summary>
    /// One folder or project conversion in the history grid.
    /// </summary>
    public class ConversionHistoryEntry
    {
        public string OriginalSource { get; set; }
        public string ConvertedOutput { get; set; }
        public DateTime DateConverted { get; set; }
        public string OriginalMessages { get; set; }
    }

    /// <summary>
    /// The conversion history shown on the Project and Folder Converter tab.
    /// </summary>
    public class MainWindowHistoryViewModel
    {
        public ObservableCollection<ConversionHistoryEntry> ConversionHistory { get; } = new();
    }
}
