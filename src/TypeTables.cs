/*
 * Holds the static lookup state shared by this partial class: string-keyed maps to PrimitiveType
 * or ConversionFamily values, ordered string lists, string sets, a list of ConversionTable
 * entries, a character array and one mutable flag.
 */
using System.Collections.Generic;

internal static partial class TypeTables
{
	/// <summary>
	/// The readonly modifier fixes only which collection each field refers to once the type is
	/// initialized. The entries of this and every other readonly collection here can still be
	/// added, removed or changed.
	/// </summary>
	private static readonly Dictionary<string, PrimitiveType> primitiveKinds;
	private static readonly Dictionary<string, PrimitiveType> typeKindMap2;
	private static readonly Dictionary<string, PrimitiveType> typeKindMap3;
	private static readonly Dictionary<string, PrimitiveType> typeKindMap4;
	private static readonly Dictionary<string, PrimitiveType> typeKindMap5;
	private static readonly Dictionary<string, PrimitiveType> typeKindMap6;
	private static readonly Dictionary<string, PrimitiveType> typeKindMap7;
	private static readonly Dictionary<string, PrimitiveType> typeKindMap8;
	private static readonly List<string> stringList1;
	/// <summary>
	/// A List keeps its entries in insertion order and allows duplicates, so any scan or index into
	/// it depends on the order in which entries were added.
	/// </summary>
	private static readonly List<ConversionTable> conversionTables;
	private static readonly List<string> stringList2;
	private static readonly List<string> stringList3;
	private static readonly List<string> stringList4;
	private static readonly List<string> stringList5;
	private static readonly List<string> stringList6;
	/// <summary>
	/// As a HashSet, this holds each name at most once, and adding a name that is already present
	/// leaves the set unchanged.
	/// </summary>
	private static readonly HashSet<string> structTypes;
	private static readonly HashSet<string> staticClasses;
	private static readonly HashSet<string> stringSet3;
	private static readonly HashSet<string> stringSet4;
	private static readonly HashSet<string> stringSet5;
	private static readonly HashSet<string> stringSet6;
	private static readonly Dictionary<string, PrimitiveType> typeKindMap9;
	private static readonly Dictionary<string, ConversionFamily> familiesByName;
	private static readonly Dictionary<string, ConversionFamily> valueKindMap2;
	private static readonly Dictionary<string, ConversionFamily> valueKindMap3;
	private static readonly Dictionary<string, ConversionFamily> valueKindMap4;
	/// <summary>
	/// This is the only field here without readonly, so it can be reassigned at any time after
	/// initialization, and every caller of the class shares that one value.
	/// </summary>
	private static bool flag;
	private static readonly Dictionary<string, PrimitiveType> typeKindMap10;
	private static readonly List<string> stringList7;
	private static readonly List<string> stringList8;
	private static readonly List<string> stringList9;
	private static readonly List<string> stringList10;
	private static readonly List<string> stringList11;
	private static readonly List<string> stringList12;
	private static readonly List<string> stringList13;
	private static readonly List<string> stringList14;
	private static readonly List<string> stringList15;
	private static readonly List<string> stringList16;
	private static readonly List<string> stringList17;
	/// <summary>
	/// The field is readonly, but the array's elements can still be overwritten in place.
	/// </summary>
	private static readonly char[] separatorChars;
}
