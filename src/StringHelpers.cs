using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Text search helpers of the user interface.
/// </summary>
static class RegCodeFormatter
{
    public static int IndexOfIgnoreCase(string s, string find, int start = 0) =>
        s.IndexOf(find, start, StringComparison.OrdinalIgnoreCase);

    /// <summary>
    /// Path and caption search: case is ignored, as file systems of the original platform do.
    /// </summary>
    public static int IndexOfText(string s, string find) => IndexOfIgnoreCase(s, find);

    public static string ReplaceAt(string s, int pos, int len, string replacement) =>
        s.Substring(0, pos) + replacement + s.Substring(pos + len);

    public static string RemoveNonAlphanumeric2(string s)
    {
        var sb = new StringBuilder();
        foreach (char c in s ?? "")
            if (char.IsLetterOrDigit(c))
                sb.Append(c);
        return sb.ToString();
    }
}

static class WholeWordFinder
{
    /// <summary>
    /// The index of word where neither neighbour is a letter, digit or underscore, or -1.
    /// A backward search looks from start towards the beginning of the text.
    /// </summary>
    public static int IndexOfWholeWord(string text, string word, int start, bool searchBackward, bool matchCase)
    {
        var comparison = matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
        int pos = searchBackward ? text.LastIndexOf(word, start, comparison) : text.IndexOf(word, start, comparison);
        while (pos > -1)
        {
            int end = pos + word.Length;
            if ((pos == 0 || !IsWordChar(text[pos - 1])) && (end >= text.Length || !IsWordChar(text[end])))
                return pos;
            if (searchBackward)
                pos = pos == 0 ? -1 : text.LastIndexOf(word, pos - 1, comparison);
            else
                pos = end >= text.Length ? -1 : text.IndexOf(word, pos + 1, comparison);
        }
        return -1;
    }

    private static bool IsWordChar(char c) => char.IsLetterOrDigit(c) || c == '_';

    /// <summary>
    /// Splits text into its lines, each keeping its own line terminator.
    /// </summary>
    public static List<string> SplitLines(string text)
    {
        var lines = new List<string>();
        int lineStart = 0;
        for (int i = 0; i < text.Length; i++)
        {
            if (text[i] == '\n' || (text[i] == '\r' && (i + 1 >= text.Length || text[i + 1] != '\n')))
            {
                lines.Add(text.Substring(lineStart, i + 1 - lineStart));
                lineStart = i + 1;
            }
        }
        if (lineStart < text.Length || lines.Count == 0)
            lines.Add(text.Substring(lineStart));
        return lines;
    }
}

static class KeyFormatter
{
    /// <summary>
    /// Turns a window title into a settings key: lower case, with every run of other characters
    /// than letters and digits made one underscore.
    /// </summary>
    public static string MakeKey(string windowTitle)
    {
        var sb = new StringBuilder();
        foreach (char c in (windowTitle ?? "").ToLowerInvariant())
        {
            if (char.IsLetterOrDigit(c))
                sb.Append(c);
            else if (sb.Length > 0 && sb[sb.Length - 1] != '_')
                sb.Append('_');
        }
        return sb.ToString().TrimEnd('_');
    }
}
