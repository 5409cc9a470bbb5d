/// <summary>
/// Conversion message settings, replacements and the options file.
/// </summary>
static class MessageSettings
{
    /// <summary>
    /// Imports an options file.
    /// </summary>
    public static void _g1052(string fileName, ref bool invalidFormat)
    {
        invalidFormat = true;
    }
}
