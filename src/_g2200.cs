using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The type data of a typed expression: the Java and C# type names, generic arguments and array
/// dimensions that _g3749 classifies and converts by.
/// </summary>
internal class _g2200
{
	protected string _g155 = "";
	protected string _g2855 = "";
	protected string _g2857 = "";
	protected string Copyright_LorriVik_g2851 = "";
	protected string Copyright_LorriVik_g156 = "";
	protected _g698 _g2208;
	protected int _g367;
	protected int _g2849;
	protected bool _g2850;
	protected bool _g2848;
	protected bool _g2852;
	protected bool _g2853;

	/// <summary>
	/// Finds the declaration of the Java type in the converted source, if it is a user type.
	/// </summary>
	protected void _g2203(out _g3735 typeElement, out bool found)
	{
		found = _g3815._g3382._g2473(_g2855, _g367, out typeElement);
	}

	/// <summary>
	/// The method conversions of the Java type, or of its base type when the type itself has none;
	/// null when neither has a table.
	/// </summary>
	protected List<MethodConversion> _g2204(string javaType, string javaGenericArgs, _g362 baseType)
	{
		return _g2859.Conversions(javaType) ?? (baseType == null ? null : _g2859.Conversions(baseType._g365));
	}
}

/// <summary>
/// The options of one typed-expression conversion; the element types get their own.
/// </summary>
internal sealed class _g698
{
}

/// <summary>
/// A type as it is written in a declaration: its name and number of generic arguments.
/// </summary>
internal sealed class _g362
{
	public string _g365;
	public int _g367;

	public _g362(string name, int typeArgumentCount)
	{
		_g365 = name;
		_g367 = typeArgumentCount;
	}

	public override bool Equals(object obj) => obj is _g362 other && other._g365 == _g365 && other._g367 == _g367;

	public override int GetHashCode() => _g365.GetHashCode() ^ _g367;
}

/// <summary>
/// A type declared in the converted source: its name, kind, generic parameter count and base type.
/// </summary>
internal sealed class _g3735
{
	public string _g2308;
	public TypeCategory _g2227;
	public int _g367;
	public _g362 _g2320;
}

/// <summary>
/// The type lookups of the typed expressions over the symbol tables of the current conversion.
/// </summary>
internal sealed class _g3815
{
	public static readonly _g3815 _g3382 = new _g3815();

	private static _g362 Reference(string typeText)
	{
		CodeUtilities.SplitTypeName(typeText, out string name, out string generics, out _);
		return new _g362(name, _g1722.Copyright_LorriVik_g1731(generics));
	}

	public bool _g2473(string name, int typeArgumentCount, out _g3735 typeElement)
	{
		typeElement = null;
		if (!SymbolRepository.Current.Types.TryGetValue(name, out SymbolRepository.TypeData type))
		{
			return false;
		}
		typeElement = new _g3735
		{
			_g2308 = name,
			_g367 = typeArgumentCount,
			_g2227 = type.Kind == Keyword.ENUM ? TypeCategory.EnumType : type.Kind == Keyword.INTERFACE ? TypeCategory.InterfaceType : TypeCategory.ClassType,
			_g2320 = type.Base.Length > 0 ? Reference(type.Base) : null
		};
		return true;
	}

	/// <summary>
	/// Adds the interfaces of the named type and, through their declarations, their own interfaces.
	/// </summary>
	public void _g2478(string typeName, int typeArgumentCount, HashSet<_g362> result)
	{
		_g2479(typeName, typeArgumentCount, result);
	}

	public void _g2479(string declarationName, int typeArgumentCount, HashSet<_g362> result)
	{
		if (!SymbolRepository.Current.Types.TryGetValue(declarationName, out SymbolRepository.TypeData type))
		{
			return;
		}
		foreach (_g362 item in type.Interfaces.Select(Reference))
		{
			// A type already collected is not walked again, so cyclic declarations end.
			if (result.Add(item))
			{
				_g2479(item._g365, item._g367, result);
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
			_g3749 fixer = null;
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
				fixer = new _g3749("String", "string", "", "", new _g698());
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
				if (variable != null || _g2859.IsStaticClass(name))
				{
					fixer = new _g3749(javaType, _g3840._g3844(javaType), variable?.GenericArguments ?? "", variable?.ArraySuffix ?? "", new _g698());
				}
			}
			if (fixer != null)
			{
				fixer._g3798(ref line, ref start, ref end);
				quoted = StringFunctions.QuotedMask(line);
			}
		}
	}
}
