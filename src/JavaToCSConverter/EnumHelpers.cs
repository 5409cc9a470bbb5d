using System.Collections.Generic;
using System.Text;

namespace JavaToCSConverter
{
	internal static class Constants
	{
		/// <summary>
		/// One level of indentation in the code the converter writes; the white-space formatting
		/// turns it into the chosen tabs or spaces.
		/// </summary>
		public const string INDENT_STRING = "\t";
	}

	internal static class ClassHelper
	{
		/// <summary>
		/// A loop labelled "outer" gets the C# labels "outerContinue" and "outerBreak".
		/// </summary>
		public const string CONTINUE_LABEL_SUFFIX = "Continue";
		public const string BREAK_LABEL_SUFFIX = "Break";

		/// <summary>
		/// The name that follows class, interface, enum or record in a type header.
		/// </summary>
		public static string GetClassName(string header)
		{
			return System.Text.RegularExpressions.Regex.Match(header, @"\b(?:class|interface|enum|record)\s+([\w$]+)").Groups[1].Value;
		}
	}

	internal static class CommentStrings
	{
		/// <summary>
		/// Written in front of a line that is left as it was in Java.
		/// </summary>
		public const string CS_UNCONVERTED_LINE_STRING = "//TODO Unconverted: ";
	}

	internal static class ConverterMessages
	{
		/// <summary>
		/// Writes a conversion note into the output at once, as the comment line the enabled
		/// messages get.
		/// </summary>
		public static void AppendMessage(StringBuilder convSb, ConversionNoteType id)
		{
			ErrorReporter.ReportError(id);
			foreach (string note in ErrorReporter.TakeNotes(""))
				convSb.Append("\r\n" + note);
		}
	}

	internal static class UnconvertedCodeHelper
	{
		/// <summary>
		/// Joins the Java text of an unconverted enum constant, body included, into one line.
		/// </summary>
		public static void MarkLine(ref string line)
		{
			line = System.Text.RegularExpressions.Regex.Replace(line, @"\s+", " ").Trim();
		}
	}

	internal static class MethodCommenter
	{
		/// <summary>
		/// Comments out a method header and, when a '{' follows it, its whole body.
		/// </summary>
		public static void CommentOutMethod(ref string line, List<string> lines, int index)
		{
			line = CommentHandler.CommentOut(line);
			int open = CodeUtilities.NextNonEmptyLineIndex(lines, index + 1);
			if (open == -1 || lines[open].Trim() != "{")
				return;
			int close = LineFinder.FindBlockEnd(lines, open);
			for (int i = open; i <= close && i > -1; i++)
				lines[i] = CommentHandler.CommentOut(lines[i]);
		}
	}

	internal static class FieldHelper
	{
		/// <summary>
		/// Joins a field declaration that goes on over several lines, up to its ';', and moves
		/// index past the lines taken in.
		/// </summary>
		public static void ConvertFieldLine(ref string line, List<string> lines, ref int index)
		{
			while (!StringUtils.EndsWith(line.TrimEnd(), ';') && index + 1 < lines.Count)
				line = line.TrimEnd() + " " + lines[++index].Trim();
		}
	}

	internal static class RenameMisc
	{
		/// <summary>
		/// The formal .NET form of a member name: "values" gives "Values". Returns "" when the name
		/// is already in that form.
		/// </summary>
		public static string CamelCaseMemberName(string name, bool lowerFirst)
		{
			if (name.Length == 0)
				return "";
			string formal = (lowerFirst ? char.ToLowerInvariant(name[0]) : char.ToUpperInvariant(name[0])) + name.Substring(1);
			return formal == name ? "" : formal;
		}
	}

