using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Finds matching brackets, skipping quoted text. Each finder returns -1 when there is no match.
/// </summary>
internal static class BracketsHandler
{
	private static int FindClose(string text, int openIndex, char open, char close)
	{
		if (openIndex < 0 || openIndex >= text.Length) return -1;
		bool[] mask = StringFunctions.QuotedMask(text);
		int depth = 0;
		for (int i = openIndex; i < text.Length; i++)
		{
			if (mask[i]) continue;
			if (text[i] == open) depth++;
			else if (text[i] == close && --depth == 0) return i;
		}
		return -1;
	}

	public static int DetermineClosedParenthesisIndex(string text, int openIndex) => FindClose(text, openIndex, '(', ')');

	public static int DetermineClosedSquareBracketIndex(string text, int openIndex) => FindClose(text, openIndex, '[', ']');

	/// <summary>
	/// A character that cannot stand in a generic argument list ends the search with -1, so a
	/// '<' used as a comparison is not taken for a generic.
	/// </summary>
	public static int DetermineClosedGenericIndex(string text, int openIndex)
	{
		if (openIndex < 0 || openIndex >= text.Length) return -1;
		int depth = 0;
		for (int i = openIndex; i < text.Length; i++)
		{
			char c = text[i];
			if (c == '<') depth++;
			else if (c == '>' && --depth == 0) return i;
			else if ("();={}|+-*/!\"'%^:".IndexOf(c) > -1 || c == '&' && i + 1 < text.Length && text[i + 1] == '&') return -1;
		}
		return -1;
	}

	public static string GetTextInside(string text, int openIndex)
	{
		if (openIndex < 0 || openIndex >= text.Length) return "";
		char open = text[openIndex];
		int close = open == '<' ? DetermineClosedGenericIndex(text, openIndex) : FindClose(text, openIndex, open, open == '(' ? ')' : open == '[' ? ']' : '}');
		return close > -1 ? GetTextInside(text, openIndex, close) : "";
	}

	public static string GetTextInside(string text, int openIndex, int closeIndex) => text.Substring(openIndex + 1, closeIndex - openIndex - 1);

	public static string GetTrimmedTextInside(string text, int openIndex, int closeIndex) => GetTextInside(text, openIndex, closeIndex).Trim();
}

internal static class IdentifierFinder
{
	/// <summary>
	/// The (possibly dotted) identifier that starts at index, after any white space; "" if none.
	/// </summary>
	public static string GetIdentifierAt(string text, int index)
	{
		int start = System.Math.Max(index, 0);
		while (start < text.Length && char.IsWhiteSpace(text[start])) start++;
		int end = start;
		while (end < text.Length && (StringFunctions.IsIdentifierChar(text[end]) || text[end] == '.' && end > start)) end++;
		return text.Substring(start, end - start).TrimEnd('.');
	}

	/// <summary>
	/// The last dotted name of the text (index -1 means the end of the text).
	/// </summary>
	public static string GetQualifiedName(string text, int index)
	{
		string head = (index < 0 ? text : text.Substring(0, index)).Trim();
		int start = head.Length;
		while (start > 0 && (StringFunctions.IsIdentifierChar(head[start - 1]) || head[start - 1] == '.')) start--;
		return head.Substring(start);
	}

	public static string GetLastIdentifier(string text, int index)
	{
		string name = GetQualifiedName(text, index);
		return name.Substring(name.LastIndexOf('.') + 1);
	}

	/// <summary>
	/// A primitive or a name whose last part starts with a capital letter.
	/// </summary>
	public static bool IsTypeName(string name)
	{
		string last = name.Substring(name.LastIndexOf('.') + 1);
		return last.Length > 0 && (char.IsUpper(last[0]) || TypeMapper.IsPrimitive(last));
	}
}

internal static class CodeUtilities
{
	/// <summary>
	/// Literals, and names of other constants (upper case), joined by operators. Object creation,
	/// calls, array access and lower-case names are not constant.
	/// </summary>
	public static bool IsConstantExpression(string value)
	{
		if (value.Length == 0 || value.IndexOf('{') > -1) return false;
		bool[] mask = StringFunctions.QuotedMask(value);
		for (int i = 0; i < value.Length; i++)
		{
			if (mask[i] || !StringFunctions.IsIdentifierChar(value[i]) || i > 0 && (StringFunctions.IsIdentifierChar(value[i - 1]) || value[i - 1] == '.')) continue;
			string word = IdentifierFinder.GetIdentifierAt(value, i);
			int end = i + word.Length;
			char next = StringFunctions.NextNonSpaceChar(value, end);
			if (char.IsDigit(word[0]) || word == "true" || word == "false" || word == "null") { i = end - 1; continue; }
			string last = word.Substring(word.LastIndexOf('.') + 1);
			if (next == '(' || next == '[' || word == Keyword.NEW || last.Any(char.IsLower)) return false;
			i = end - 1;
		}
		return value.IndexOf('[') == -1;
	}

