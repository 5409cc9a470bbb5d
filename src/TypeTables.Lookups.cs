/*
 * Maps C# and Java type names to primitive kinds, and Java library types to tables of method-call
 * rewrites. All of this lives in static fields that the static constructor fills once, before any
 * lookup runs. Each ConversionTable parses its '|'-separated rule string into MethodConversion
 * entries in the order written. Conversions returns those entries by family or by the simple name
 * of a Java static class. WidestKind splits an expression on operator characters and ranks each
 * operand's kind to find the widest numeric one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The rest of TypeTables: the static constructor that fills the tables, and their lookups.
/// </summary>
internal static partial class TypeTables
{
	/// <summary>
	/// Runs once, before the first access to any member. If a rule below fails to parse, the
	/// exception surfaces as a TypeInitializationException on that access and on every later one. A
	/// rule fails on an unknown '@' family, an unknown '#' helper, or a '~' note that starts no
	/// ConversionNoteType name followed by '_'.
	/// </summary>
	static TypeTables()
	{
		// Created before the Kinds calls, which write into it; a name given again in a later call
		// would overwrite the earlier kind.
		primitiveKinds = new Dictionary<string, PrimitiveType>();
		// Here the lowercase "byte" maps to SByte along with the .NET and Java names.
		Kinds(PrimitiveType.SByte, "sbyte byte Byte System.SByte java.lang.Byte");
		Kinds(PrimitiveType.Short, "short Short System.Int16 java.lang.Short");
		Kinds(PrimitiveType.Int, "int Integer System.Int32 java.lang.Integer");
		Kinds(PrimitiveType.Long, "long Long System.Int64 java.lang.Long");
		Kinds(PrimitiveType.Float, "float Float System.Single java.lang.Float");
		Kinds(PrimitiveType.Double, "double Double System.Double java.lang.Double");
		Kinds(PrimitiveType.Char, "char Character System.Char java.lang.Character");
		Kinds(PrimitiveType.Boolean, "bool boolean Boolean System.Boolean java.lang.Boolean");
		// String gets a kind so it can be looked up, but IsValueType and IsWrapper both exclude it
		// and Rank gives it 0.
		Kinds(PrimitiveType.String, "string String System.String java.lang.String");
		// Only the C# keyword is listed, so "System.Decimal" gives None from PrimitiveKind.
		Kinds(PrimitiveType.Decimal, "decimal");
		// Value types that are not primitives: an Optional of one becomes a nullable value.
		structTypes = new HashSet<string> { "decimal", "System.DateTime", "DateTime", "System.Guid", "Guid", "System.TimeSpan", "TimeSpan", "System.Numerics.BigInteger", "BigInteger" };
		// Java library classes whose static methods are converted, e.g. Arrays.copyOf.
		staticClasses = new HashSet<string> { "Arrays", "System", "Math", "Integer", "Long", "Double", "Boolean", "String", "Collections", "Objects" };
		// WidestKind splits on these; '.', '[', ']' and quotes are not among them, so "a.length"
		// or "1.5" stay single parts.
		separatorChars = " +-*/%&|^!~<>=?:(),".ToCharArray();

		// Shared head of the List and Collection tables. ".Count" follows the expression, so
		// list.size() becomes list.Count. A text starting with '(' replaces the expression and the
		// call, with $ standing for the expression, so list.isEmpty() becomes (list.Count == 0).
		const string collection = "size/0=.Count|isEmpty/0=($.Count == 0)|contains/1=.Contains(a1)|clear/0=.Clear()|stream/0=@Stream|toArray/0=.ToArray()|toArray/1=.ToArray()|"
			+ "containsAll/1=.ContainsAll(a1)#CollectionHelper|removeAll/1=.RemoveAll(a1)#CollectionHelper|retainAll/1=.RetainAll(a1)#CollectionHelper|";
		// Used as is for Map, and after a leading note rule for MapInterface. Because the first
		// fitting entry wins, that note-only containsValue shadows the one here, so the Java call
		// is kept and the note reported.
		const string map = "size/0=.Count|isEmpty/0=($.Count == 0)|clear/0=.Clear()|put/2=[a1] = a2|get/1=.GetValueOrNull(a1)#HashMapHelper|remove/1=.Remove(a1)|containsKey/1=.ContainsKey(a1)|containsValue/1=.ContainsValue(a1)|"
				+ "keySet/0=.Keys@Collection|values/0=.Values@Collection|entrySet/0=.SetOfKeyValuePairs()#HashMapHelper@Set|getOrDefault/2=.GetOrDefault(a1, a2)#HashMapHelper|putAll/1=.PutAll(a1)#HashMapHelper|putIfAbsent/2=.TryAdd(a1, a2)";
		const string wrapper = "parseInt/1=int.Parse(a1)|parseLong/1=long.Parse(a1)|parseDouble/1=double.Parse(a1)|parseBoolean/1=bool.Parse(a1)|"
				+ "format/*=string.Format(a*)~JavaFormatSpecifierCannotBeConverted|join/*=string.Join(a*)|sort/1=a1.Sort()#ListHelper|reverse/1=a1.Reverse()#ListHelper|max/1=a1.Max()|min/1=a1.Min()|"
				+ "equals/2=Equals(a1, a2)|toString/0=.ToString()@String|equals/1=.Equals(a1)|compareTo/1=.CompareTo(a1)|hashCode/0=.GetHashCode()|hash/*=HashCode.Combine(a*)|isNull/1=(a1 == null)|nonNull/1=(a1 != null)";
		// Each family gets exactly one table here, which Conversions(family) relies on. Order
		// matters where rules share a name. In the Stream table, collect/Collectors.toList()
		// matches only that exact argument text and must stay before collect/1, which would fit
		// the same call.
		conversionTables = new List<ConversionTable>
		{
			new ConversionTable(ConversionFamily.List, collection + "add/1=.Add(a1)|add/2=.Insert(a1, a2)|get/1=[a1]|set/2=[a1] = a2|indexOf/1=.IndexOf(a1)|lastIndexOf/1=.LastIndexOf(a1)|addAll/1=.AddRange(a1)|"
				+ "subList/2=.GetRange(a1, (a2) - (a1))|sort/1=.Sort(a1)|forEach/1=.ForEach(a1)|removeIf/1=.RemoveAll(a1)|iterator/0=.GetEnumerator()|elementAt/1=[a1]|addElement/1=.Add(a1)|"
				+ "setElementAt/2=[a2] = a1|removeElementAt/1=.RemoveAt(a1)|firstElement/0=[0]|lastElement/0=$[$.Count - 1]|equals/1=.SequenceEqual(a1)~ListEqualsNotIdenticalToSequenceEqual"),
			new ConversionTable(ConversionFamily.MapInterface, "containsValue/1=~NoDoNetDictionaryContainsValueMethod|" + map),
			new ConversionTable(ConversionFamily.Map, map),
			new ConversionTable(ConversionFamily.Set, "size/0=.Count|isEmpty/0=($.Count == 0)|contains/1=.Contains(a1)|clear/0=.Clear()|stream/0=@Stream|add/1=.Add(a1)|remove/1=.Remove(a1)|addAll/1=.UnionWith(a1)|"
				+ "removeAll/1=.ExceptWith(a1)|retainAll/1=.IntersectWith(a1)|containsAll/1=.IsSupersetOf(a1)|iterator/0=.GetEnumerator()|first/0=.Min|last/0=.Max"),
			new ConversionTable(ConversionFamily.Collection, collection + "add/1=.Add(a1)|remove/1=.Remove(a1)|iterator/0=.GetEnumerator()"),
			new ConversionTable(ConversionFamily.Stack, "push/1=.Push(a1)|pop/0=.Pop()|peek/0=.Peek()|empty/0=($.Count == 0)|isEmpty/0=($.Count == 0)|size/0=.Count|clear/0=.Clear()|contains/1=.Contains(a1)|get/1=~StackIndexing"),
			new ConversionTable(ConversionFamily.LinkedList, "size/0=.Count|isEmpty/0=($.Count == 0)|contains/1=.Contains(a1)|clear/0=.Clear()|add/1=.AddLast(a1)|addLast/1=.AddLast(a1)|addFirst/1=.AddFirst(a1)|push/1=.AddFirst(a1)|"
				+ "getFirst/0=.First.Value|getLast/0=.Last.Value|peekFirst/0=.First.Value|peekLast/0=.Last.Value|removeFirst/0=.RemoveFirst()|removeLast/0=.RemoveLast()|"
				+ "remove/0=~NoDoNetLinkedListRemoveMethod|add/2=~NoDoNetLinkedListTwoParameterAddMethod"),
			new ConversionTable(ConversionFamily.Iterator, "hasNext/0=.MoveNext()~IteratorContext|next/0=.Current|remove/0=~IteratorRemove"),
			new ConversionTable(ConversionFamily.Stream, "filter/1=.Where(a1)@Stream|map/1=.Select(a1)@Stream|mapToInt/1=.Select(a1)@Stream|mapToObj/1=.Select(a1)@Stream|sorted/0=.OrderBy(x => x)@Stream|"
				+ "distinct/0=.Distinct()@Stream|limit/1=.Take(a1)@Stream|skip/1=.Skip(a1)@Stream|collect/Collectors.toList()=.ToList()|collect/Collectors.toSet()=.ToHashSet()|"
				+ "collect/1=~JavaStreamCollectors|toList/0=.ToList()|count/0=.Count()|sum/0=.Sum()|average/0=.Average()|anyMatch/1=.Any(a1)|allMatch/1=.All(a1)|findFirst/0=.FirstOrDefault()|"
				+ "forEach/1=.ToList().ForEach(a1)|reduce/2=.Aggregate(a1, a2)"),
			new ConversionTable(ConversionFamily.Optional, "isPresent/0=.HasValue|isEmpty/0=(!$.HasValue)|get/0=.Value|getAsInt/0=.Value|getAsLong/0=.Value|getAsDouble/0=.Value|orElse/1=.GetValueOrDefault(a1)"),
			new ConversionTable(ConversionFamily.String, "length/0=.Length|charAt/1=[a1]|isEmpty/0=($.Length == 0)|equals/1=.Equals(a1)|equalsIgnoreCase/1=.Equals(a1, StringComparison.OrdinalIgnoreCase)|"
				+ "substring/1=.Substring(a1)@String|substring/2=.Substring(a1, (a2) - (a1))@String|indexOf/1=.IndexOf(a1)|indexOf/2=.IndexOf(a1, a2)|lastIndexOf/1=.LastIndexOf(a1)|contains/1=.Contains(a1)|"
				+ "startsWith/1=.StartsWith(a1)|startsWith/2=.StartsWith(a1, a2)#StringHelper|endsWith/1=.EndsWith(a1)|toUpperCase/0=.ToUpper()@String|toLowerCase/0=.ToLower()@String|trim/0=.Trim()@String|strip/0=.Trim()@String|"
				+ "replace/2=.Replace(a1, a2)@String|replaceAll/2=System.Text.RegularExpressions.Regex.Replace($, a1, a2)@String|matches/1=System.Text.RegularExpressions.Regex.IsMatch($, \"^(?:\" + a1 + \")$\")|"
				+ "split/1=.Split(a1, true)#StringHelper|toCharArray/0=.ToCharArray()|compareTo/1=string.CompareOrdinal($, a1)|hashCode/0=.GetHashCode()|isBlank/0=string.IsNullOrWhiteSpace($)|concat/1=($ + a1)@String"),
			new ConversionTable(ConversionFamily.StringBuilder, "append/1=.Append(a1)@StringBuilder|append/3=.Append(a1, a2, a3)@StringBuilder|insert/2=.Insert(a1, a2)@StringBuilder|length/0=.Length|toString/0=.ToString()@String|"
				+ "charAt/1=[a1]|setCharAt/2=[a1] = a2|setLength/1=.Length = a1|deleteCharAt/1=.Remove(a1, 1)@StringBuilder|delete/2=.Remove(a1, (a2) - (a1))@StringBuilder|"
				+ "indexOf/1=.ToString().IndexOf(a1)|isEmpty/0=($.Length == 0)|reverse/0=~NoDoNetStringBuilderReverse"),
			new ConversionTable(ConversionFamily.Decimal, "add/1=($ + a1)@Decimal|subtract/1=($ - a1)@Decimal|multiply/1=($ * a1)@Decimal|divide/1=($ / a1)@Decimal|remainder/1=($ % a1)@Decimal|negate/0=(-$)@Decimal|abs/0=Math.Abs($)@Decimal|signum/0=Math.Sign($)|"
				+ "max/1=Math.Max($, a1)@Decimal|min/1=Math.Min($, a1)@Decimal|setScale/2=Math.Round($, a1)@Decimal|compareTo/1=.CompareTo(a1)|equals/1=.Equals(a1)|toString/0=.ToString()@String|intValue/0=(int)$|longValue/0=(long)$|doubleValue/0=(double)$"),
			new ConversionTable(ConversionFamily.BigInteger, "add/1=($ + a1)@BigInteger|subtract/1=($ - a1)@BigInteger|multiply/1=($ * a1)@BigInteger|divide/1=($ / a1)@BigInteger|mod/1=($ % a1)@BigInteger|remainder/1=($ % a1)@BigInteger|negate/0=(-$)@BigInteger|abs/0=System.Numerics.BigInteger.Abs($)|"
				+ "pow/1=System.Numerics.BigInteger.Pow($, a1)|gcd/1=System.Numerics.BigInteger.GreatestCommonDivisor($, a1)|signum/0=.Sign|compareTo/1=.CompareTo(a1)|equals/1=.Equals(a1)|toString/0=.ToString()@String|intValue/0=(int)$|longValue/0=(long)$"),
			new ConversionTable(ConversionFamily.Exception, "getMessage/0=.Message|getLocalizedMessage/0=.Message|getCause/0=.InnerException|getStackTrace/0=.StackTrace|printStackTrace/0=Console.Error.WriteLine($)|toString/0=.ToString()@String"),
			new ConversionTable(ConversionFamily.Thread, "start/0=.Start()|join/0=.Join()|interrupt/0=.Interrupt()|isAlive/0=.IsAlive|getName/0=.Name|setName/1=.Name = a1|setDaemon/1=.IsBackground = a1|getId/0=.ManagedThreadId"),
			new ConversionTable(ConversionFamily.Random, "nextInt/0=.Next()|nextInt/1=.Next(a1)|nextInt/2=.Next(a1, a2)|nextDouble/0=.NextDouble()|nextFloat/0=.NextSingle()|nextLong/0=.NextInt64()|nextBoolean/0=($.Next(2) == 1)|nextBytes/1=.NextBytes(a1)"),
			new ConversionTable(ConversionFamily.Type, "getName/0=.FullName~TypeFullNameNotEquivalentToJavaClassName|getCanonicalName/0=.FullName~TypeFullNameNotEquivalentToJavaClassCanonicalName|getSimpleName/0=.Name|"
				+ "isInstance/1=.IsInstanceOfType(a1)|isAssignableFrom/1=.IsAssignableFrom(a1)|getSuperclass/0=.BaseType|isInterface/0=.IsInterface|isArray/0=.IsArray|isEnum/0=.IsEnum|newInstance/0=Activator.CreateInstance($)"),
			new ConversionTable(ConversionFamily.Constructor, "newInstance/*=.Invoke(new object[] {a*})|getName/0=.Name|getParameterCount/0=.GetParameters().Length"),
			new ConversionTable(ConversionFamily.Date, "getTime/0=(long)($.ToUniversalTime() - new DateTime(1970, 1, 1)).TotalMilliseconds|before/1=($ < a1)|after/1=($ > a1)|compareTo/1=.CompareTo(a1)|equals/1=.Equals(a1)|toString/0=.ToString()@String"),
			new ConversionTable(ConversionFamily.DateTime, "getYear/0=.Year|getMonthValue/0=.Month|getDayOfMonth/0=.Day|getDayOfYear/0=.DayOfYear|getDayOfWeek/0=.DayOfWeek|getHour/0=.Hour|getMinute/0=.Minute|getSecond/0=.Second|"
				+ "plusYears/1=.AddYears(a1)|plusMonths/1=.AddMonths(a1)|plusDays/1=.AddDays(a1)|plusHours/1=.AddHours(a1)|plusMinutes/1=.AddMinutes(a1)|plusSeconds/1=.AddSeconds(a1)|"
				+ "minusDays/1=.AddDays(-(a1))|isBefore/1=($ < a1)|isAfter/1=($ > a1)|isEqual/1=($ == a1)|toLocalDate/0=.Date|compareTo/1=.CompareTo(a1)|equals/1=.Equals(a1)"),
			new ConversionTable(ConversionFamily.BitSet, "get/1=[a1]|set/1=[a1] = true|set/2=[a1] = a2|clear/1=[a1] = false|size/0=.Length|length/0=.Length|and/1=.And(a1)|or/1=.Or(a1)|xor/1=.Xor(a1)"),
			new ConversionTable(ConversionFamily.Uuid, "toString/0=.ToString()@String|equals/1=.Equals(a1)|compareTo/1=.CompareTo(a1)|hashCode/0=.GetHashCode()"),
			new ConversionTable(ConversionFamily.Latch, "countDown/0=.Signal()|await/0=.Wait()|getCount/0=.CurrentCount"),
			new ConversionTable(ConversionFamily.Entry, "getKey/0=.Key|getValue/0=.Value"),
			new ConversionTable(ConversionFamily.Comparator, "compare/2=.Compare(a1, a2)"),
			new ConversionTable(ConversionFamily.Comparable, "compareTo/1=.CompareTo(a1)"),
			new ConversionTable(ConversionFamily.Disposable, "close/0=.Dispose()"),
			new ConversionTable(ConversionFamily.OutputStream, "write/1=.WriteByte((byte)(a1))|write/3=.Write(a1, a2, a3)|flush/0=.Flush()|close/0=.Close()"),
			new ConversionTable(ConversionFamily.Writer, "write/1=.Write(a1)|write/3=.Write(a1, a2, a3)|append/1=.Write(a1)|newLine/0=.WriteLine()|flush/0=.Flush()|close/0=.Close()"),
			new ConversionTable(ConversionFamily.InputStream, "read/0=.ReadByte()|read/1=.Read(a1, 0, a1.Length)|read/3=.Read(a1, a2, a3)|close/0=.Close()"),
			new ConversionTable(ConversionFamily.Reader, "read/0=.Read()|read/1=.Read(a1, 0, a1.Length)|read/3=.Read(a1, a2, a3)|readLine/0=.ReadLine()|ready/0=($.Peek() >= 0)|close/0=.Close()"),
			new ConversionTable(ConversionFamily.Arrays, "copyOf/2=.CopyOf(a1, a2)#ArrayHelper|copyOfRange/3=.CopyOfRange(a1, a2, a3)#ArrayHelper|fill/2=.Fill(a1, a2)#ArrayHelper|sort/1=Array.Sort(a1)|"
				+ "toString/1=\"[\" + string.Join(\", \", a1) + \"]\""),
			new ConversionTable(ConversionFamily.System, "arraycopy/5=Array.Copy(a1, a2, a3, a4, a5)|exit/1=Environment.Exit(a1)|lineSeparator/0=Environment.NewLine"),
			new ConversionTable(ConversionFamily.Math, "expm1/1=MathHelper.Expm1(a1)#MathHelper|log1p/1=MathHelper.Log1p(a1)#MathHelper|abs/1=Math.Abs(a1)|max/2=Math.Max(a1, a2)|"
				+ "min/2=Math.Min(a1, a2)|sqrt/1=Math.Sqrt(a1)|pow/2=Math.Pow(a1, a2)|floor/1=Math.Floor(a1)|ceil/1=Math.Ceiling(a1)|round/1=(long)Math.Floor((a1) + 0.5)"),
			new ConversionTable(ConversionFamily.Wrapper, "valueOf/1=Convert.ToString(a1)@String|" + wrapper),
			new ConversionTable(ConversionFamily.Integer, "valueOf/1=Convert.ToInt32(a1)|" + wrapper),
			new ConversionTable(ConversionFamily.Long, "valueOf/1=Convert.ToInt64(a1)|" + wrapper),
			new ConversionTable(ConversionFamily.Double, "valueOf/1=Convert.ToDouble(a1)|" + wrapper),
			new ConversionTable(ConversionFamily.Boolean, "valueOf/1=Convert.ToBoolean(a1)|" + wrapper),
		};

		// The Java types whose table applies by name, before the per-type converters. Lists and
		// maps go to their per-type converters, after which an element access [..] is followed.
		familiesByName = new Dictionary<string, ConversionFamily>();
		// Keys are simple names only, because Conversions(string) strips any package qualifier
		// before looking here; types absent from this map get null.
		Families(ConversionFamily.Stream, "Stream IntStream LongStream DoubleStream");
		Families(ConversionFamily.Arrays, "Arrays");
		Families(ConversionFamily.System, "System");
		Families(ConversionFamily.Math, "Math");
		// String, Collections and Objects share the Wrapper table. So Collections.sort(list)
		// becomes list.Sort() with ListHelper registered, and Objects.equals(a, b) becomes
		// Equals(a, b); ConvertString uses the String family instead.
		Families(ConversionFamily.Wrapper, "String Collections Objects");
		Families(ConversionFamily.Integer, "Integer");
		Families(ConversionFamily.Long, "Long");
		Families(ConversionFamily.Double, "Double");
		Families(ConversionFamily.Boolean, "Boolean");
	}

	/// <summary>
	/// Names are separated by single spaces; a doubled space would add an empty-string key.
	/// </summary>
	private static void Kinds(PrimitiveType kind, string names)
	{
		foreach (string name in names.Split(' '))
		{
			primitiveKinds[name] = kind;
		}
	}

	private static void Families(ConversionFamily family, string javaTypes)
	{
		foreach (string name in javaTypes.Split(' '))
		{
			familiesByName[name] = family;
		}
	}

	/// <summary>
	/// The primitive kind of a C# or Java type name, None when it is none (or nullable).
	/// </summary>
	public static PrimitiveType PrimitiveKind(string typeName)
	{
		// Exact, case-sensitive match of the whole name: "Integer" gives Int, but "integer",
		// "int?" or "List<int>" give None.
		return primitiveKinds.TryGetValue(typeName, out PrimitiveType kind) ? kind : PrimitiveType.None;
	}

	/// <summary>
	/// Whether the type is a value type, so that an Optional of it becomes a nullable value.
	/// </summary>
	public static bool IsValueType(string typeName)
	{
		// The trailing '?' is trimmed for the kind lookup only, so "int?" counts as Int here.
		PrimitiveType kind = PrimitiveKind(typeName.TrimEnd('?'));
		// && binds before ||, so this reads as (a kind other than None or String) or a listed
		// struct. IsStructType sees the untrimmed name, so "DateTime" is true but "DateTime?" is
		// false, while "int?" is true through its kind.
		return kind != PrimitiveType.None && kind != PrimitiveType.String || IsStructType(typeName);
	}

	/// <summary>
	/// A .NET struct type that is not a primitive, such as DateTime.
	/// </summary>
	public static bool IsStructType(string typeName) => structTypes.Contains(typeName);

	/// <summary>
	/// A Java wrapper class of a primitive, such as Integer or java.lang.Integer.
	/// </summary>
	public static bool IsWrapper(string name)
	{
		// Only the java.lang entries count. "Integer" becomes "java.lang.Integer" and gives Int;
		// "int" becomes "java.lang.int", which is not a key, so it gives None, and
		// java.lang.String is excluded below.
		PrimitiveType kind = PrimitiveKind(name.StartsWith("java.lang.") ? name : "java.lang." + name);
		return kind != PrimitiveType.None && kind != PrimitiveType.String;
	}

	/// <summary>
	/// The widest primitive kind among the operands of an expression: literals, casts and the
	/// variables the symbol tables know. None when no operand has a known kind.
	/// </summary>
	public static PrimitiveType WidestKind(string expression)
	{
		PrimitiveType widest = PrimitiveType.None;
		// Casts show up as parts because '(' and ')' split them off. "(double) n / 2" gives
		// "double", "n" and "2"; Double has the top rank, so the result is Double whatever n is.
		foreach (string part in expression.Split(separatorChars, StringSplitOptions.RemoveEmptyEntries))
		{
			// A numeric literal takes its kind from NumericLiterals; any other part is first tried
			// as a type name.
			PrimitiveType kind = NumericLiterals.IsNumericLiteral(part) ? NumericLiterals.LiteralKind(part) : PrimitiveKind(part);
			if (kind == PrimitiveType.None)
			{
				// A part that is no type name is treated as a variable, and the type
				// TypedExpressionLookup gives it is looked up instead.
				kind = PrimitiveKind(TypedExpressionLookup.VariableType(part));
			}
			// The comparison is strictly greater. Char, Boolean, String and Decimal all rank 0, so
			// they never replace anything, and the result stays None when only they occur.
			if (Rank(kind) > Rank(widest))
			{
				widest = kind;
			}
		}
		return widest;
	}

	/// <summary>
	/// The order of widening among the numeric kinds; 0 for any other kind.
	/// </summary>
	public static int Rank(PrimitiveType kind)
	{
		// IndexOf gives -1 for a kind not in the array, so the +1 yields 0 for it and 1 (SByte)
		// through 6 (Double) for the listed kinds. The array is built anew on each call.
		return Array.IndexOf(new[] { PrimitiveType.SByte, PrimitiveType.Short, PrimitiveType.Int, PrimitiveType.Long, PrimitiveType.Float, PrimitiveType.Double }, kind) + 1;
	}

	/// <summary>
	/// The method conversions of a Java type (simple or qualified name), or null.
	/// </summary>
	public static List<MethodConversion> Conversions(string javaType)
	{
		// LastIndexOf returns -1 when there is no dot, so the whole name is kept.
		// "java.util.stream.IntStream" and "IntStream" both give "IntStream" and so the Stream
		// table.
		string name = javaType.Substring(javaType.LastIndexOf('.') + 1);
		return familiesByName.TryGetValue(name, out ConversionFamily family) ? Conversions(family) : null;
	}

	public static List<MethodConversion> Conversions(ConversionFamily family)
	{
		// Returns the table's own list, shared by all callers; First throws if a family had no
		// table.
		return conversionTables.First(table => table.Family == family).Conversions;
	}

	/// <summary>
	/// Whether the name is a Java library class whose static methods are converted.
	/// </summary>
	public static bool IsStaticClass(string name)
	{
		// Exact, case-sensitive membership of simple names only, so "java.util.Arrays" gives
		// false.
		return staticClasses.Contains(name);
	}
}

