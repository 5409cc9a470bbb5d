using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The type data of a typed expression: the Java and C# type names, generic arguments and array
/// dimensions that TypedExpressionFixer classifies and converts by.
/// </summary>
internal class TypedExpressionType
{
	protected string csType = "";
	protected string javaType = "";
	protected string javaGenericArguments = "";
	protected string csGenericArguments = "";
	protected string arraySuffix = "";
	protected TypedExpressionOptions options;
	protected int typeArgumentCount;
	protected int arrayRank;
	protected bool isArray;
	protected bool isElementContainer;
	protected bool isEnum;
	protected bool holdsElements;

	/// <summary>
	/// Finds the declaration of the Java type in the converted source, if it is a user type.
	/// </summary>
	protected void FindTypeDeclaration(out TypeDeclaration typeElement, out bool found)
	{
		found = TypedExpressionLookup.Instance.TryGetDeclaration(javaType, typeArgumentCount, out typeElement);
	}

	/// <summary>
	/// The method conversions of the Java type, or of its base type when the type itself has none;
	/// null when neither has a table.
	/// </summary>
	protected List<MethodConversion> GetMethodConversions(string javaType, string javaGenericArgs, TypeReference baseType)
	{
		return TypeTables.Conversions(javaType) ?? (baseType == null ? null : TypeTables.Conversions(baseType.Name));
	}
}

/// <summary>
/// The options of one typed-expression conversion; the element types get their own.
/// </summary>
internal sealed class TypedExpressionOptions
{
}

/// <summary>
/// A type as it is written in a declaration: its name and number of generic arguments.
/// </summary>
internal sealed class TypeReference
{
	public string Name;
	public int TypeArgumentCount;

	public TypeReference(string name, int typeArgumentCount)
	{
		Name = name;
		TypeArgumentCount = typeArgumentCount;
	}

	public override bool Equals(object obj) => obj is TypeReference other && other.Name == Name && other.TypeArgumentCount == TypeArgumentCount;

	public override int GetHashCode() => Name.GetHashCode() ^ TypeArgumentCount;
}

/// <summary>
/// A type declared in the converted source: its name, kind, generic parameter count and base type.
/// </summary>
internal sealed class TypeDeclaration
{
	public string Name;
	public TypeCategory Category;
	public int TypeArgumentCount;
	public TypeReference BaseType;
}

/// <summary>
/// The type lookups of the typed expressions over the symbol tables of the current conversion.
/// </summary>
internal sealed class TypedExpressionLookup
{
	public static readonly TypedExpressionLookup Instance = new TypedExpressionLookup();

	private static TypeReference Reference(string typeText)
	{
		CodeUtilities.SplitTypeName(typeText, out string name, out string generics, out _);
		return new TypeReference(name, GenericArgumentList.Count(generics));
	}

	public bool TryGetDeclaration(string name, int typeArgumentCount, out TypeDeclaration typeElement)
	{
		typeElement = null;
		if (!SymbolRepository.Current.Types.TryGetValue(name, out SymbolRepository.TypeData type))
		{
			return false;
		}
		typeElement = new TypeDeclaration
		{
			Name = name,
			TypeArgumentCount = typeArgumentCount,
			Category = type.Kind == Keyword.ENUM ? TypeCategory.EnumType : type.Kind == Keyword.INTERFACE ? TypeCategory.InterfaceType : TypeCategory.ClassType,
			BaseType = type.Base.Length > 0 ? Reference(type.Base) : null
		};
		return true;
	}

	/// <summary>
	/// Adds the interfaces of the named type and, through their declarations, their own interfaces.
	/// </summary>
	public void AddInterfaces(string typeName, int typeArgumentCount, HashSet<TypeReference> result)
	{
		AddDeclaredInterfaces(typeName, typeArgumentCount, result);
	}

	public void AddDeclaredInterfaces(string declarationName, int typeArgumentCount, HashSet<TypeReference> result)
	{
		if (!SymbolRepository.Current.Types.TryGetValue(declarationName, out SymbolRepository.TypeData type))
		{
			return;
		}
		foreach (TypeReference item in type.Interfaces.Select(Reference))
		{
			// A type already collected is not walked again, so cyclic declarations end.
			if (result.Add(item))
			{
				AddDeclaredInterfaces(item.Name, item.TypeArgumentCount, result);
			}
		}
	}

	/// <summary>
	/// A variable of the method being converted, else a field of the class, or null.
	/// </summary>
	private static VariableInfo Variable(string name) => SymbolRepository.Current.Variables.LastOrDefault(v => v.Name == name) ?? SymbolRepository.Current.GetField(ClassContext.Current.ClassName, name);

	/// <summary>
	/// The C# type of a variable or field, or "".
	/// </summary>
	public static string VariableType(string name) => Variable(name)?.Type ?? "";

	/// <summary>
	/// Converts the Java calls on each expression of the line whose type the symbol tables know:
	/// a variable, parameter or field (also as "this.name") followed by a member, an index or a
	/// compound assignment, a string literal, or a Java library class whose static methods are
	/// converted.
	/// </summary>
	public static void FixTypedExpressions(ref string line)
	{
		bool[] quoted = StringFunctions.QuotedMask(line);
		for (int i = 0; i < line.Length; i++)
		{
			TypedExpressionFixer fixer = null;
			int start = i, end;
			if (line[i] == '"' && quoted[i] && (i == 0 || !quoted[i - 1]))
			{
				end = i + 1;
				while (end < line.Length && quoted[end])
				{
					end++;
				}
				i = end - 1;
				if (end >= line.Length || line[end] != '.')
				{
					continue;
				}
				fixer = new TypedExpressionFixer("String", "string", "", "", new TypedExpressionOptions());
			}
			else
			{
				if (quoted[i] || !StringFunctions.IsIdentifierChar(line[i]) || char.IsDigit(line[i]) || i > 0 && (StringFunctions.IsIdentifierChar(line[i - 1]) || line[i - 1] == '.' && !line.Substring(0, i).EndsWith(Keyword.THIS + ".")))
				{
					continue;
				}
				string name = IdentifierFinder.GetIdentifierAt(line, i);
				name = name.IndexOf('.') > -1 ? name.Substring(0, name.IndexOf('.')) : name;
				end = i + name.Length;
				// The member after "this." is looked at next, with "this." as part of the expression.
				if (i > 0 && line[i - 1] == '.')
				{
					start = i - Keyword.THIS.Length - 1;
				}
				if (name == Keyword.THIS || end >= line.Length || line[end] != '.' && line[end] != '[' && !System.Text.RegularExpressions.Regex.IsMatch(line.Substring(end), @"^\s*(<<|>>|[-+*/%&|^])="))
				{
					continue;
				}
				VariableInfo variable = Variable(name);
				string javaType = name;
				if (variable != null)
				{
					CodeUtilities.SplitTypeName(variable.JavaType.Length > 0 ? variable.JavaType : variable.Type, out javaType, out _, out _);
				}
				if (variable != null || TypeTables.IsStaticClass(name))
				{
					fixer = new TypedExpressionFixer(javaType, DotNetTypeNames.ForJavaType(javaType), variable?.GenericArguments ?? "", variable?.ArraySuffix ?? "", new TypedExpressionOptions());
				}
			}
			if (fixer != null)
			{
				fixer.FixExpression(ref line, ref start, ref end);
				quoted = StringFunctions.QuotedMask(line);
			}
		}
	}
}
