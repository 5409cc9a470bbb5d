/*
 * Rewrites the code text around a variable of one known type so that calls, indexing and casts on
 * it fit the converted type. The constructor works out the type's kind once, from the original and
 * converted type names, the generic arguments, the array dimensions and, for declared types, the
 * base types and interfaces, and stores the result as flags. It also builds nested instances for
 * the array element and the container element type. FixExpression then takes a range start..end
 * inside code and passes through it, stepping into those nested instances whenever an index or get
 * call follows. Each pass applies casts, the method-conversion table and the one type-specific
 * converter the flags select. code, start and end are passed by ref and kept in step as text is
 * inserted or removed.
 */
using System.Collections.Generic;

internal sealed class TypedExpressionFixer : TypedExpressionType
{
	/// <summary>
	/// Built last in the constructor, after every flag is known. FixExpression uses it to cast the
	/// whole expression, and the element type's instance casts argument values in Add, Insert, set
	/// and put calls.
	/// </summary>
	private readonly TypedExpressionCast castHelper;
	private readonly bool hasGenericArguments;
	private readonly bool isGuid;
	/// <summary>
	/// Conversion table looked up from javaType, its generic arguments and its base type. While it
	/// is not null it is tried before the per-type converters, and a match ends FixExpression.
	/// </summary>
	private readonly List<MethodConversion> methodConversions;
	/// <summary>
	/// Set by SetTypeFlags from the type itself, a base type or an interface, so it may stay true
	/// for a type whose own name is not an enumerator.
	/// </summary>
	public bool IsEnumerator {get; private set;}
	private readonly bool isBoxedType;
	/// <summary>
	/// Name of the unboxing call to strip after a boxed variable. It is set to empty when
	/// UsePrimitivesForGenericTypeArgs is off; with the option on it is whatever IsBoxedPrimitive
	/// returns. When it is empty, FixExpression tries every name in UnboxingMethods.Names instead.
	/// </summary>
	private readonly string unboxingMethod;
	private readonly bool isOptional;
	private readonly bool isString;
	private readonly bool isNumeric;
	private readonly bool isDecimal;
	private readonly bool isBigInteger;
	private readonly bool isDate;
	private readonly bool isOtherDateTime;
	private readonly bool isLocalDateTime;
	private readonly bool isStringBuilder;
	private readonly bool isRandom;
	/// <summary>
	/// The flags from here down are not readonly because SetTypeFlags sets them from outside the
	/// constructor body, through CheckBaseTypes, once per base type and interface name. More than
	/// one of them can end up true.
	/// </summary>
	private bool isOutputStream;
	private bool isOutputWriter;
	private bool isInputStream;
	private bool isInputReader;
	private bool isListInterface;
	private bool isDictionaryInterface;
	private bool isConcurrentDictionary;
	private bool isDictionary;
	private bool isSortedDictionary;
	private bool isException;
	private bool isList;
	private bool isHashSet;
	private bool isLinkedList;
	private bool isCollectionInterface;
	private bool isSetInterface;
	private bool isStack;
	private bool isSortedSet;
	private bool isThread;
	private bool isType;
	private bool isConstructorInfo;
	private bool isBitArray;
	private bool isKeyValuePair;
	private bool isComparer;
	private bool isComparable;
	private bool isObjectModelCollection;
	private bool isDisposable;
	private bool isCountdownEvent;
	/// <summary>
	/// The same type with an empty dimension string. FixExpression moves to it after a full set of
	/// index brackets on an array.
	/// </summary>
	private TypedExpressionFixer arrayElementType;
	/// <summary>
	/// Type of the element taken from the generic arguments of a recognized container. It stays
	/// null when CreateElementType finds no container or no element text.
	/// </summary>
	private TypedExpressionFixer elementType;
	/// <summary>
	/// Public copy of arraySuffix for arrays; empty for every other type.
	/// </summary>
	public readonly string ArraySuffix;

