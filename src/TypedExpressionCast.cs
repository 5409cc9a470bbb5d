using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Casts to the type of a typed expression where C# needs one that Java does not.
/// </summary>
internal sealed class TypedExpressionCast
{
	private readonly string typeName;
	public bool NeedsCast;
	public string CastText;

	public TypedExpressionCast(string csType, string csGenericArgs, string arraySuffix)
	{
		// A wrapper's element such as "short?" takes a cast to its primitive.
		typeName = arraySuffix.Length == 0 && csGenericArgs.Length == 0 ? csType.TrimEnd('?') : "";
		CastText = "(" + csType + csGenericArgs + arraySuffix + ")";
	}

	/// <summary>
	/// C# reads an expression with the type it has in Java, so the expression itself never needs a
	/// cast; NeedsCast stays false.
	/// </summary>
	public void CastExpression(ref string code, ref int start, ref int end)
	{
		NeedsCast = false;
	}

	/// <summary>
	/// Casts a value given to an element of this type when C# does not convert it implicitly: a
	/// wider numeric value, a literal out of range, or an int literal given to a char.
	/// </summary>
	public bool CastElementValue(ref string expression, bool unused)
	{
		PrimitiveType target = TypeTables.PrimitiveKind(typeName);
		bool isLiteral = NumericLiterals.IsNumericLiteral(expression);
		bool mustBeCast = target == PrimitiveType.Char ? isLiteral
			: TypeTables.Rank(target) > 0 && (isLiteral ? NumericLiterals.MustBeCast(expression, target) : TypeTables.Rank(TypeTables.WidestKind(expression)) > TypeTables.Rank(target));
		if (mustBeCast)
		{
			expression = "(" + typeName + ")" + (ExpressionChecks.NeedsParenthesesForCast(expression) ? "(" + expression + ")" : expression);
		}
		return mustBeCast;
	}
}

internal static class CharCounter
{
	public static int Count(string text, char value) => text.Count(c => c == value);
}

internal static class IndexBrackets
{
	/// <summary>
	/// The close of up to rank consecutive [..] groups starting at open, and how many were found.
	/// </summary>
	public static int FindClose(string code, int open, int rank, out int groupsFound)
	{
		int close = -1;
		groupsFound = 0;
		while (groupsFound < rank && open < code.Length && code[open] == '[')
		{
			int next = BracketsHandler.DetermineClosedSquareBracketIndex(code, open);
			if (next == -1)
			{
				break;
			}
			close = next;
			groupsFound++;
			open = next + 1;
		}
		return close;
	}
}

internal static class ExpressionChecks
{
	private static readonly HashSet<string> elementContainers = new HashSet<string>("List ArrayList Vector LinkedList AbstractList CopyOnWriteArrayList Map HashMap TreeMap Hashtable LinkedHashMap SortedMap NavigableMap ConcurrentHashMap ConcurrentMap".Split(' '));

	/// <summary>
	/// Whether the Java type is a container whose elements are reached by [..] or .get(..).
	/// </summary>
	public static bool IsElementContainer(string javaType) => elementContainers.Contains(javaType.Substring(javaType.LastIndexOf('.') + 1));

	/// <summary>
	/// Whether the expression stands alone in parentheses, as in "(x).size()"; a call's argument
	/// list such as "f(x)" does not count.
	/// </summary>
	public static bool IsInOwnParentheses(string code, int start, int end)
	{
		if (start < 1 || end >= code.Length || code[start - 1] != '(' || code[end] != ')')
		{
			return false;
		}
		char before = start > 1 ? code[start - 2] : ' ';
		return !char.IsLetterOrDigit(before) && before != '_' && before != ')' && before != ']' && before != '>';
	}

	/// <summary>
	/// Whether the expression needs parentheses before a cast, e.g. "a + b".
	/// </summary>
	public static bool NeedsParenthesesForCast(string expression)
	{
		expression = expression.Trim();
		return expression.TrimStart('-').IndexOfAny(" +-*/%&|^?:<>=".ToCharArray()) > -1
			&& !(expression[0] == '(' && BracketsHandler.DetermineClosedParenthesisIndex(expression, 0) == expression.Length - 1);
	}
}

