namespace Options
{
    /// <summary>
    /// Text added to the top of converted files (Additions and Omissions), saved as typed.
    /// </summary>
    public static class FileAdditions
    {
        public static string FilesTop
        {
            get => DorbevoSettings.GetSetting("add_to_top_of_files", "");
            set => DorbevoSettings.SaveSetting("add_to_top_of_files", value);
        }

        public static string DeclarationFilesTop
        {
            get => DorbevoSettings.GetSetting("add_to_top_of_declaration_files", "");
            set => DorbevoSettings.SaveSetting("add_to_top_of_declaration_files", value);
        }

        public static string ImplementationFilesTop
        {
            get => DorbevoSettings.GetSetting("add_to_top_of_implementation_files", "");
            set => DorbevoSettings.SaveSetting("add_to_top_of_implementation_files", value);
        }
    }
}