	/// <summary>
	/// convertedType is only the starting guess: a LibraryTypes match replaces both it and
	/// genericArguments. An empty arrayDimensions means a non-array type. context is kept as the
	/// options of this instance only, because nested element types get their own.
	/// </summary>
	public TypedExpressionFixer(string originalType, string convertedType, string genericArguments, string arrayDimensions, TypedExpressionOptions context)
	{
		string libraryType;
		string libraryGenericArguments;
		// When LibraryTypes recognizes the type, its .NET type and generic arguments replace the type
		// and the generic arguments before anything else is stored.
		if (LibraryTypes.TryGetDotNetType(originalType, genericArguments, out libraryType, out libraryGenericArguments))
		{
			convertedType = libraryType;
			genericArguments = libraryGenericArguments;
		}

		csType = convertedType;
		javaType = originalType;
		javaGenericArguments = genericArguments;
		options = context;

		// csGenericArguments and typeArgumentCount are computed only when there is argument text;
		// the Optional and Nullable tests below read csGenericArguments.
		hasGenericArguments = genericArguments.Length > 0;
		if (hasGenericArguments)
		{
			csGenericArguments = TypeMapper.MapTypes(javaGenericArguments);
		   typeArgumentCount = GenericArgumentList.Count(csGenericArguments);
		}

		if (arrayDimensions.Length > 0)
		{
			isArray = true;
			// The rank is the number of '[' characters in arrayDimensions. GetNextElementType
			// needs that many bracket groups before it moves on to the element type.
			arrayRank = CharCounter.Count(arrayDimensions, '[');
			arraySuffix = arrayDimensions;
		}

		TypeDeclaration typeElement;
		bool isDeclaredType;
		// Only a declared type supplies a base type. For any other type baseType stays null, so
		// the base-type walk and the method-conversion lookup get no base.
		FindTypeDeclaration(out typeElement, out isDeclaredType);
		TypeReference baseType;
		if (isDeclaredType)
		{
			baseType = typeElement.BaseType;
		}
		else
		{
			baseType = null;
		}

		if (Options.MiscellaneousOptions.UsePrimitivesForGenericTypeArgs)
		{
			// With the option off, isBoxedType stays false, so the unboxing-call removal in
			// FixExpression never runs.
			isBoxedType = BoxedTypes.IsBoxedPrimitive(csType, out unboxingMethod);
		}
		else
		{
			unboxingMethod = "";
		}

		// Types under System. are treated as platform types: they are never walked for base types,
		// and the long BigInteger name is matched only for them.
		bool netType = StringUtils.StartsWith(csType, "System.");

	   methodConversions = GetMethodConversions(javaType, javaGenericArguments, baseType);

	   if (isDeclaredType && typeElement.Category == TypeCategory.EnumType)
		{
			isEnum = true;
		}

		if (isArray)
		{
			ArraySuffix = arraySuffix;
		}
		else
		{
			ArraySuffix = "";
		}

		// Generic Optional is flagged only when its element type is a value type. The int, long
		// and double variants are always flagged.
		switch (csType)
		{
			case "Optional":
			case "java.util.Optional":
				if (TypeTables.IsValueType(GenericArgumentList.ElementType(csGenericArguments)))
				{
					isOptional = true;
				}
				break;
			case "OptionalInt":
			case "java.util.OptionalInt":
			case "OptionalLong":
			case "java.util.OptionalLong":
			case "OptionalDouble":
			case "java.util.OptionalDouble":
			   isOptional = true;
			   break;
		}

		PrimitiveType primitiveType = TypeTables.PrimitiveKind(csType);

		// The chain below picks the first kind that matches, so at most one of numeric, string,
		// decimal, BigInteger, date, StringBuilder, Guid or Random is set. Only a non-primitive
		// type matching none of them goes to SetTypeFlags. Numeric covers SByte, Short, Int, Long
		// and Float.
		if (primitiveType == PrimitiveType.SByte || primitiveType == PrimitiveType.Short || primitiveType == PrimitiveType.Int || primitiveType == PrimitiveType.Long)
		{
			isNumeric = true;
		}
		else if (primitiveType == PrimitiveType.Float)
		{
			isNumeric = true;
		}
		else if (primitiveType == PrimitiveType.String)
		{
			isString = true;
		}
		else if (csType == "decimal" || csType == "decimal?" || csType == "System.Nullable" && csGenericArguments == "<decimal>")
		{
			isDecimal = true;
		}
		else if (csType == "BigInteger" || csType == "BigInteger?" || netType && (csType == "System.Numerics.BigInteger" || csType == "System.Numerics.BigInteger?"))
		{
			isBigInteger = true;
		}
		else if (csType == "System.DateTime" || csType == "System.DateTime?" || csType == "System.Nullable" && csGenericArguments == "<DateTime>")
		{
			if (javaType == "java.util.Date" || javaType == "Date")
			{
				isDate = true;
			}
			else if (javaType == "java.time.LocalDateTime" || javaType == "LocalDateTime")
			{
				isLocalDateTime = true;
			}
			else
			{
				isOtherDateTime = true;
			}
		}
		else if (csType == "System.Text.StringBuilder")
		{
			isStringBuilder = true;
		}
		else if (csType == "System.Guid" || csType == "System.Guid?")
		{
			isGuid = true;
		}
		else if (csType == "System.Random")
		{
			isRandom = true;
		}
		else if (primitiveType == PrimitiveType.None)
		{
			SetTypeFlags(csType);

			// Base types and interfaces are walked only for names outside System. and java.;
			// interfaces of the type itself are added only when it is a declared type.
			if (!netType && !StringUtils.StartsWith(csType, "java."))
			{
				CheckBaseTypes(baseType, csType, typeArgumentCount, isDeclaredType);
			}
		}

		castHelper = new TypedExpressionCast(csType, csGenericArguments, arraySuffix);

		// The array element instance is built with empty dimensions, so its own constructor takes
		// the other branch and the recursion stops one level down. Primitive non-arrays get no
		// element type.
		if (arraySuffix.Length > 0)
		{
			arrayElementType = new TypedExpressionFixer(javaType, csType, javaGenericArguments, "", options);
		}
		else if (primitiveType == PrimitiveType.None)
		{
			CreateElementType();
		}

		// CreateElementType may already have set holdsElements. This line adds lists found through
		// base types or interfaces, even when they have no element type.
		holdsElements = isElementContainer || isList;
	}

	/// <summary>
	/// True for arrays, strings, and any type that holds elements or was flagged as a list.
	/// </summary>
	public bool IsIndexable
	{
		get
		{
			return isArray || isString || holdsElements;
		}
	}

