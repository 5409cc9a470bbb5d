/// <summary>
/// Plain ordinal text helpers of the conversion engine.
/// </summary>
static class StringUtils
{
    public static int IndexOf(string text, string value) => text.IndexOf(value, System.StringComparison.Ordinal);

    public static int IndexOf(string text, string value, int start) => text.IndexOf(value, start, System.StringComparison.Ordinal);

    public static bool EndsWith(string text, char value) => text.Length > 0 && text[text.Length - 1] == value;

    public static bool EndsWith(string text, string value) => text.EndsWith(value, System.StringComparison.Ordinal);

    public static bool StartsWith(string text, char value) => text.Length > 0 && text[0] == value;

    public static bool StartsWith(string text, string value) => text.StartsWith(value, System.StringComparison.Ordinal);

    /// <summary>
    /// Removes all white space, so "T []" and "T[]" compare equal.
    /// </summary>
    public static string StripSpaces(string text) => string.Concat(text.Split((char[])null, System.StringSplitOptions.RemoveEmptyEntries));
}
