namespace Options
{
    /// <summary>
    /// Text added to the top of converted files (Additions and Omissions), saved as typed.
    /// </summary>
    public static class FileAdditions
    {
        /// <summary>
        /// The three additions are stored under separate keys and all default to empty text, so
        /// each can be set without touching the others.
        /// </summary>
        private const string FilesTopKey = "add_to_top_of_files";
        public static string FilesTop
        {
            get
            {
                // Empty by default.
                return DorbevoSettings.GetSetting(FilesTopKey, "");
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(FilesTopKey, value);
            }
        }//end FilesTop

        //^---------------------------------------------------^

        private const string DeclarationFilesTopKey = "add_to_top_of_declaration_files";
        public static string DeclarationFilesTop
        {
            get
            {
                // Empty by default.
                return DorbevoSettings.GetSetting(DeclarationFilesTopKey, "");
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(DeclarationFilesTopKey, value);
            }
        }//end DeclarationFilesTop

        //^---------------------------------------------------^

        private const string ImplementationFilesTopKey = "add_to_top_of_implementation_files";
        public static string ImplementationFilesTop
        {
            get
            {
                // Empty by default.
                return DorbevoSettings.GetSetting(ImplementationFilesTopKey, "");
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(ImplementationFilesTopKey, value);
            }
        }//end ImplementationFilesTop

        //^---------------------------------------------------^
    }
}