	public static int NextNonEmptyLineIndex(List<string> lines, int startIndex)
	{
		for (int i = System.Math.Max(startIndex, 0); i < lines.Count; i++)
		{
			if (lines[i].Trim().Length > 0) return i;
		}
		return -1;
	}

	public static int PreviousNonEmptyLineIndex(List<string> lines, int startIndex)
	{
		for (int i = System.Math.Min(startIndex, lines.Count - 1); i >= 0; i--)
		{
			if (lines[i].Trim().Length > 0) return i;
		}
		return -1;
	}

	/// <summary>
	/// The operand that follows index: white space, then a dotted name with its calls, indexes and
	/// generic arguments. The leading white space is kept.
	/// </summary>
	public static string GetTextAfterIndex(string text, int index, TextScanOptions options)
	{
		int start = index + 1, i = start;
		while (i < text.Length && char.IsWhiteSpace(text[i])) i++;
		while (i < text.Length)
		{
			char c = text[i];
			if (StringFunctions.IsIdentifierChar(c) || c == '.') i++;
			else if (c == '(' || c == '[' || c == '<')
			{
				int close = c == '(' ? BracketsHandler.DetermineClosedParenthesisIndex(text, i) : c == '[' ? BracketsHandler.DetermineClosedSquareBracketIndex(text, i) : BracketsHandler.DetermineClosedGenericIndex(text, i);
				if (close == -1) break;
				i = close + 1;
			}
			else break;
		}
		return start < text.Length ? text.Substring(start, i - start) : "";
	}

	public static string ExtractVariableName(string text)
	{
		string name = IdentifierFinder.GetIdentifierAt(text, 0);
		int dot = name.IndexOf('.');
		return dot > -1 ? name.Substring(0, dot) : name;
	}

	/// <summary>
	/// "List&lt;String&gt;[]" gives "List", "&lt;String&gt;" and "[]".
	/// </summary>
	public static void SplitTypeName(string typeText, out string typeName, out string genericArguments, out string rest)
	{
		typeText = typeText.Trim();
		typeName = IdentifierFinder.GetIdentifierAt(typeText, 0);
		genericArguments = "";
		int end = typeName.Length;
		if (end < typeText.Length && typeText[end] == '<')
		{
			int close = BracketsHandler.DetermineClosedGenericIndex(typeText, end);
			if (close > -1)
			{
				genericArguments = typeText.Substring(end, close - end + 1);
				end = close + 1;
			}
		}
		rest = typeText.Substring(end).Trim();
	}

	public static bool TryGetCallBounds(ref string line, ref int keywordIndex, ref int argumentsOpenIndex, out int expressionStart, out int expressionEnd)
	{
		expressionStart = keywordIndex;
		expressionEnd = BracketsHandler.DetermineClosedParenthesisIndex(line, argumentsOpenIndex);
		return expressionEnd > -1;
	}
}

internal enum TextScanOptions
{
	None
}

internal static class GenericsHelper
{
	public static string StripBrackets(string generics) => generics.Trim().TrimStart('<').TrimEnd('>').Trim();
}

/// <summary>
/// Reads Java declarations: "modifiers type name [= value], name2 ...;".
/// </summary>
internal static class DeclarationParser
{
	private static readonly HashSet<string> NotTypes = new HashSet<string> { "return", "throw", "new", "else", "case", "package", "import", "goto", "break", "continue", "yield", "assert", "do", "try", "catch", "if", "for", "while", "switch", "default" };