	/// <summary>
	/// Walks the base-type chain one level per call. Each base name is converted and flagged. When
	/// the base is a declared type found by TypedExpressionLookup (not under System. or java.), its
	/// declared interfaces are flagged as well and the walk recurses into its own base. The walk
	/// ends at a null base, at a base with no declaration, at a base whose converted name equals
	/// typeName, or when EmergencyBreakActive is set.
	/// </summary>
	private void CheckBaseTypes(TypeReference baseType, string typeName, int typeArgumentCount, bool checkInterfaces)
	{
		if (baseType != null)
		{
			string convertedType = DotNetTypeNames.ForJavaType(baseType.Name);

			// A base type that converts to the name already checked adds nothing and would only
			// repeat the check.
			if (convertedType == typeName)
			{
				// This return also skips the interface pass for typeName at the end of the method.
				return;
			}

			SetTypeFlags(convertedType);

			TypeDeclaration typeElement;

			if (!StringUtils.StartsWith(convertedType, "System.") && !StringUtils.StartsWith(convertedType, "java.") && TypedExpressionLookup.Instance.TryGetDeclaration(baseType.Name, baseType.TypeArgumentCount, out typeElement))
			{
				HashSet<TypeReference> interfaces = new HashSet<TypeReference>();
				TypedExpressionLookup.Instance.AddDeclaredInterfaces(typeElement.Name, typeElement.TypeArgumentCount, interfaces);

				foreach (TypeReference interfaceType in interfaces)
				{
					string convertedInterface = DotNetTypeNames.ForJavaType(interfaceType.Name);
					SetTypeFlags(convertedInterface);
				}

				// Stops walking deeper base types when AppCore.EmergencyBreakActive is set.
				if (AppCore.EmergencyBreakActive)
				{
					// Returning here also skips the interface pass for typeName below.
					return;
				}

				CheckBaseTypes(typeElement.BaseType, typeElement.Name, typeElement.TypeArgumentCount, true);
			}
		}

		// Also applies flags from the interfaces of typeName itself.
		if (checkInterfaces)
		{
			HashSet<TypeReference> interfaces = new HashSet<TypeReference>();
			TypedExpressionLookup.Instance.AddInterfaces(typeName, typeArgumentCount, interfaces);

			foreach (TypeReference interfaceType in interfaces)
			{
				string convertedInterface = DotNetTypeNames.ForJavaType(interfaceType.Name);
				SetTypeFlags(convertedInterface);
			}
		}
	}

	/// <summary>
	/// Each call sets at most one flag or one IO kind, because the first matching test wins. Flags
	/// from earlier calls are never cleared. Any name ending in "Exception" counts as an exception.
	/// The ByteBuffer name registers a helper class instead of setting a flag.
	/// </summary>
	private void SetTypeFlags(string typeName)
	{
		if (typeName == "System.IDisposable")
		{
			isDisposable = true;
		}
		else if (typeName == "System.Collections.Generic.List")
		{
			isList = true;
		}
		else if (typeName == "System.Collections.Generic.IList")
		{
			isList = true;
			isListInterface = true;
		}
		else if (StringUtils.EndsWith(typeName, "Exception"))
		{
			isException = true;
		}
		else if (typeName == "System.Collections.Generic.Dictionary")
		{
			isDictionary = true;
		}
		else if (typeName == "System.Collections.Generic.IDictionary")
		{
			isDictionaryInterface = true;
		}
		else if (typeName == "System.Collections.Generic.SortedDictionary")
		{
			isSortedDictionary = true;
		}
		else if (typeName == "System.Collections.Concurrent.ConcurrentDictionary")
		{
			isConcurrentDictionary = true;
		}
		else if (typeName == "System.Collections.Generic.KeyValuePair")
		{
			isKeyValuePair = true;
		}
		else if (typeName == "System.Collections.Generic.HashSet")
		{
			isHashSet = true;
		}
		else if (typeName == "System.Collections.Generic.IEnumerator" || typeName == "System.Collections.IEnumerator")
		{
			// Both the generic and non-generic enumerator interfaces set the same public flag.
			IsEnumerator = true;
		}
		else if (StringUtils.EndsWith(typeName, ".Enumerator"))
		{
			IsEnumerator = true;
		}
		else if (typeName == "System.Collections.Generic.LinkedList")
		{
			isLinkedList = true;
		}
		else if (typeName == "System.Collections.Generic.ICollection")
		{
			isCollectionInterface = true;
		}
		else if (typeName == "System.Collections.Generic.ISet")
		{
			isSetInterface = true;
		}
		else if (typeName == "System.Collections.Generic.Stack")
		{
			isStack = true;
		}
		else if (typeName == "System.Collections.Generic.SortedSet")
		{
			isSortedSet = true;
		}
		else if (typeName == "System.Threading.Thread")
		{
			isThread = true;
		}
		else if (typeName == "System.Type")
		{
			isType = true;
		}
		else if (typeName == "System.Reflection.ConstructorInfo")
		{
			isConstructorInfo = true;
		}
		else if (typeName == "System.Collections.BitArray")
		{
			isBitArray = true;
		}
		else if (typeName == "System.Threading.CountdownEvent")
		{
			isCountdownEvent = true;
		}
		else if (typeName == "System.Collections.Generic.IComparer")
		{
			isComparer = true;
		}
		else if (typeName == "System.IComparable")
		{
			isComparable = true;
		}
		else if (typeName == "System.Collections.ObjectModel.Collection")
		{
			isObjectModelCollection = true;
		}
		else if (typeName == "ByteBuffer")
		{
			HelperClassRegistry.Add(HelperClass.ByteBufferSimulation);
		}
		else if (StringUtils.StartsWith(typeName, "System.IO."))
		{
			// Each IO name belongs to one of four groups: output stream, output writer, input
			// stream, input reader. A guard only skips a group whose flag is already set, so a
			// repeated name changes nothing.
			if (!isOutputStream && (typeName == "System.IO.FileStream_Output" || typeName == "System.IO.MemoryStream_Output" || typeName == "System.IO.Stream_Output"))
			{
				isOutputStream = true;
			}
			else if (!isOutputWriter && (typeName == "System.IO.StreamWriter_BufferedWriter" || typeName == "System.IO.StreamWriter_OutputStreamWriter" || typeName == "System.IO.StreamWriter_FileWriter"))
			{
				isOutputWriter = true;
			}
			else if (!isInputStream && (typeName == "System.IO.FileStream_Input" || typeName == "System.IO.MemoryStream_Input" || typeName == "System.IO.Stream_Input"))
			{
				isInputStream = true;
			}
			else if (!isInputReader && (typeName == "System.IO.StreamReader_BufferedReader" || typeName == "System.IO.StreamReader_OutputStreamReader" || typeName == "System.IO.StreamReader_FileReader"))
			{
				isInputReader = true;
			}
		}
	}

