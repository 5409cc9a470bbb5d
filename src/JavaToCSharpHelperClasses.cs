internal static class JavaToCSharpHelperClasses
{
	/// <summary>
	/// Spliced into ArrayHelperClassText as the generated class name. The method names CopyOf,
	/// CopyOfRange and Fill in that text are fixed literals with no property of their own.
	/// </summary>
	public static string ArrayHelperClassName
	{
		get
		{
			return "Arrays";
		}
	}

	/// <summary>
	/// Declared as the class name in DateTimeHelperClassText.
	/// </summary>
	public static string DateTimeHelperClassName
	{
		get
		{
			return "DateTimeHelper";
		}
	}

	/// <summary>
	/// Spliced into DateTimeHelperClassText as the name of the parameterless method that returns
	/// milliseconds, so changing it renames the generated method.
	/// </summary>
	public static string CurrentUnixTimeMillisMethodName
	{
		get
		{
			return "CurrentUnixTimeMillis";
		}
	}

	/// <summary>
	/// Declared as the class name in CollectionHelperClassText; the three names that follow become
	/// its extension methods on ICollection&lt;T&gt;.
	/// </summary>
	public static string CollectionHelperClassName
	{
		get
		{
			return "CollectionHelper";
		}
	}

	public static string CollectionContainsAllHelperMethodName
	{
		get
		{
			return "ContainsAll";
		}
	}

	public static string CollectionRemoveAllHelperMethodName
	{
		get
		{
			return "RemoveAll";
		}
	}

	public static string CollectionRetainAllHelperMethodName
	{
		get
		{
			return "RetainAll";
		}
	}

	/// <summary>
	/// Declared as the class name in ListHelperClassText, which also holds Sort and Reverse under
	/// fixed names.
	/// </summary>
	public static string ListHelperClassName
	{
		get
		{
			return "ListHelper";
		}
	}

	/// <summary>
	/// Spliced into ListHelperClassText as the name of the extension method that removes an item by
	/// index and returns it.
	/// </summary>
	public static string ListRemoveAndReturnHelperMethodName
	{
		get
		{
			return "RemoveAndReturn";
		}
	}

	/// <summary>
	/// Declared as the class name in HashMapHelperClassText; the four names that follow become its
	/// extension methods on IDictionary&lt;TKey, TValue&gt;.
	/// </summary>
	public static string HashMapHelperClassName
	{
		get
		{
			return "HashMapHelper";
		}
	}

	public static string HashMapEntrySetHelperMethodName
	{
		get
		{
			return "SetOfKeyValuePairs";
		}
	}

	/// <summary>
	/// Names the lookup that yields default(TValue) on a missing key: null for reference types,
	/// zero for numeric types.
	/// </summary>
	public static string HashMapGetHelperMethodName
	{
		get
		{
			return "GetValueOrNull";
		}
	}

	public static string HashMapGetOrDefaultHelperMethodName
	{
		get
		{
			return "GetOrDefault";
		}
	}

	public static string HashMapPutAllHelperMethodName
	{
		get
		{
			return "PutAll";
		}
	}

	/// <summary>
	/// Declared as the class name in StringHelperClassText; the method names in that text are fixed
	/// literals.
	/// </summary>
	public static string StringHelperClassName
	{
		get
		{
			return "StringHelper";
		}
	}

	/// <summary>
	/// Declared as the class name in MathHelperClassText.
	/// </summary>
	public static string MathHelperClassName
	{
		get
		{
			return "MathHelper";
		}
	}

	/// <summary>
	/// In MathHelperClassText this name is emitted as a static property, not a method, so generated
	/// code must read it without parentheses.
	/// </summary>
	public static string MathRandomNextDoubleMethodName
	{
		get
		{
			return "NextDouble";
		}
	}

	/// <summary>
	/// Spliced into MathHelperClassText as a method taking and returning double; Log1p below is
	/// handled the same way.
	/// </summary>
	public static string MathExpm1MethodName
	{
		get
		{
			return "Expm1";
		}
	}

	public static string MathLog1pMethodName
	{
		get
		{
			return "Log1p";
		}
	}

	public static string ArrayHelperClassText
	{
		get
		{
			// CopyOf allocates newLength slots and copies Math.Min(original.Length, newLength)
			// items, so a shorter length truncates and a longer one pads with default(T). For
			// example, 3 items copied into length 5 leave two defaults. CopyOfRange copies toIndex
			// - fromIndex items, so a range past the end makes Array.Copy throw. The ranged Fill
			// treats fromIndex as inclusive and toIndex as exclusive.
			return "//---------------------------------------------------------------------------------------------------------\r\n" +
				"//\tCopyright © " + CopyrightInfo.CopyrightYearRange(AppCore.ProductName) + " Dorbevo Software Solutions, Inc.\r\n" +
				"//\tThis class can be used by anyone provided that the copyright notice remains intact.\r\n" +
				"//\r\n" +
				"//\tThis class is used to replace some calls to java.util.Arrays methods with the C# equivalent.\r\n" +
				"//---------------------------------------------------------------------------------------------------------\r\n" +
				"using System;\r\n" +
				"\r\n" +
				"internal static class " + ArrayHelperClassName + "\r\n" +
				"{\r\n" +
				"\tpublic static T[] CopyOf<T>(T[] original, int newLength)\r\n" +
				"\t{\r\n" +
				"\t\tT[] dest = new T[newLength];\r\n" +
				"\t\tArray.Copy(original, dest, Math.Min(original.Length, newLength));\r\n" +
				"\t\treturn dest;\r\n" +
				"\t}\r\n" +
				"\r\n" +
				"\tpublic static T[] CopyOfRange<T>(T[] original, int fromIndex, int toIndex)\r\n" +
				"\t{\r\n" +
				"\t\tint length = toIndex - fromIndex;\r\n" +
				"\t\tT[] dest = new T[length];\r\n" +
				"\t\tArray.Copy(original, fromIndex, dest, 0, length);\r\n" +
				"\t\treturn dest;\r\n" +
				"\t}\r\n" +
				"\r\n" +
				"\tpublic static void Fill<T>(T[] array, T value)\r\n" +
				"\t{\r\n" +
				"\t\tfor (int i = 0; i < array.Length; i++)\r\n" +
				"\t\t{\r\n" +
				"\t\t\tarray[i] = value;\r\n" +
				"\t\t}\r\n" +
				"\t}\r\n" +
				"\r\n" +
				"\tpublic static void Fill<T>(T[] array, int fromIndex, int toIndex, T value)\r\n" +
				"\t{\r\n" +
				"\t\tfor (int i = fromIndex; i < toIndex; i++)\r\n" +
				"\t\t{\r\n" +
				"\t\t\tarray[i] = value;\r\n" +
				"\t\t}\r\n" +
				"\t}\r\n" +
				"}";
		}
	}

	/// <summary>
	/// Source text for the Unix-time helper, whose class is named by DateTimeHelperClassName and
	/// whose method is named by CurrentUnixTimeMillisMethodName.
	/// </summary>
	public static string DateTimeHelperClassText
	{
		get
		{
			// The generated method subtracts a UTC DateTime for 1 January 1970 from
			// DateTime.UtcNow. It casts TotalMilliseconds to long, which drops the fraction, so
			// 1.9 ms becomes 1. Both values are UTC, so the local time zone never enters the
			// result.
			return "//---------------------------------------------------------------------------------------------------------\r\n" +
				"//\tCopyright © " + CopyrightInfo.CopyrightYearRange(AppCore.ProductName) + " Dorbevo Software Solutions, Inc.\r\n" +
				"//\tThis class can be used by anyone provided that the copyright notice remains intact.\r\n" +
				"//\r\n" +
				"//\tThis class is used to replace calls to Java's System.currentTimeMillis with the C# equivalent.\r\n" +
				"//\tUnix time is defined as the number of seconds that have elapsed since midnight UTC, 1 January 1970.\r\n" +
				"//---------------------------------------------------------------------------------------------------------\r\n" +
				"using System;\r\n" +
				"\r\n" +
				"internal static class " + DateTimeHelperClassName + "\r\n" +
				"{\r\n" +
				"\tprivate static readonly DateTime Jan1st1970 = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);\r\n" +
				"\tpublic static long " + CurrentUnixTimeMillisMethodName + "()\r\n" +
				"\t{\r\n" +
				"\t\treturn (long)(DateTime.UtcNow - Jan1st1970).TotalMilliseconds;\r\n" +
				"\t}\r\n" +
				"}";
		}
	}

	/// <summary>
	/// Source text for the ContainsAll, RemoveAll and RetainAll extension methods; each method
	/// throws NullReferenceException itself when c2 is null.
	/// </summary>
	public static string CollectionHelperClassText
	{
		get
		{
			// ContainsAll returns false at the first c2 item missing from c1 and true when c2 is
			// empty. RemoveAll makes at most one Remove call per c2 item, so with c1 = {1, 1, 2}
			// and c2 = {1} one 1 stays in c1 and the result is true. RetainAll first copies c1
			// into an array and loops over that copy. Removing from c1 while enumerating c1 itself
			// would make most collections throw InvalidOperationException.
			return "//---------------------------------------------------------------------------------------------------------\r\n" +
				"//\tCopyright © " + CopyrightInfo.CopyrightYearRange(AppCore.ProductName) + " Dorbevo Software Solutions, Inc.\r\n" +
				"//\tThis class can be used by anyone provided that the copyright notice remains intact.\r\n" +
				"//\r\n" +
				"//\tThis class is used to replace calls to some Java Collection methods.\r\n" +
				"//---------------------------------------------------------------------------------------------------------\r\n" +
				"using System;\r\n" +
				"using System.Collections.Generic;\r\n" +
				"\r\n" +
				"internal static class " + CollectionHelperClassName + "\r\n" +
				"{\r\n" +
				"\tpublic static bool " + CollectionContainsAllHelperMethodName + "<T>(this ICollection<T> c1, ICollection<T> c2)\r\n" +
				"\t{\r\n" +
				"\t\tif (c2 is null)\r\n" +
				"\t\t\tthrow new NullReferenceException();\r\n" +
				"\r\n" +
				"\t\tforeach (T item in c2)\r\n" +
				"\t\t{\r\n" +
				"\t\t\tif (!c1.Contains(item))\r\n" +
				"\t\t\t\treturn false;\r\n" +
				"\t\t}\r\n" +
				"\t\treturn true;\r\n" +
				"\t}\r\n" +
				"\r\n" +
				"\tpublic static bool " + CollectionRemoveAllHelperMethodName + "<T>(this ICollection<T> c1, ICollection<T> c2)\r\n" +
				"\t{\r\n" +
				"\t\tif (c2 is null)\r\n" +
				"\t\t\tthrow new NullReferenceException();\r\n" +
				"\r\n" +
				"\t\tbool changed = false;\r\n" +
				"\t\tforeach (T item in c2)\r\n" +
				"\t\t{\r\n" +
				"\t\t\tif (c1.Contains(item))\r\n" +
				"\t\t\t{\r\n" +
				"\t\t\t\tc1.Remove(item);\r\n" +
				"\t\t\t\tchanged = true;\r\n" +
				"\t\t\t}\r\n" +
				"\t\t}\r\n" +
				"\t\treturn changed;\r\n" +
				"\t}\r\n" +
				"\r\n" +
				"\tpublic static bool " + CollectionRetainAllHelperMethodName + "<T>(this ICollection<T> c1, ICollection<T> c2)\r\n" +
				"\t{\r\n" +
				"\t\tif (c2 is null)\r\n" +
				"\t\t\tthrow new NullReferenceException();\r\n" +
				"\r\n" +
				"\t\tbool changed = false;\r\n" +
				"\t\tT[] arrayCopy = new T[c1.Count];\r\n" +
				"\t\tc1.CopyTo(arrayCopy, 0);\r\n" +
				"\t\tforeach (T item in arrayCopy)\r\n" +
				"\t\t{\r\n" +
				"\t\t\tif (!c2.Contains(item))\r\n" +
				"\t\t\t{\r\n" +
				"\t\t\t\tc1.Remove(item);\r\n" +
				"\t\t\t\tchanged = true;\r\n" +
				"\t\t\t}\r\n" +
				"\t\t}\r\n" +
				"\t\treturn changed;\r\n" +
				"\t}\r\n" +
				"}";
		}
	}

	/// <summary>
	/// Text of the list helper. RemoveAndReturn reads the item before removing it, because after
	/// RemoveAt the index points at the next element. An index past the end throws
	/// IndexOutOfRangeException before the list is touched. A negative index is left for the list
	/// indexer to reject. Sort and Reverse work in place on any IList, as Collections.sort and
	/// reverse do; Sort keeps equal elements in their order, as Java's sort does.
	/// </summary>
	public static string ListHelperClassText
	{
		// Builds the list helper text; it adds System.Linq because Sort orders the items with
		// OrderBy.
		get
		{
			// Sort writes the ordered items back by index, so the list keeps its length and
			// identity. It needs T to be comparable by the default comparer, or OrderBy throws
			// when enumerated. Reverse swaps from both ends inward and stops when i meets j. For
			// five items it swaps positions 0 and 4, then 1 and 3, and leaves 2 unchanged.
			return "//---------------------------------------------------------------------------------------------------------\r\n" +
				"//\tCopyright © " + CopyrightInfo.CopyrightYearRange(AppCore.ProductName) + " Dorbevo Software Solutions, Inc.\r\n" +
				"//\tThis class can be used by anyone provided that the copyright notice remains intact.\r\n" +
				"//\r\n" +
				"//\tThis class is used to replace calls to some Java List methods.\r\n" +
				"//---------------------------------------------------------------------------------------------------------\r\n" +
				"using System;\r\n" +
				"using System.Collections.Generic;\r\n" +
				"using System.Linq;\r\n" +
				"\r\n" +
				"internal static class " + ListHelperClassName + "\r\n" +
				"{\r\n" +
				"\tpublic static T " + ListRemoveAndReturnHelperMethodName + "<T>(this IList<T> list, int index)\r\n" +
				"\t{\r\n" +
				"\t\tif (index > list.Count - 1)\r\n" +
				"\t\t\tthrow new System.IndexOutOfRangeException();\r\n" +
				"\r\n" +
				"\t\tT foundItem = list[index];\r\n" +
				"\t\tlist.RemoveAt(index);\r\n" +
				"\t\treturn foundItem;\r\n" +
				"\t}\r\n" +
				"\r\n" +
				"\tpublic static void Sort<T>(this IList<T> list)\r\n" +
				"\t{\r\n" +
				"\t\tT[] sorted = list.OrderBy(item => item).ToArray();\r\n" +
				"\t\tfor (int i = 0; i < sorted.Length; i++)\r\n" +
				"\t\t\tlist[i] = sorted[i];\r\n" +
				"\t}\r\n" +
				"\r\n" +
				"\tpublic static void Reverse<T>(this IList<T> list)\r\n" +
				"\t{\r\n" +
				"\t\tfor (int i = 0, j = list.Count - 1; i < j; i++, j--)\r\n" +
				"\t\t\t(list[i], list[j]) = (list[j], list[i]);\r\n" +
				"\t}\r\n" +
				"}";
		}
	}

	/// <summary>
	/// Source text for the dictionary helpers; each is an extension method on IDictionary&lt;TKey,
	/// TValue&gt;.
	/// </summary>
	public static string HashMapHelperClassText
	{
		get
		{
			// SetOfKeyValuePairs copies every pair into a new HashSet, so later changes to the
			// dictionary are not seen in the set, nor the reverse. GetOrDefault returns
			// defaultValue only when the key is absent; a stored null is still returned. PutAll
			// assigns through the indexer, so keys already in d1 get d2's value, and new keys are
			// added.
			return "//---------------------------------------------------------------------------------------------------------\r\n" +
				"//\tCopyright © " + CopyrightInfo.CopyrightYearRange(AppCore.ProductName) + " Dorbevo Software Solutions, Inc.\r\n" +
				"//\tThis class can be used by anyone provided that the copyright notice remains intact.\r\n" +
				"//\r\n" +
				"//\tThis class is used to replace calls to some Java HashMap or Hashtable methods.\r\n" +
				"//---------------------------------------------------------------------------------------------------------\r\n" +
				"using System;\r\n" +
				"using System.Collections.Generic;\r\n" +
				"\r\n" +
				"internal static class " + HashMapHelperClassName + "\r\n" +
				"{\r\n" +
				"\tpublic static HashSet<KeyValuePair<TKey, TValue>> " + HashMapEntrySetHelperMethodName + "<TKey, TValue>(this IDictionary<TKey, TValue> dictionary)\r\n" +
				"\t{\r\n" +
				"\t\tHashSet<KeyValuePair<TKey, TValue>> entries = new HashSet<KeyValuePair<TKey, TValue>>();\r\n" +
				"\t\tforeach (KeyValuePair<TKey, TValue> keyValuePair in dictionary)\r\n" +
				"\t\t{\r\n" +
				"\t\t\tentries.Add(keyValuePair);\r\n" +
				"\t\t}\r\n" +
				"\t\treturn entries;\r\n" +
				"\t}\r\n" +
				"\r\n" +
				"\tpublic static TValue " + HashMapGetHelperMethodName + "<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)\r\n" +
				"\t{\r\n" +
				"\t\tTValue ret;\r\n" +
				"\t\tdictionary.TryGetValue(key, out ret);\r\n" +
				"\t\treturn ret;\r\n" +
				"\t}\r\n" +
				"\r\n" +
				"\tpublic static TValue " + HashMapGetOrDefaultHelperMethodName + "<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue)\r\n" +
				"\t{\r\n" +
				"\t\tTValue ret;\r\n" +
				"\t\tif (dictionary.TryGetValue(key, out ret))\r\n" +
				"\t\t\treturn ret;\r\n" +
				"\t\telse\r\n" +
				"\t\t\treturn defaultValue;\r\n" +
				"\t}\r\n" +
				"\r\n" +
				"\tpublic static void " + HashMapPutAllHelperMethodName + "<TKey, TValue>(this IDictionary<TKey, TValue> d1, IDictionary<TKey, TValue> d2)\r\n" +
				"\t{\r\n" +
				"\t\tif (d2 is null)\r\n" +
				"\t\t\tthrow new NullReferenceException();\r\n" +
				"\r\n" +
				"\t\tforeach (TKey key in d2.Keys)\r\n" +
				"\t\t{\r\n" +
				"\t\t\td1[key] = d2[key];\r\n" +
				"\t\t}\r\n" +
				"\t}\r\n" +
				"}";
		}
	}

	/// <summary>
	/// Source text for the string helpers; the NewString overloads are plain static methods, while
	/// StartsWith, Split and GetBytes are extension methods on string.
	/// </summary>
	public static string StringHelperClassText
	{
		// The text is rebuilt on each read, like the other class texts.
		get
		{
			// StartsWith holds only when an ordinal IndexOf search starting at toffset finds
			// prefix exactly at toffset. For "abcabc", "bc" and 1, IndexOf gives 1, so the result
			// is true. Split runs Regex.Split, and when trimming it walks back from the end to the
			// last non-empty piece and resizes to it. For "a,b,," split on "," the pieces are a,
			// b, "" and ""; the walk stops at b and keeps two. A single piece, or pieces that are
			// all empty, are returned unchanged. The (byte[])(object) casts reuse the sbyte array
			// as bytes without copying. NewString defaults to UTF-8, and GetSBytesForEncoding
			// sizes its array with GetByteCount before encoding into it.
			return "//-------------------------------------------------------------------------------------------\r\n" +
				"//\tCopyright © " + CopyrightInfo.CopyrightYearRange(AppCore.ProductName) + " Dorbevo Software Solutions, Inc.\r\n" +
				"//\tThis class can be used by anyone provided that the copyright notice remains intact.\r\n" +
				"//\r\n" +
				"//\tThis class is used to convert some aspects of the Java String class.\r\n" +
				"//-------------------------------------------------------------------------------------------\r\n" +
				"using System;\r\n" +
				"using System.Text;\r\n" +
				"using System.Text.RegularExpressions;\r\n" +
				"\r\n" +
				"internal static class " + StringHelperClassName + "\r\n" +
				"{\r\n" +
				"\t//------------------------------------------------------------------------------------\r\n" +
				"\t//\tThis method is used to replace calls to the 2-arg Java String.startsWith method.\r\n" +
				"\t//------------------------------------------------------------------------------------\r\n" +
				"\tpublic static bool StartsWith(this string self, string prefix, int toffset)\r\n" +
				"\t{\r\n" +
				"\t\treturn self.IndexOf(prefix, toffset, StringComparison.Ordinal) == toffset;\r\n" +
				"\t}\r\n" +
				"\r\n" +
				"\t//------------------------------------------------------------------------------\r\n" +
				"\t//\tThis method is used to replace most calls to the Java String.split method.\r\n" +
				"\t//------------------------------------------------------------------------------\r\n" +
				"\tpublic static string[] Split(this string self, string regexDelimiter, bool trimTrailingEmptyStrings)\r\n" +
				"\t{\r\n" +
				"\t\tstring[] splitArray = Regex.Split(self, regexDelimiter);\r\n" +
				"\r\n" +
				"\t\tif (trimTrailingEmptyStrings)\r\n" +
				"\t\t{\r\n" +
				"\t\t\tif (splitArray.Length > 1)\r\n" +
				"\t\t\t{\r\n" +
				"\t\t\t\tfor (int i = splitArray.Length; i > 0; i--)\r\n" +
				"\t\t\t\t{\r\n" +
				"\t\t\t\t\tif (splitArray[i - 1].Length > 0)\r\n" +
				"\t\t\t\t\t{\r\n" +
				"\t\t\t\t\t\tif (i < splitArray.Length)\r\n" +
				"\t\t\t\t\t\t\tArray.Resize(ref splitArray, i);\r\n" +
				"\r\n" +
				"\t\t\t\t\t\tbreak;\r\n" +
				"\t\t\t\t\t}\r\n" +
				"\t\t\t\t}\r\n" +
				"\t\t\t}\r\n" +
				"\t\t}\r\n" +
				"\r\n" +
				"\t\treturn splitArray;\r\n" +
				"\t}\r\n" +
				"\r\n" +
				"\t//-----------------------------------------------------------------------------\r\n" +
				"\t//\tThese methods are used to replace calls to some Java String constructors.\r\n" +
				"\t//-----------------------------------------------------------------------------\r\n" +
				"\tpublic static string NewString(sbyte[] bytes)\r\n" +
				"\t{\r\n" +
				"\t\treturn NewString(bytes, 0, bytes.Length);\r\n" +
				"\t}\r\n" +
				"\tpublic static string NewString(sbyte[] bytes, int index, int count)\r\n" +
				"\t{\r\n" +
				"\t\treturn Encoding.UTF8.GetString((byte[])(object)bytes, index, count);\r\n" +
				"\t}\r\n" +
				"\tpublic static string NewString(sbyte[] bytes, string encoding)\r\n" +
				"\t{\r\n" +
				"\t\treturn NewString(bytes, 0, bytes.Length, encoding);\r\n" +
				"\t}\r\n" +
				"\tpublic static string NewString(sbyte[] bytes, int index, int count, string encoding)\r\n" +
				"\t{\r\n" +
				"\t\treturn NewString(bytes, index, count, Encoding.GetEncoding(encoding));\r\n" +
				"\t}\r\n" +
				"\tpublic static string NewString(sbyte[] bytes, Encoding encoding)\r\n" +
				"\t{\r\n" +
				"\t\treturn NewString(bytes, 0, bytes.Length, encoding);\r\n" +
				"\t}\r\n" +
				"\tpublic static string NewString(sbyte[] bytes, int index, int count, Encoding encoding)\r\n" +
				"\t{\r\n" +
				"\t\treturn encoding.GetString((byte[])(object)bytes, index, count);\r\n" +
				"\t}\r\n" +
				"\r\n" +
				"\t//--------------------------------------------------------------------------------\r\n" +
				"\t//\tThese methods are used to replace calls to the Java String.getBytes methods.\r\n" +
				"\t//--------------------------------------------------------------------------------\r\n" +
				"\tpublic static sbyte[] GetBytes(this string self)\r\n" +
				"\t{\r\n" +
				"\t\treturn GetSBytesForEncoding(Encoding.UTF8, self);\r\n" +
				"\t}\r\n" +
				"\tpublic static sbyte[] GetBytes(this string self, Encoding encoding)\r\n" +
				"\t{\r\n" +
				"\t\treturn GetSBytesForEncoding(encoding, self);\r\n" +
				"\t}\r\n" +
				"\tpublic static sbyte[] GetBytes(this string self, string encoding)\r\n" +
				"\t{\r\n" +
				"\t\treturn GetSBytesForEncoding(Encoding.GetEncoding(encoding), self);\r\n" +
				"\t}\r\n" +
				"\tprivate static sbyte[] GetSBytesForEncoding(Encoding encoding, string s)\r\n" +
				"\t{\r\n" +
				"\t\tsbyte[] sbytes = new sbyte[encoding.GetByteCount(s)];\r\n" +
				"\t\tencoding.GetBytes(s, 0, s.Length, (byte[])(object)sbytes, 0);\r\n" +
				"\t\treturn sbytes;\r\n" +
				"\t}\r\n" +
				"}";
		}
	}

	/// <summary>
	/// Declared as the class name in ByteBufferSimulationClassText and used there for the
	/// constructor, finalizer and every chaining return type.
	/// </summary>
	public static string ByteBufferSimulationClassName
	{
		get
		{
			return "ByteBuffer";
		}
	}

	public static string ByteBufferSimulationClassText
	{
		// The class name is spliced in many times, so renaming ByteBufferSimulationClassName
		// renames every generated signature together.
		get
		{
			// The constructor is private, so callers get a buffer only through allocate, which
			// sets the stream capacity and Write mode. In Write mode limit returns the capacity;
			// flip cuts the length to the current position, rewinds to zero and switches to Read
			// mode, so limit then returns the bytes written. For example, allocate(16) and then
			// putInt(7) leaves position 4 and remaining 12; after flip, limit is 4 and remaining
			// is 4. clear rewinds and returns to Write mode but keeps the old length. compact
			// copies from the position to the end into a new stream, whose position ends after
			// those bytes. It builds a new reader and writer because the old ones still wrap the
			// old stream. get returns -1 at the end of the stream. Equals restores both positions
			// after comparing. The indexed get and put methods save the position, seek to the
			// index and then restore the position. BinaryReader and BinaryWriter use little-endian
			// order, and chars go through the writer's encoding, which is UTF-8 by default.
			return "//-------------------------------------------------------------------------------------------\r\n" +
				"//\tCopyright © " + CopyrightInfo.CopyrightYearRange(AppCore.ProductName) + " Dorbevo Software Solutions, Inc.\r\n" +
				"//\tThis class can be used by anyone provided that the copyright notice remains intact.\r\n" +
				"//\r\n" +
				"//\tThis class is used to replicate the java.nio.ByteBuffer class in C#.\r\n" +
				"//\r\n" +
				"//\tInstances are only obtainable via the static 'allocate' method.\r\n" +
				"//\r\n" +
				"//\tSome methods are not available:\r\n" +
				"//\t\tAll methods which create shared views of the buffer such as: array,\r\n" +
				"//\t\tasCharBuffer, asDoubleBuffer, asFloatBuffer, asIntBuffer, asLongBuffer,\r\n" +
				"//\t\tasReadOnlyBuffer, asShortBuffer, duplicate, slice, & wrap.\r\n" +
				"//\r\n" +
				"//\t\tOther methods such as: mark, reset, isReadOnly, order, compareTo,\r\n" +
				"//\t\tarrayOffset, & the limit setter method.\r\n" +
				"//-------------------------------------------------------------------------------------------\r\n" +
				"using System.IO;\r\n" +
				"\r\n" +
				"public class " + ByteBufferSimulationClassName + "\r\n" +
				"{\r\n" +
				"\t//'Mode' is only used to determine whether to return data length or capacity from the 'limit' method:\r\n" +
				"\tprivate enum Mode\r\n" +
				"\t{\r\n" +
				"\t\tRead,\r\n" +
				"\t\tWrite\r\n" +
				"\t}\r\n" +
				"\tprivate Mode mode;\r\n" +
				"\r\n" +
				"\tprivate MemoryStream stream;\r\n" +
				"\tprivate BinaryReader reader;\r\n" +
				"\tprivate BinaryWriter writer;\r\n" +
				"\r\n" +
				"\tprivate " + ByteBufferSimulationClassName + "()\r\n" +
				"\t{\r\n" +
				"\t\tstream = new MemoryStream();\r\n" +
				"\t\treader = new BinaryReader(stream);\r\n" +
				"\t\twriter = new BinaryWriter(stream);\r\n" +
				"\t}\r\n" +
				"\r\n" +
				"\t~" + ByteBufferSimulationClassName + "()\r\n" +
				"\t{\r\n" +
				"\t\treader.Close();\r\n" +
				"\t\twriter.Close();\r\n" +
				"\t\tstream.Close();\r\n" +
				"\t\tstream.Dispose();\r\n" +
				"\t}\r\n" +
				"\r\n" +
				"\tpublic static " + ByteBufferSimulationClassName + " allocate(int capacity)\r\n" +
				"\t{\r\n" +
				"\t\t" + ByteBufferSimulationClassName + " buffer = new " + ByteBufferSimulationClassName + "();\r\n" +
				"\t\tbuffer.stream.Capacity = capacity;\r\n" +
				"\t\tbuffer.mode = Mode.Write;\r\n" +
				"\t\treturn buffer;\r\n" +
				"\t}\r\n" +
				"\r\n" +
				"\tpublic static " + ByteBufferSimulationClassName + " allocateDirect(int capacity)\r\n" +
				"\t{\r\n" +
				"\t\t//this wrapper class makes no distinction between 'allocate' & 'allocateDirect'\r\n" +
				"\t\treturn allocate(capacity);\r\n" +
				"\t}\r\n" +
				"\r\n" +
				"\tpublic int capacity()\r\n" +
				"\t{\r\n" +
				"\t\treturn stream.Capacity;\r\n" +
				"\t}\r\n" +
				"\r\n" +
				"\tpublic " + ByteBufferSimulationClassName + " flip()\r\n" +
				"\t{\r\n" +
				"\t\tmode = Mode.Read;\r\n" +
				"\t\tstream.SetLength(stream.Position);\r\n" +
				"\t\tstream.Position = 0;\r\n" +
				"\t\treturn this;\r\n" +
				"\t}\r\n" +
				"\r\n" +
				"\tpublic " + ByteBufferSimulationClassName + " clear()\r\n" +
				"\t{\r\n" +
				"\t\tmode = Mode.Write;\r\n" +
				"\t\tstream.Position = 0;\r\n" +
				"\t\treturn this;\r\n" +
				"\t}\r\n" +
				"\r\n" +
				"\tpublic " + ByteBufferSimulationClassName + " compact()\r\n" +
				"\t{\r\n" +
				"\t\tmode = Mode.Write;\r\n" +
				"\t\tMemoryStream newStream = new MemoryStream(stream.Capacity);\r\n" +
				"\t\tstream.CopyTo(newStream);\r\n" +
				"\t\tstream = newStream;\r\n" +
				"\t\treader = new BinaryReader(stream);\r\n" +
				"\t\twriter = new BinaryWriter(stream);\r\n" +
				"\t\treturn this;\r\n" +
				"\t}\r\n" +
				"\r\n" +
				"\tpublic " + ByteBufferSimulationClassName + " rewind()\r\n" +
				"\t{\r\n" +
				"\t\tstream.Position = 0;\r\n" +
				"\t\treturn this;\r\n" +
				"\t}\r\n" +
				"\r\n" +
				"\tpublic long limit()\r\n" +
				"\t{\r\n" +
				"\t\tif (mode == Mode.Write)\r\n" +
				"\t\t\treturn stream.Capacity;\r\n" +
				"\t\telse\r\n" +
				"\t\t\treturn stream.Length;\r\n" +
				"\t}\r\n" +
				"\r\n" +
				"\tpublic long position()\r\n" +
				"\t{\r\n" +
				"\t\treturn stream.Position;\r\n" +
				"\t}\r\n" +
				"\r\n" +
				"\tpublic " + ByteBufferSimulationClassName + " position(long newPosition)\r\n" +
				"\t{\r\n" +
				"\t\tstream.Position = newPosition;\r\n" +
				"\t\treturn this;\r\n" +
				"\t}\r\n" +
				"\r\n" +
				"\tpublic long remaining()\r\n" +
				"\t{\r\n" +
				"\t\treturn this.limit() - this.position();\r\n" +
				"\t}\r\n" +
				"\r\n" +
				"\tpublic bool hasRemaining()\r\n" +
				"\t{\r\n" +
				"\t\treturn this.remaining() > 0;\r\n" +
				"\t}\r\n" +
				"\r\n" +
				"\tpublic int get()\r\n" +
				"\t{\r\n" +
				"\t\treturn stream.ReadByte();\r\n" +
				"\t}\r\n" +
				"\r\n" +
				"\tpublic " + ByteBufferSimulationClassName + " get(byte[] dst, int offset, int length)\r\n" +
				"\t{\r\n" +
				"\t\tstream.Read(dst, offset, length);\r\n" +
				"\t\treturn this;\r\n" +
				"\t}\r\n" +
				"\r\n" +
				"\tpublic " + ByteBufferSimulationClassName + " put(byte b)\r\n" +
				"\t{\r\n" +
				"\t\tstream.WriteByte(b);\r\n" +
				"\t\treturn this;\r\n" +
				"\t}\r\n" +
				"\r\n" +
				"\tpublic " + ByteBufferSimulationClassName + " put(byte[] src, int offset, int length)\r\n" +
				"\t{\r\n" +
				"\t\tstream.Write(src, offset, length);\r\n" +
				"\t\treturn this;\r\n" +
				"\t}\r\n" +
				"\r\n" +
				"\tpublic bool Equals(" + ByteBufferSimulationClassName + " other)\r\n" +
				"\t{\r\n" +
				"\t\tif (other != null && this.remaining() == other.remaining())\r\n" +
				"\t\t{\r\n" +
				"\t\t\tlong thisOriginalPosition = this.position();\r\n" +
				"\t\t\tlong otherOriginalPosition = other.position();\r\n" +
				"\r\n" +
				"\t\t\tbool differenceFound = false;\r\n" +
				"\t\t\twhile (stream.Position < stream.Length)\r\n" +
				"\t\t\t{\r\n" +
				"\t\t\t\tif (this.get() != other.get())\r\n" +
				"\t\t\t\t{\r\n" +
				"\t\t\t\t\tdifferenceFound = true;\r\n" +
				"\t\t\t\t\tbreak;\r\n" +
				"\t\t\t\t}\r\n" +
				"\t\t\t}\r\n" +
				"\r\n" +
				"\t\t\tthis.position(thisOriginalPosition);\r\n" +
				"\t\t\tother.position(otherOriginalPosition);\r\n" +
				"\r\n" +
				"\t\t\treturn ! differenceFound;\r\n" +
				"\t\t}\r\n" +
				"\t\telse\r\n" +
				"\t\t\treturn false;\r\n" +
				"\t}\r\n" +
				"\r\n" +
				"\t//methods using the internal BinaryReader:\r\n" +
				"\tpublic char getChar()\r\n" +
				"\t{\r\n" +
				"\t\treturn reader.ReadChar();\r\n" +
				"\t}\r\n" +
				"\tpublic char getChar(int index)\r\n" +
				"\t{\r\n" +
				"\t\tlong originalPosition = stream.Position;\r\n" +
				"\t\tstream.Position = index;\r\n" +
				"\t\tchar value = reader.ReadChar();\r\n" +
				"\t\tstream.Position = originalPosition;\r\n" +
				"\t\treturn value;\r\n" +
				"\t}\r\n" +
				"\tpublic double getDouble()\r\n" +
				"\t{\r\n" +
				"\t\treturn reader.ReadDouble();\r\n" +
				"\t}\r\n" +
				"\tpublic double getDouble(int index)\r\n" +
				"\t{\r\n" +
				"\t\tlong originalPosition = stream.Position;\r\n" +
				"\t\tstream.Position = index;\r\n" +
				"\t\tdouble value = reader.ReadDouble();\r\n" +
				"\t\tstream.Position = originalPosition;\r\n" +
				"\t\treturn value;\r\n" +
				"\t}\r\n" +
				"\tpublic float getFloat()\r\n" +
				"\t{\r\n" +
				"\t\treturn reader.ReadSingle();\r\n" +
				"\t}\r\n" +
				"\tpublic float getFloat(int index)\r\n" +
				"\t{\r\n" +
				"\t\tlong originalPosition = stream.Position;\r\n" +
				"\t\tstream.Position = index;\r\n" +
				"\t\tfloat value = reader.ReadSingle();\r\n" +
				"\t\tstream.Position = originalPosition;\r\n" +
				"\t\treturn value;\r\n" +
				"\t}\r\n" +
				"\tpublic int getInt()\r\n" +
				"\t{\r\n" +
				"\t\treturn reader.ReadInt32();\r\n" +
				"\t}\r\n" +
				"\tpublic int getInt(int index)\r\n" +
				"\t{\r\n" +
				"\t\tlong originalPosition = stream.Position;\r\n" +
				"\t\tstream.Position = index;\r\n" +
				"\t\tint value = reader.ReadInt32();\r\n" +
				"\t\tstream.Position = originalPosition;\r\n" +
				"\t\treturn value;\r\n" +
				"\t}\r\n" +
				"\tpublic long getLong()\r\n" +
				"\t{\r\n" +
				"\t\treturn reader.ReadInt64();\r\n" +
				"\t}\r\n" +
				"\tpublic long getLong(int index)\r\n" +
				"\t{\r\n" +
				"\t\tlong originalPosition = stream.Position;\r\n" +
				"\t\tstream.Position = index;\r\n" +
				"\t\tlong value = reader.ReadInt64();\r\n" +
				"\t\tstream.Position = originalPosition;\r\n" +
				"\t\treturn value;\r\n" +
				"\t}\r\n" +
				"\tpublic short getShort()\r\n" +
				"\t{\r\n" +
				"\t\treturn reader.ReadInt16();\r\n" +
				"\t}\r\n" +
				"\tpublic short getShort(int index)\r\n" +
				"\t{\r\n" +
				"\t\tlong originalPosition = stream.Position;\r\n" +
				"\t\tstream.Position = index;\r\n" +
				"\t\tshort value = reader.ReadInt16();\r\n" +
				"\t\tstream.Position = originalPosition;\r\n" +
				"\t\treturn value;\r\n" +
				"\t}\r\n" +
				"\r\n" +
				"\t//methods using the internal BinaryWriter:\r\n" +
				"\tpublic " + ByteBufferSimulationClassName + " putChar(char value)\r\n" +
				"\t{\r\n" +
				"\t\twriter.Write(value);\r\n" +
				"\t\treturn this;\r\n" +
				"\t}\r\n" +
				"\tpublic " + ByteBufferSimulationClassName + " putChar(int index, char value)\r\n" +
				"\t{\r\n" +
				"\t\tlong originalPosition = stream.Position;\r\n" +
				"\t\tstream.Position = index;\r\n" +
				"\t\twriter.Write(value);\r\n" +
				"\t\tstream.Position = originalPosition;\r\n" +
				"\t\treturn this;\r\n" +
				"\t}\r\n" +
				"\tpublic " + ByteBufferSimulationClassName + " putDouble(double value)\r\n" +
				"\t{\r\n" +
				"\t\twriter.Write(value);\r\n" +
				"\t\treturn this;\r\n" +
				"\t}\r\n" +
				"\tpublic " + ByteBufferSimulationClassName + " putDouble(int index, double value)\r\n" +
				"\t{\r\n" +
				"\t\tlong originalPosition = stream.Position;\r\n" +
				"\t\tstream.Position = index;\r\n" +
				"\t\twriter.Write(value);\r\n" +
				"\t\tstream.Position = originalPosition;\r\n" +
				"\t\treturn this;\r\n" +
				"\t}\r\n" +
				"\tpublic " + ByteBufferSimulationClassName + " putFloat(float value)\r\n" +
				"\t{\r\n" +
				"\t\twriter.Write(value);\r\n" +
				"\t\treturn this;\r\n" +
				"\t}\r\n" +
				"\tpublic " + ByteBufferSimulationClassName + " putFloat(int index, float value)\r\n" +
				"\t{\r\n" +
				"\t\tlong originalPosition = stream.Position;\r\n" +
				"\t\tstream.Position = index;\r\n" +
				"\t\twriter.Write(value);\r\n" +
				"\t\tstream.Position = originalPosition;\r\n" +
				"\t\treturn this;\r\n" +
				"\t}\r\n" +
				"\tpublic " + ByteBufferSimulationClassName + " putInt(int value)\r\n" +
				"\t{\r\n" +
				"\t\twriter.Write(value);\r\n" +
				"\t\treturn this;\r\n" +
				"\t}\r\n" +
				"\tpublic " + ByteBufferSimulationClassName + " putInt(int index, int value)\r\n" +
				"\t{\r\n" +
				"\t\tlong originalPosition = stream.Position;\r\n" +
				"\t\tstream.Position = index;\r\n" +
				"\t\twriter.Write(value);\r\n" +
				"\t\tstream.Position = originalPosition;\r\n" +
				"\t\treturn this;\r\n" +
				"\t}\r\n" +
				"\tpublic " + ByteBufferSimulationClassName + " putLong(long value)\r\n" +
				"\t{\r\n" +
				"\t\twriter.Write(value);\r\n" +
				"\t\treturn this;\r\n" +
				"\t}\r\n" +
				"\tpublic " + ByteBufferSimulationClassName + " putLong(int index, long value)\r\n" +
				"\t{\r\n" +
				"\t\tlong originalPosition = stream.Position;\r\n" +
				"\t\tstream.Position = index;\r\n" +
				"\t\twriter.Write(value);\r\n" +
				"\t\tstream.Position = originalPosition;\r\n" +
				"\t\treturn this;\r\n" +
				"\t}\r\n" +
				"\tpublic " + ByteBufferSimulationClassName + " putShort(short value)\r\n" +
				"\t{\r\n" +
				"\t\twriter.Write(value);\r\n" +
				"\t\treturn this;\r\n" +
				"\t}\r\n" +
				"\tpublic " + ByteBufferSimulationClassName + " putShort(int index, short value)\r\n" +
				"\t{\r\n" +
				"\t\tlong originalPosition = stream.Position;\r\n" +
				"\t\tstream.Position = index;\r\n" +
				"\t\twriter.Write(value);\r\n" +
				"\t\tstream.Position = originalPosition;\r\n" +
				"\t\treturn this;\r\n" +
				"\t}\r\n" +
				"}";
		}
	}

	/// <summary>
	/// Source text for the Math helpers: a lazily created Random shared by every read of
	/// NextDouble, and the Expm1 and Log1p functions.
	/// </summary>
	public static string MathHelperClassText
	{
		get
		{
			// NextDouble creates its Random on first use and reuses it, so repeated reads continue
			// one sequence in [0, 1). For |x| below 1e-5, Expm1 returns x + 0.5x², the first two
			// terms of the series for e^x - 1; otherwise it subtracts 1 from Math.Exp(x). When 1 +
			// y rounds to 1, Log1p returns y. Otherwise it multiplies y by Math.Log(1 + y) / ((1 +
			// y) - 1), which divides out the rounding error of forming 1 + y.
			return "//---------------------------------------------------------------------------------------------------------\r\n" +
				"//\tCopyright © " + CopyrightInfo.CopyrightYearRange(AppCore.ProductName) + " Dorbevo Software Solutions, Inc.\r\n" +
				"//\tThis class can be used by anyone provided that the copyright notice remains intact.\r\n" +
				"//\r\n" +
				"//\tThis class is used to replace some calls to the java.lang.Math class.\r\n" +
				"//---------------------------------------------------------------------------------------------------------\r\n" +
				"using System;\r\n" +
				"\r\n" +
				"internal static class " + MathHelperClassName + "\r\n" +
				"{\r\n" +
				"\tprivate static Random randomInstance = null;\r\n" +
				"\r\n" +
				"\tpublic static double " + MathRandomNextDoubleMethodName + "\r\n" +
				"\t{\r\n" +
				"\t\tget\r\n" +
				"\t\t{\r\n" +
				"\t\t\tif (randomInstance == null)\r\n" +
				"\t\t\t\trandomInstance = new Random();\r\n" +
				"\r\n" +
				"\t\t\treturn randomInstance.NextDouble();\r\n" +
				"\t\t}\r\n" +
				"\t}\r\n" +
				"\r\n" +
				"\tpublic static double " + MathExpm1MethodName + "(double x)\r\n" +
				"\t{\r\n" +
				"\t\tif (Math.Abs(x) < 1e-5)\r\n" +
				"\t\t\treturn x + 0.5 * x * x;\r\n" +
				"\t\telse\r\n" +
				"\t\t\treturn Math.Exp(x) - 1.0;\r\n" +
				"\t}\r\n" +
				"\r\n" +
				"\tpublic static double " + MathLog1pMethodName + "(double x)\r\n" +
				"\t{\r\n" +
				"\t\tdouble y = x;\r\n" +
				"\t\treturn ((1 + y) == 1) ? y : y * (Math.Log(1 + y) / ((1 + y) - 1));\r\n" +
				"\t}\r\n" +
				"}";
		}
	}
}
