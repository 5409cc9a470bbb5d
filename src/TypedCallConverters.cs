using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

/// <summary>
/// One method conversion, read from a rule "name/arguments=C# text", where arguments is a count,
/// "*" for any, or the exact argument text. In the C# text a1, a2, ... stand for the Java
/// arguments, a* for all of them and $ for the expression, outside string literals. A text
/// starting with '.' or '[' follows the expression; any other text replaces the expression and
/// the call. Markers at the end: "#Helper" needs that helper class, "@Family" converts the calls chained after it with that
/// family, and "~Note" reports that note (a rule that is only a note keeps the call).
/// </summary>
internal sealed class MethodConversion
{
	public readonly string MethodName;
	public readonly bool IsMemberCall;
	public readonly string ArgumentOrder;
	public readonly int ArgumentCount;
	public readonly string ExactArguments;
	public readonly string Text;
	public readonly HelperClass Helper;
	public readonly ConversionFamily? Next;
	public readonly ConversionNoteType? Note;

	public MethodConversion(string rule)
	{
		int equals = rule.IndexOf('=');
		string[] key = rule.Substring(0, equals).Split('/');
		MethodName = key[0];
		ArgumentCount = key[1] == "*" ? -1 : int.TryParse(key[1], out int count) ? count : 1;
		ExactArguments = char.IsDigit(key[1][0]) || key[1] == "*" ? null : key[1];
		string text = rule.Substring(equals + 1);
		int marker;
		if ((marker = text.IndexOf('~')) > -1)
		{
			string name = text.Substring(marker + 1);
			Note = Enum.GetValues<ConversionNoteType>().First(n => n.ToString().StartsWith(name + "_"));
			text = text.Substring(0, marker);
		}
		if ((marker = text.IndexOf('@')) > -1)
		{
			Next = Enum.Parse<ConversionFamily>(text.Substring(marker + 1));
			text = text.Substring(0, marker);
		}
		if ((marker = text.IndexOf('#')) > -1)
		{
			Helper = Enum.Parse<HelperClass>(text.Substring(marker + 1));
			text = text.Substring(0, marker);
		}
		Text = text;
		// The argument order of the converted call, e.g. "a2, a1" for setElementAt.
		ArgumentOrder = string.Join(", ", Regex.Matches(text, @"\ba\d+\b").Select(m => m.Value));
		IsMemberCall = text.StartsWith('.') && text.EndsWith(')');
	}

	public bool Fits(string[] arguments, string argumentText)
	{
		return ExactArguments != null ? argumentText.Trim() == ExactArguments : ArgumentCount == -1 || ArgumentCount == arguments.Length;
	}

	/// <summary>
	/// The C# text with the arguments and the expression put in.
	/// </summary>
	public string Expand(string[] arguments, string expression)
	{
		StringBuilder sb = new StringBuilder();
		bool[] quoted = StringFunctions.QuotedMask(Text);
		for (int i = 0; i < Text.Length; i++)
		{
			char c = Text[i];
			bool wordStart = i == 0 || !char.IsLetterOrDigit(Text[i - 1]);
			if (quoted[i])
			{
				sb.Append(c);
			}
			else if (c == '$')
			{
				sb.Append(expression);
			}
			else if (c == 'a' && wordStart && i + 1 < Text.Length && Text[i + 1] == '*')
			{
				sb.Append(string.Join(", ", arguments));
				i++;
			}
			else if (c == 'a' && wordStart && i + 1 < Text.Length && char.IsDigit(Text[i + 1]))
			{
				int n = Text[++i] - '0';
				sb.Append(n <= arguments.Length ? arguments[n - 1] : "");
			}
			else
			{
				sb.Append(c);
			}
		}
		return sb.ToString();
	}
}

/// <summary>
/// Applies method-conversion tables to the call that follows a typed expression.
/// </summary>
internal static class MethodCallConverter
{
	/// <summary>
	/// Reads the call ".name(arguments)" that starts at index; false when none does.
	/// </summary>
	public static bool TryReadCall(string code, int index, out string name, out int close, out string[] arguments, out string argumentText)
	{
		name = "";
		close = -1;
		arguments = null;
		argumentText = "";
		if (index >= code.Length || code[index] != '.')
		{
			return false;
		}
		int open = index + 1;
		while (open < code.Length && (char.IsLetterOrDigit(code[open]) || code[open] == '_'))
		{
			open++;
		}
		name = code.Substring(index + 1, open - index - 1);
		if (name.Length == 0 || open >= code.Length || code[open] != '(' || (close = BracketsHandler.DetermineClosedParenthesisIndex(code, open)) == -1)
		{
			return false;
		}
		argumentText = BracketsHandler.GetTextInside(code, open, close);
		arguments = argumentText.Trim().Length == 0 ? new string[0] : StringFunctions.Split(argumentText, ',', false).Select(a => a.Trim()).ToArray();
		return true;
	}