	public bool HasEnumElements
	{
		get
		{
			// False both when there is no element type and when the element type is not an enum.
			return elementType != null && elementType.isEnum;
		}
	}

	/// <summary>
	/// Builds the element type only for generic containers recognized by ExpressionChecks.IsElementContainer, and only
	/// when the element type argument is not empty; otherwise isElementContainer is cleared.
	/// </summary>
	private void CreateElementType()
	{
		if (javaGenericArguments.Length > 0)
		{
			// A container is recognized from the original type name, and only when generic
			// argument text is present.
			isElementContainer = ExpressionChecks.IsElementContainer(javaType);

			if (isElementContainer)
			{
				string elementTypeText = GenericArgumentList.ElementType(javaGenericArguments);

				if (elementTypeText.Length == 0)
				{
					isElementContainer = false;
				}
				else
				{
                    holdsElements = true;
                    // The element text can carry its own generic arguments and array suffix. These
                    // are split off and passed to the nested instance, whose constructor may
                    // recurse once more for nested generics.
                    CodeUtilities.SplitTypeName(elementTypeText, out string type, out string arguments, out string elementArraySuffix);

                    var convertedType = DotNetTypeNames.ForJavaType(type);

					// The element type gets new options and does not share this variable's
					// options.
					elementType = new TypedExpressionFixer(type, convertedType, arguments, elementArraySuffix, new TypedExpressionOptions());
				}
			}
		}
	}

	/// <summary>
	/// Steps from the current type to the type of the next element access after end. For arrays
	/// this is a full set of index brackets; for containers it is a '[' index, a ".get(" call or
	/// the map helper call. On success end moves past the access, the access text is appended to
	/// expression, and the element type's instance is returned. It returns null when nothing
	/// matches. elementKind is None unless an element type is returned.
	/// </summary>
	private TypedExpressionFixer GetNextElementType(ref string code, ref string expression, ref int end, out IndexerTargetType elementKind)
	{
		elementKind = IndexerTargetType.None;

		if (isArray)
		{
			if (end < code.Length && StringFunctions.NextNonSpaceChar(code, end) == '[')
			{
				int open = code.IndexOf('[', end);
				char c = StringFunctions.NextNonSpaceChar(code, open + 1);

				// Empty brackets, a leading comma or a nested '[' are not read as an index, so
				// nothing is consumed.
				if (c != ']' && c != ',' && c != '[')
				{
					int close, groupsFound;
					// FindClose is asked for arrayRank bracket groups. groupsFound reports how
					// many it saw before close.
					close = IndexBrackets.FindClose(code, open, arrayRank, out groupsFound);

					if (close > -1)
					{
						end = close + 1;

						// Only when every dimension is indexed does the expression reach the
						// element type. The text is copied from the '[' itself, so spaces between
						// end and the bracket are not added.
						if (groupsFound == arrayRank)
						{
							expression += code.Substring(open, 1 + close - open);

							if (arrayElementType != null)
							{
								elementKind = IndexerTargetType.ArrayObjectType;
								return arrayElementType;
							}

							return null;
						}

						// With fewer groups than the rank, the result is still an array, so a
						// following length member is renamed and the walk stops.
						MemberRenamer.RenameMember(ref code, end, "length", "Length");
						return null;
					}
				}
			}

			return null;
		}

		if (isElementContainer)
		{
			if (elementType == null)
			{
				return null;
			}

			if (end < code.Length)
			{
				if (StringFunctions.NextNonSpaceChar(code, end) == '[')
				{
					int open = code.IndexOf('[', end);
					int close = BracketsHandler.DetermineClosedSquareBracketIndex(code, open);

					if (close > -1)
					{
						// Unlike the array case, the text is copied from end, so the dot of a get
						// call is included in expression.
						expression += code.Substring(end, 1 + close - end);
						end = close + 1;
						elementKind = IndexerTargetType.GenericTypeWithIndexer;
						return elementType;
					}
				}
				else if (StringFunctions.BeginsWith(code, end, ".get(", true, true, true) || StringFunctions.BeginsWith(code, end, "." + JavaToCSharpHelperClasses.HashMapGetHelperMethodName + "(", true, true, true))
				{
					int open = code.IndexOf('(', end);
					int close = BracketsHandler.DetermineClosedParenthesisIndex(code, open);

					if (close > -1)
					{
						expression += code.Substring(end, 1 + close - end);
						end = close + 1;
						elementKind = IndexerTargetType.GenericTypeWithIndexer;
						return elementType;
					}
				}
			}
		}

		return null;
	}

