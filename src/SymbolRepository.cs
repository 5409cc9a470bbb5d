using System.Collections.Generic;
using System.Linq;

internal enum FieldStage
{
	Members,
	FieldInitializers,
	Conversion
}

internal class VariableInfo
{
	public string Name = "";
	public string NewName = "";
	public string Type = "";
	public string JavaType = "", GenericArguments = "", ArraySuffix = "";
	public bool IsPrivate;
	public bool IsStatic;
}

/// <summary>
/// The return type of the method whose header was converted last.
/// </summary>
internal sealed class VariableResult
{
	public readonly string Type, GenericArguments, Rest;

	public VariableResult(string type, string genericArguments, string rest)
	{
		Type = type;
		GenericArguments = genericArguments;
		Rest = rest;
	}
}

internal sealed class StaticFieldRegistry
{
	public readonly Dictionary<string, bool> IsArray = new Dictionary<string, bool>();

	public void Register(string name, bool isArray, CodeOrigin origin) => IsArray[name] = isArray;
}

/// <summary>
/// What the symbol passes learn about the types of one conversion: kinds, bases, fields,
/// methods, renames, and the variables of the method being converted.
/// </summary>
internal sealed class SymbolRepository
{
	internal sealed class TypeData
	{
		public string Kind = Keyword.CLASS, Outer = "", Base = "";
		/// <summary>
		/// A functional interface that becomes a delegate; Invoke is the name of its method.
		/// </summary>
		public string Invoke = "";
		public readonly List<string> Interfaces = new List<string>();
		public readonly List<VariableInfo> Fields = new List<VariableInfo>();
		public readonly List<string> Methods = new List<string>(), StaticMethods = new List<string>();
		/// <summary>
		/// Methods of the interfaces the type implements, which must be public in C#.
		/// </summary>
		public readonly HashSet<string> InterfaceMethods = new HashSet<string>();
		public readonly List<VariableInfo> Inherited = new List<VariableInfo>();
		public readonly HashSet<string> InheritedMethods = new HashSet<string>();
		/// <summary>
		/// Methods a class of the code overrides, which must be virtual in C#.
		/// </summary>
		public readonly HashSet<string> Overridden = new HashSet<string>();
		/// <summary>
		/// Members that get another name in C#: a field turned into a property, or a name C#
		/// does not allow there.
		/// </summary>
		public readonly Dictionary<string, string> Renames = new Dictionary<string, string>();
	}

	public static SymbolRepository Current { get; private set; } = new SymbolRepository();

	public static void Reset() => Current = new SymbolRepository();

	public readonly Dictionary<string, TypeData> Types = new Dictionary<string, TypeData>();

	public readonly List<VariableInfo> Variables = new List<VariableInfo>();

	private readonly Dictionary<string, NameConflictType> renameKinds = new Dictionary<string, NameConflictType>();

	public StaticFieldRegistry StaticFields { get; } = new StaticFieldRegistry();

	public TypeData Type(string name)
	{
		if (!Types.TryGetValue(name, out TypeData data)) Types[name] = data = new TypeData();
		return data;
	}

	private TypeData Find(string name) => Types.TryGetValue(name ?? "", out TypeData data) ? data : null;

	/// <summary>
	/// A .NET struct type (not a primitive) that a Java type maps to, such as DateTime for Date.
	/// </summary>
	public bool IsStructType(string name) => TypeTables.IsStructType(IdentifierFinder.GetLastIdentifier(TypeMapper.MapType(name), -1));

	public bool IsPrimitiveWrapper(string name) => TypeTables.IsWrapper(name);

	public bool IsEnumType(string name) => EnumTypeOf(name).Length > 0;

	/// <summary>
	/// The enum type that a type name or a variable of the current method names, or "".
	/// </summary>
	public string EnumTypeOf(string name)
	{
		if (Find(name)?.Kind == Keyword.ENUM) return name;
		string type = Variables.LastOrDefault(v => v.Name == name)?.Type ?? GetField(ClassContext.Current.ClassName, name)?.Type;
		return type != null && Find(type)?.Kind == Keyword.ENUM ? type : "";
	}

	public bool IsKnownInnerClass(string qualifiedName) => Find(IdentifierFinder.GetLastIdentifier(qualifiedName, -1))?.Outer.Length > 0;

	public bool UsesInstanceMembers(string initializer) => GetInstanceMethodNames().Any(m => StringFunctions.IndexOfWord(initializer, m + "(", 0, true) > -1 && StringFunctions.IndexOf(initializer, "." + m + "(", 0, false, true) == -1);

	public VariableInfo GetField(string className, string name) => Find(className)?.Fields.FirstOrDefault(f => f.Name == name);

	public List<string> GetInstanceFieldNames() => Find(ClassContext.Current.ClassName)?.Fields.Where(f => !f.IsStatic).Select(f => f.Name).ToList();

	public List<string> GetInstanceMethodNames() => Find(ClassContext.Current.ClassName)?.Methods.Except(Find(ClassContext.Current.ClassName).StaticMethods).ToList() ?? new List<string>();

	public List<string> GetFieldNamesOf(string className) => Find(className)?.Fields.Select(f => f.Name).ToList();

	public List<string> GetMethodNamesOf(string className) => Find(className)?.Methods;