	/// <summary>
	/// Each initializer is the text from its '=' sign (" = value"), or "" for a name without one.
	/// </summary>
	public static bool TryParse(string line, bool isField, out string modifiers, out string type, out string arraySuffix, out List<string> names, out bool hasInitializers, out List<string> initializers, out string genericArguments, out bool isVolatile, out List<string> perNameArraySuffixes, out bool hasPerNameArraySuffixes, out string javaType, out bool useVar)
	{
		modifiers = type = arraySuffix = genericArguments = javaType = "";
		names = new List<string>();
		initializers = new List<string>();
		perNameArraySuffixes = new List<string>();
		hasInitializers = isVolatile = hasPerNameArraySuffixes = useVar = false;
		string text = line.Trim();
		if (!text.EndsWith(";") && text.IndexOf('=') == -1 && isField) return false;
		text = text.TrimEnd(';').Trim();
		// The split keeps generic arguments together, so "Map<K, V> m" is one part.
		List<string> parts = new List<string>(StringFunctions.Split(text, ',', false));
		string first = parts[0];
		parts.RemoveAt(0);
		string declaration = first, value = "";
		int eq = StringFunctions.IndexOf(first, '=', 0);
		if (eq > -1)
		{
			if (eq + 1 < first.Length && first[eq + 1] == '=' || eq > 0 && "!<>+-*/%&|^".IndexOf(first[eq - 1]) > -1) return false;
			declaration = first.Substring(0, eq);
			value = first.Substring(eq + 1);
		}
		// modifiers, then the type with its generic arguments and array brackets, then the name
		int pos = 0;
		List<string> modifierWords = new List<string>();
		while (true)
		{
			string word = IdentifierFinder.GetIdentifierAt(declaration, pos);
			if (!Keyword.Modifiers.Contains(word) || word == "in" || word == "params") break;
			modifierWords.Add(word);
			pos = declaration.IndexOf(word, pos) + word.Length;
		}
		while (pos < declaration.Length && char.IsWhiteSpace(declaration[pos])) pos++;
		if (pos < declaration.Length && declaration[pos] == '@') return false;
		CodeUtilities.SplitTypeName(declaration.Substring(pos), out type, out genericArguments, out string rest);
		if (type.Length == 0 || NotTypes.Contains(type) || !char.IsLetter(type[0]) && type[0] != '_' && type[0] != '$') return false;
		javaType = declaration.Substring(pos, declaration.Length - pos - rest.Length).Trim();
		while (rest.StartsWith("["))
		{
			int close = rest.IndexOf(']');
			if (close == -1 || rest.Substring(1, close - 1).Trim().Length > 0) return false;
			arraySuffix += "[]";
			rest = rest.Substring(close + 1).TrimStart();
		}
		javaType += arraySuffix.Length > 0 && !javaType.EndsWith("]") ? arraySuffix : "";
		modifiers = string.Join(" ", modifierWords);
		isVolatile = modifierWords.Contains("volatile");
		useVar = type == Keyword.VAR;
		if (type == "Class") type = "System.Type";
		parts.Insert(0, rest + (eq > -1 ? "=" + value : ""));
		foreach (string part in parts)
		{
			int partEquals = StringFunctions.IndexOf(part, '=', 0);
			string namePart = (partEquals > -1 ? part.Substring(0, partEquals) : part).Trim();
			string name = IdentifierFinder.GetIdentifierAt(namePart, 0);
			if (name.Length == 0 || name.IndexOf('.') > -1 || !char.IsLetter(name[0]) && name[0] != '_' && name[0] != '$') return false;
			string suffix = StringUtils.StripSpaces(namePart.Substring(name.Length));
			if (suffix.Replace("[]", "").Length > 0) return false;
			names.Add(name);
			perNameArraySuffixes.Add(arraySuffix + suffix);
			hasPerNameArraySuffixes |= suffix.Length > 0;
			initializers.Add(partEquals > -1 ? " = " + part.Substring(partEquals + 1).Trim() : "");
			hasInitializers |= partEquals > -1;
		}
		return true;
	}
}

internal static class TypeNameParser
{
	/// <summary>
	/// True when the whole text reads as a type name with optional generic arguments and array
	/// brackets.
	/// </summary>
	public static bool TryParse(string text, out string typeName, out string genericArguments, out string rest, bool allowRest, bool unused)
	{
		CodeUtilities.SplitTypeName(text, out typeName, out genericArguments, out rest);
		return typeName.Length > 0 && char.IsLetter(typeName[0]) && (allowRest || rest.Replace("[]", "").Trim().Length == 0);
	}

	/// <summary>
	/// An alias is redundant when the name has no namespace, or when its namespace is used
	/// already.
	/// </summary>
	public static bool IsAliasRedundant(string alias, string qualifiedName)
	{
		int dot = qualifiedName.LastIndexOf('.');
		return dot == -1 || UsingsRegistry.Contains(qualifiedName.Substring(0, dot));
	}
}

/// <summary>
/// Reads the parts of Java declarations and method headers.
/// </summary>
internal static class JavaSymbol
{
	private static readonly string[] AccessModifiers = { Keyword.PUBLIC, Keyword.PROTECTED, Keyword.PRIVATE };