	/// <summary>
	/// code holds the whole text, and start..end is the variable expression inside it. When the
	/// expression has its own parentheses, the range is widened to include them for the work and
	/// narrowed back in finally. That narrowing keeps any shifts the converters made to start and
	/// end.
	/// </summary>
	public void FixExpression(ref string code, ref int start, ref int end)
	{
		var self = this;
		bool inParentheses = ExpressionChecks.IsInOwnParentheses(code, start, end);

		if (inParentheses)
		{
			end = end + 1;
			start = start - 1;
		}

		try
		{
			string expression = code.Substring(start, end - start);

			// A new-expression is first fixed as its own range, from newIndex through one past
			// endOfFunction, with this same type. The inner fix can move the original text, so it
			// is then searched for again as a word from start.
			if (NewExpressions.IsConstructedType(code, start, end, out int newIndex, out int endOfFunction))
			{
				if (AppCore.EmergencyBreakActive)
				{
					return;
				}

				int endOfCall = endOfFunction + 1;
				self.FixExpression(ref code, ref newIndex, ref endOfCall);

				int found = StringFunctions.IndexOfWord(code, expression, start, true);

				// If the text has moved, start and end are moved to the new position and
				// processing stops. If it is no longer found, processing stops with the range
				// unchanged.
				if (found != start)
				{
					if (found > -1)
					{
						start = found;
						end = start + expression.Length;
					}

					return;
				}
			}

			bool firstTime = true;

			// The first pass handles the expression with this instance. Later passes run only
			// while the current instance is an array or a container, and each one first steps into
			// an element type. For example, an array variable a followed by "[i]" gets a second
			// pass where expression is "a[i]" and self is arrayElementType.
			while (firstTime || (self.isElementContainer || self.isArray))
			{
				IndexerTargetType elementKind = IndexerTargetType.None;

				if (firstTime)
				{
					firstTime = false;
				}
				else
				{
					// Consumes the next [..], .get(..) or a map's GetValueOrNull(..) after end,
					// appends it to expression and returns that element's type, or null to stop.
					self = self.GetNextElementType(ref code, ref expression, ref end, out elementKind);

					if (self == null)
					{
						return;
					}
				}

				// The cast is applied on every pass, so each element access gets the cast of its
				// own element type.
				self.castHelper.CastExpression(ref code, ref start, ref end);

				if (self.castHelper.NeedsCast)
				{
					// When TryConvertAfterCast rewrites the cast expression, nothing else applies
					// to it.
					if (TypedCallConverters.TryConvertAfterCast(ref code, self.castHelper.CastText, expression, start, end))
					{
						return;
					}
				}

				if (self.isArray)
				{
					// At the end of text, continue leads to GetNextElementType, which returns null
					// there, so the method ends.
					if (end >= code.Length)
					{
						continue;
					}

					if (MemberRenamer.RenameMember(ref code, end, "length", "Length"))
					{
						return;
					}
					else if (MemberRenamer.RenameCall(ref code, end, "clone", "Clone", 0))
					{
						string cast = "(" + self.csType + self.csGenericArguments + self.arraySuffix + ")";
						code = code.Insert(start, cast);
						start += cast.Length;
						return;
					}

					continue;
				}

				// The C# form of an enum gives its name as its string, unless the enum has its own toString.
				if (self.isEnum && !SymbolRepository.Current.Types[self.javaType].Methods.Contains("toString") && MemberRenamer.RenameCall(ref code, end, "name", "ToString", 0))
				{
					return;
				}

				// The table found by the name String (the Wrapper family's) is for String's static
				// calls; a string value takes the String table below.
				if (self.methodConversions != null && !(self.isString && expression != self.javaType))
				{
					MethodConversion matchedConversion;

					if (MethodCallConverter.TryConvertCall(ref code, self.methodConversions, expression, ref start, ref end, out matchedConversion))
					{
						ConvertCollectionMethodCall(ref code, self, matchedConversion, ref start);
						return;
					}
				}

				if (self.isOptional)
				{
					// The Optional conversion does not end processing; the checks below still run
					// on the same range.
					TypedCallConverters.ConvertOptional(ref code, self.javaGenericArguments, expression, ref start, ref end);
				}

				if (self.isString)
				{
					TypedCallConverters.ConvertString(ref code, expression, ref start, ref end);

					// Indexing directly after a string value is cast to char unless the bracket is
					// followed by a quote. The cast is applied over start through the closing
					// bracket.
					if (end < code.Length && StringFunctions.BeginsWith(code, end, '[', true))
					{
						int open = end;

						if (code[open + 1] != '"')
						{
							int close = BracketsHandler.DetermineClosedSquareBracketIndex(code, open);

							if (close > -1)
							{
								int afterClose = close + 1;
								int startBeforeCast = start;

								TypedExpressionCast charCast = new TypedExpressionCast("char", "", "");
								charCast.CastExpression(ref code, ref start, ref afterClose);

								// The cast text is inserted before start, so end is shifted by the
								// same number of characters. For example, if start moves from 10
								// to 16, end moves up by 6.
								if (startBeforeCast != start)
								{
									end = end + (start - startBeforeCast);
								}
							}
						}
					}
				}
				else if (self.isNumeric)
				{
					// Numeric variables get narrowing casts on the right side of an assignment
					// that follows them.
					AddCompoundAssignmentCast(ref code, self.csType, end);
				}
				else if (self.isBoxedType && Options.MiscellaneousOptions.UsePrimitivesForGenericTypeArgs && end < code.Length)
				{
					if (self.unboxingMethod.Length > 0)
					{
						// Removes the dot, the unboxing method name and its empty parentheses after
						// the variable.
						if (StringFunctions.BeginsWith(code, end, "." + self.unboxingMethod + "(", false, true, true))
						{
							// The 3 counts the dot and both parentheses. For an unboxing method
							// named m, the four characters ".m()" are removed and the variable
							// stands alone.
							code = code.Remove(end, 3 + self.unboxingMethod.Length);
						}
					}
					else
					{
						foreach (string method in UnboxingMethods.Names)
						{
							if (StringFunctions.BeginsWith(code, end, "." + method + "(", false, true, true))
							{
								code = code.Remove(end, 3 + method.Length);
								break;
							}
						}
					}
				}

				if (self.isDisposable)
				{
					// The disposable conversion is outside the else-if chain below, so a
					// disposable type also gets the one type-specific conversion that follows.
					TypedCallConverters.ConvertDisposable(ref code, end);
				}

				// Only the first matching flag in this chain is applied. A type flagged through
				// several base types or interfaces is converted only as the earliest kind listed
				// here.
				if (self.isDecimal)
				{
					TypedCallConverters.ConvertDecimal(ref code, expression, ref start, ref end);
				}
				else if (self.isBigInteger)
				{
					TypedCallConverters.ConvertBigInteger(ref code, expression, ref start, ref end);
				}
				else if (self.isException)
				{
					TypedCallConverters.ConvertException(ref code, expression, ref start, ref end);
				}
				else if (self.isStringBuilder)
				{
					TypedCallConverters.ConvertStringBuilder(ref code, expression, start, end);
				}
				else if (self.isList)
				{
					TypedCallConverters.ConvertList(ref code, expression, ref start, ref end, self.csGenericArguments, self.isListInterface);

					// The Add and Insert calls are looked for after ConvertList has run, in their
					// C# spelling. Only a single-argument Add or a two-argument Insert has its
					// element value cast.
					if (end < code.Length && StringFunctions.BeginsWith(code, end, ".Add(", false, true, true))
					{
						int open = code.IndexOf('(', end);
						int close = BracketsHandler.DetermineClosedParenthesisIndex(code, open);

						if (close > -1)
						{
							string methodArgs = BracketsHandler.GetTextInside(code, open, close);

							if (methodArgs.Length > 0 && StringFunctions.Split(methodArgs, ',', false).Length == 1)
							{
								if (self.elementType != null)
								{
									string methodArgsConv = methodArgs;

									if (methodArgsConv.Length > 0 && self.elementType.castHelper.CastElementValue(ref methodArgsConv, false))
									{
										// Only the text between the parentheses is replaced; the
										// call name and brackets stay as they are.
										code = StringFunctions.Replace(code, open + 1, close - open - 1, methodArgsConv);
									}
								}
							}
						}
					}
					else if (end < code.Length && StringFunctions.BeginsWith(code, end, ".Insert(", false, true, true))
					{
						int open = code.IndexOf('(', end);
						int close = BracketsHandler.DetermineClosedParenthesisIndex(code, open);

						if (close > -1)
						{
							string methodArgs = BracketsHandler.GetTextInside(code, open, close);

							if (methodArgs.Length > 0)
							{
								var methodArgsList = StringFunctions.Split(methodArgs, ',', false);

								if (methodArgsList.Length == 2)
								{
									if (self.elementType != null)
									{
										string methodArgsConv = methodArgsList[1].Trim();

										if (methodArgsConv.Length > 0 && self.elementType.castHelper.CastElementValue(ref methodArgsConv, false))
										{
											// The index argument is kept trimmed, and the two
											// arguments are joined again with ", ".
											code = StringFunctions.Replace(code, open+1, close-open-1, methodArgsList[0].Trim() + ", " + methodArgsConv);
										}
									}
								}
							}
						}
					}
				}
				else if (self.isDictionary || self.isDictionaryInterface || self.isSortedDictionary || self.isConcurrentDictionary)
				{
					// All four dictionary kinds share one converter, which is told whether the
					// type is the interface or the concurrent kind.
					TypedCallConverters.ConvertDictionary(ref code, expression, ref start, ref end, self.hasGenericArguments, self.isDictionaryInterface, self.isConcurrentDictionary);
				}
				else if (self.isCollectionInterface)
				{
					TypedCallConverters.ConvertCollectionInterface(ref code, expression, ref start, ref end);
				}
				else if (self.isObjectModelCollection)
				{
					TypedCallConverters.ConvertObjectModelCollection(ref code, expression, self.csGenericArguments, start, end);
				}
				else if (self.isSetInterface)
				{
					TypedCallConverters.ConvertSetInterface(ref code, expression, ref start, ref end);
				}
				else if (self.isStack)
				{
					TypedCallConverters.ConvertStack(ref code, expression, self.csGenericArguments, ref start, ref end);
				}
				else if (self.isSortedSet)
				{
					TypedCallConverters.ConvertSortedSet(ref code, expression, ref start, ref end);
				}
				else if (self.isLinkedList)
				{
					TypedCallConverters.ConvertLinkedList(ref code, expression, ref start, ref end, self.csGenericArguments);
				}
				else if (self.isHashSet)
				{
					TypedCallConverters.ConvertHashSet(ref code, expression, self.csGenericArguments, ref start, ref end);
				}
				else if (self.IsEnumerator)
				{
					TypedCallConverters.ConvertIterator(ref code, end);
				}
				else if (self.isThread)
				{
					TypedCallConverters.ConvertThread(ref code, end);
				}
				else if (self.isRandom)
				{
					TypedCallConverters.ConvertRandom(ref code, end);
				}
				else if (self.isType)
				{
					TypedCallConverters.ConvertType(ref code, expression, ref start, ref end);
				}
				else if (self.isConstructorInfo)
				{
					TypedCallConverters.ConvertConstructorInfo(ref code, start, end);
				}
				else if (self.isDate)
				{
					TypedCallConverters.ConvertDate(ref code, end);
				}
				else if (self.isOtherDateTime)
				{
					TypedCallConverters.ConvertOtherDateTime(ref code, expression, ref start, ref end);
				}
				else if (self.isLocalDateTime)
				{
					TypedCallConverters.ConvertLocalDateTime(ref code, expression, start, end);
				}
				else if (self.isBitArray)
				{
					TypedCallConverters.ConvertBitArray(ref code, expression, ref start, ref end);
				}
				else if (self.isGuid)
				{
					TypedCallConverters.ConvertGuid(ref code, expression, ref start, ref end);
				}
				else if (self.isCountdownEvent)
				{
					TypedCallConverters.ConvertCountdownEvent(ref code, expression, ref start, ref end);
				}
				else if (self.isKeyValuePair)
				{
					TypedCallConverters.ConvertKeyValuePair(ref code, end);
				}
				else if (self.isComparer)
				{
					TypedCallConverters.ConvertComparer(ref code, start, end);
				}
				else if (self.isComparable)
				{
					TypedCallConverters.ConvertComparable(ref code, start, end);
				}
				else if (self.isOutputStream || self.isOutputWriter)
				{
					TypedCallConverters.ConvertOutputStream(ref code, start, end, self.isOutputWriter);
				}
				else if (self.isInputStream || self.isInputReader)
				{
					TypedCallConverters.ConvertInputStream(ref code, start, end, self.isInputReader);
				}
			}
		}
		finally
		{
			// This undoes the widening at the top, on every exit path including the early returns.
			if (inParentheses)
			{
				start = start + 1;
				end = end - 1;
			}
		}
	}

