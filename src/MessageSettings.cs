/// <summary>
/// Conversion message settings, replacements and the options file.
/// </summary>
static class MessageSettings
{
    /// <summary>
    /// Every conversion note is written unless Conversion Message Options turned it off.
    /// </summary>
    public static bool IsMessageEnabled(string key) => DorbevoSettings.GetSetting(key, true);

    public static void SetMessageEnabled(string key, bool enabled) => DorbevoSettings.SaveSetting(key, enabled);

    /// <summary>
    /// Imports an options file.
    /// </summary>
    public static void _g1052(string fileName, ref bool invalidFormat)
    {
        invalidFormat = true;
    }
}