	internal static class LineDescriber
	{
		/// <summary>
		/// While the constant list lasts, splits an enum line into its constants (a part is left
		/// empty after a trailing ','). After it, tells what member the line declares; any other
		/// line is of kind None.
		/// </summary>
		public static void SplitEnumLine(ref string line, List<string> lines, int index, out string[] parts, out bool isDeclaration, out LineKind lineType, bool enumValuesEnded)
		{
			parts = new string[0];
			isDeclaration = false;
			lineType = LineKind.None;
			if (!enumValuesEnded)
			{
				parts = StringFunctions.Split(line, ',', false);
				return;
			}

			string trimmed = line.Trim();
			int paren = trimmed == Keyword.STATIC ? 0 : trimmed.IndexOf('(');
			int equals = StringFunctions.IndexOf(trimmed, '=', 0);
			if (paren > -1 && (equals == -1 || paren < equals) && !trimmed.StartsWith("@@"))
				lineType = StringFunctions.IndexOfWord(trimmed, Keyword.ABSTRACT, 0, true) > -1 && trimmed.EndsWith(";") ? LineKind.AbstractMethodHeader : LineKind.MethodHeader;
			else if (trimmed.EndsWith(";"))
				lineType = LineKind.FieldDeclaration;
			else if (StringFunctions.IndexOfWord(trimmed, Keyword.CLASS, 0, true) > -1 || StringFunctions.IndexOfWord(trimmed, Keyword.INTERFACE, 0, true) > -1)
				lineType = LineKind.ClassHeader;
			isDeclaration = lineType != LineKind.None;
		}

		/// <summary>
		/// Takes a "@@" annotation off the front of an enum constant. Java annotations that .NET
		/// knows as attributes come back in brackets, others as a comment.
		/// </summary>
		public static void ExtractAnnotation(ref string part, out string annotation, out bool isAttribute, out bool isComment)
		{
			string rest = part.Substring(2);
			int end = rest.IndexOf('(') > -1 && rest.IndexOf('(') < rest.IndexOfAny(new[] { ' ', '\t' }) ? BracketsHandler.DetermineClosedParenthesisIndex(rest, rest.IndexOf('(')) + 1 : rest.IndexOfAny(new[] { ' ', '\t' });
			if (end <= 0)
				end = rest.Length;
			string name = rest.Substring(0, end);
			part = rest.Substring(end).Trim();
			isAttribute = name == "Deprecated";
			isComment = !isAttribute;
			annotation = isAttribute ? "[Obsolete]" : CommentHandler.CommentPrefix + "@" + name;
		}
	}

	internal static class SearchAndReplaceMisc
	{
		private static string removedEndBraces = "";

		/// <summary>
		/// Takes the closing braces off the end of a line, to be put back by RestoreAllEndBraces.
		/// </summary>
		public static void GetAndReplaceAllEndBraces(ref string line, bool trimEnd)
		{
			string kept = line.TrimEnd().TrimEnd('}', ' ', '\t');
			removedEndBraces = line.Substring(kept.Length);
			line = trimEnd ? kept : kept + new string(' ', removedEndBraces.Length);
		}

		public static void RestoreAllEndBraces(ref string line)
		{
			line = line.TrimEnd() + removedEndBraces;
			removedEndBraces = "";
		}
	}

	internal static class ConversionUtil
	{
		/// <summary>
		/// The index of the '(' that matches the ')' at closePos, or -1.
		/// </summary>
		public static int FindBalanceObjBackward(string text, int closePos)
		{
			int depth = 0;
			for (int i = closePos; i >= 0; i--)
			{
				if (text[i] == ')')
					depth++;
				else if (text[i] == '(' && --depth == 0)
					return i;
			}
			return -1;
		}
	}

	/// <summary>
	/// Extra modifiers a registered type may carry; an enum converted to a class carries none.
	/// </summary>
	internal enum ConvModOptionEnum
	{
	}

	/// <summary>
	/// The type and method scope the converted line is in.
	/// </summary>
	internal sealed class NamespaceData
	{
		public static readonly NamespaceData Instance = new NamespaceData();

		public string GetScopeName() => ClassContext.Current.ClassName;

		/// <summary>
		/// Enters the scope of a type declared in the current one, for example a Java enum that
		/// becomes a class.
		/// </summary>
		public void Add(string name, object unused1, object unused2, TypeCategory kind, bool isNested, bool isStatic, bool isAbstract, HashSet<ConvModOptionEnum> options)
		{
			var enclosing = new List<string>(ClassContext.Current.EnclosingClassNames);
			if (ClassContext.Current.ClassName.Length > 0)
				enclosing.Add(ClassContext.Current.ClassName);
			ClassContext.Current = new ClassContext(name, enclosing);
		}

		/// <summary>
		/// A method scope starts and ends without the variables of the one before.
		/// </summary>
		public void EnterMethod() => SymbolRepository.Current.Variables.Clear();

		public void ExitMethod() => SymbolRepository.Current.Variables.Clear();
	}
}