	/// <summary>
	/// Converts the call after end by the first entry of the table that fits it. end stays at the
	/// end of the expression, unless the entry replaced the expression itself.
	/// </summary>
	public static bool TryConvertCall(ref string code, List<MethodConversion> table, string expression, ref int start, ref int end, out MethodConversion matched)
	{
		matched = null;
		if (table == null || !TryReadCall(code, end, out string name, out int close, out string[] arguments, out string argumentText))
		{
			return false;
		}
		matched = table.FirstOrDefault(c => c.MethodName == name && c.Fits(arguments, argumentText));
		if (matched == null)
		{
			return false;
		}
		Apply(ref code, matched, arguments, expression, ref start, ref end, close);
		return true;
	}

	public static void Apply(ref string code, MethodConversion conversion, string[] arguments, string expression, ref int start, ref int end, int close)
	{
		if (conversion.Note != null)
		{
			ErrorReporter.ReportError(conversion.Note.Value);
		}
		// A rule that is only a note keeps the Java call.
		if (conversion.Text.Length == 0 && conversion.Next == null)
		{
			return;
		}
		HelperClassRegistry.Add(conversion.Helper);
		// The stream calls become LINQ calls, as do SequenceEqual, Max and Min of other rules; and
		// the names of System need its using.
		if (conversion.Next == ConversionFamily.Stream || Regex.IsMatch(conversion.Text, @"(?<!Math)\.(SequenceEqual|Max|Min)\(")) UsingsRegistry.Add("System.Linq");
		if (Regex.IsMatch(conversion.Text, @"(?<![\w.])(Activator|Array|Console|Convert|DateTime|Environment|HashCode|Math|StringComparison)\b")) UsingsRegistry.Add("System");
		string text = conversion.Expand(arguments, expression);
		int after;
		if (text.Length == 0 || text[0] == '.' || text[0] == '[')
		{
			code = code.Substring(0, end) + text + code.Substring(close + 1);
			after = end + text.Length;
		}
		else
		{
			code = code.Substring(0, start) + text + code.Substring(close + 1);
			end = start + text.Length;
			after = end;
		}
		if (conversion.Next != null)
		{
			int chainStart = start;
			TryConvertCall(ref code, TypeTables.Conversions(conversion.Next.Value), code.Substring(start, after - start), ref chainStart, ref after, out _);
		}
	}
}

/// <summary>
/// The per-type converters of TypedExpressionFixer: each converts the Java call that follows an expression of
/// its type with the table of that type's family.
/// </summary>
internal static class TypedCallConverters
{
	private static void Convert(ref string code, ConversionFamily family, string expression, ref int start, ref int end)
	{
		MethodCallConverter.TryConvertCall(ref code, TypeTables.Conversions(family), expression, ref start, ref end, out _);
	}

	private static void Convert(ref string code, ConversionFamily family, int start, int end)
	{
		Convert(ref code, family, code.Substring(start, end - start), ref start, ref end);
	}

	/// <summary>
	/// For converters that get only the end: the expression is the chain of names, calls and
	/// indexes that ends there.
	/// </summary>
	private static void Convert(ref string code, ConversionFamily family, int end)
	{
		int start = end;
		int depth = 0;
		while (start > 0)
		{
			char c = code[start - 1];
			if (c == ')' || c == ']')
			{
				depth++;
			}
			else if (c == '(' || c == '[')
			{
				if (depth == 0)
				{
					break;
				}
				depth--;
			}
			else if (depth == 0 && !char.IsLetterOrDigit(c) && c != '_' && c != '.')
			{
				break;
			}
			start--;
		}
		Convert(ref code, family, start, end);
	}

	/// <summary>
	/// C# reads the expression with the type it has in Java, so no cast has been inserted and
	/// nothing is left to do after one.
	/// </summary>
	public static bool TryConvertAfterCast(ref string code, string castText, string expression, int start, int end) => false;