	/// <summary>
	/// Adds narrowing casts after a numeric variable that is being assigned. It returns at once
	/// when end is at the end of text or the text has no '='. For sbyte and short, a following "=
	/// (int)" has its (int) replaced by the variable's own type, so "b = (int)x" for a short b
	/// becomes "b = (short)x".
	/// </summary>
	private static void AddCompoundAssignmentCast(ref string code, string typeName, int end)
	{
		if (end == code.Length)
		{
			return;
		}

		if (code.IndexOf('=') == -1)
		{
			return;
		}

		string rest = code.Substring(end).TrimStart();

		if (StringUtils.StartsWith(rest, "= (int)"))
		{
			if (typeName == "sbyte" || typeName == "short")
			{
				int start = StringUtils.IndexOf(code, "(int)", end);
				code = StringFunctions.Replace(code, start, "(int)".Length, "(" + typeName + ")");
			}

			return;
		}

		if (StringUtils.StartsWith(rest, "+=") || StringUtils.StartsWith(rest, "-=") || StringUtils.StartsWith(rest, "*=") || StringUtils.StartsWith(rest, "/=") || StringUtils.StartsWith(rest, "%=") || StringUtils.StartsWith(rest, "&=") || StringUtils.StartsWith(rest, "|=") || StringUtils.StartsWith(rest, "^=") || StringUtils.StartsWith(rest, "<<=") || StringUtils.StartsWith(rest, ">>="))
		{
			// The first '=' after the variable belongs to the compound operator just matched.
			int equals = code.IndexOf('=', end);
			// The trimmed right side starts after that '='. Its first occurrence after the '=' is
			// what gets replaced below.
			string rightSide = CodeUtilities.GetTextAfterIndex(code, equals, TextScanOptions.None).Trim();

			if (rightSide.Length == 0)
			{
				return;
			}

			string castRightSide = rightSide;

			// When AddNarrowingCast decides a cast is needed, for example turning x into (short)x,
			// the first occurrence of the right side after the '=' is replaced.
			if (AddNarrowingCast(typeName, ref castRightSide))
			{
				int start = StringUtils.IndexOf(code, rightSide, equals);
				code = StringFunctions.Replace(code, start, rightSide.Length, castRightSide);
			}
		}
	}