	private static string Head(string declaration)
	{
		int end = declaration.IndexOf('(');
		int equals = StringFunctions.IndexOf(declaration, '=', 0);
		if (end == -1 || equals > -1 && equals < end) end = equals;
		return end > -1 ? declaration.Substring(0, end) : declaration;
	}

	public static string GetAccessModifier(string declaration)
	{
		string head = Head(declaration);
		return AccessModifiers.FirstOrDefault(m => StringFunctions.IndexOfWord(head, m, 0, true) > -1) ?? "";
	}

	public static bool HasAccessModifier(string declaration) => GetAccessModifier(declaration).Length > 0 || StringFunctions.IndexOfWord(Head(declaration), Keyword.INTERNAL, 0, true) > -1;

	public static bool ContainsOnlyModifiers(string text) => text.Split((char[])null, System.StringSplitOptions.RemoveEmptyEntries).All(Keyword.Modifiers.Contains);

	public static string GetMethodName(string line)
	{
		int open = line.IndexOf('(');
		return open > -1 ? IdentifierFinder.GetLastIdentifier(line, open) : "";
	}

	/// <summary>
	/// The return type of a method header ("" for a constructor), with the declared name.
	/// </summary>
	public static string GetReturnType(string line, out string declaredName)
	{
		string head = Head(line).Trim();
		declaredName = IdentifierFinder.GetLastIdentifier(head, -1);
		head = head.Substring(0, head.Length - declaredName.Length).Trim();
		while (true)
		{
			if (head.StartsWith("<"))
			{
				int close = BracketsHandler.DetermineClosedGenericIndex(head, 0);
				if (close == -1) break;
				head = head.Substring(close + 1).Trim();
				continue;
			}
			string word = IdentifierFinder.GetIdentifierAt(head, 0);
			if (word.Length == 0 || !Keyword.Modifiers.Contains(word) && word[0] != '@') break;
			head = head.Substring(word.Length).Trim();
		}
		return head;
	}

	/// <summary>
	/// Splits one Java parameter into its parts; the parameter text is left as "type name"
	/// without "final" and annotations (varargs keep their "...").
	/// </summary>
	public static bool StripDetailedParameter(ref string parameter, out string variableName, out string type, out string arraySuffix, out string typeConstraints, out string javaType, out bool isParameterArray, out bool isFinal)
	{
		string text = parameter.Trim();
		while (text.StartsWith("@"))
		{
			string annotation = IdentifierFinder.GetIdentifierAt(text, 1);
			text = text.Substring(1 + annotation.Length).TrimStart();
			if (text.StartsWith("(")) text = text.Substring(BracketsHandler.DetermineClosedParenthesisIndex(text, 0) + 1).TrimStart();
		}
		isFinal = BeginsWithWord(ref text, Keyword.FINAL);
		isParameterArray = text.Contains("...");
		variableName = IdentifierFinder.GetLastIdentifier(text.TrimEnd('[', ']', ' '), -1);
		string typeText = text.TrimEnd('[', ']', ' ');
		typeText = typeText.Substring(0, typeText.Length - variableName.Length).Trim();
		string nameSuffix = StringUtils.StripSpaces(text.Substring(text.IndexOf(variableName, typeText.Length) + variableName.Length));
		CodeUtilities.SplitTypeName(typeText.Replace("...", ""), out type, out typeConstraints, out string rest);
		javaType = typeText;
		arraySuffix = StringUtils.StripSpaces(rest) + nameSuffix;
		if (type == "Class") type = "System.Type";
		parameter = text;
		return variableName.Length > 0 && type.Length > 0;
	}

	private static bool BeginsWithWord(ref string text, string word)
	{
		if (!StringFunctions.BeginsWith(text, 0, word, true, true, true)) return false;
		text = text.Substring(word.Length).TrimStart();
		return true;
	}

	/// <summary>
	/// A switch used as a value: after '=', "return", '(' or ','.
	/// </summary>
	public static bool IsSwitchExpression(string line, List<string> lines, int lineIndex, out int switchIndex)
	{
		switchIndex = StringFunctions.IndexOfWord(line, Keyword.SWITCH, 0, true);
		if (switchIndex == -1) return false;
		string before = line.Substring(0, switchIndex).TrimEnd();
		return before.EndsWith("=") || before.EndsWith("(") || before.EndsWith(",") || before.EndsWith("->") || StringFunctions.IndexOfWord(before, Keyword.RETURN, 0, true) > -1 && before.Trim() == Keyword.RETURN;
	}

