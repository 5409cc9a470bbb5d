using System.Collections.Generic;
using System.Text;

/// <summary>
/// Text helpers of the conversion engine. Searches skip string and character literals, so a
/// keyword inside quotes is never matched or replaced.
/// </summary>
internal static class StringFunctions
{
	public static bool IsIdentifierChar(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '$';

	/// <summary>
	/// For each position, whether it lies inside a string or character literal (quotes included).
	/// </summary>
	public static bool[] QuotedMask(string text)
	{
		bool[] mask = new bool[text.Length];
		char quote = '\0';
		for (int i = 0; i < text.Length; i++)
		{
			char c = text[i];
			if (quote != '\0')
			{
				mask[i] = true;
				if (c == '\\')
				{
					if (i + 1 < text.Length) mask[++i] = true;
				}
				else if (c == quote)
					quote = '\0';
			}
			else if (c == '"' || c == '\'')
			{
				quote = c;
				mask[i] = true;
			}
		}
		return mask;
	}

	private static bool IsWordAt(string text, string word, int index)
	{
		if (index > 0 && IsIdentifierChar(word[0]) && IsIdentifierChar(text[index - 1]))
			return false;
		int end = index + word.Length;
		return end >= text.Length || !IsIdentifierChar(word[word.Length - 1]) || !IsIdentifierChar(text[end]);
	}

	public static int IndexOf(string text, string value, int startIndex, bool wholeWord, bool outsideQuotes)
	{
		if (value.Length == 0 || startIndex < 0) return -1;
		bool[] mask = outsideQuotes ? QuotedMask(text) : null;
		for (int i = text.IndexOf(value, startIndex, System.StringComparison.Ordinal); i > -1; i = text.IndexOf(value, i + 1, System.StringComparison.Ordinal))
		{
			if ((mask == null || !mask[i]) && (!wholeWord || IsWordAt(text, value, i)))
				return i;
		}
		return -1;
	}

	public static int IndexOf(string text, char value, int startIndex) => IndexOf(text, value.ToString(), startIndex, false, true);

	public static int IndexOfWord(string text, string word, int startIndex, bool outsideQuotes) => IndexOf(text, word, startIndex, true, outsideQuotes);

	/// <summary>
	/// The last whole-word match that starts at or before startIndex, or -1.
	/// </summary>
	public static int LastIndexOfWord(string text, string word, int startIndex, bool outsideQuotes)
	{
		int found = -1;
		for (int i = IndexOfWord(text, word, 0, outsideQuotes); i > -1 && i <= startIndex; i = IndexOfWord(text, word, i + 1, outsideQuotes))
			found = i;
		return found;
	}

	public static string ReplaceOccurrences(string text, string oldValue, string newValue, bool all, bool wholeWord, bool outsideQuotes)
	{
		int index = IndexOf(text, oldValue, 0, wholeWord, outsideQuotes);
		while (index > -1)
		{
			text = text.Substring(0, index) + newValue + text.Substring(index + oldValue.Length);
			if (!all) break;
			// The search resumes after the inserted text, which may contain the searched word.
			index = IndexOf(text, oldValue, index + newValue.Length, wholeWord, outsideQuotes);
		}
		return text;
	}

	public static string Replace(string text, string oldValue, string newValue, bool all, bool wholeWord) => ReplaceOccurrences(text, oldValue, newValue, all, wholeWord, true);

	public static string Replace(string text, int startIndex, int length, string replacement) => text.Substring(0, startIndex) + replacement + text.Substring(startIndex + length);

	/// <summary>
	/// Splits at the separator only at the top level: never inside brackets of any kind or quotes.
	/// With removeEmpty, blank parts are dropped.
	/// </summary>
	public static string[] Split(string text, char separator, bool removeEmpty)
	{
		List<string> parts = new List<string>();
		bool[] mask = QuotedMask(text);
		int depth = 0, start = 0;
		for (int i = 0; i < text.Length; i++)
		{
			if (mask[i]) continue;
			char c = text[i];
			if (c == '(' || c == '[' || c == '{' || c == '<') depth++;
			else if ((c == ')' || c == ']' || c == '}' || c == '>') && depth > 0 && !(c == '>' && i > 0 && text[i - 1] == '-')) depth--;
			else if (c == separator && depth == 0)
			{
				parts.Add(text.Substring(start, i - start));
				start = i + 1;
			}
		}
		parts.Add(text.Substring(start));
		if (removeEmpty) parts.RemoveAll(p => p.Trim().Length == 0);
		return parts.ToArray();
	}

	/// <summary>
	/// Keeps the indentation, collapses runs of spaces outside quotes to one, and trims the end.
	/// </summary>
	public static void Tidy(ref string text)
	{
		string indentation = GetIndentation(text);
		string body = text.Substring(indentation.Length).TrimEnd();
		bool[] mask = QuotedMask(body);
		StringBuilder sb = new StringBuilder(indentation);
		for (int i = 0; i < body.Length; i++)
		{
			if (!mask[i] && body[i] == ' ' && i > 0 && body[i - 1] == ' ') continue;
			sb.Append(body[i]);
		}
		text = sb.ToString();
	}

	public static string GetIndentation(string line)
	{
		int i = 0;
		while (i < line.Length && char.IsWhiteSpace(line[i])) i++;
		return line.Substring(0, i);
	}

	/// <summary>
	/// The first non-whitespace character at or after startIndex, or '\0' if there is none.
	/// </summary>
	public static char NextNonSpaceChar(string text, int startIndex)
	{
		for (int i = System.Math.Max(startIndex, 0); i < text.Length; i++)
		{
			if (!char.IsWhiteSpace(text[i])) return text[i];
		}
		return '\0';
	}

	public static bool BeginsWith(string text, int startIndex, char value, bool skipWhitespace) => BeginsWith(text, startIndex, value.ToString(), skipWhitespace, false, true);

	/// <summary>
	/// Whether the text at startIndex (after white space when skipWhitespace) starts with value;
	/// with wholeWord, a value ending in a letter must not run on into an identifier.
	/// </summary>
	public static bool BeginsWith(string text, int startIndex, string value, bool skipWhitespace, bool wholeWord, bool ordinal)
	{
		int i = System.Math.Max(startIndex, 0);
		if (skipWhitespace)
		{
			while (i < text.Length && char.IsWhiteSpace(text[i])) i++;
		}
		if (i + value.Length > text.Length || string.CompareOrdinal(text, i, value, 0, value.Length) != 0)
			return false;
		return !wholeWord || IsWordAt(text, value, i);
	}
}
