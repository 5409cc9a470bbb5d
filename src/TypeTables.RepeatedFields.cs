internal static partial class TypeTables
{
    /// <summary>
    /// Like every field here, this has no initializer, so the readonly reference can only be
    /// assigned during type initialization. After that the reference is fixed, but entries can
    /// still be added or removed. Because the field is static, all threads share it, and Dictionary
    /// does not support concurrent writes.
    /// </summary>
    private static readonly System.Collections.Generic.Dictionary<string, PrimitiveType> primitiveKinds;
    private static readonly System.Collections.Generic.Dictionary<string, PrimitiveType> _mappings2;
    private static readonly System.Collections.Generic.Dictionary<string, PrimitiveType> _mappings3;
    private static readonly System.Collections.Generic.Dictionary<string, PrimitiveType> _mappings4;
    private static readonly System.Collections.Generic.Dictionary<string, PrimitiveType> _mappings5;
    private static readonly System.Collections.Generic.Dictionary<string, PrimitiveType> _mappings6;
    private static readonly System.Collections.Generic.Dictionary<string, PrimitiveType> _mappings7;
    private static readonly System.Collections.Generic.Dictionary<string, PrimitiveType> _mappings8;
    private static readonly System.Collections.Generic.List<string> _names1;
    /// <summary>
    /// The list holds instances of the nested ConversionTable type. It stays the same object for
    /// the life of the process, though its items can still change.
    /// </summary>
    private static readonly System.Collections.Generic.List<TypeTables.ConversionTable> conversionTables;
    private static readonly System.Collections.Generic.List<string> _names2;
    private static readonly System.Collections.Generic.List<string> _names3;
    private static readonly System.Collections.Generic.List<string> _names4;
    private static readonly System.Collections.Generic.List<string> _names5;
    private static readonly System.Collections.Generic.List<string> _names6;
    /// <summary>
    /// Lookups in this HashSet take constant time on average. Adding a duplicate returns false and
    /// leaves the set unchanged.
    /// </summary>
    private static readonly System.Collections.Generic.HashSet<string> structTypes;
    private static readonly System.Collections.Generic.HashSet<string> staticClasses;
    private static readonly System.Collections.Generic.HashSet<string> _nameSet3;
    private static readonly System.Collections.Generic.HashSet<string> _nameSet4;
    private static readonly System.Collections.Generic.HashSet<string> _nameSet5;
    private static readonly System.Collections.Generic.HashSet<string> _nameSet6;
    private static readonly System.Collections.Generic.Dictionary<string, PrimitiveType> _mappings9;
    /// <summary>
    /// Maps a string key to a ConversionFamily. The indexer throws KeyNotFoundException for an
    /// absent key and ArgumentNullException for a null key, so lookups of names that may be missing
    /// need TryGetValue.
    /// </summary>
    private static readonly System.Collections.Generic.Dictionary<string, ConversionFamily> familiesByName;
    private static readonly System.Collections.Generic.Dictionary<string, ConversionFamily> _entryMap2;
    private static readonly System.Collections.Generic.Dictionary<string, ConversionFamily> _entryMap3;
    private static readonly System.Collections.Generic.Dictionary<string, ConversionFamily> _entryMap4;
    /// <summary>
    /// This is the only field here that is not readonly, so any code in the class can reassign it
    /// at any time. Being static, its value is shared by every caller and thread.
    /// </summary>
    private static bool _flag;
    private static readonly System.Collections.Generic.Dictionary<string, PrimitiveType> _mappings10;
    private static readonly System.Collections.Generic.List<string> _names7;
    private static readonly System.Collections.Generic.List<string> _names8;
    private static readonly System.Collections.Generic.List<string> _names9;
    private static readonly System.Collections.Generic.List<string> _names10;
    private static readonly System.Collections.Generic.List<string> _names11;
    private static readonly System.Collections.Generic.List<string> _names12;
    private static readonly System.Collections.Generic.List<string> _names13;
    private static readonly System.Collections.Generic.List<string> _names14;
    private static readonly System.Collections.Generic.List<string> _names15;
    private static readonly System.Collections.Generic.List<string> _names16;
    private static readonly System.Collections.Generic.List<string> _names17;
    /// <summary>
    /// Readonly fixes only which array is referenced; individual characters in it can still be
    /// overwritten.
    /// </summary>
    private static readonly char[] _characters;
}
