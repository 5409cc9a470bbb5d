using System.Text;

/// <summary>
/// The encoding of the files the program reads and writes (File Encoding Options).
/// </summary>
static class FileEncodingSettings
{
    private const string CodePageKey = "file_encoding_code_page";
    private const string IncludeBomKey = "file_encoding_include_bom";

    /// <summary>
    /// UTF-8 (65001) unless another code page was chosen.
    /// </summary>
    public static int CodePage
    {
        get => DorbevoSettings.GetSetting(CodePageKey, 65001);
        set => DorbevoSettings.SaveSetting(CodePageKey, value);
    }

    /// <summary>
    /// Whether UTF-8 files are written with a byte order mark.
    /// </summary>
    public static bool IncludeBom
    {
        get => DorbevoSettings.GetSetting(IncludeBomKey, true);
        set => DorbevoSettings.SaveSetting(IncludeBomKey, value);
    }

    /// <summary>
    /// The encoding for reading and writing files; the byte order mark only applies to UTF-8.
    /// </summary>
    public static Encoding Encoding
    {
        get
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            return CodePage == 65001 ? new UTF8Encoding(IncludeBom) : Encoding.GetEncoding(CodePage);
        }
    }
}