internal static class MemberRenamer
{
	/// <summary>
	/// Replaces ".javaMember" at index, when no call or longer name follows, with ".csMember".
	/// </summary>
	public static bool RenameMember(ref string code, int index, string javaMember, string csMember)
	{
		int after = index + 1 + javaMember.Length;
		if (!StringFunctions.BeginsWith(code, index, "." + javaMember, false, false, true) || after < code.Length && (StringFunctions.IsIdentifierChar(code[after]) || StringFunctions.NextNonSpaceChar(code, after) == '('))
		{
			return false;
		}
		code = StringFunctions.Replace(code, index + 1, javaMember.Length, csMember);
		return true;
	}

	/// <summary>
	/// Replaces the call ".javaMethod(...)" at index with ".csMethod(...)" when it has argumentCount arguments.
	/// </summary>
	public static bool RenameCall(ref string code, int index, string javaMethod, string csMethod, int argumentCount)
	{
		if (!MethodCallConverter.TryReadCall(code, index, out string name, out _, out string[] arguments, out _) || name != javaMethod || arguments.Length != argumentCount)
		{
			return false;
		}
		code = StringFunctions.Replace(code, index + 1, javaMethod.Length, csMethod);
		return true;
	}
}

internal static class NewExpressions
{
	/// <summary>
	/// Whether the expression is the type name of a "new T(...)" expression; gives the index of
	/// "new" and of the closing parenthesis.
	/// </summary>
	public static bool IsConstructedType(string code, int start, int end, out int newIndex, out int endOfFunction)
	{
		newIndex = code.LastIndexOf(Keyword.NEW + " ", start, System.StringComparison.Ordinal);
		endOfFunction = -1;
		if (newIndex == -1 || newIndex + 4 > start || code.Substring(newIndex + 4, start - newIndex - 4).Trim().Length > 0 || StringFunctions.NextNonSpaceChar(code, end) != '(')
		{
			return false;
		}
		endOfFunction = BracketsHandler.DetermineClosedParenthesisIndex(code, code.IndexOf('(', end));
		return endOfFunction > -1;
	}
}

internal static class NumericLiterals
{
	/// <summary>
	/// Whether the expression is a numeric literal such as 12, -3L, 0x1F or 1.5f.
	/// </summary>
	public static bool IsNumericLiteral(string expression) => System.Text.RegularExpressions.Regex.IsMatch(expression.Trim(), @"^-?(0[xX][0-9a-fA-F_]+|[0-9][0-9_]*(\.[0-9_]*)?([eE][-+]?[0-9]+)?)[lLfFdD]?$");

	public static PrimitiveType LiteralKind(string literal)
	{
		char suffix = char.ToLower(literal[literal.Length - 1]);
		bool hex = literal.Contains('x') || literal.Contains('X');
		return suffix == 'l' ? PrimitiveType.Long : suffix == 'f' && !hex ? PrimitiveType.Float : (suffix == 'd' && !hex) || literal.Contains('.') || !hex && literal.IndexOfAny(new[] { 'e', 'E' }) > -1 ? PrimitiveType.Double : PrimitiveType.Int;
	}

	/// <summary>
	/// Whether the literal must be cast for the target: it is of a wider kind, or out of the
	/// target's range.
	/// </summary>
	public static bool MustBeCast(string literal, PrimitiveType target)
	{
		PrimitiveType kind = LiteralKind(literal);
		if (TypeTables.Rank(kind) > TypeTables.Rank(PrimitiveType.Int) || kind != PrimitiveType.Int)
		{
			return TypeTables.Rank(kind) > TypeTables.Rank(target);
		}
		long.TryParse(literal.Replace("_", ""), out long value);
		return target == PrimitiveType.SByte ? value < sbyte.MinValue || value > sbyte.MaxValue : target == PrimitiveType.Short && (value < short.MinValue || value > short.MaxValue);
	}
}

internal static class GenericArgumentList
{
	public static int Count(string genericArgs) => Arguments(genericArgs).Length;

	/// <summary>
	/// The element type of generic arguments: the last one, so the value type of a map.
	/// </summary>
	public static string ElementType(string genericArgs)
	{
		string[] arguments = Arguments(genericArgs);
		return arguments.Length == 0 ? "" : arguments[arguments.Length - 1].Trim();
	}

	/// <summary>
	/// The top-level arguments inside the outer angle brackets only, so "&lt;K, List&lt;V&gt;&gt;" keeps "List&lt;V&gt;".
	/// </summary>
	private static string[] Arguments(string genericArgs)
	{
		genericArgs = genericArgs.Trim();
		return genericArgs.Length < 2 ? new string[0] : StringFunctions.Split(genericArgs.Substring(1, genericArgs.Length - 2), ',', true);
	}
}