/// <summary>
/// The families of method conversions: one per Java library type or group of types.
/// </summary>
internal enum ConversionFamily
{
	/// <summary>
	/// Tables are found by Family value, not by position, so the order of members does not decide
	/// which table a family gets.
	/// </summary>
	List, Map, MapInterface, Set, Collection, Stack, LinkedList, Iterator, Stream, Optional, String, StringBuilder, Decimal, BigInteger, Exception,
	Thread, Random, Type, Constructor, Date, DateTime, BitSet, Uuid, Latch, Entry, Comparator, Comparable, Disposable, OutputStream, Writer,
	InputStream, Reader, Arrays, System, Math, Wrapper, Integer, Long, Double, Boolean
}

/// <summary>
/// The method-conversion table of one family, read from its rules (see MethodConversion), separated by '|'.
/// </summary>
internal sealed class ConversionTable
{
	public readonly ConversionFamily Family;
	/// <summary>
	/// The parsed rules in the order written, which is the order TryConvertCall searches them.
	/// </summary>
	public readonly List<MethodConversion> Conversions;

	public ConversionTable(ConversionFamily family, string rules)
	{
		Family = family;
		// Every piece between '|' must be a whole rule with an '=', since MethodConversion cuts
		// the key at the first '='. An empty piece, as from a trailing '|', would throw, and no
		// rule text can contain '|' itself.
		Conversions = rules.Split('|').Select(rule => new MethodConversion(rule)).ToList();
	}
}
