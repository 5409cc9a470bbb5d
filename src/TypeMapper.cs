using System.Collections.Generic;
using System.Linq;
using System.Text;

/// <summary>
/// Maps Java type names to .NET ones. A simple name is mapped when its package is visible:
/// java.lang always, other packages through imports (or the imports assumed for snippets). A
/// fully qualified Java name is always mapped. The namespace a mapped type needs is added to the
/// usings.
/// </summary>
internal static class TypeMapper
{
	private static readonly string[] Table =
	{
		"java.lang|System|String=string Object=object Integer=int Long=long Short=short Byte=sbyte Character=char Boolean=bool Float=float Double=double Exception RuntimeException=Exception Throwable=Exception Math Iterable=IEnumerable:System.Collections.Generic Comparable=IComparable Cloneable=ICloneable StringBuilder:System.Text StringBuffer=StringBuilder:System.Text Thread:System.Threading IllegalArgumentException=ArgumentException NullPointerException=NullReferenceException IndexOutOfBoundsException=IndexOutOfRangeException ArrayIndexOutOfBoundsException=IndexOutOfRangeException UnsupportedOperationException=NotSupportedException IllegalStateException=InvalidOperationException ArithmeticException ClassCastException=InvalidCastException InterruptedException=System.Threading.ThreadInterruptedException AutoCloseable=IDisposable",
		"java.util|System.Collections.Generic|List=IList ArrayList=List LinkedList Map=IDictionary HashMap=Dictionary LinkedHashMap=Dictionary TreeMap=SortedDictionary Set=ISet HashSet LinkedHashSet=HashSet TreeSet=SortedSet Collection=ICollection Iterator=IEnumerator Stack Queue Deque=LinkedList ArrayDeque=LinkedList Vector=List Random:System Date=DateTime:System UUID=Guid:System",
		"java.util.concurrent|System.Collections.Concurrent|ConcurrentHashMap=ConcurrentDictionary ConcurrentLinkedQueue=ConcurrentQueue BlockingQueue=BlockingCollection",
		"java.util.function|System|Function=Func BiFunction=Func Supplier=Func Consumer=Action BiConsumer=Action Predicate",
		"java.util.stream|System.Collections.Generic|Stream=IEnumerable",
		"java.io|System.IO|File=FileInfo InputStream=Stream OutputStream=Stream FileInputStream=FileStream FileOutputStream=FileStream BufferedReader=StreamReader InputStreamReader=StreamReader FileReader=StreamReader BufferedWriter=StreamWriter OutputStreamWriter=StreamWriter FileWriter=StreamWriter PrintWriter=StreamWriter Reader=TextReader Writer=TextWriter IOException FileNotFoundException Closeable=IDisposable:System",
		"java.math|System|BigDecimal=decimal BigInteger=System.Numerics.BigInteger"
	};

	private static readonly Dictionary<string, (string Package, string Target, string Namespace)> Types = Build();

	private static readonly HashSet<string> Primitives = new HashSet<string> { "int", "long", "short", "byte", "sbyte", "char", "boolean", "bool", "float", "double", "decimal", "void" };

	public static readonly HashSet<string> VisiblePackages = new HashSet<string>();

	private static readonly HashSet<string> VisibleTypes = new HashSet<string>();

	private static Dictionary<string, (string, string, string)> Build()
	{
		var types = new Dictionary<string, (string, string, string)>();
		foreach (string row in Table)
		{
			string[] parts = row.Split('|');
			foreach (string entry in parts[2].Split(' '))
			{
				string[] names = entry.Split(':');
				string[] map = names[0].Split('=');
				string target = map[map.Length - 1];
				types[map[0]] = (parts[0], target, char.IsLower(target[0]) || target.Contains('.') ? "" : names.Length > 1 ? names[1] : parts[1]);
			}
		}
		return types;
	}

	/// <summary>
	/// Starts a conversion: only java.lang is visible.
	/// </summary>
	public static void Reset()
	{
		VisiblePackages.Clear();
		VisiblePackages.Add("java.lang");
		VisibleTypes.Clear();
	}

	public static bool IsPrimitive(string name) => Primitives.Contains(name);

	/// <summary>
	/// Makes an imported Java type visible by its simple name; false if the type is unknown.
	/// </summary>
	public static bool Import(string qualifiedName)
	{
		string name = IdentifierFinder.GetLastIdentifier(qualifiedName, -1);
		if (!Types.TryGetValue(name, out var entry) || entry.Package + "." + name != qualifiedName) return false;
		VisibleTypes.Add(name);
		return true;
	}