	/// <summary>
	/// An import of a Java type the converter knows makes its simple name map to the .NET type;
	/// the import itself is then not needed.
	/// </summary>
	public static void RegisterImportedType(string line, Dictionary<string, string> idKeywordsRaw, Dictionary<string, string> idKeywordsFinal, out bool handled)
	{
		handled = TypeMapper.Import(IdentifierFinder.GetQualifiedName(line.TrimEnd(';', ' '), -1));
	}
}

internal static class CastParser
{
	/// <summary>
	/// "(Type) operand" at openParenthesisIndex: true when the parentheses hold a type name and an
	/// operand follows.
	/// </summary>
	public static bool TryParseCast(ref string line, int openParenthesisIndex, out int castEnd, out string castType, out string castOperand)
	{
		castEnd = BracketsHandler.DetermineClosedParenthesisIndex(line, openParenthesisIndex);
		castType = castEnd > -1 ? BracketsHandler.GetTrimmedTextInside(line, openParenthesisIndex, castEnd) : "";
		castOperand = castEnd > -1 ? CodeUtilities.GetTextAfterIndex(line, castEnd, TextScanOptions.None).Trim() : "";
		return castOperand.Length > 0 && TypeNameParser.TryParse(castType, out string name, out _, out _, false, false) && IdentifierFinder.IsTypeName(name);
	}
}

internal static class LineFinder
{
	/// <summary>
	/// The first line from startIndex on, within the current block, that starts with one of the
	/// texts (after its indentation when ignoreIndentation).
	/// </summary>
	public static bool FindLineStartingWith(List<string> lines, string[] starts, int startIndex, bool unused, bool ignoreIndentation, out int foundIndex, bool unused2)
	{
		int depth = 0;
		for (foundIndex = startIndex; foundIndex < lines.Count; foundIndex++)
		{
			string line = ignoreIndentation ? lines[foundIndex].TrimStart() : lines[foundIndex];
			if (starts.Any(s => line.StartsWith(s, System.StringComparison.Ordinal))) return true;
			depth += Count(line, '{') - Count(line, '}');
			if (depth < 0) break;
		}
		foundIndex = -1;
		return false;
	}

	private static int Count(string line, char c)
	{
		bool[] mask = StringFunctions.QuotedMask(line);
		int count = 0;
		for (int i = 0; i < line.Length; i++)
		{
			if (line[i] == c && !mask[i]) count++;
		}
		return count;
	}

	/// <summary>
	/// The line whose '}' closes the first block opened at or after startIndex, or -1.
	/// </summary>
	public static int FindBlockEnd(List<string> lines, int startIndex)
	{
		int depth = 0;
		bool opened = false;
		for (int i = startIndex; i < lines.Count; i++)
		{
			depth += Count(lines[i], '{');
			opened |= depth > 0;
			depth -= Count(lines[i], '}');
			if (opened && depth <= 0) return i;
		}
		return -1;
	}

	public static void MarkBlockUnconverted(List<string> lines, int startIndex)
	{
		int end = FindBlockEnd(lines, startIndex);
		for (int i = startIndex; i <= System.Math.Max(end, startIndex); i++)
			lines[i] = CommentHandler.CommentOut(lines[i]);
	}
}

internal static class CommentHandler
{
	public const string CommentPrefix = "//";

	/// <summary>
	/// Takes a trailing // comment off the line; the comment is returned without its prefix.
	/// </summary>
	public static void ExtractTrailingComment(ref string line, out string comment)
	{
		int index = StringFunctions.IndexOf(line, CommentPrefix, 0, false, true);
		comment = index > -1 ? line.Substring(index + CommentPrefix.Length) : "";
		if (index > -1) line = line.Substring(0, index).TrimEnd();
	}

	public static string CommentOut(string line) => StringFunctions.GetIndentation(line) + CommentPrefix + line.TrimStart();
}

internal static class ReservedWords
{
	/// <summary>
	/// The keyword that starts a typed expression such as "new java.util.HashMap&lt;K, V&gt;()".
	/// </summary>
	public const string QualifierKeyword = Keyword.NEW;

	private static readonly HashSet<string> Words = new HashSet<string>("abstract assert boolean break byte case catch char class const continue default do double else enum extends final finally float for goto if implements import instanceof int interface long native new package private protected public return short static strictfp super switch synchronized this throw throws transient try void volatile while true false null var yield record".Split(' '));

	public static bool IsReserved(string word) => Words.Contains(word);
}