	/// <summary>
	/// An Optional of a value type is a nullable value.
	/// </summary>
	public static void ConvertOptional(ref string code, string javaGenericArgs, string expression, ref int start, ref int end) => Convert(ref code, ConversionFamily.Optional, expression, ref start, ref end);

	public static void ConvertString(ref string code, string expression, ref int start, ref int end) => Convert(ref code, ConversionFamily.String, expression, ref start, ref end);

	public static void ConvertDisposable(ref string code, int end) => Convert(ref code, ConversionFamily.Disposable, end);

	public static void ConvertDecimal(ref string code, string expression, ref int start, ref int end) => Convert(ref code, ConversionFamily.Decimal, expression, ref start, ref end);

	public static void ConvertBigInteger(ref string code, string expression, ref int start, ref int end) => Convert(ref code, ConversionFamily.BigInteger, expression, ref start, ref end);

	public static void ConvertException(ref string code, string expression, ref int start, ref int end) => Convert(ref code, ConversionFamily.Exception, expression, ref start, ref end);

	public static void ConvertStringBuilder(ref string code, string expression, int start, int end) => Convert(ref code, ConversionFamily.StringBuilder, expression, ref start, ref end);

	/// <summary>
	/// list.remove(x) removes at an index when x is an int, else the element (also an Integer made
	/// by valueOf); on a list of ints it cannot tell which, so the call is kept with a note. Removed
	/// at an index, the element is the call's value, unless the call is a statement of its own.
	/// </summary>
	public static void ConvertList(ref string code, string expression, ref int start, ref int end, string csGenericArgs, bool isListInterface)
	{
		if (MethodCallConverter.TryReadCall(code, end, out string name, out int close, out string[] arguments, out _) && name == "remove" && arguments.Length == 1)
		{
			bool byIndex = TypeTables.WidestKind(arguments[0]) == PrimitiveType.Int && !Regex.IsMatch(arguments[0], @"\bInteger\b");
			bool asValue = code.Substring(0, start).Trim().Length > 0 || !code.Substring(close + 1).TrimStart().StartsWith(";");
			string rule = byIndex && TypeTables.PrimitiveKind(GenericArgumentList.ElementType(csGenericArgs)) == PrimitiveType.Int ? "remove/1=~CannotDetermineWhichOverloadOfRemoveMethodIsUsed" : byIndex && asValue ? "remove/1=." + JavaToCSharpHelperClasses.ListRemoveAndReturnHelperMethodName + "(a1)#ListHelper" : byIndex ? "remove/1=.RemoveAt(a1)" : "remove/1=.Remove(a1)";
			MethodCallConverter.Apply(ref code, new MethodConversion(rule), arguments, expression, ref start, ref end, close);
			return;
		}
		Convert(ref code, ConversionFamily.List, expression, ref start, ref end);
	}

	public static void ConvertDictionary(ref string code, string expression, ref int start, ref int end, bool hasGenericArgs, bool isIDictionary, bool isConcurrent) => Convert(ref code, isIDictionary ? ConversionFamily.MapInterface : ConversionFamily.Map, expression, ref start, ref end);

	public static void ConvertCollectionInterface(ref string code, string expression, ref int start, ref int end) => Convert(ref code, ConversionFamily.Collection, expression, ref start, ref end);

	public static void ConvertObjectModelCollection(ref string code, string expression, string csGenericArgs, int start, int end) => Convert(ref code, ConversionFamily.Collection, expression, ref start, ref end);

	public static void ConvertSetInterface(ref string code, string expression, ref int start, ref int end) => Convert(ref code, ConversionFamily.Set, expression, ref start, ref end);

	public static void ConvertStack(ref string code, string expression, string csGenericArgs, ref int start, ref int end) => Convert(ref code, ConversionFamily.Stack, expression, ref start, ref end);

	public static void ConvertSortedSet(ref string code, string expression, ref int start, ref int end) => Convert(ref code, ConversionFamily.Set, expression, ref start, ref end);

	public static void ConvertLinkedList(ref string code, string expression, ref int start, ref int end, string csGenericArgs) => Convert(ref code, ConversionFamily.LinkedList, expression, ref start, ref end);

	public static void ConvertHashSet(ref string code, string expression, string csGenericArgs, ref int start, ref int end) => Convert(ref code, ConversionFamily.Set, expression, ref start, ref end);

	public static void ConvertIterator(ref string code, int end) => Convert(ref code, ConversionFamily.Iterator, end);

