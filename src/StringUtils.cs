/// <summary>
/// Plain ordinal text helpers of the conversion engine.
/// </summary>
static class StringUtils
{
    public static int IndexOf(string text, string value) => text.IndexOf(value, System.StringComparison.Ordinal);

    public static int IndexOf(string text, string value, int start) => text.IndexOf(value, start, System.StringComparison.Ordinal);
}
