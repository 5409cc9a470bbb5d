using System;
using System.Collections.Generic;

namespace AvaloniaMVVM.ViewModels
{
    /// <summary>
    /// One conversion note left in a converted file.
    /// </summary>
    public class RemainingMessage
    {
        public string File { get; set; }
        public int Line { get; set; }
        public string Message { get; set; }
    }

    /// <summary>
    /// The conversion notes left in converted files: comments that start with the note, warning or
    /// task prefix of the Conversion Message Options.
    /// </summary>
    public class RemainingMessagesViewModel
    {
        public List<RemainingMessage> Messages { get; } = new();

        public RemainingMessagesViewModel(List<string> files, out bool noErrors)
        {
            var prefixes = new[] { Options.MessageOptions.NotePrefix, Options.MessageOptions.WarningPrefix, Options.MessageOptions.TaskPrefix };
            foreach (string file in files)
            {
                string[] lines = System.IO.File.ReadAllLines(file, FileEncodingSettings.Encoding);
                for (int i = 0; i < lines.Length; i++)
                {
                    // Every "//" on the line is tried, since one may stand inside a string.
                    for (int pos = lines[i].IndexOf("//"); pos > -1; pos = lines[i].IndexOf("//", pos + 2))
                    {
                        string comment = lines[i].Substring(pos + 2).TrimStart();
                        if (Array.Exists(prefixes, p => p.Length > 0 && comment.StartsWith(p, StringComparison.Ordinal)))
                        {
                            Messages.Add(new RemainingMessage { File = file, Line = i + 1, Message = comment });
                            break;
                        }
                    }
                }
            }
            noErrors = Messages.Count == 0;
        }
    }
}