	/// <summary>
	/// Returns true and wraps expression in a cast when typeName is narrower than the value, for
	/// example "(short)x" for a long x assigned into a short. Literals are cast only when MustBeCast
	/// holds for the target type; float is cast only from double; other target types are never
	/// cast.
	/// </summary>
	private static bool AddNarrowingCast(string typeName, ref string expression)
	{
		// For a non-literal, the widest kind found in the expression decides the cast. Each target
		// type below lists the kinds wider than itself. For a literal, MustBeCast decides instead,
		// from the literal's value.
		PrimitiveType castFrom = TypeTables.WidestKind(expression);
		bool mustBeCast = false;
		bool isLiteral = NumericLiterals.IsNumericLiteral(expression);

		if (typeName == "sbyte")
		{
			if (isLiteral)
			{
				if (NumericLiterals.MustBeCast(expression, PrimitiveType.SByte))
				{
					mustBeCast = true;
				}
			}
			else if (castFrom == PrimitiveType.Short || castFrom == PrimitiveType.Int || castFrom == PrimitiveType.Long || castFrom == PrimitiveType.Float || castFrom == PrimitiveType.Double)
			{
				mustBeCast = true;
			}
		}
		else if (typeName == "short")
		{
			if (isLiteral)
			{
				if (NumericLiterals.MustBeCast(expression, PrimitiveType.Short))
				{
					mustBeCast = true;
				}
			}
			else if (castFrom == PrimitiveType.Int || castFrom == PrimitiveType.Long || castFrom == PrimitiveType.Float || castFrom == PrimitiveType.Double)
			{
				mustBeCast = true;
			}
		}
		else if (typeName == "int")
		{
			if (isLiteral)
			{
				if (NumericLiterals.MustBeCast(expression, PrimitiveType.Int))
				{
					mustBeCast = true;
				}
			}
			else if (castFrom == PrimitiveType.Long || castFrom == PrimitiveType.Float || castFrom == PrimitiveType.Double)
			{
				mustBeCast = true;
			}
		}
		else if (typeName == "long")
		{
			if (isLiteral)
			{
				if (NumericLiterals.MustBeCast(expression, PrimitiveType.Long))
				{
					mustBeCast = true;
				}
			}
			else if (castFrom == PrimitiveType.Float || castFrom == PrimitiveType.Double)
			{
				mustBeCast = true;
			}
		}
		else if (typeName == "float")
		{
			// The float target has no literal branch; only a value whose widest kind is Double is
			// cast.
			if (castFrom == PrimitiveType.Double)
			{
				mustBeCast = true;
			}
		}

		if (mustBeCast)
		{
			// When NeedsParenthesesForCast holds, the value is put in parentheses so the cast covers all of it, for
			// example "(int)(a + b)".
			if (ExpressionChecks.NeedsParenthesesForCast(expression))
			{
				expression = "(" + typeName + ")(" + expression + ")";
			}
			else
			{
				expression = "(" + typeName + ")" + expression;
			}

			return true;
		}

		return false;
	}

