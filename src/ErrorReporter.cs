using System.Collections.Generic;

/// <summary>
/// Collects the conversion notes of the line being converted; the converter writes them as C#
/// comments before that line, with the prefix of the note's kind from the Conversion Message
/// Options, and only the notes enabled there.
/// </summary>
internal static class ErrorReporter
{
	private static readonly List<ConversionNoteType> pending = new List<ConversionNoteType>();

	public static void ReportError(ConversionNoteType id)
	{
		if (!pending.Contains(id)) pending.Add(id);
	}

	/// <summary>
	/// Notes that the user must act on are tasks, notes about the Java source are notes, and the
	/// rest are warnings.
	/// </summary>
	public static CommentKind KindOf(ConversionNoteType id)
	{
		string name = id.ToString();
		if (name.Contains("NotConverted") || name.Contains("CouldNotBeConverted") || name.Contains("OutsideOfClass") || name.Contains("ReplaceUnknown"))
			return CommentKind.ToDo;
		return name.EndsWith("_JavaSource") ? CommentKind.Note : CommentKind.Warning;
	}

	/// <summary>
	/// The comment lines of the pending notes, which are cleared.
	/// </summary>
	public static List<string> TakeNotes(string indentation)
	{
		List<string> notes = new List<string>();
		foreach (ConversionNoteType id in pending)
		{
			if (!MessageSettings.IsMessageEnabled(MessageKeys.GetKey(id))) continue;
			CommentKind kind = KindOf(id);
			string prefix = kind == CommentKind.ToDo ? Options.MessageOptions.TaskPrefix : kind == CommentKind.Note ? Options.MessageOptions.NotePrefix : Options.MessageOptions.WarningPrefix;
			notes.Add(indentation + "//" + prefix + " " + MessageKeys.GetText(id));
		}
		pending.Clear();
		return notes;
	}
}

internal static class ModernSyntaxHandler
{
	/// <summary>
	/// The keyword of a record declaration; records keep their private members private.
	/// </summary>
	public const string RecordMarker = "record";

	/// <summary>
	/// A switch expression whose arms are "case X:" (or "default:") each followed by a single
	/// "yield value;" is rewritten to arrow arms and then converted. Any other yield form cannot
	/// be expressed as a C# switch expression and is left for the caller to report.
	/// </summary>
	public static bool TryConvertYieldSwitch(ref string line, List<string> lines, ref int lineIndex, out bool leftUnconverted)
	{
		leftUnconverted = false;
		int blockEnd = LineFinder.FindBlockEnd(lines, lineIndex);
		List<string> arms = new List<string>(lines.GetRange(lineIndex + 1, blockEnd - lineIndex - 1));
		for (int i = 0; i < arms.Count; i++)
		{
			string label = arms[i].Trim();
			if (label.Length == 0 || label == "{") continue;
			int next = CodeUtilities.NextNonEmptyLineIndex(arms, i + 1);
			if (!label.EndsWith(":") || next == -1 || !StringFunctions.BeginsWith(arms[next], 0, "yield ", true, true, true))
				return false;
			arms[i] = StringFunctions.GetIndentation(arms[i]) + label.Substring(0, label.Length - 1).TrimEnd() + " -> " + arms[next].Trim().Substring("yield ".Length);
			arms.RemoveRange(i + 1, next - i);
		}
		lines.RemoveRange(lineIndex + 1, blockEnd - lineIndex - 1);
		lines.InsertRange(lineIndex + 1, arms);
		JavaToDotNetSourceFixer.FixSwitchExpression(ref line, lines, ref lineIndex, out _, out leftUnconverted);
		return !leftUnconverted;
	}
}
