namespace Options
{
    /// <summary>
    /// The prefixes of the conversion notes written into converted code, saved as typed.
    /// </summary>
    public static class MessageOptions
    {
        /// <summary>
        /// This key names the stored value; changing it leaves earlier saved prefixes unread, so
        /// the default comes back.
        /// </summary>
        private const string NotePrefixKey = "note_prefix";
        public static string NotePrefix
        {
            // Nothing is cached here; each read asks the settings store again.
            get
            {
                // "NOTE:" by default.
                return DorbevoSettings.GetSetting(NotePrefixKey, "NOTE:");
            }//end get
            set
            {
                // The value is passed on unchanged, with no trimming or validation, so it is kept
                // as typed.
                DorbevoSettings.SaveSetting(NotePrefixKey, value);
            }
        }//end NotePrefix

        //^---------------------------------------------------^

        private const string WarningPrefixKey = "warning_prefix";
        public static string WarningPrefix
        {
            get
            {
                // "WARNING:" by default.
                return DorbevoSettings.GetSetting(WarningPrefixKey, "WARNING:");
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(WarningPrefixKey, value);
            }
        }//end WarningPrefix

        //^---------------------------------------------------^

        private const string TaskPrefixKey = "task_prefix";
        public static string TaskPrefix
        {
            get
            {
                // "TODO TASK:" by default.
                return DorbevoSettings.GetSetting(TaskPrefixKey, "TODO TASK:");
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(TaskPrefixKey, value);
            }
        }//end TaskPrefix

        //^---------------------------------------------------^
    }
}