	/// <summary>
	/// Runs after a table conversion has matched on a list or dictionary. For get and elementAt on
	/// lists, and get on dictionaries, the range from start through the closing parenthesis of the
	/// first '(' after start is passed to FixExpression again with the same type. For set,
	/// setElementAt and put, the element argument of the converted call is cast with the element
	/// type's castHelper.
	/// </summary>
	private static void ConvertCollectionMethodCall(ref string code, TypedExpressionFixer collectionType, MethodConversion method, ref int start)
	{
		if (collectionType.isList)
		{
			if (method.IsMemberCall && (method.MethodName == "get" || method.MethodName == "elementAt"))
			{
				int open = code.IndexOf('(', start);

				if (open > -1)
				{
					int close = BracketsHandler.DetermineClosedParenthesisIndex(code, open);

					if (close > -1)
					{
						if (AppCore.EmergencyBreakActive)
						{
							return;
						}

						int endOfCall = close + 1;
						collectionType.FixExpression(ref code, ref start, ref endOfCall);
					}
				}
			}
			else if (method.IsMemberCall && (method.MethodName == "set" || method.MethodName == "setElementAt"))
			{
				int open = code.IndexOf('(', start);

				if (open > -1)
				{
					int close = BracketsHandler.DetermineClosedParenthesisIndex(code, open);

					if (close > -1)
					{
						string methodArgs = BracketsHandler.GetTextInside(code, open, close);

						if (methodArgs.Length > 0)
						{
							string elementArgument;

							if (method.MethodName == "set")
							{
								// set takes the element as its second source argument and
								// setElementAt as its first, so they look for placeholders a2 and
								// a1.
								elementArgument = "a2";
							}
							else
							{
								elementArgument = "a1";
							}

							if (method.ArgumentOrder.Contains(elementArgument))
							{
								int targetArgOrder = -1;
								// ArgumentOrder lists placeholders separated by commas. The
								// position of the placeholder picks the argument in the converted
								// call text. For example, for set with ArgumentOrder "a1, a2",
								// position 1 selects the second argument.
								string[] callOrder = StringFunctions.Split(method.ArgumentOrder, ',', false);

								for (int i = 0; i < callOrder.Length; i++)
								{
									if (callOrder[i].Trim() == elementArgument)
									{
										targetArgOrder = i;
										break;
									}
								}

								if (targetArgOrder > -1)
								{
									string[] methodArgsList = StringFunctions.Split(methodArgs, ',', false);

									if (methodArgsList.Length > targetArgOrder)
									{
										string arg = methodArgsList[targetArgOrder].Trim();
										string argConv = arg;

										if (collectionType.elementType != null && collectionType.elementType.castHelper.CastElementValue(ref argConv, false))
										{
											// Only the element argument of this call is
											// replaced.
											methodArgsList[targetArgOrder] = methodArgsList[targetArgOrder].Replace(arg, argConv);
											// The arguments are joined back with a bare comma, and
											// every argument except the element one keeps its
											// original spacing.
											code = StringFunctions.Replace(code, open + 1, methodArgs.Length, string.Join(",", methodArgsList));
										}
									}
								}
							}
						}
					}
				}
			}
		}
		else if (collectionType.isDictionary || collectionType.isDictionaryInterface || collectionType.isSortedDictionary || collectionType.isConcurrentDictionary)
		{
			if (method.IsMemberCall && method.MethodName == "get")
			{
				int open = code.IndexOf('(', start);

				if (open > -1)
				{
					int close = BracketsHandler.DetermineClosedParenthesisIndex(code, open);

					if (close > -1)
					{
						if (AppCore.EmergencyBreakActive)
						{
							return;
						}

						int endOfCall = close + 1;
						collectionType.FixExpression(ref code, ref start, ref endOfCall);
					}
				}
			}
			else if (method.IsMemberCall && method.MethodName == "put")
			{
				int open = code.IndexOf('(', start);

				if (open > -1)
				{
					int close = BracketsHandler.DetermineClosedParenthesisIndex(code, open);

					if (close > -1)
					{
						string methodArgs = BracketsHandler.GetTextInside(code, open, close);

						// For put, the placeholder a2 is looked up in ArgumentOrder to find which
						// argument of the converted call holds the element value to cast.
						if (methodArgs.Length > 0 && method.ArgumentOrder.Contains("a2"))
						{
							int targetArgOrder = -1;
							string[] callOrder = StringFunctions.Split(method.ArgumentOrder, ',', false);

							for (int i = 0; i < callOrder.Length; i++)
							{
								if (callOrder[i].Trim() == "a2")
								{
									targetArgOrder = i;
									break;
								}
							}

							if (targetArgOrder > -1)
							{
								string[] methodArgsList = StringFunctions.Split(methodArgs, ',', false);

								if (methodArgsList.Length > targetArgOrder)
								{
									string arg = methodArgsList[targetArgOrder].Trim();
									string argConv = arg;

									if (collectionType.elementType != null && collectionType.elementType.castHelper.CastElementValue(ref argConv, false))
									{
										// Replace swaps every occurrence of the trimmed argument
										// inside that one argument string, so the spacing around
										// it is kept.
										methodArgsList[targetArgOrder] = methodArgsList[targetArgOrder].Replace(arg, argConv);
										code = StringFunctions.Replace(code, open + 1, methodArgs.Length, string.Join(",", methodArgsList));
									}
								}
							}
						}
					}
				}
			}
		}
	}
}
