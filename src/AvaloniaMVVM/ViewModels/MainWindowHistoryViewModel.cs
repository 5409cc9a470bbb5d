using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text.Json;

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
    /// The conversion history shown on the Project and Folder Converter tab. It is kept in the
    /// settings store as JSON text and saved on every change, so it is there at the next start.
    /// </summary>
    public class MainWindowHistoryViewModel
    {
        private const string HistoryKey = "conversion_history";

        public ObservableCollection<ConversionHistoryEntry> ConversionHistory { get; } = new();

        public MainWindowHistoryViewModel()
        {
            try
            {
                foreach (var entry in JsonSerializer.Deserialize<List<ConversionHistoryEntry>>(DorbevoSettings.GetSetting(HistoryKey, "[]")) ?? new())
                    ConversionHistory.Add(entry);
            }
            catch (JsonException ex)
            {
                TraceLog.Write("conversion history unreadable: " + ex.Message);
            }
            ConversionHistory.CollectionChanged += (_, _) => DorbevoSettings.SaveSetting(HistoryKey, JsonSerializer.Serialize(ConversionHistory));
        }
    }
}
