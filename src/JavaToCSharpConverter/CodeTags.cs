using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace JavaToCSharpConverter
{
	/// <summary>
	/// The Additions and Omissions settings: code between the xml tag comments of the omit,
	/// comment and uncomment tags (for example "//&lt;omit&gt;" ... "//&lt;/omit&gt;") is left out,
	/// commented out or uncommented before the Java code is converted, and the text to add goes at
	/// the top of the converted code.
	/// </summary>
	internal static class CodeTags
	{
		private const string KeptLineMarker = "//JavaToCSharpKeptLine:";
		private static readonly List<string> keptLines = new List<string>();

		/// <summary>
		/// Applies the tags to the Java code. Lines uncommented without conversion are stood in for
		/// by marker comments, which Restore puts back after the conversion.
		/// </summary>
		public static string Apply(string java)
		{
			keptLines.Clear();
			List<string> lines = new List<string>(java.Replace("\r\n", "\n").Split('\n'));
			List<string> result = new List<string>();
			string openTag = "";
			foreach (string line in lines)
			{
				string tag = TagOf(line, out bool closing);
				if (tag.Length > 0 && !closing && openTag.Length == 0)
				{
					openTag = tag;
					if (tag != Options.MiscellaneousOptions.DeleteCodeTag)
						result.Add(line);
					continue;
				}
				if (tag.Length > 0 && closing && tag == openTag)
				{
					if (tag != Options.MiscellaneousOptions.DeleteCodeTag)
						result.Add(line);
					openTag = "";
					continue;
				}

				if (openTag.Length == 0)
					result.Add(line);
				else if (openTag == Options.MiscellaneousOptions.CommentCodeTag)
					result.Add(StringFunctions.GetIndentation(line) + "//" + line.TrimStart());
				else if (openTag == Options.MiscellaneousOptions.ConvertAndUncommentCodeInComments)
					result.Add(Uncomment(line));
				else if (openTag == Options.MiscellaneousOptions.UncommentCodeInComments)
				{
					keptLines.Add(Uncomment(line));
					result.Add(KeptLineMarker + (keptLines.Count - 1));
				}
			}
			return string.Join("\r\n", result);
		}

		/// <summary>
		/// Puts back the lines uncommented without conversion and adds the text to add at the top,
		/// its lines ending as the output's lines do.
		/// </summary>
		public static string Restore(string converted)
		{
			converted = Regex.Replace(converted, @"[ \t]*//\s*" + KeptLineMarker.Substring(2) + @"(\d+)", m => keptLines[int.Parse(m.Groups[1].Value)]);
			string top = Options.FileAdditions.FilesTop;
			string newLine = Options.FormattingOptions.LineEndingsCrLf ? "\r\n" : "\n";
			return top.Trim().Length > 0 ? Regex.Replace(top.TrimEnd(), "\r?\n", newLine) + newLine + converted : converted;
		}

		/// <summary>
		/// The tag of a line that holds only an xml tag comment of one of the four set tags, such
		/// as "// &lt;omit&gt;", or "" for any other line.
		/// </summary>
		private static string TagOf(string line, out bool closing)
		{
			Match match = Regex.Match(line, @"^\s*//\s*<(/?)([^<>/\s]+)>\s*$");
			closing = match.Groups[1].Value == "/";
			string tag = match.Success ? match.Groups[2].Value : "";
			foreach (string setTag in new[] { Options.MiscellaneousOptions.DeleteCodeTag, Options.MiscellaneousOptions.CommentCodeTag, Options.MiscellaneousOptions.ConvertAndUncommentCodeInComments, Options.MiscellaneousOptions.UncommentCodeInComments })
			{
				if (setTag.Length > 0 && setTag == tag)
					return tag;
			}
			return "";
		}

		/// <summary>
		/// Takes off a leading "//" or "/*" and a trailing "*/".
		/// </summary>
		private static string Uncomment(string line) => Regex.Replace(Regex.Replace(line, @"^(\s*)(//|/\*)", "$1"), @"\*/\s*$", "");
	}
}
