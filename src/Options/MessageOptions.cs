namespace Options
{
    /// <summary>
    /// The prefixes of the conversion notes written into converted code, saved as typed.
    /// </summary>
    public static class MessageOptions
    {
        public static string NotePrefix
        {
            get => DorbevoSettings.GetSetting("note_prefix", "NOTE:");
            set => DorbevoSettings.SaveSetting("note_prefix", value);
        }

        public static string WarningPrefix
        {
            get => DorbevoSettings.GetSetting("warning_prefix", "WARNING:");
            set => DorbevoSettings.SaveSetting("warning_prefix", value);
        }

        public static string TaskPrefix
        {
            get => DorbevoSettings.GetSetting("task_prefix", "TODO TASK:");
            set => DorbevoSettings.SaveSetting("task_prefix", value);
        }
    }
}
