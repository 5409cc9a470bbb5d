using System.Collections.Generic;

internal sealed class _g3749 : _g2200
{
	private readonly _g3802 castHelper;
	private readonly bool hasGenericArguments;
	private readonly bool isGuid;
	private readonly List<MethodConversion> methodConversions;
	public bool Copyright_LorriVik_g3791 {get; private set;}
	private readonly bool isBoxedType;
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
	private _g3749 arrayElementType;
	private _g3749 elementType;
	public readonly string _g3790;

	public _g3749(string originalType, string convertedType, string genericArguments, string arrayDimensions, _g698 context)
	{
		string convertedElement;
		string arrayBrackets;
		// When _g2830 recognizes the type, the converted element and its brackets replace the type
		// and the generic arguments before anything else is stored.
		if (_g2830.Copyright_LorriVik_g2836(originalType, genericArguments, out convertedElement, out arrayBrackets))
		{
			convertedType = convertedElement;
			genericArguments = arrayBrackets;
		}

		_g155 = convertedType;
		_g2855 = originalType;
		_g2857 = genericArguments;
		_g2208 = context;

		hasGenericArguments = genericArguments.Length > 0;
		if (hasGenericArguments)
		{
			string brackets = _g2857;
			brackets = TypeMapper.MapTypes(brackets);
			Copyright_LorriVik_g2851 = brackets;
		   _g367 = _g1722.Copyright_LorriVik_g1731(Copyright_LorriVik_g2851);
		}

		if (arrayDimensions.Length > 0)
		{
			_g2850 = true;
			// The number of '[' in arrayDimensions is kept for matching index groups later.
			_g2849 = _g2369.Copyright_LorriVik_g2436(arrayDimensions, '[');
			Copyright_LorriVik_g156 = arrayDimensions;
		}

		_g3735 typeElement;
		bool foundTypesFromConvertedChainedType;
		_g2203(out typeElement, out foundTypesFromConvertedChainedType);
		_g362 chainedType;
		if (foundTypesFromConvertedChainedType)
		{
			chainedType = typeElement._g2320;
		}
		else
		{
			chainedType = null;
		}

		// Unboxing data is gathered only when that option is on; otherwise the method name is
		// empty and the boxed branch is not taken.
		if (Options.MiscellaneousOptions.UsePrimitivesForGenericTypeArgs)
		{
			isBoxedType = _g130._g145(_g155, out unboxingMethod);
		}
		else
		{
			unboxingMethod = "";
		}

		bool netType = StringUtils.StartsWith(_g155, "System.");

	   methodConversions = _g2204(_g2855, _g2857, chainedType);

	   if (foundTypesFromConvertedChainedType && typeElement._g2227 == TypeCategory.EnumType)
		{
			_g2852 = true;
		}

		if (_g2850)
		{
			_g3790 = Copyright_LorriVik_g156;
		}
		else
		{
			_g3790 = "";
		}

		switch (_g155)
		{
			case "Optional":
			case "java.util.Optional":
				if (_g2859._g2937(_g1722._g1737(Copyright_LorriVik_g2851)))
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

		PrimitiveType primitiveType = _g2859._g2934(_g155);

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
		else if (_g155 == "decimal" || _g155 == "decimal?" || _g155 == "System.Nullable" && Copyright_LorriVik_g2851 == "<decimal>")
		{
			isDecimal = true;
		}
		else if (_g155 == "BigInteger" || _g155 == "BigInteger?" || netType && (_g155 == "System.Numerics.BigInteger" || _g155 == "System.Numerics.BigInteger?"))
		{
			isBigInteger = true;
		}
		else if (_g155 == "System.DateTime" || _g155 == "System.DateTime?" || _g155 == "System.Nullable" && Copyright_LorriVik_g2851 == "<DateTime>")
		{
			if (_g2855 == "java.util.Date" || _g2855 == "Date")
			{
				isDate = true;
			}
			else if (_g2855 == "java.time.LocalDateTime" || _g2855 == "LocalDateTime")
			{
				isLocalDateTime = true;
			}
			else
			{
				isOtherDateTime = true;
			}
		}
		else if (_g155 == "System.Text.StringBuilder")
		{
			isStringBuilder = true;
		}
		else if (_g155 == "System.Guid" || _g155 == "System.Guid?")
		{
			isGuid = true;
		}
		else if (_g155 == "System.Random")
		{
			isRandom = true;
		}
		else if (primitiveType == PrimitiveType.None)
		{
			SetTypeFlags(_g155);

			if (!netType && !StringUtils.StartsWith(_g155, "java."))
			{
				CheckBaseTypes(chainedType, _g155, _g367, foundTypesFromConvertedChainedType);
			}
		}

		castHelper = new _g3802(_g155, Copyright_LorriVik_g2851, Copyright_LorriVik_g156);

		// Arrays get an element type built from the same type without dimensions, so that one does
		// not recurse further.
		if (Copyright_LorriVik_g156.Length > 0)
		{
			arrayElementType = new _g3749(_g2855, _g155, _g2857, "", _g2208);
		}
		else if (primitiveType == PrimitiveType.None)
		{
			CreateElementType();
		}

		// Marked when it holds elements, either as a recognized container or as a list.
		_g2853 = _g2848 || isList;
	}

	public bool _g3792
	{
		get
		{
			return _g2850 || isString || _g2853;
		}
	}

	private void CheckBaseTypes(_g362 chainedType, string typeName, int typeArgumentCount, bool checkChainedTypes)
	{
		if (chainedType != null)
		{
			string convertedType = _g3840._g3844(chainedType._g365);

			// A chained type that converts to the name already checked adds nothing and would only
			// repeat the check.
			if (convertedType == typeName)
			{
				return;
			}

			SetTypeFlags(convertedType);

			_g3735 typeElement;

			if (!StringUtils.StartsWith(convertedType, "System.") && !StringUtils.StartsWith(convertedType, "java.") && _g3815._g3382._g2473(chainedType._g365, chainedType._g367, out typeElement))
			{
				System.Collections.Generic.HashSet<_g362> chainedTypeElements = new System.Collections.Generic.HashSet<_g362>();
				_g3815._g3382._g2479(typeElement._g2308, typeElement._g367, chainedTypeElements);

				foreach (_g362 typeElement2 in chainedTypeElements)
				{
					string convertedChainedType = _g3840._g3844(typeElement2._g365);
					SetTypeFlags(convertedChainedType);
				}

				// Stops walking deeper base types when AppCore.EmergencyBreakActive is set.
				if (AppCore.EmergencyBreakActive)
				{
					return;
				}

				CheckBaseTypes(typeElement._g2320, typeElement._g2308, typeElement._g367, true);
			}
		}

		// Also applies flags from the types chained from typeName itself.
		if (checkChainedTypes)
		{
			System.Collections.Generic.HashSet<_g362> chainedTypeElements = new System.Collections.Generic.HashSet<_g362>();
			_g3815._g3382._g2478(typeName, typeArgumentCount, chainedTypeElements);

			foreach (_g362 typeElement2 in chainedTypeElements)
			{
				string convertedChainedType = _g3840._g3844(typeElement2._g365);
				SetTypeFlags(convertedChainedType);
			}
		}
	}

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
			Copyright_LorriVik_g3791 = true;
		}
		else if (StringUtils.EndsWith(typeName, ".Enumerator"))
		{
			Copyright_LorriVik_g3791 = true;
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
			// Each stream flag is set once; after that the same name falls through to the next
			// branches.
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

	public bool _g3795
	{
		get
		{
			return elementType != null && elementType._g2852;
		}
	}

	/// <summary>
	/// Builds the element type only for generic containers recognized by _g2548._g2570, and only
	/// when the chained arguments are not empty; otherwise _g2848 is cleared.
	/// </summary>
	private void CreateElementType()
	{
		string brackets = _g2857;

		if (brackets.Length > 0)
		{
			_g2848 = _g2548._g2570(_g2855);

			if (_g2848)
			{
				string chainedBrackets = _g1722._g1737(brackets);

				if (chainedBrackets.Length == 0)
				{
					_g2848 = false;
				}
				else
				{
                    _g2853 = true;
                    CodeUtilities.SplitTypeName(chainedBrackets, out string type, out string arguments, out string chainedChainedType);

                    var convertedType = _g3840._g3844(type);

					// The element type gets a new context and does not share this variable's
					// context.
					elementType = new _g3749(type, convertedType, arguments, chainedChainedType, new _g698());
				}
			}
		}
	}

	/// <summary>
	/// Returns null whenever no element access follows end; end and expression change only when one
	/// is consumed.
	/// </summary>
	private _g3749 GetNextElementType(ref string code, ref string expression, ref int end, out IndexerTargetType elementKind)
	{
		elementKind = IndexerTargetType.None;

		if (_g2850)
		{
			if (end < code.Length && StringFunctions.NextNonSpaceChar(code, end) == '[')
			{
				int open = code.IndexOf('[', end);
				char c = StringFunctions.NextNonSpaceChar(code, open + 1);

				// Empty brackets, commas and nested '[' right after the opening bracket are not an
				// index, so they are skipped.
				if (c != ']' && c != ',' && c != '[')
				{
					int close, startOfBrackets;
					close = Copyright_LorriVik_g171._g198(code, open, _g2849, out startOfBrackets);

					if (close > -1)
					{
						end = close + 1;

						// Only an access with as many index groups as the array has dimensions
						// reaches the element type; a partial access is still an array, so a
						// following "length" becomes "Length".
						if (startOfBrackets == _g2849)
						{
							expression += code.Substring(open, 1 + close - open);

							if (arrayElementType != null)
							{
								elementKind = IndexerTargetType.ArrayObjectType;
								return arrayElementType;
							}

							return null;
						}

						_g2100._g2102(ref code, end, "length", "Length");
						return null;
					}
				}
			}

			return null;
		}

		if (_g2848)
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

	public void _g3798(ref string code, ref int start, ref int end)
	{
		// Starts at this variable's type and, on later passes, moves to the element type of an
		// array or list, so a chain such as a[i].get(j).x is converted one level at a time.
		var self = this;
		bool removedParenthesis = _g2548._g2583(code, start, end);

		// The parentheses around the expression were stripped, so start and end are widened by one
		// on each side for the work below; the finally block narrows them back, even on early
		// return.
		if (removedParenthesis)
		{
			end = end + 1;
			start = start - 1;
		}

		try
		{
			string expression = code.Substring(start, end - start);

			if (_g393._g422(code, start, end, out int newIndex, out int endOfFunction))
			{
				if (AppCore.EmergencyBreakActive)
				{
					return;
				}

				// Converts the enclosing call first; that rewrite can move or change the text, so
				// the original expression is searched for again from start.
				int endOfCall = endOfFunction + 1;
				self._g3798(ref code, ref newIndex, ref endOfCall);

				int found = StringFunctions.IndexOfWord(code, expression, start, true);

				// If the expression no longer sits at start, the range is moved to where it was
				// found, or left alone when it is gone, and this pass stops.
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

			// The first pass always runs; later passes run only while the current level is an
			// array or an element container.
			while (firstTime || (self._g2848 || self._g2850))
			{
				IndexerTargetType literalArrayInitializer = IndexerTargetType.None;

				if (firstTime)
				{
					firstTime = false;
				}
				else
				{
					// Consumes the next [..], .get(..) or a map's GetValueOrNull(..) after end,
					// appends it to expression and returns that element's type, or null to stop.
					self = self.GetNextElementType(ref code, ref expression, ref end, out literalArrayInitializer);

					if (self == null)
					{
						return;
					}
				}

				self.castHelper._g3812(ref code, ref start, ref end);

				if (self.castHelper._g154)
				{
					if (TypedCallConverters.TryConvertAfterCast(ref code, self.castHelper.Copyright_LorriVik_g161, expression, start, end))
					{
						return;
					}
				}

				if (self._g2850)
				{
					if (end >= code.Length)
					{
						// Nothing follows the array, so nothing can be rewritten; the next pass
						// finds no element and returns.
						continue;
					}

					if (_g2100._g2102(ref code, end, "length", "Length"))
					{
						return;
					}
					else if (_g2100._g2103(ref code, end, "clone", "Clone", 0))
					{
						string cast = "(" + self._g155 + self.Copyright_LorriVik_g2851 + self.Copyright_LorriVik_g156 + ")";
						code = code.Insert(start, cast);
						start += cast.Length;
						return;
					}

					continue;
				}

				// The C# form of an enum gives its name as its string, unless the enum has its own toString.
				if (self._g2852 && !SymbolRepository.Current.Types[self._g2855].Methods.Contains("toString") && _g2100._g2103(ref code, end, "name", "ToString", 0))
				{
					return;
				}

				// The table found by the name String (the Wrapper family's) is for String's static
				// calls; a string value takes the String table below.
				if (self.methodConversions != null && !(self.isString && expression != self._g2855))
				{
					MethodConversion chainedMethod;

					if (MethodCallConverter.TryConvertCall(ref code, self.methodConversions, expression, ref start, ref end, out chainedMethod))
					{
						ConvertCollectionMethodCall(ref code, self, chainedMethod, ref start);
						return;
					}
				}

				if (self.isOptional)
				{
					TypedCallConverters.ConvertOptional(ref code, self._g2857, expression, ref start, ref end);
				}

				if (self.isString)
				{
					TypedCallConverters.ConvertString(ref code, expression, ref start, ref end);

					if (end < code.Length && StringFunctions.BeginsWith(code, end, '[', true))
					{
						int open = end;

						// An index starting with a quote is not a character index, so no char cast
						// is added.
						if (code[open + 1] != '"')
						{
							int close = BracketsHandler.DetermineClosedSquareBracketIndex(code, open);

							if (close > -1)
							{
								int close2 = close + 1;
								int charCast = start;

								_g3802 tempVar = new _g3802("char", "", "");
								tempVar._g3812(ref code, ref start, ref close2);

								// A cast inserted before start moves the text, so end moves by the
								// same amount.
								if (charCast != start)
								{
									end = end + (start - charCast);
								}
							}
						}
					}
				}
				else if (self.isNumeric)
				{
					AddCompoundAssignmentCast(ref code, self._g155, end);
				}
				else if (self.isBoxedType && Options.MiscellaneousOptions.UsePrimitivesForGenericTypeArgs && end < code.Length)
				{
					if (self.unboxingMethod.Length > 0)
					{
						// Removes the dot, the unboxing method name and its empty parentheses after
						// the variable.
						if (StringFunctions.BeginsWith(code, end, "." + self.unboxingMethod + "(", false, true, true))
						{
							code = code.Remove(end, 3 + self.unboxingMethod.Length);
						}
					}
					else
					{
						foreach (string method in Copyright_LorriVik_g1811._g1814)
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
					TypedCallConverters.ConvertDisposable(ref code, end);
				}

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
					// After the general list rewrite, a one-argument Add or a two-argument Insert
					// gets its element argument cast to the element type when the cast helper says
					// one is needed.
					TypedCallConverters.ConvertList(ref code, expression, ref start, ref end, self.Copyright_LorriVik_g2851, self.isListInterface);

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

									if (methodArgsConv.Length > 0 && self.elementType.castHelper._g3808(ref methodArgsConv, false))
									{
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

										if (methodArgsConv.Length > 0 && self.elementType.castHelper._g3808(ref methodArgsConv, false))
										{
											// Only the second Insert argument is the element; the
											// index is kept and both are joined again with ", ".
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
					TypedCallConverters.ConvertDictionary(ref code, expression, ref start, ref end, self.hasGenericArguments, self.isDictionaryInterface, self.isConcurrentDictionary);
				}
				else if (self.isCollectionInterface)
				{
					TypedCallConverters.ConvertCollectionInterface(ref code, expression, ref start, ref end);
				}
				else if (self.isObjectModelCollection)
				{
					TypedCallConverters.ConvertObjectModelCollection(ref code, expression, self.Copyright_LorriVik_g2851, start, end);
				}
				else if (self.isSetInterface)
				{
					TypedCallConverters.ConvertSetInterface(ref code, expression, ref start, ref end);
				}
				else if (self.isStack)
				{
					TypedCallConverters.ConvertStack(ref code, expression, self.Copyright_LorriVik_g2851, ref start, ref end);
				}
				else if (self.isSortedSet)
				{
					TypedCallConverters.ConvertSortedSet(ref code, expression, ref start, ref end);
				}
				else if (self.isLinkedList)
				{
					TypedCallConverters.ConvertLinkedList(ref code, expression, ref start, ref end, self.Copyright_LorriVik_g2851);
				}
				else if (self.isHashSet)
				{
					TypedCallConverters.ConvertHashSet(ref code, expression, self.Copyright_LorriVik_g2851, ref start, ref end);
				}
				else if (self.Copyright_LorriVik_g3791)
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
			if (removedParenthesis)
			{
				start = start + 1;
				end = end - 1;
			}
		}
	}

	private static void AddCompoundAssignmentCast(ref string code, string typeName, int end)
	{
		if (end == code.Length)
		{
			return;
		}

		// With no '=' anywhere there can be no assignment to cast.
		if (code.IndexOf('=') == -1)
		{
			return;
		}

		string rest = code.Substring(end).TrimStart();

		// For sbyte and short the existing int cast on the right side is replaced by a cast to the
		// variable's own type; for other types it is left as is.
		if (StringUtils.StartsWith(rest, "= (int)"))
		{
			if (typeName == "sbyte" || typeName == "short")
			{
				int start = StringUtils.IndexOf(code, "(int)", end);
				code = StringFunctions.Replace(code, start, "(int)".Length, "(" + typeName + ")");
			}

			return;
		}

		// A compound assignment whose right side is wider than the variable gets a narrowing cast
		// on that right side.
		if (StringUtils.StartsWith(rest, "+=") || StringUtils.StartsWith(rest, "-=") || StringUtils.StartsWith(rest, "*=") || StringUtils.StartsWith(rest, "/=") || StringUtils.StartsWith(rest, "%=") || StringUtils.StartsWith(rest, "&=") || StringUtils.StartsWith(rest, "|=") || StringUtils.StartsWith(rest, "^=") || StringUtils.StartsWith(rest, "<<=") || StringUtils.StartsWith(rest, ">>="))
		{
			// The first '=' after the variable belongs to the compound operator just matched.
			int equals = code.IndexOf('=', end);
			string fullReplace = CodeUtilities.GetTextAfterIndex(code, equals, TextScanOptions.None).Trim();

			if (fullReplace.Length == 0)
			{
				return;
			}

			string fullReplaceConv = fullReplace;

			if (AddNarrowingCast(typeName, ref fullReplaceConv))
			{
				int start = StringUtils.IndexOf(code, fullReplace, equals);
				code = StringFunctions.Replace(code, start, fullReplace.Length, fullReplaceConv);
			}
		}
	}

	/// <summary>
	/// Returns true and wraps expression in a cast when typeName is narrower than the value, for
	/// example "(short)x" for a long x assigned into a short. Literals are cast only when _g2128
	/// holds for the target type; float is cast only from double; other target types are never
	/// cast.
	/// </summary>
	private static bool AddNarrowingCast(string typeName, ref string expression)
	{
		PrimitiveType castFrom = _g2859._g2943(expression);
		bool mustBeCast = false;
		bool isLiteral = Copyright_LorriVik_g2121._g2123(expression);

		if (typeName == "sbyte")
		{
			if (isLiteral)
			{
				if (Copyright_LorriVik_g2121._g2128(expression, PrimitiveType.SByte))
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
				if (Copyright_LorriVik_g2121._g2128(expression, PrimitiveType.Short))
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
				if (Copyright_LorriVik_g2121._g2128(expression, PrimitiveType.Int))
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
				if (Copyright_LorriVik_g2121._g2128(expression, PrimitiveType.Long))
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
			if (castFrom == PrimitiveType.Double)
			{
				mustBeCast = true;
			}
		}

		if (mustBeCast)
		{
			// When _g2624 holds, the value is put in parentheses so the cast covers all of it, for
			// example "(int)(a + b)".
			if (_g2548._g2624(expression))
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
	/// Handles methods that were matched through the conversion table. get or elementAt reruns the
	/// conversion on the whole call so the result is treated as an element; set, setElementAt and
	/// put cast the element argument.
	/// </summary>
	private static void ConvertCollectionMethodCall(ref string code, _g3749 collectionType, MethodConversion method, ref int start)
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

						int startClose = close + 1;
						collectionType._g3798(ref code, ref start, ref startClose);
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
							string elementCall;

							// In the call order, set takes the element as "a2" and setElementAt as
							// "a1"; the position of that name in the call order gives the argument
							// index.
							if (method.MethodName == "set")
							{
								elementCall = "a2";
							}
							else
							{
								elementCall = "a1";
							}

							if (method.ArgumentOrder.Contains(elementCall))
							{
								int targetArgOrder = -1;
								string[] callOrder = StringFunctions.Split(method.ArgumentOrder, ',', false);

								for (int i = 0; i < callOrder.Length; i++)
								{
									if (callOrder[i].Trim() == elementCall)
									{
										targetArgOrder = i;
										break;
									}
								}

								if (targetArgOrder > -1)
								{
									string fullReplace = methodArgs;
									string[] methodArgsList = StringFunctions.Split(methodArgs, ',', false);

									if (methodArgsList.Length > targetArgOrder)
									{
										string arg = methodArgsList[targetArgOrder].Trim();
										string argConv = arg;

										if (collectionType.elementType != null && collectionType.elementType.castHelper._g3808(ref argConv, false))
										{
											// Only the element argument of this call is
											// replaced.
											methodArgsList[targetArgOrder] = methodArgsList[targetArgOrder].Replace(arg, argConv);
											code = StringFunctions.Replace(code, open + 1, fullReplace.Length, string.Join(",", methodArgsList));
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

						int startClose = close + 1;
						collectionType._g3798(ref code, ref start, ref startClose);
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

						// For put, the value is "a2"; nothing is cast when the call order has no
						// "a2".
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
								string fullReplace = methodArgs;
								string[] methodArgsList = StringFunctions.Split(methodArgs, ',', false);

								if (methodArgsList.Length > targetArgOrder)
								{
									string arg = methodArgsList[targetArgOrder].Trim();
									string argConv = arg;

									if (collectionType.elementType != null && collectionType.elementType.castHelper._g3808(ref argConv, false))
									{
										methodArgsList[targetArgOrder] = methodArgsList[targetArgOrder].Replace(arg, argConv);
										code = StringFunctions.Replace(code, open + 1, fullReplace.Length, string.Join(",", methodArgsList));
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