	public void ApplyReplacements(ref string text, Dictionary<string, string> replacements)
	{
		foreach (KeyValuePair<string, string> replacement in replacements)
			text = StringFunctions.Replace(text, replacement.Key, replacement.Value, true, true);
	}

	/// <summary>
	/// Records a field. A field named like its class or like a method of its class cannot keep
	/// its name in C#, so it is renamed with the conflict renaming tag of the options.
	/// </summary>
	public void AddField(string name, bool isPrivate, bool wasPrivate, string className, string type, bool isConstant, bool isStatic, string genericArguments, string arraySuffix, string javaType, bool applyRenames, string propertyName)
	{
		TypeData data = Type(className);
		data.Fields.Add(new VariableInfo { Name = name, Type = type, IsPrivate = wasPrivate, IsStatic = isStatic, JavaType = javaType, GenericArguments = genericArguments, ArraySuffix = arraySuffix });
		if (propertyName.Length > 0)
			data.Renames[name] = propertyName;
		else if (name == className || data.Methods.Contains(name))
		{
			renameKinds[className + "." + name] = name == className ? NameConflictType.MemberSameNameAsEnclosingType : NameConflictType.FieldSameNameAsClassMethod;
			string tag = Options.MiscellaneousOptions.ConflictRenamingTag;
			data.Renames[name] = Options.MiscellaneousOptions.ConflictRenamingAsSuffix ? name + tag : tag + name;
		}
	}

	public VariableInfo AddVariable(string name, string type, int lineIndex, bool isConstant, string genericArguments, string arraySuffix, string javaType)
	{
		VariableInfo variable = new VariableInfo { Name = name, Type = type, JavaType = javaType, GenericArguments = genericArguments, ArraySuffix = arraySuffix };
		Variables.Add(variable);
		return variable;
	}

	public bool TryGetRename(string name, out string newName, out NameConflictType kind)
	{
		string key = ClassContext.Current.ClassName + "." + name;
		kind = renameKinds.TryGetValue(key, out NameConflictType found) ? found : NameConflictType.None;
		newName = kind != NameConflictType.None ? Find(ClassContext.Current.ClassName).Renames[name] : name;
		return kind != NameConflictType.None;
	}

	public void MarkRenamed(string name, NameConflictType kind) => ErrorReporter.ReportError(kind == NameConflictType.MemberSameNameAsEnclosingType ? ConversionNoteType.MembersCannotBeNamedSameAsEnclosingType_JavaToCSharp : ConversionNoteType.FieldCannotBeNamedSameAsMethod_JavaToCSharp);
}

/// <summary>
/// The type being converted and the types around it. Members of a nested type, apart from
/// records and anonymous classes, may be promoted from private to internal.
/// </summary>
internal sealed class ClassContext
{
	public static ClassContext Current { get; set; } = new ClassContext("", new List<string>());

	public readonly string ClassName;
	public readonly List<string> EnclosingClassNames;
	public readonly List<string> GenericParameters = new List<string>();

	public ClassContext(string className, List<string> enclosingClassNames)
	{
		ClassName = className;
		EnclosingClassNames = enclosingClassNames;
	}

	public string OuterClassName => EnclosingClassNames.Count > 0 ? EnclosingClassNames[EnclosingClassNames.Count - 1] : "";

	public void AddGenericParameter(string name) => GenericParameters.Add(name);
}

/// <summary>
/// Field assignments moved into the constructors of their class (Owner), because C# field
/// initializers cannot use instance members.
/// </summary>
internal static class ConstructorInitializers
{
	public static string Owner = "";
	public static readonly Dictionary<string, List<string>> Queued = new Dictionary<string, List<string>>();

	private static List<string> List => Queued.TryGetValue(Owner, out List<string> list) ? list : Queued[Owner] = new List<string>();

	public static void Add(string assignment)
	{
		if (!List.Contains(assignment)) List.Add(assignment);
	}

	/// <summary>
	/// Accepts an assignment of a class (queued once); outside any class there is no constructor.
	/// </summary>
	public static bool TryAdd(string assignment)
	{
		if (Owner.Length == 0) return false;
		Add(assignment);
		return true;
	}
}

internal static class BlockParser
{
	internal sealed class BlockState
	{
		public List<string> Lines { get; } = new List<string>();
	}
}

internal static class VariableTypeChecker
{
	private static readonly Dictionary<PrimitiveType, string[]> Names = new Dictionary<PrimitiveType, string[]>
	{
		{ PrimitiveType.SByte, new[] { "byte", "sbyte" } }, { PrimitiveType.Short, new[] { "short" } }, { PrimitiveType.Int, new[] { "int" } }, { PrimitiveType.Long, new[] { "long" } }
	};

	public static bool IsVariableOfGivenPrimitiveType(string variableName, PrimitiveType type)
	{
		VariableInfo variable = SymbolRepository.Current.Variables.LastOrDefault(v => v.Name == variableName);
		return variable != null && Names.TryGetValue(type, out string[] names) && names.Contains(variable.Type);
	}
}

internal static class TypeUsageTracker
{
	public static readonly HashSet<string> Types = new HashSet<string>();

	public static void Record(string type) => Types.Add(type);
}

internal static class AnonymousClass
{
	/// <summary>
	/// Marks the name of an anonymous class in the class name the converter passes on.
	/// </summary>
	public const string Marker = "$Anonymous";
}