	public static string MapType(string typeName)
	{
		if (typeName == "boolean") return "bool";
		if (typeName == "byte") return "sbyte";
		string name = IdentifierFinder.GetLastIdentifier(typeName, -1);
		if (!Types.TryGetValue(name, out var entry) || SymbolRepository.Current.Types.ContainsKey(name)) return typeName;
		bool visible = typeName.Contains('.') ? entry.Package + "." + name == typeName : VisiblePackages.Contains(entry.Package) || VisibleTypes.Contains(name);
		if (!visible) return typeName;
		// A fully qualified Java name keeps a full .NET name unless the option asks for usings.
		if (typeName.Contains('.') && entry.Namespace.Length > 0 && !Options.DeclarationsOptions.ShortenReferencesSameAsCSharpUsingStatements)
			return entry.Namespace + "." + entry.Target;
		if (entry.Namespace.Length > 0) UsingsRegistry.Add(entry.Namespace);
		return entry.Target;
	}

	/// <summary>
	/// Maps every type name on the line, outside quotes and comments. A method call is not a type,
	/// unless it follows "new". A wrapper used as a generic argument becomes its primitive type
	/// when the option asks for it and a nullable type otherwise.
	/// </summary>
	public static string MapTypes(string line)
	{
		bool[] mask = StringFunctions.QuotedMask(line);
		StringBuilder sb = new StringBuilder();
		int genericDepth = 0;
		for (int i = 0; i < line.Length; i++)
		{
			char c = line[i];
			if (mask[i] || !StringFunctions.IsIdentifierChar(c) || i > 0 && (StringFunctions.IsIdentifierChar(line[i - 1]) || line[i - 1] == '.'))
			{
				if (!mask[i] && c == '/' && i + 1 < line.Length && (line[i + 1] == '/' || line[i + 1] == '*'))
					return sb.Append(line.Substring(i)).ToString();
				if (!mask[i] && c == '<' && i > 0 && char.IsLetterOrDigit(line[i - 1])) genericDepth++;
				else if (!mask[i] && c == '>' && genericDepth > 0) genericDepth--;
				sb.Append(c);
				continue;
			}
			string token = IdentifierFinder.GetIdentifierAt(line, i);
			char next = StringFunctions.NextNonSpaceChar(line, i + token.Length);
			bool isCall = next == '(' && !sb.ToString().TrimEnd().EndsWith(Keyword.NEW);
			string mapped = isCall ? token : MapType(token);
			if (mapped == token && token.Contains('.') && !isCall)
			{
				string first = token.Substring(0, token.IndexOf('.'));
				string firstMapped = MapType(first);
				if (firstMapped != first && !char.IsLower(firstMapped[0])) mapped = token == "Map.Entry" ? "KeyValuePair" : firstMapped + token.Substring(first.Length);
			}
			if (genericDepth > 0 && TypeTables.IsWrapper(token) && !Options.MiscellaneousOptions.UsePrimitivesForGenericTypeArgs) mapped += "?";
			sb.Append(mapped);
			i += token.Length - 1;
		}
		return sb.ToString();
	}
}

internal static class TypeFixer
{
	public static readonly HashSet<string> Properties = new HashSet<string>();

	/// <summary>
	/// With the option to use nullable enums, an instance of a Java enum that stays a C# enum is
	/// declared nullable, since a Java enum variable can hold null: "Color" becomes "Color?". An
	/// array (arraySuffix) keeps its element type.
	/// </summary>
	public static string NullableEnum(string type, string arraySuffix) =>
		Options.DeclarationsOptions.EnumTypesToNullableTypes && arraySuffix.Length == 0 && SymbolRepository.Current.IsEnumType(type) && !JavaToCSConverter.EnumTypeData.Instance.IsClass(type) ? type + "?" : type;

	/// <summary>
	/// A Java diamond "new X&lt;&gt;()" takes the declared type arguments, which C# needs.
	/// </summary>
	public static void ConvertDeclaration(ref string type, ref string genericArguments, ref string initializer)
	{
		int diamond = StringFunctions.IndexOf(initializer, "<>", 0, false, true);
		if (diamond > -1 && genericArguments.Length > 0 && StringFunctions.IndexOfWord(initializer, Keyword.NEW, 0, true) > -1)
			initializer = StringFunctions.Replace(initializer, diamond, 2, genericArguments);
		// With the option, creating an object of exactly the declared type becomes "new(...)".
		string creation = " = " + Keyword.NEW + " " + type + genericArguments + "(";
		if (Options.Converter.UseTargetTypedNew && initializer.StartsWith(creation) && BracketsHandler.DetermineClosedParenthesisIndex(initializer, creation.Length - 1) == initializer.Length - 1)
			initializer = " = " + Keyword.NEW + initializer.Substring(creation.Length - 1);
	}