/// <summary>
/// The .NET types of the Java library types the typed expressions are converted for, fully
/// qualified as TypedExpressionFixer tells them apart; streams, readers and writers carry the Java kind.
/// </summary>
internal static class LibraryTypes
{
	private static readonly Dictionary<string, string> types = new Dictionary<string, string>();

	static LibraryTypes()
	{
		string[] rows =
		{
			"System.Collections.Generic.|List=IList ArrayList=List Vector=List LinkedList Deque=LinkedList ArrayDeque=LinkedList Map=IDictionary HashMap=Dictionary LinkedHashMap=Dictionary Hashtable=Dictionary "
				+ "TreeMap=SortedDictionary Set=ISet HashSet LinkedHashSet=HashSet TreeSet=SortedSet SortedSet Collection=ICollection Iterator=IEnumerator Stack Entry=KeyValuePair Comparator=IComparer",
			"System.|Comparable=IComparable Closeable=IDisposable AutoCloseable=IDisposable Random Class=Type Date=DateTime LocalDateTime=DateTime LocalDate=DateTime Instant=DateTime ZonedDateTime=DateTime UUID=Guid",
			"System.Threading.|Thread CountDownLatch=CountdownEvent",
			"System.Collections.|BitSet=BitArray",
			"System.Collections.Concurrent.|ConcurrentHashMap=ConcurrentDictionary ConcurrentMap=ConcurrentDictionary",
			"System.Reflection.|Constructor=ConstructorInfo",
			"System.Text.|StringBuilder StringBuffer=StringBuilder",
			"System.Numerics.|BigInteger",
			"System.IO.|OutputStream=Stream_Output FileOutputStream=FileStream_Output ByteArrayOutputStream=MemoryStream_Output InputStream=Stream_Input FileInputStream=FileStream_Input "
				+ "ByteArrayInputStream=MemoryStream_Input BufferedWriter=StreamWriter_BufferedWriter OutputStreamWriter=StreamWriter_OutputStreamWriter FileWriter=StreamWriter_FileWriter "
				+ "PrintWriter=StreamWriter_FileWriter BufferedReader=StreamReader_BufferedReader InputStreamReader=StreamReader_OutputStreamReader FileReader=StreamReader_FileReader",
			"|BigDecimal=decimal Integer=int? Long=long? Short=short? Byte=sbyte? Float=float? Double=double? Boolean=bool? Character=char?"
		};
		foreach (string row in rows)
		{
			string[] parts = row.Split('|');
			foreach (string entry in parts[1].Split(' '))
			{
				string[] map = entry.Split('=');
				types[map[0]] = parts[0] + map[map.Length - 1];
			}
		}
	}

	/// <summary>
	/// The .NET type of a Java library type, with its generic arguments as they are.
	/// </summary>
	public static bool TryGetDotNetType(string javaType, string javaGenericArgs, out string csType, out string csGenericArgs)
	{
		csGenericArgs = javaGenericArgs;
		return types.TryGetValue(javaType.Substring(javaType.LastIndexOf('.') + 1), out csType);
	}
}

internal static class DotNetTypeNames
{
	/// <summary>
	/// The .NET type of a Java type as TypedExpressionFixer tells types apart: qualified for library types.
	/// </summary>
	public static string ForJavaType(string javaType) => LibraryTypes.TryGetDotNetType(javaType, "", out string csType, out _) ? csType : TypeMapper.MapType(javaType);
}

internal static class BoxedTypes
{
	/// <summary>
	/// Whether the type is a Java wrapper's primitive (or Number); its unboxing method such as
	/// intValue, or "" for Number, which may use any.
	/// </summary>
	public static bool IsBoxedPrimitive(string csType, out string unboxingMethod)
	{
		string primitive = csType.TrimEnd('?');
		primitive = primitive == "sbyte" ? "byte" : primitive == "bool" ? "boolean" : primitive;
		unboxingMethod = UnboxingMethods.Names.FirstOrDefault(m => m == primitive + "Value") ?? "";
		return csType == "Number" || unboxingMethod.Length > 0;
	}
}

internal static class UnboxingMethods
{
	public static readonly string[] Names = { "intValue", "longValue", "doubleValue", "floatValue", "shortValue", "byteValue", "booleanValue", "charValue" };
}