	public static void ConvertThread(ref string code, int end) => Convert(ref code, ConversionFamily.Thread, end);

	public static void ConvertRandom(ref string code, int end) => Convert(ref code, ConversionFamily.Random, end);

	public static void ConvertType(ref string code, string expression, ref int start, ref int end) => Convert(ref code, ConversionFamily.Type, expression, ref start, ref end);

	public static void ConvertConstructorInfo(ref string code, int start, int end) => Convert(ref code, ConversionFamily.Constructor, start, end);

	public static void ConvertDate(ref string code, int end) => Convert(ref code, ConversionFamily.Date, end);

	public static void ConvertOtherDateTime(ref string code, string expression, ref int start, ref int end) => Convert(ref code, ConversionFamily.DateTime, expression, ref start, ref end);

	public static void ConvertLocalDateTime(ref string code, string expression, int start, int end) => Convert(ref code, ConversionFamily.DateTime, expression, ref start, ref end);

	public static void ConvertBitArray(ref string code, string expression, ref int start, ref int end) => Convert(ref code, ConversionFamily.BitSet, expression, ref start, ref end);

	public static void ConvertGuid(ref string code, string expression, ref int start, ref int end) => Convert(ref code, ConversionFamily.Uuid, expression, ref start, ref end);

	public static void ConvertCountdownEvent(ref string code, string expression, ref int start, ref int end) => Convert(ref code, ConversionFamily.Latch, expression, ref start, ref end);

	public static void ConvertKeyValuePair(ref string code, int end) => Convert(ref code, ConversionFamily.Entry, end);

	public static void ConvertComparer(ref string code, int start, int end) => Convert(ref code, ConversionFamily.Comparator, start, end);

	public static void ConvertComparable(ref string code, int start, int end) => Convert(ref code, ConversionFamily.Comparable, start, end);

	public static void ConvertOutputStream(ref string code, int start, int end, bool isWriter) => Convert(ref code, isWriter ? ConversionFamily.Writer : ConversionFamily.OutputStream, start, end);

	public static void ConvertInputStream(ref string code, int start, int end, bool isReader) => Convert(ref code, isReader ? ConversionFamily.Reader : ConversionFamily.InputStream, start, end);
}

/// <summary>
/// The helper classes the converted code needs; their texts are appended once after it.
/// </summary>
internal static class HelperClassRegistry
{
	private static readonly SortedSet<HelperClass> needed = new SortedSet<HelperClass>();

	/// <summary>
	/// The helper classes written so far in a folder conversion, which defines each once; null
	/// outside one.
	/// </summary>
	public static HashSet<HelperClass> WrittenInRun;

	public static void Add(HelperClass helper)
	{
		if (helper != HelperClass.None)
		{
			needed.Add(helper);
		}
	}

	public static void Clear()
	{
		needed.Clear();
	}

	/// <summary>
	/// Appends the text of each helper class needed since the last call, unless this folder
	/// conversion wrote it already, and starts a new set. The helper's usings join the file's.
	/// </summary>
	public static string AppendHelperClasses(string code)
	{
		foreach (HelperClass helper in needed)
		{
			if (WrittenInRun?.Add(helper) == false) continue;
			string text = helper switch
			{
				HelperClass.ByteBufferSimulation => JavaToCSharpHelperClasses.ByteBufferSimulationClassText,
				HelperClass.ArrayHelper => JavaToCSharpHelperClasses.ArrayHelperClassText,
				HelperClass.DateTimeHelper => JavaToCSharpHelperClasses.DateTimeHelperClassText,
				HelperClass.HashMapHelper => JavaToCSharpHelperClasses.HashMapHelperClassText,
				HelperClass.CollectionHelper => JavaToCSharpHelperClasses.CollectionHelperClassText,
				HelperClass.ListHelper => JavaToCSharpHelperClasses.ListHelperClassText,
				HelperClass.StringHelper => JavaToCSharpHelperClasses.StringHelperClassText,
				HelperClass.MathHelper => JavaToCSharpHelperClasses.MathHelperClassText,
				_ => ""
			};
			if (text.Length > 0)
			{
				foreach (Match u in Regex.Matches(text, @"^using ([\w.]+);\r$", RegexOptions.Multiline)) UsingsRegistry.Add(u.Groups[1].Value);
				code = code + "\n\n" + Regex.Replace(text, @"(using [\w.]+;\r\n)+\r\n", "");
			}
		}
		needed.Clear();
		return code;
	}
}