	/// <summary>
	/// "getName" gives "Name"; "isActive" gives "IsActive".
	/// </summary>
	public static string GetPropertyName(string getterName, AccessorPrefix prefix) => prefix == AccessorPrefix.Is ? char.ToUpperInvariant(getterName[0]) + getterName.Substring(1) : getterName.Substring(3);

	/// <summary>
	/// Calls of the property's getter and setter are rewritten to property uses once the
	/// conversion is done.
	/// </summary>
	public static void RegisterProperty(string propertyName, string ownerName) => Properties.Add(propertyName);

	/// <summary>
	/// "Foo.class" becomes "typeof(Foo)".
	/// </summary>
	public static void FixTypeNames(ref string line)
	{
		int index;
		while ((index = StringFunctions.IndexOf(line, ".class", 0, true, true)) > -1)
		{
			string type = IdentifierFinder.GetQualifiedName(line, index);
			line = StringFunctions.Replace(line, index - type.Length, type.Length + ".class".Length, "typeof(" + type + ")");
		}
	}

	/// <summary>
	/// Inserts the modifier after the access modifiers and static.
	/// </summary>
	public static void AddModifier(ref string line, string modifier)
	{
		int position = StringFunctions.GetIndentation(line).Length;
		while (true)
		{
			string word = IdentifierFinder.GetIdentifierAt(line, position);
			if (word != Keyword.PUBLIC && word != Keyword.PROTECTED && word != Keyword.INTERNAL && word != Keyword.PRIVATE && word != Keyword.STATIC && word != Keyword.NEW) break;
			position = line.IndexOf(word, position) + word.Length + 1;
		}
		line = line.Insert(System.Math.Min(position, line.Length), modifier + " ");
	}
}

/// <summary>
/// The namespaces the converted code uses. A known Java package stands for its .NET namespace
/// and makes its types visible to the type mapping. A package imported with a wildcard is only
/// recorded, since its import line becomes its using (or is omitted).
/// </summary>
internal static class UsingsRegistry
{
	public static readonly List<string> Namespaces = new List<string>();

	private static readonly HashSet<string> importedPackages = new HashSet<string>();

	private static readonly Dictionary<string, string> Packages = new Dictionary<string, string>
	{
		{ "java.lang", "System" }, { "java.util", "System.Collections.Generic" }, { "java.util.concurrent", "System.Collections.Concurrent" },
		{ "java.util.function", "System" }, { "java.util.stream", "System.Linq" }, { "java.io", "System.IO" }, { "java.math", "System.Numerics" }
	};

	public static void Clear()
	{
		Namespaces.Clear();
		importedPackages.Clear();
	}

	public static bool TryMapPackage(string name, out string mappedNamespace) => Packages.TryGetValue(name, out mappedNamespace);

	public static bool Contains(string name) => importedPackages.Contains(name) || Namespaces.Contains(name);

	public static void Add(string name)
	{
		if (TryMapPackage(name, out string ns))
		{
			TypeMapper.VisiblePackages.Add(name);
			name = ns;
		}
		if (!Namespaces.Contains(name)) Namespaces.Add(name);
	}

	public static void Add(string name, out bool alreadyAdded)
	{
		alreadyAdded = Contains(name);
		if (TryMapPackage(name, out _)) TypeMapper.VisiblePackages.Add(name);
		importedPackages.Add(name);
	}
}

/// <summary>
/// Static imports of Java classes that have a .NET counterpart become "using static" of it.
/// </summary>
internal sealed class ImportMapper
{
	private static readonly Dictionary<string, string> StaticClasses = new Dictionary<string, string> { { "java.lang.Math", "System.Math" } };

	public bool TryConvert(string importLine)
	{
		string name = IdentifierFinder.GetQualifiedName(importLine.Replace(".*", "").TrimEnd(';', ' '), -1);
		string match = StaticClasses.Keys.FirstOrDefault(k => name == k || name.StartsWith(k + "."));
		if (match == null) return false;
		UsingsRegistry.Add("static " + StaticClasses[match]);
		return true;
	}
}
