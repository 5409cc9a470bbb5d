/*
 * Rewrites single lines of Java source as C# text, mostly in place through ref string parameters:
 * field and local declarations, method headers and parameter lists, generics, casts, instanceof,
 * switch expressions, imports and access modifiers. The declaration and header methods parse a
 * line, rebuild it piece by piece from its indentation, and register each name, type and array
 * suffix with SymbolRepository.Current so that later lines can be resolved. FixFieldDeclaration
 * takes a FieldStage: the Members stage records fields, while the FieldInitializers and Conversion
 * stages write initializers, may move instance-dependent ones into ConstructorInitializers, and
 * may turn a private field with a simple getter into an auto-property. The scanning loops in
 * WrapSignedCastsInUnchecked, FixInstanceOf, FixGenerics, FixCasts and FixQualifiedGenericCalls
 * poll AppCore.EmergencyBreakActive and return with the line partly rewritten when it is set.
 */
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Keeps no state of its own beyond the two read-only tables below; results are shared through
/// SymbolRepository.Current, ClassContext.Current, ConstructorInitializers and UsingsRegistry.
/// </summary>
internal static class JavaToDotNetSourceFixer
{
	/// <summary>
	/// The casts that WrapSignedCastsInUnchecked looks for; each one is paired there with the
	/// primitive type whose variables get the unchecked wrapper.
	/// </summary>
	private static readonly List<string> signedCasts = new List<string>() {"(sbyte)", "(short)", "(int)", "(long)"};
	/// <summary>
	/// Used in both directions: ReplaceJavaKeywords turns each key into its value, and
	/// RestoreJavaKeywords turns each value back into its key.
	/// </summary>
	private static readonly Dictionary<string, string> keywordReplacements = new Dictionary<string, string>() {{ Keyword.SUPER, Keyword.BASE }};

	/// <summary>
	/// Rewrites one Java field declaration line as C#. The stage decides the work: Members only
	/// registers each name (and each static field with StaticFields); FieldInitializers and
	/// Conversion also write initializers and may move member-dependent ones to the constructor;
	/// every stage but Members may swap the declaration for an auto-property and applies renames.
	/// isVolatile comes straight from DeclarationParser, and when parsing fails the line keeps only
	/// the modifier edits made before the parse.
	/// </summary>
	public static void FixFieldDeclaration(ref string line, string className, FieldStage stage, List<VariableInfo> inheritedMembers, bool applyRenames, bool unusedOption, List<string> allLines, string ownerName, out bool isVolatile, Dictionary<string, string> idKeywordsRaw, Dictionary<string, string> idKeywordsFinal)
	{
		// Runs first so that a line with no access modifier gets internal and protected widens to
		// protected internal before the private test below reads the modifiers.
		ConvertPackageAccess(ref line, true);

		// isPrivate records the Java modifier as written; isPrivateNow further down is read from
		// the rebuilt line, and AddField receives both.
		bool isPrivate = StringFunctions.IndexOfWord(line, Keyword.PRIVATE + " ", 0, true) > -1;
		// Private members of a nested class (one with a non-empty outer class name) are promoted
		// when the option is on, except when the line holds ModernSyntaxHandler.RecordMarker or
		// the class name holds AnonymousClass.Marker.
		if (isPrivate && Options.DeclarationsOptions.PromoteNestedClassFieldsMethodsToInternal && ClassContext.Current.OuterClassName.Length > 0 && StringFunctions.IndexOfWord(line, ModernSyntaxHandler.RecordMarker, 0, true) == -1 && StringUtils.IndexOf(className, AnonymousClass.Marker) == -1)
		{
			// Outside the Conversion stage the word private is just removed; Conversion writes
			// internal in its place.
			if (stage != FieldStage.Conversion)
			{
				line = StringFunctions.Replace(line, Keyword.PRIVATE + " ", "", false, true);
			}
			else
			{
				line = StringFunctions.Replace(line, Keyword.PRIVATE, Keyword.INTERNAL, false, true);
			}
		}

		bool isStatic = StringFunctions.IndexOfWord(line, Keyword.STATIC, 0, true) > -1;
		bool isFinal = StringFunctions.IndexOfWord(line, Keyword.FINAL, 0, true) > -1;
		// A static final field is a const candidate only when it has an initializer; whether the
		// value is really a compile-time constant is decided later, per name. The
		// non-short-circuit & gives the same result as && here.
		bool isConstant = isStatic & isFinal && line.IndexOf('=') > -1;
		if (isStatic & isFinal)
		{
			// Brings Java's "final static" into the order "static final", so the single
			// replacement below matches either spelling.
			line = StringFunctions.Replace(line, Keyword.FINAL + " " + Keyword.STATIC, Keyword.STATIC + " " + Keyword.FINAL, false, true);
		}
		if (isConstant)
		{
			// Example: "static final int MAX = 5" becomes "const int MAX = 5" here; a value that
			// cannot be const is turned back into static readonly in the loop below.
			line = StringFunctions.Replace(line, Keyword.STATIC + " " + Keyword.FINAL, Keyword.CONST, false, true);
		}
		else if (isFinal)
		{
			// A final field that is not static, or a static final one without an initializer,
			// becomes readonly.
			line = StringFunctions.Replace(line, Keyword.FINAL, Keyword.READONLY, false, true);
		}

		string modifiers;
		string type;
		string arraySuffix;
		List<string> names;
		bool hasInitializers;
		List<string> initializers;
		string genericArguments;
		List<string> perNameArraySuffixes;
		bool hasPerNameArraySuffixes;
		string javaType;
		bool useVar;
		// On success the line is rebuilt entirely from the parsed parts, starting from its bare
		// indentation; on failure it keeps only the modifier edits above.
		if (DeclarationParser.TryParse(line, true, out modifiers, out type, out arraySuffix, out names, out hasInitializers, out initializers, out genericArguments, out isVolatile, out perNameArraySuffixes, out hasPerNameArraySuffixes, out javaType, out useVar))
		{
			bool hadSemicolon = StringUtils.EndsWith(line, ';');
			// Per-name array suffixes, as in "int a[], b;", cannot share one C# declarator list,
			// so with more than one name each gets its own declaration, joined with "; ".
			bool splitDeclarations = hasPerNameArraySuffixes && names.Count > 1;
			line = StringFunctions.GetIndentation(line);

			// Names sharing one declaration keep the first name's const or static readonly.
			bool isConstantDeclaration = isConstant;
			for (int nameIndex = 0; nameIndex < names.Count; nameIndex++)
			{
				// Each split declaration starts again from the original const flag, because a
				// previous name may have been demoted to static readonly.
				if (splitDeclarations)
					isConstantDeclaration = isConstant;
				string nameArraySuffix;
				if (hasPerNameArraySuffixes)
				{
					nameArraySuffix = perNameArraySuffixes[nameIndex];
				}
				else
				{
					nameArraySuffix = arraySuffix;
				}
				// A System.Type field with generic arguments and no array suffix is written
				// without its arguments; when it has no initializer it later gets "= typeof(...)"
				// built from those arguments.
				bool isTypeOfClass = type == "System.Type" && genericArguments.Length > 0 && nameArraySuffix.Length == 0;

				// Modifiers and type are written only for the first name or for every split
				// declaration; later names of a shared list get just ", name".
				if (nameIndex == 0 | splitDeclarations)
				{
					string initializer = initializers[nameIndex];
					// TypeFixer may change type, generic arguments and initializer together, so
					// the converted initializer is stored back into the list for use below.
					TypeFixer.ConvertDeclaration(ref type, ref genericArguments, ref initializer);
					initializers[nameIndex] = initializer;

					bool hidesInheritedMember = false;
					// Only the Conversion stage looks for a non-private inherited member of the
					// same name; a match marks the field with new so it hides that member.
					if (inheritedMembers != null && stage == FieldStage.Conversion)
					{
						foreach (VariableInfo inheritedMember in inheritedMembers)
						{
							if (!inheritedMember.IsPrivate && inheritedMember.Name == names[nameIndex])
							{
								hidesInheritedMember = true;
							}
						}
					}
					if (hidesInheritedMember)
					{
						if (isConstantDeclaration)
						{
							// For a const the word goes in front, giving "new const"; other
							// modifier lists get new appended at the end.
							modifiers = StringFunctions.Replace(modifiers, Keyword.CONST, Keyword.NEW + " " + Keyword.CONST, false, true);
						}
						else
						{
							modifiers = modifiers + " " + Keyword.NEW;
						}
					}

					if (isTypeOfClass)
					{
						// Only the first declaration starts without a separator; each split one
						// after it is preceded by "; ".
						line = line + (nameIndex == 0 ? "" : "; ") + modifiers + (modifiers.Length > 0 ? " " : "") + type;
					}
					else
					{
						line = line + (nameIndex == 0 ? "" : "; ") + modifiers + (modifiers.Length > 0 ? " " : "") + TypeFixer.NullableEnum(type, nameArraySuffix) + genericArguments + nameArraySuffix;
					}

					// The const candidate is checked per name: an array suffix, a value that is
					// not a constant expression, or a value that is just a struct type name each
					// turn const into static readonly and clear the flag for this declaration.
					if (isConstantDeclaration)
					{
						// Everything after the first "=" in the initializer text is taken as the
						// value.
						int equalsIndex = initializer.IndexOf('=');
						if (equalsIndex > -1)
						{
							string value = initializer.Substring(equalsIndex + 1).Trim();
							if (nameArraySuffix.Length > 0 || !CodeUtilities.IsConstantExpression(value))
							{
								line = StringFunctions.Replace(line, Keyword.CONST, Keyword.STATIC + " " + Keyword.READONLY, false, true);
								isConstantDeclaration = false;
							}
							else
							{
								string valueType;
								string valueGenerics;
								string valueRest;
								// A value that parses as a lone type name, with no generics and
								// nothing after it, and that names a struct type, is not allowed
								// to stay const either.
								if (TypeNameParser.TryParse(value, out valueType, out valueGenerics, out valueRest, false, false) && valueGenerics.Length == 0 && valueRest.Length == 0 && SymbolRepository.Current.IsStructType(valueType))
								{
									line = StringFunctions.Replace(line, Keyword.CONST, Keyword.STATIC + " " + Keyword.READONLY, false, true);
									isConstantDeclaration = false;
								}
							}
						}
					}
				}

				line = line + " " + names[nameIndex];

				// Initializers are written only in these two stages, so the Members stage emits
				// each declaration without its value.
				if (stage == FieldStage.FieldInitializers || stage == FieldStage.Conversion)
				{
					if (hasInitializers && initializers[nameIndex].Length > 0)
					{
						bool movedToConstructor = false;
						int equalsIndex = initializers[nameIndex].IndexOf('=');
						// Only instance fields of a named class are examined for member-dependent
						// values; an initializer of a static field is always left in the
						// declaration.
						if (equalsIndex > -1 && !isStatic && className.Length > 0)
						{
							string value = initializers[nameIndex].Substring(equalsIndex + 1).Trim();
							bool usesInstanceMember = SymbolRepository.Current.UsesInstanceMembers(initializers[nameIndex]);
							// A this or base word anywhere in the initializer, or ".this." /
							// ".base." inside the value, counts as using a member.
							bool referencesMembers = StringFunctions.IndexOfWord(initializers[nameIndex], Keyword.THIS, 0, true) > -1 || StringFunctions.IndexOfWord(initializers[nameIndex], Keyword.BASE, 0, true) > -1;
							if (!referencesMembers)
							{
								referencesMembers = StringUtils.IndexOf(value, ".this.") > -1 || StringUtils.IndexOf(value, ".base.") > -1;
							}
							if (!referencesMembers)
							{
								// Next the value is searched for any instance field or method name
								// as a whole word; an occurrence right after "new " does not
								// count, so "new Foo()" is not taken as a use of a member named
								// Foo.
								List<string> instanceFields = SymbolRepository.Current.GetInstanceFieldNames();
								if (instanceFields != null)
								{
									foreach (string fieldName in instanceFields)
									{
										if (StringFunctions.IndexOfWord(value, fieldName, 0, true) > -1 && StringFunctions.IndexOfWord(value, Keyword.NEW + " " + fieldName, 0, true) == -1)
										{
											referencesMembers = true;
											break;
										}
									}
								}
								if (!referencesMembers)
								{
									List<string> instanceMethods = SymbolRepository.Current.GetInstanceMethodNames();
									if (instanceMethods != null)
									{
										foreach (string methodName in instanceMethods)
										{
											if (StringFunctions.IndexOfWord(value, methodName, 0, true) > -1 && StringFunctions.IndexOfWord(value, Keyword.NEW + " " + methodName, 0, true) == -1)
											{
												referencesMembers = true;
												break;
											}
										}
									}
								}
							}
							if (!referencesMembers)
							{
								// Members of each enclosing class count too; the first match ends
								// both the inner and the outer loop.
								foreach (string enclosingClass in ClassContext.Current.EnclosingClassNames)
								{
									List<string> fieldNames = SymbolRepository.Current.GetFieldNamesOf(enclosingClass);
									if (fieldNames != null)
									{
										foreach (string fieldName in fieldNames)
										{
											if (StringFunctions.IndexOfWord(value, fieldName, 0, true) > -1 && StringFunctions.IndexOfWord(value, Keyword.NEW + " " + fieldName, 0, true) == -1)
											{
												referencesMembers = true;
												break;
											}
										}
										if (referencesMembers)
										{
											break;
										}
									}
									List<string> methodNames = SymbolRepository.Current.GetMethodNamesOf(enclosingClass);
									if (methodNames != null)
									{
										foreach (string methodName in methodNames)
										{
											if (StringFunctions.IndexOfWord(value, methodName, 0, true) > -1 && StringFunctions.IndexOfWord(value, Keyword.NEW + " " + methodName, 0, true) == -1)
											{
												referencesMembers = true;
												break;
											}
										}
										if (referencesMembers)
										{
											break;
										}
									}
								}
							}
							// Entered for a non-final field or for any member-using value. A final
							// field reaches this only when its value uses members; readonly is
							// then removed and isFinal cleared, which also lets a later
							// auto-property get a private setter. A non-final field whose value
							// uses no member passes through unchanged.
							if (!isFinal | usesInstanceMember | referencesMembers)
							{
								if (isFinal)
								{
									isFinal = false;
									line = StringFunctions.Replace(line, Keyword.READONLY + " ", "", false, true);
								}
								if (usesInstanceMember | referencesMembers)
								{
									// Example: "int size = count();" in a class with an instance
									// method count gives the assignment "size = count();", and the
									// declaration then keeps no value.
									string assignment = names[nameIndex] + " = " + value + ";";
									// FieldInitializers always adds the assignment; Conversion
									// adds it through TryAdd and, when that fails, keeps the
									// initializer in the declaration.
									if (stage == FieldStage.FieldInitializers)
									{
										ConstructorInitializers.Add(assignment);
										movedToConstructor = true;
									}
									else if (stage == FieldStage.Conversion && ConstructorInitializers.TryAdd(assignment))
									{
										movedToConstructor = true;
									}
								}
							}
						}
						// A value that was not moved is appended after the name with its leading
						// whitespace removed.
						if (!movedToConstructor && initializers[nameIndex].TrimStart().Length > 0)
						{
							line = line + " " + initializers[nameIndex].TrimStart();
						}
					}
					else if (isTypeOfClass)
					{
						// Example: a field of System.Type with generic arguments "<Foo>" and no
						// value gets "= typeof(Foo)".
						line = line + " = typeof(" + GenericsHelper.StripBrackets(genericArguments) + ")";
					}
				}

				// Names of one shared declaration are separated by commas; split declarations
				// already got "; " when their type was written.
				if (nameIndex < names.Count - 1 && !splitDeclarations)
				{
					line = line + ",";
				}

				// Read from the rebuilt line, so a private removed by the nested-class promotion
				// no longer counts; only a field still private can become a property.
				bool isPrivateNow = StringFunctions.IndexOfWord(line, Keyword.PRIVATE + " ", 0, true) > -1;
				string propertyName = "";
				bool hasSetter = false;
				string propertyAccess = "";
				bool isVirtual = false;

				// Property conversion needs the option and exactly one initializer entry. The
				// getter is found by scanning allLines for a "return name" line with a closing
				// brace below it, an opening brace above it, and above that a signature containing
				// "javaType get" or, with the second option, "javaType is", ending in "()".
				if (Options.DeclarationsOptions.MethodsToProperties & isPrivateNow && initializers.Count == 1)
				{
					string capitalizedName = "";
					string candidatePropertyName = "";
					for (int lineIndex = 0; lineIndex < allLines.Count; lineIndex++)
					{
						if (StringUtils.IndexOf(allLines[lineIndex], names[nameIndex]) > -1 && allLines[lineIndex].Trim().TrimEnd(new char[] { ';', ' ' }) == Keyword.RETURN + " " + names[nameIndex])
						{
							int closingLineIndex = CodeUtilities.NextNonEmptyLineIndex(allLines, lineIndex + 1);
							if (closingLineIndex > -1 && StringFunctions.BeginsWith(allLines[closingLineIndex], 0, '}', true))
							{
								int openingLineIndex = CodeUtilities.PreviousNonEmptyLineIndex(allLines, lineIndex - 1);
								if (openingLineIndex > -1 && StringFunctions.BeginsWith(allLines[openingLineIndex], 0, '{', true))
								{
									int signatureLineIndex = CodeUtilities.PreviousNonEmptyLineIndex(allLines, openingLineIndex - 1);
									if (signatureLineIndex > -1)
									{
										bool isPrefix = false;
										string signature = allLines[signatureLineIndex];
										// Both identifier tables, when given, are applied to the
										// signature before it is matched against javaType.
										if (idKeywordsRaw != null)
										{
											SymbolRepository.Current.ApplyReplacements(ref signature, idKeywordsRaw);
										}
										if (idKeywordsFinal != null)
										{
											SymbolRepository.Current.ApplyReplacements(ref signature, idKeywordsFinal);
										}
										int getterIndex = StringUtils.IndexOf(signature, javaType + " get");
										if (getterIndex == -1 && Options.DeclarationsOptions.MethodsToPropertiesIncludeIs)
										{
											isPrefix = true;
											getterIndex = StringUtils.IndexOf(signature, javaType + " is");
										}
										if (getterIndex > -1 && StringUtils.EndsWith(signature.TrimEnd(), "()"))
										{
											// Example: for "public int getCount()" with javaType
											// "int", getterName is "getCount" and capitalizedName
											// "Count"; "get()" or "getcount()" leave the loop with
											// no property.
											int nameStart = getterIndex + javaType.Length;
											int parenthesisIndex = signature.IndexOf('(', nameStart);
											string getterName = signature.Substring(nameStart, parenthesisIndex - nameStart).Trim();
											string getterPrefix = isPrefix ? "is" : "get";
											if (getterName.Length <= getterPrefix.Length)
											{
												break;
											}
											capitalizedName = getterName.Substring(getterPrefix.Length);
											if (!char.IsUpper(capitalizedName[0]))
											{
												break;
											}
											// Access starts as an empty string and is merged with
											// the getter's, and later the setter's, through
											// MergeAccessModifier.
											propertyAccess = MergeAccessModifier(signature, propertyAccess);
											candidatePropertyName = TypeFixer.GetPropertyName(getterName, isPrefix ? AccessorPrefix.Is : AccessorPrefix.Get);
											// The property is virtual unless the Java getter is
											// final.
											isVirtual = StringFunctions.IndexOfWord(signature, Keyword.FINAL, 0, true) == -1;
											// Earlier stages only learn the name; the Conversion
											// stage also registers the property with TypeFixer
											// under ownerName.
											if (stage != FieldStage.Conversion)
											{
												break;
											}
											TypeFixer.RegisterProperty(candidatePropertyName, ownerName);
											break;
										}
									}
								}
							}
						}
					}

					if (candidatePropertyName.Length > 0)
					{
						bool setterFound = false;
						bool setterIsSimple = true;
						for (int lineIndex = 0; lineIndex < allLines.Count; lineIndex++)
						{
							// A setter matches on "void set" plus the capitalised name. Its body
							// must be a single "name = ..." (or "this.name = ...") line between
							// braces.
							if (StringUtils.IndexOf(allLines[lineIndex], "void set" + capitalizedName) > -1)
							{
								// Any line containing "void set" plus the capitalised name counts
								// as found, and only the first one is examined; if its shape does
								// not match, the field stays a field.
								setterFound = true;
								int openingLineIndex = CodeUtilities.NextNonEmptyLineIndex(allLines, lineIndex + 1);
								if (openingLineIndex > -1 && StringFunctions.BeginsWith(allLines[openingLineIndex], 0, '{', true))
								{
									int assignmentLineIndex = CodeUtilities.NextNonEmptyLineIndex(allLines, openingLineIndex + 1);
									// When the body line begins with "this.", the expected
									// assignment target is "this.name"; otherwise it is the bare
									// name.
									string assignedName = assignmentLineIndex > -1 && StringFunctions.BeginsWith(allLines[assignmentLineIndex], 0, Keyword.THIS + ".", true, false, true) ? Keyword.THIS + "." + names[nameIndex] : names[nameIndex];
									if (assignmentLineIndex > -1 && (StringFunctions.BeginsWith(allLines[assignmentLineIndex], 0, assignedName + " =", true, true, true) || StringFunctions.BeginsWith(allLines[assignmentLineIndex], 0, assignedName + "=", true, true, true)))
									{
										int closingLineIndex = CodeUtilities.NextNonEmptyLineIndex(allLines, assignmentLineIndex + 1);
										if (closingLineIndex > -1 && StringFunctions.BeginsWith(allLines[closingLineIndex], 0, '}', true))
										{
											// A simple setter gives the property a public set
											// accessor; its access is merged in, and it can still
											// make the property virtual when it is not final
											// itself.
											hasSetter = true;
											propertyAccess = MergeAccessModifier(allLines[lineIndex], propertyAccess);
											if (!isVirtual)
											{
												isVirtual = StringFunctions.IndexOfWord(allLines[lineIndex], Keyword.FINAL, 0, true) == -1;
											}
											break;
										}
									}
								}
								// Reached when the setter's body does not match the simple shape,
								// so the candidate property is dropped.
								setterIsSimple = false;
								break;
							}
						}
						// The & binds tighter than ||: the property is used when no setter exists,
						// or when the setter found was simple.
						if (!setterFound || setterFound & setterIsSimple)
						{
							propertyName = candidatePropertyName;
						}
					}
				}

				// The Members stage records each name with both the current and the original
				// privacy, the const status and any property name, so later stages and lookups can
				// use them; static fields are also registered, noting whether they are arrays.
				if (stage == FieldStage.Members)
				{
					SymbolRepository.Current.AddField(names[nameIndex], isPrivateNow, isPrivate, className, type, isConstantDeclaration, isStatic, genericArguments, nameArraySuffix, javaType, applyRenames, propertyName);
					if (isStatic)
					{
						StaticFieldRegistry staticFields = SymbolRepository.Current.StaticFields;
						if (staticFields != null)
						{
							staticFields.Register(names[nameIndex], nameArraySuffix.Length > 0, CodeOrigin.UserCode);
						}
					}
				}
				else
				{
					if (propertyName.Length > 0)
					{
						// The whole declaration is replaced by an auto-property. Any later names
						// on the same line are not emitted because of the return below. A field
						// that the class assigns (a final one only in constructors) keeps a
						// private setter for that.
						bool isAssigned = !isFinal && allLines.Exists(l => System.Text.RegularExpressions.Regex.IsMatch(l, @"^\s*(\+\+|--)?\s*(this\.)?" + System.Text.RegularExpressions.Regex.Escape(names[nameIndex]) + @"\s*(\+\+|--|;|([-+*/%&|^]|<<|>>>?)?=(?!=))"));
						// Example: a private int count with getter "public int getCount()" and no
						// setter, if the property name comes out as Count, becomes "public virtual
						// int Count {get;}", or "{get;private set;}" when the class assigns it.
						line = StringFunctions.GetIndentation(line) + propertyAccess + " " + (isVirtual ? Keyword.VIRTUAL + " " : "") + type + genericArguments + nameArraySuffix + " " + propertyName + " {get;" + (hasSetter ? "set;" : isAssigned ? "private set;" : "") + "}";
						// The initializer follows the accessor block and gets its own closing
						// semicolon.
						if (initializers[nameIndex].Length > 0)
						{
							line = line + " " + initializers[nameIndex].TrimStart() + ";";
						}
						return;
					}
					string newName;
					NameConflictType renameKind;
					// A rename with a conflict kind other than None is always marked as used, but
					// written into the line only when applyRenames is set.
					if (SymbolRepository.Current.TryGetRename(names[nameIndex], out newName, out renameKind) && renameKind != NameConflictType.None)
					{
						SymbolRepository.Current.MarkRenamed(names[nameIndex], renameKind);
						if (applyRenames)
						{
							line = StringFunctions.Replace(line, names[nameIndex], newName, false, true);
						}
					}
				}
			}

			// Restores the input's semicolon unless the rebuilt text already ends with one.
			if (hadSemicolon && !StringUtils.EndsWith(line, ';'))
			{
				line = line + ";";
			}
		}
	}

	public static void FixTypes(ref string line)
	{
		// Type names are corrected before TypeMapper runs, so the mapping works on the corrected
		// names.
		TypeFixer.FixTypeNames(ref line);
		line = TypeMapper.MapTypes(line);
	}

	/// <summary>
	/// Combines the access of one getter or setter declaration with the access gathered so far,
	/// keeping the wider one. Example: a private getter gives "private", and a protected setter
	/// after it turns that into "protected internal"; a later public declaration turns any value
	/// into "public", which is then kept.
	/// </summary>
	private static string MergeAccessModifier(string declaration, string currentModifier)
	{
		if (currentModifier == Keyword.PUBLIC)
		{
			return currentModifier;
		}
		string declaredModifier = JavaSymbol.GetAccessModifier(declaration);
		// A declaration with no Java modifier has package access and counts as internal, unless
		// protected internal is already held.
		if (declaredModifier.Length == 0 && currentModifier != Keyword.PROTECTED + " " + Keyword.INTERNAL)
		{
			return Keyword.INTERNAL;
		}
		if (declaredModifier == Keyword.PUBLIC)
		{
			return Keyword.PUBLIC;
		}
		// Below protected internal, a protected declaration widens the access; private is taken
		// only while nothing wider than private has been seen.
		if (currentModifier != Keyword.PROTECTED + " " + Keyword.INTERNAL)
		{
			if (declaredModifier == Keyword.PROTECTED)
			{
				return Keyword.PROTECTED + " " + Keyword.INTERNAL;
			}
			if (currentModifier != Keyword.INTERNAL && declaredModifier == Keyword.PRIVATE)
			{
				return Keyword.PRIVATE;
			}
		}
		return currentModifier;
	}

	/// <summary>
	/// Rewrites one local declaration line: a final with constant values becomes const, any other
	/// final loses the word. Each name is registered with SymbolRepository at lineIndex. A name
	/// with no initializer, or with " = null", may take its value from a later line in lines that
	/// assigns it, and that line is rewritten in place with the converted value.
	/// </summary>
	public static void FixLocalVariableDeclaration(ref string line, int lineIndex, List<string> lines, ref int currentIndex)
	{
		bool isConstant;
		if (StringFunctions.IndexOfWord(line, Keyword.FINAL, 0, true) > -1)
		{
			isConstant = true;
			bool isStructValue = false;
			// Only text after the first "=" is checked; a final without "=" can never become
			// const.
			int equalsIndex = StringFunctions.IndexOf(line, '=', 0);
			if (equalsIndex > -1)
			{
				string value = line.Substring(equalsIndex + 1).Trim().TrimEnd(new char[] { ';', ' ' });
				// A value containing top-level commas comes from several declarators, each of which
				// must have a constant value, as in "a = 1, b = 2".
				string[] declarators = StringFunctions.Split(value, ',', false);
				// The loop runs only when there are several declarators, and any non-constant one
				// clears isConstant for the whole line.
				for (int declaratorIndex = 0; declaratorIndex < declarators.Length && declarators.Length > 1; declaratorIndex++)
				{
					// The first declarator is the value itself; a later one is "name = value".
					string declaratorValue = declaratorIndex == 0 ? declarators[0] : declarators[declaratorIndex].Substring(declarators[declaratorIndex].IndexOf('=') + 1);
					if (!CodeUtilities.IsConstantExpression(declaratorValue.Trim()))
					{
						isConstant = false;
					}
				}
				// A single value that is a struct type name stays non-const without an error note,
				// unlike other non-constant finals.
				if (declarators.Length == 1)
				{
					if (!CodeUtilities.IsConstantExpression(value))
					{
						isConstant = false;
					}
					else
					{
						string valueType;
						string valueGenerics;
						string valueRest;
						if (TypeNameParser.TryParse(value, out valueType, out valueGenerics, out valueRest, false, false) && valueGenerics.Length == 0 && valueRest.Length == 0 && SymbolRepository.Current.IsStructType(valueType))
						{
							isConstant = false;
							isStructValue = true;
						}
					}
				}
			}
			else
			{
				isConstant = false;
			}
			if (!isConstant)
			{
				// The final keyword is dropped, and a note is reported except for the struct value
				// case above.
				line = StringFunctions.Replace(line, Keyword.FINAL + " ", "", false, true);
				if (!isStructValue)
				{
					ErrorReporter.ReportError(ConversionNoteType.OriginalVariableMarkedFinal_JavaSource);
				}
			}
		}
		else
		{
			isConstant = false;
		}
		if (isConstant)
		{
			// Example: "final int n = 3;" becomes "const int n = 3;".
			line = StringFunctions.Replace(line, Keyword.FINAL, Keyword.CONST, false, true);
		}

		string modifiers;
		string type;
		string arraySuffix;
		List<string> names;
		bool hasInitializers;
		List<string> initializers;
		string genericArguments;
		bool isVolatile;
		List<string> perNameArraySuffixes;
		bool hasPerNameArraySuffixes;
		string javaType;
		bool useVar;
		if (DeclarationParser.TryParse(line, false, out modifiers, out type, out arraySuffix, out names, out hasInitializers, out initializers, out genericArguments, out isVolatile, out perNameArraySuffixes, out hasPerNameArraySuffixes, out javaType, out useVar))
		{
			bool hadSemicolon = StringUtils.EndsWith(line, ';');
			// Same rule as for fields: per-name array suffixes with several names give separate
			// declarations joined with "; ".
			bool splitDeclarations = hasPerNameArraySuffixes && names.Count > 1;
			line = StringFunctions.GetIndentation(line);

			for (int nameIndex = 0; nameIndex < names.Count; nameIndex++)
			{
				string nameArraySuffix;
				if (hasPerNameArraySuffixes)
				{
					nameArraySuffix = perNameArraySuffixes[nameIndex];
				}
				else
				{
					nameArraySuffix = arraySuffix;
				}
				bool isTypeOfClass = type == "System.Type" && genericArguments.Length > 0 && nameArraySuffix.Length == 0;

				if (nameIndex == 0 | splitDeclarations)
				{
					string initializer = initializers[nameIndex];
					string nullInitializer = " = null";
					// An initializer of exactly " = null" is handled like a missing one, so a
					// later real assignment can supply the value that TypeFixer uses to convert
					// the type.
					bool isNullInitializer = initializer == nullInitializer;
					int assignmentLineIndex = -1;
					string convertedInitializer;
					if (initializer.Length > 0 && !isNullInitializer)
					{
						convertedInitializer = initializer;
					}
					else
					{
						string[] assignmentStarts = new string[] { names[nameIndex] + "=", names[nameIndex] + " =" };
						// Searches from the line after currentIndex for one starting with "name="
						// or "name ="; its text from the "=" on goes to ConvertDeclaration.
						if (LineFinder.FindLineStartingWith(lines, assignmentStarts, currentIndex + 1, false, true, out assignmentLineIndex, false))
						{
							int equalsIndex = lines[assignmentLineIndex].IndexOf('=');
							convertedInitializer = lines[assignmentLineIndex].Substring(equalsIndex).TrimEnd();
						}
						else if (isNullInitializer)
						{
							convertedInitializer = nullInitializer;
						}
						else
						{
							convertedInitializer = "";
						}
					}

					TypeFixer.ConvertDeclaration(ref type, ref genericArguments, ref convertedInitializer);

					// A found assignment line receives the converted value after its "=", while
					// the declaration keeps its own initializer; without such a line the
					// declaration takes the converted one.
					if (assignmentLineIndex > -1)
					{
						int equalsIndex = lines[assignmentLineIndex].IndexOf('=');
						lines[assignmentLineIndex] = lines[assignmentLineIndex].Substring(0, equalsIndex) + convertedInitializer;
					}
					else
					{
						initializer = convertedInitializer;
					}
					initializers[nameIndex] = initializer;

					// With useVar the type is written as var, and generics and array suffix are
					// not written.
					if (useVar)
					{
						line = line + (nameIndex == 0 ? "" : "; ") + modifiers + (modifiers.Length > 0 ? " " : "") + Keyword.VAR;
					}
					else if (isTypeOfClass)
					{
						line = line + (nameIndex == 0 ? "" : "; ") + modifiers + (modifiers.Length > 0 ? " " : "") + type;
					}
					else
					{
						line = line + (nameIndex == 0 ? "" : "; ") + modifiers + (modifiers.Length > 0 ? " " : "") + TypeFixer.NullableEnum(type, nameArraySuffix) + genericArguments + nameArraySuffix;
					}
				}

				line = line + " " + names[nameIndex];
				if (hasInitializers && initializers[nameIndex].TrimStart().Length > 0)
				{
					line = line + " " + initializers[nameIndex].TrimStart();
				}
				else if (isTypeOfClass)
				{
					line = line + " = typeof(" + GenericsHelper.StripBrackets(genericArguments) + ")";
				}

				if (nameIndex < names.Count - 1 && !splitDeclarations)
				{
					line = line + ",";
				}

				// Each name is registered with the source line index; isConstant was decided once
				// and applies to every name of the line.
				SymbolRepository.Current.AddVariable(names[nameIndex], type, lineIndex, isConstant, genericArguments, nameArraySuffix, javaType);
			}

			if (hadSemicolon && !StringUtils.EndsWith(line, ';'))
			{
				line = line + ";";
			}
		}
	}

	/// <summary>
	/// Java members without a modifier have package access, which becomes internal when addInternal
	/// is set. Java protected also allows package access, so protected becomes protected internal.
	/// </summary>
	public static void ConvertPackageAccess(ref string line, bool addInternal)
	{
		// When the line already has an access modifier, only protected is rewritten; public and
		// private stay as they are.
		if (!JavaSymbol.HasAccessModifier(line))
		{
			if (addInternal)
			{
				// internal is inserted after the original indentation, before the trimmed text.
				line = StringFunctions.GetIndentation(line) + Keyword.INTERNAL + " " + line.Trim();
			}
		}
		else
		{
			line = StringFunctions.Replace(line, Keyword.PROTECTED, Keyword.PROTECTED + " " + Keyword.INTERNAL, false, true);
		}
	}

	/// <summary>
	/// Wraps a cast in "unchecked(...)" when the operand is a variable already of that same
	/// primitive type, for sbyte, short, int and long. Example: with x an int, "(int) x" becomes
	/// "unchecked((int) x)".
	/// </summary>
	public static void WrapSignedCastsInUnchecked(ref string line)
	{
		// A line without "(" cannot contain a cast, so it is returned unchanged at once.
		if (line.IndexOf('(') == -1)
		{
			return;
		}
		foreach (string cast in signedCasts)
		{
			int castIndex = -1;

			while ((castIndex = StringFunctions.IndexOf(line, cast, castIndex + 1, false, true)) > -1)
			{
				if (AppCore.EmergencyBreakActive)
				{
					return;
				}
				int closedParenthesisIndex = line.IndexOf(')', castIndex);
				string operand = CodeUtilities.GetTextAfterIndex(line, closedParenthesisIndex, TextScanOptions.None);
				string variableName = CodeUtilities.ExtractVariableName(operand.Trim());

				bool makeUnchecked = false;
				if (cast == "(sbyte)" && VariableTypeChecker.IsVariableOfGivenPrimitiveType(variableName, PrimitiveType.SByte))
				{
					makeUnchecked = true;
				}
				else if (cast == "(short)" && VariableTypeChecker.IsVariableOfGivenPrimitiveType(variableName, PrimitiveType.Short))
				{
					makeUnchecked = true;
				}
				else if (cast == "(int)" && VariableTypeChecker.IsVariableOfGivenPrimitiveType(variableName, PrimitiveType.Int))
				{
					makeUnchecked = true;
				}
				else if (cast == "(long)" && VariableTypeChecker.IsVariableOfGivenPrimitiveType(variableName, PrimitiveType.Long))
				{
					makeUnchecked = true;
				}

				if (makeUnchecked)
				{
					// The closing parenthesis is inserted first, after the operand, so castIndex
					// is still valid for the insert in front of the cast.
					int indexForClosedParenthesisInsertion = StringUtils.IndexOf(line, operand, closedParenthesisIndex) + operand.Length;

					line = line.Insert(indexForClosedParenthesisInsertion, ")");
					line = line.Insert(castIndex, "unchecked(");
					// castIndex is moved past "unchecked(" so the next search starts after the
					// cast just wrapped instead of finding it again.
					castIndex += "unchecked(".Length;
				}
			}
		}
	}

	/// <summary>
	/// Converts a Java parameter list to C#: varargs become "params" with an array type, wildcard
	/// type arguments become new method type parameters T1, T2 and so on appended to
	/// wildcardTypeParameters, final parameters become "in" or get a note, and with
	/// registerVariables each parameter is registered and renamed when the repository gives it a
	/// new name. Empty input returns an empty string.
	/// </summary>
	public static string FixParameters(string textToFix, ref string wildcardTypeParameters, List<string> allSentences, bool registerVariables, bool isConstructor, bool newLineSplit, int convertedCodeLineIndexIfNewLineSplit)
	{
		if (textToFix.Length > 0)
		{
			string[] innerParameters = StringFunctions.Split(textToFix, ',', false);
			string result = "";
			// genericCount numbers new type parameters across the whole list, so the second
			// wildcard anywhere in the list becomes T2.
			int genericCount = 0;
			for (int index = 0; index < innerParameters.Length; index++)
			{
				if (index > 0)
				{
					result = result + ", ";
				}

				string singleParameter = innerParameters[index].Trim();
				string variableName;
				string type;
				string arraySuffix;
				string typeConstraints;
				string javaType;
				bool isParameterArray;
				bool isFinal;

				if (JavaSymbol.StripDetailedParameter(ref singleParameter, out variableName, out type, out arraySuffix, out typeConstraints, out javaType, out isParameterArray, out isFinal))
				{
					if (isParameterArray)
					{
						// Example: "String... args" ends up as "params String[] args", with "[]"
						// also added to the registered array suffix.
						singleParameter = "params " + singleParameter;
						arraySuffix += "[]";
						singleParameter = singleParameter.Replace("...", "[] ");
						singleParameter = singleParameter.Replace("] [", "][");
						StringFunctions.Tidy(ref singleParameter);
					}
					else
					{
						if (typeConstraints.Length > 0)
						{
							// A System.Type parameter without an array suffix loses its type
							// arguments altogether.
							if (type == "System.Type" && arraySuffix.Length == 0)
							{
								typeConstraints = "";
							}
							else if (typeConstraints.Contains("JavaToDotNetGenericWildcard"))
							{
								// The Java method text is read from App.JavaCode to find where
								// this wildcard's sentence sits in allSentences: each "extends"
								// before the first "(" counts once, and so does each earlier
								// parameter containing "extends".
								string text = App.JavaCode;
								int bodyIndex = text.IndexOf('(');
								string[] allMethodParametersInJava = StringFunctions.Split(BracketsHandler.GetTextInside(text, bodyIndex), ',', false);
								int javaGenericIndex = 0;
								int wildcardIndexInJava = -1;
								while ((wildcardIndexInJava = StringFunctions.IndexOfWord(text, Keyword.EXTENDS, wildcardIndexInJava + 1, true)) > -1)
								{
									if (wildcardIndexInJava >= bodyIndex)
									{
										break;
									}
									javaGenericIndex++;
								}
								for (int javaMethodParameterIndex = 0; javaMethodParameterIndex < index; javaMethodParameterIndex++)
								{
									if (StringFunctions.IndexOfWord(allMethodParametersInJava[javaMethodParameterIndex], Keyword.EXTENDS, 0, true) > -1)
									{
										javaGenericIndex++;
									}
								}

								// In a constructor a bounded wildcard is reduced to its bound
								// after a note; setting allSentences to null makes the later
								// sentence replacements in this call skip.
								if (isConstructor && StringUtils.IndexOf(typeConstraints, "JavaToDotNetGenericWildcard extends ") > -1)
								{
									ErrorReporter.ReportError(ConversionNoteType.WildcardGenericsInConstructorParametersSimplified_JavaToDotNet);
									allSentences = null;
									typeConstraints = typeConstraints.Replace("JavaToDotNetGenericWildcard extends ", "");
								}

								string genericTypes = "";
								int wildCardGenericTypeCount = 0;
								int wildcardIndex = -1;
								// Each remaining marker becomes a fresh T<n> registered with the
								// class context; outside a constructor it is added to
								// wildcardTypeParameters and, when the Java and converted
								// parameter counts match and this Java parameter has "extends",
								// written into the matching allSentences entry.
								while ((wildcardIndex = StringUtils.IndexOf(typeConstraints, "JavaToDotNetGenericWildcard", wildcardIndex + 1)) > -1)
								{
									wildCardGenericTypeCount++;
									genericCount++;
									string newGenericType = "T" + genericCount.ToString();
									ClassContext.Current.AddGenericParameter(newGenericType);
									if (isConstructor)
									{
										ErrorReporter.ReportError(ConversionNoteType.WildcardGenericsInConstructorParameters_JavaToDotNet);
										allSentences = null;
									}
									else
									{
										if (wildcardTypeParameters.Length == 0)
										{
											wildcardTypeParameters = newGenericType;
										}
										else
										{
											wildcardTypeParameters = wildcardTypeParameters + ", " + newGenericType;
										}
										if (allSentences != null && allSentences.Count > 0 && innerParameters.Length == allMethodParametersInJava.Length && StringFunctions.IndexOfWord(allMethodParametersInJava[index], Keyword.EXTENDS, 0, true) > -1)
										{
											// Example: javaGenericIndex 1 and the second wildcard
											// found in this parameter give entry 1 + 2 - 1 = 2.
											int indexForGenericArray = javaGenericIndex + wildCardGenericTypeCount - 1;
											if (allSentences.Count > indexForGenericArray)
											{
												allSentences[indexForGenericArray] = allSentences[indexForGenericArray].Replace("JavaToDotNetGenericWildcard", newGenericType);
											}
										}
									}
									if (genericTypes.Length > 0)
									{
										genericTypes = genericTypes + ", ";
									}
									genericTypes = genericTypes + newGenericType;
								}
								if (genericTypes.Length > 0)
								{
									// When any marker was found, the whole constraint text becomes
									// the new parameter list, such as "<T1, T2>", and any bound
									// text in it is dropped.
									typeConstraints = "<" + genericTypes + ">";
								}
							}
						}

						singleParameter = TypeFixer.NullableEnum(type, arraySuffix) + typeConstraints + arraySuffix;
						singleParameter = singleParameter + " " + variableName;
					}

					if (isFinal)
					{
						if (Options.MethodOptions.ConvertFinalParamsToCSharpInParams)
						{
							singleParameter = "in " + singleParameter;
						}
						else
						{
							ErrorReporter.ReportError(ConversionNoteType.FinalParameter_JavaToCSharp);
						}
					}

					if (registerVariables)
					{
						// Parameters from a line split on a new line are registered at the given
						// converted-code line index; others at 0.
						VariableInfo variable = SymbolRepository.Current.AddVariable(variableName, type, newLineSplit ? convertedCodeLineIndexIfNewLineSplit : 0, false, typeConstraints, arraySuffix, javaType);
						if (variable != null && variable.NewName.Length > 0)
						{
							singleParameter = StringFunctions.Replace(singleParameter, variableName, variable.NewName, false, true);
						}
					}
				}

				result = result + singleParameter.Trim();
			}

			return result;
		}
		else
		{
			return "";
		}
	}

	/// <summary>
	/// Rewrites a Java method or constructor header: removes strictfp, synchronized (reported
	/// through isSynchronized) and any throws clause, renames static void main and an IDisposable
	/// close, converts parameters, moves type parameters to after the name along with any wildcard
	/// parameters, adjusts access, wraps nullable return types, and optionally adds override or
	/// promotes to public. result holds the mapped return type unless the method is void or a
	/// constructor.
	/// </summary>
	public static void FixSentenceForMethodStart(ref string line, string className, bool isInterfaceMember, bool addOverride, out bool isSynchronized, List<string> allSentences, out string methodName, out VariableResult result, bool registerParameters, out int numberOfParametersAfterChange, out bool insideConstructorOutsideClass)
	{
		methodName = JavaSymbol.GetMethodName(line);
		result = null;
		numberOfParametersAfterChange = 0;

		if (StringFunctions.IndexOfWord(line, "strictfp ", 0, true) > -1)
		{
			line = StringFunctions.Replace(line, "strictfp ", "", false, true);
			ErrorReporter.ReportError(ConversionNoteType.Strictfp_JavaSource);
		}

		if (StringFunctions.IndexOfWord(line, "synchronized", 0, true) > -1)
		{
			line = StringFunctions.Replace(line, "synchronized ", "", false, true);
			isSynchronized = true;
		}
		else
		{
			isSynchronized = false;
		}

		int indexOfThrowsKeyword = StringFunctions.IndexOf(line, Keyword.THROWS, 0, false, true);
		if (indexOfThrowsKeyword > -1)
		{
			// The throws clause is cut off. A semicolon from an abstract or interface declaration,
			// or the opening brace of a body on the same line, is kept.
			bool hasSemicolon = StringUtils.EndsWith(line, ';');
			bool hasOpeningBrace = StringUtils.EndsWith(line, '{');
			line = line.Substring(0, indexOfThrowsKeyword).TrimEnd();
			if (hasSemicolon)
			{
				line = line + ";";
			}
			else if (hasOpeningBrace)
			{
				line = line + " {";
			}
			ErrorReporter.ReportError(ConversionNoteType.MethodThrowsClause_JavaToDotNet);
		}

		// Outside interfaces, "static void main" becomes Main; the access step below looks for
		// this to leave Main without an added modifier.
		if (!isInterfaceMember && StringFunctions.IndexOf(line, Keyword.STATIC + " " + Keyword.VOID + " main", 0, false, true) > -1)
		{
			line = StringFunctions.Replace(line, "main", "Main", false, true);
		}

		// The close() of a type that implements AutoCloseable or Closeable becomes the Dispose()
		// of IDisposable, as its calls do.
		HashSet<TypeReference> interfaces = new HashSet<TypeReference>();
		TypedExpressionLookup.Instance.AddInterfaces(className, 0, interfaces);
		// Only a header containing "close()" as a word, so one with no parameters, is renamed, and
		// only when some interface maps to System.IDisposable.
		if (StringFunctions.IndexOfWord(line, "close()", 0, true) > -1 && interfaces.Any(type => DotNetTypeNames.ForJavaType(type.Name) == "System.IDisposable"))
		{
			line = StringFunctions.Replace(line, "close", "Dispose", false, true);
		}

		string declaredName;
		string returnType = JavaSymbol.GetReturnType(line, out declaredName);
		// A constructor here is a header named like the class with no void word.
		insideConstructorOutsideClass = className.Length > 0 && className == methodName && StringFunctions.IndexOfWord(line, Keyword.VOID, 0, true) == -1;

		string wildcardTypeParameters = "";
		int openParenthesisIndex = line.IndexOf('(');
		if (openParenthesisIndex > -1)
		{
			int closedParenthesisIndex = BracketsHandler.DetermineClosedParenthesisIndex(line, openParenthesisIndex);
			if (closedParenthesisIndex > -1) //just a check
			{
				// FixParameters fills wildcardTypeParameters, which the generic step below places
				// after the method name.
				string parameterText = FixParameters(BracketsHandler.GetTextInside(line, openParenthesisIndex, closedParenthesisIndex), ref wildcardTypeParameters, allSentences, registerParameters, insideConstructorOutsideClass, false, -1);
				if (parameterText.Length > 0)
				{
					line = StringFunctions.Replace(line, openParenthesisIndex + 1, closedParenthesisIndex - openParenthesisIndex - 1, parameterText);
					// The count is taken from the converted text and stays 0 when the list is
					// empty.
					numberOfParametersAfterChange = StringFunctions.Split(parameterText, ',', false).Length;
				}
			}
		}

		// Java writes method type parameters before the return type, as in "<T> T get()"; when
		// only modifiers precede "<", the list is moved to just before "(", giving "T get<T>()",
		// with wildcard parameters appended inside it.
		int openGenericIndex = line.IndexOf('<');
		if (openGenericIndex > -1 && openGenericIndex < openParenthesisIndex)
		{
			int closedGenericIndex = BracketsHandler.DetermineClosedGenericIndex(line, openGenericIndex);
			if (closedGenericIndex > -1) //just a check
			{
				string textBeforeGeneric = line.Substring(0, openGenericIndex).Trim();

				if (JavaSymbol.ContainsOnlyModifiers(textBeforeGeneric))
				{
					// Example: for "<T> T get()" the space after ">" is removed and "(" shifts one
					// left; for "public <T> T get()" the space before "<" stays, and the extra
					// space left by removing the list is deleted below.
					if (line[closedGenericIndex + 1] == ' ')
					{
						if (openGenericIndex <= 0 || line[openGenericIndex - 1] != ' ')
						{
							line = line.Remove(closedGenericIndex + 1, 1);
							openParenthesisIndex--;
						}
					}
					string generic = line.Substring(openGenericIndex, 1 + closedGenericIndex - openGenericIndex);
					if (wildcardTypeParameters.Length > 0)
					{
						line = line.Insert(openParenthesisIndex, generic.Substring(0, generic.Length - 1) + ", " + wildcardTypeParameters + ">");
					}
					else
					{
						line = line.Insert(openParenthesisIndex, generic);
					}
					line = line.Remove(openGenericIndex, generic.Length);
					if (line[openGenericIndex] == ' ')
					{
						line = line.Remove(openGenericIndex, 1);
					}
					if (openGenericIndex > 0 && line[openGenericIndex - 1] != ' ')
					{
						line = line.Insert(openGenericIndex, " ");
					}

					StringFunctions.Tidy(ref line);
					openParenthesisIndex = line.IndexOf('(');
				}
				else if (wildcardTypeParameters.Length > 0)
				{
					// When "<" before "(" follows more than modifiers, as in a generic return
					// type, only the wildcard parameters are inserted before "(".
					line = line.Insert(openParenthesisIndex, "<" + wildcardTypeParameters + ">");
					openParenthesisIndex = line.IndexOf('(');
				}
			}
		}
		else if (wildcardTypeParameters.Length > 0)
		{
			// With no "<" before "(", the wildcard parameters alone become the method's type
			// parameter list.
			line = line.Insert(openParenthesisIndex, "<" + wildcardTypeParameters + ">");
			openParenthesisIndex = line.IndexOf('(');
		}

		// Detects a constructor outside a class (empty className): one word before "(", or two
		// words when the line has an access modifier, or static, before "(".
		if (openParenthesisIndex > -1)
		{
			string textBeforeParenthesis = line.Substring(0, openParenthesisIndex).Trim();
			bool isConstructor = false;
			int wordCountBeforeParenthesis = StringFunctions.Split(textBeforeParenthesis, ' ', false).Length;
			if (className.Length == 0 && wordCountBeforeParenthesis <= 2)
			{
				if (wordCountBeforeParenthesis == 2)
				{
					int staticIndex = StringFunctions.IndexOfWord(line, Keyword.STATIC, 0, true);
					if (JavaSymbol.HasAccessModifier(line) || staticIndex > -1 && staticIndex < openParenthesisIndex)
					{
						isConstructor = true;
					}
				}
				else if (wordCountBeforeParenthesis == 1)
				{
					isConstructor = true;
				}
				if (isConstructor)
				{
					ErrorReporter.ReportError(ConversionNoteType.ConstructorOutsideOfClass_JavaToCSharp);
					insideConstructorOutsideClass = true;
				}
			}
		}

		bool isStatic = StringFunctions.IndexOfWord(line, Keyword.STATIC, 0, true) > -1;
		// Outside interfaces an access modifier is added unless the method is static void Main or
		// a static constructor; an existing protected still becomes protected internal.
		if (!isInterfaceMember)
		{
			bool addAccessModifier;
			if (isStatic && StringFunctions.IndexOfWord(line, "Main", 0, true) > -1 && StringFunctions.IndexOfWord(line, Keyword.VOID, 0, true) > -1)
			{
				addAccessModifier = false;
			}
			else if (className.Length > 0 && className == methodName)
			{ //if it's a constructor
				if (isStatic)
				{
					addAccessModifier = false;
				}
				else
				{
					addAccessModifier = true;
				}
			}
			else
			{
				addAccessModifier = true;
			}

			ConvertPackageAccess(ref line, addAccessModifier);

			if (Options.DeclarationsOptions.PromoteNestedClassFieldsMethodsToInternal && ClassContext.Current.OuterClassName.Length > 0 && StringUtils.IndexOf(className, AnonymousClass.Marker) == -1)
			{
				line = StringFunctions.Replace(line, Keyword.PRIVATE, Keyword.INTERNAL, false, true);
			}
		}

		// For a non-void method that is not a constructor, the return type is mapped; with the
		// option, a primitive wrapper, or any struct type when not limited to wrappers, without
		// generic arguments becomes System.Nullable. Example: if Integer counts as a wrapper,
		// "Integer count()" returns "System.Nullable<Integer>".
		if (!insideConstructorOutsideClass && returnType != Keyword.VOID)
		{
			string typeName;
			string genericArguments;
			string rest;
			CodeUtilities.SplitTypeName(returnType, out typeName, out genericArguments, out rest);
			string mappedType = TypeMapper.MapType(typeName);

			if (genericArguments.Length == 0 && Options.DeclarationsOptions.NullableForPrimitiveWrappers)
			{
				if (SymbolRepository.Current.IsPrimitiveWrapper(typeName) || !Options.DeclarationsOptions.NullableOnlyForWrapperClasses && SymbolRepository.Current.IsStructType(typeName))
				{
					genericArguments = "<" + typeName + ">";
					mappedType = "System.Nullable";
					line = StringFunctions.Replace(line, returnType, mappedType + genericArguments + rest, false, true);
				}
			}
			// With the option to use nullable enums, an enum return type is nullable too.
			if (genericArguments.Length == 0 && TypeFixer.NullableEnum(typeName, rest) != typeName)
			{
				line = StringFunctions.Replace(line, returnType, TypeFixer.NullableEnum(typeName, rest) + rest, false, true);
			}
			// result carries the mapped name together with the generic arguments and rest,
			// including the Nullable wrapping set above.
			result = new VariableResult(mappedType, genericArguments, rest);
		}

		if (addOverride)
		{
			TypeFixer.AddModifier(ref line, Keyword.OVERRIDE);
		}

		// Promotion skips static, interface and private methods; protected internal is replaced
		// first so it does not end up as "protected public".
		if (Options.DeclarationsOptions.PromoteMethodsToPublic && !isStatic && !isInterfaceMember && StringFunctions.IndexOfWord(line, Keyword.PRIVATE, 0, true) == -1)
		{
			line = StringFunctions.Replace(line, Keyword.PROTECTED + " " + Keyword.INTERNAL, Keyword.PUBLIC, false, true);
			line = StringFunctions.Replace(line, Keyword.INTERNAL, Keyword.PUBLIC, false, true);
		}
	}

	public static void ReplaceJavaKeywords(ref string line)
	{
		foreach (string key in keywordReplacements.Keys)
		{
			// Each key is replaced by its value, so super becomes base.
			line = StringFunctions.Replace(line, key, keywordReplacements[key], true, true);
		}
	}

	public static void RestoreJavaKeywords(ref string line)
	{
		foreach (KeyValuePair<string, string> replacement in keywordReplacements)
		{
			// Applies the table backwards, so every base becomes super again.
			line = StringFunctions.Replace(line, replacement.Value, replacement.Key, true, true);
		}
	}

	/// <summary>
	/// Replaces each instanceof with is, scanning backwards from the end so that each replacement,
	/// which shortens the text after it, leaves earlier match positions valid. A word after the
	/// type, as in "x instanceof Foo f", is registered as a variable of the mapped type at the
	/// block's current line count.
	/// </summary>
	public static void FixInstanceOf(ref string line, BlockParser.BlockState block)
	{
		int searchIndex = line.Length;
		// Starting each search one before the previous match moves the scan towards the start of
		// the line.
		while (searchIndex > 0 && (searchIndex = StringFunctions.LastIndexOfWord(line, "instanceof", searchIndex - 1, true)) > -1)
		{
			if (AppCore.EmergencyBreakActive)
			{
				return;
			}
			int typeStart = searchIndex + "instanceof".Length;
			string typeText = CodeUtilities.GetTextAfterIndex(line, typeStart, TextScanOptions.None).Trim();
			if (typeText.Length != 0)
			{
				int typeEnd = StringUtils.IndexOf(line, typeText, typeStart) + typeText.Length;
				// A non-reserved identifier right after the type is taken as a pattern variable;
				// without a block, only type tracking is done.
				if (typeEnd < line.Length && block != null)
				{
					string patternVariable = IdentifierFinder.GetIdentifierAt(line, typeEnd);
					if (patternVariable.Length > 0 && !ReservedWords.IsReserved(patternVariable))
					{
						string typeName;
						string genericArguments;
						string rest;
						CodeUtilities.SplitTypeName(typeText, out typeName, out genericArguments, out rest);
						string mappedType = TypeMapper.MapType(typeName);
						SymbolRepository.Current.AddVariable(patternVariable, mappedType, block.Lines.Count, false, genericArguments, rest, typeName);
						if (App.TrackTypes)
						{
							TypeUsageTracker.Record(mappedType);
						}
					}
				}
				else if (App.TrackTypes)
				{
					TypeUsageTracker.Record(typeText);
				}
				line = StringFunctions.Replace(line, searchIndex, "instanceof".Length, "is");
			}
		}
	}

	public static void FixGenerics(ref string line)
	{
		// Uses the overload with no constraint list, so "where" clauses from bounds are not
		// collected here.
		FixGenerics(ref line, null);
		// Outside a parameter list no type parameter can stand for a wildcard: it becomes its
		// bound, or object.
		if (line.Contains("JavaToDotNetGenericWildcard"))
		{
			ErrorReporter.ReportError(ConversionNoteType.WildcardGenerics_JavaToDotNet);
			line = line.Replace("JavaToDotNetGenericWildcard extends ", "").Replace("JavaToDotNetGenericWildcard", "object");
		}
	}

	/// <summary>
	/// Rewrites the contents of every "&lt;" in the line as C# type arguments: "?" becomes the
	/// wildcard marker, "T extends A &amp; B" becomes "T" with "where T : A, B" added to
	/// constraints when a list is given, and text that does not look like type arguments is
	/// restored. With the wrapper option, wrapper or struct arguments are wrapped in
	/// System.Nullable throughout the line at the end.
	/// </summary>
	public static void FixGenerics(ref string line, List<string> constraints)
	{
		List<string> nullableTypes;
		if (Options.DeclarationsOptions.NullableForPrimitiveWrappers)
		{
			nullableTypes = new List<string>();
		}
		else
		{
			nullableTypes = null;
		}

		int openIndex = -1;
		while ((openIndex = StringFunctions.IndexOf(line, '<', openIndex + 1)) > -1)
		{
			if (AppCore.EmergencyBreakActive)
			{
				return;
			}
			// "<<" is a shift: the second "<" is skipped as well.
			if (openIndex + 1 < line.Length && line[openIndex + 1] == '<')
			{
				openIndex++;
				continue;
			}

			// A "<" with no matching ">", such as a comparison, is left alone.
			int closeIndex = BracketsHandler.DetermineClosedGenericIndex(line, openIndex);
			if (closeIndex == -1)
			{
				continue;
			}

			string inner = BracketsHandler.GetTextInside(line, openIndex);
			string newGeneric = "<";
			if (inner.Trim().Length > 0)
			{
				bool isNotGeneric = false;
				// "?" is replaced in the line first so every argument starts with an identifier;
				// closeIndex is recomputed because the text length changed.
				string wildcarded = inner.Replace("?", "JavaToDotNetGenericWildcard");
				line = StringFunctions.Replace(line, openIndex + 1, inner.Length, wildcarded);
				closeIndex = BracketsHandler.DetermineClosedGenericIndex(line, openIndex);
				string[] arguments = StringFunctions.Split(wildcarded, ',', false);
				for (int argumentIndex = 0; argumentIndex < arguments.Length; argumentIndex++)
				{
					string argumentName = IdentifierFinder.GetIdentifierAt(arguments[argumentIndex], 0);
					// An argument containing " base" (Java super after ReplaceJavaKeywords) is
					// reported and cut down to its first identifier.
					if (StringUtils.IndexOf(arguments[argumentIndex], " " + Keyword.BASE) > -1)
					{
						ErrorReporter.ReportError(ConversionNoteType.GenericSuperConstraint_JavaSource);
						arguments[argumentIndex] = argumentName;
					}
					if (App.TrackTypes)
					{
						TypeUsageTracker.Record(argumentName);
					}
					// An argument longer than its identifier is accepted as an array type whose
					// "]" ends it, a bound with "extends", or a nested generic; anything else ends
					// the scan as not generic.
					if (argumentName != arguments[argumentIndex].Trim())
					{
						if (StringUtils.StartsWith(StringUtils.StripSpaces(arguments[argumentIndex]), argumentName + "["))
						{
							int bracketIndex = arguments[argumentIndex].IndexOf('[');
							if (BracketsHandler.DetermineClosedSquareBracketIndex(arguments[argumentIndex], bracketIndex) != arguments[argumentIndex].TrimEnd().Length - 1)
							{
								isNotGeneric = true;
								break;
							}
						}
						else if (StringFunctions.BeginsWith(arguments[argumentIndex], 0, argumentName + " " + Keyword.EXTENDS, true, true, true))
						{
							int extendsIndex = StringFunctions.IndexOfWord(arguments[argumentIndex], Keyword.EXTENDS, 0, true);
							string[] bounds = StringFunctions.Split(arguments[argumentIndex].Substring(extendsIndex + Keyword.EXTENDS.Length).Trim(), '&', false);
							string boundList = "";
							for (int boundIndex = 0; boundIndex < bounds.Length; boundIndex++)
							{
								if (boundIndex > 0)
								{
									boundList = boundList + ", ";
								}
								boundList = boundList + bounds[boundIndex].Trim();
							}
							if (constraints != null)
							{
								constraints.Add("where " + argumentName + " : " + boundList);
							}
							// The wildcard marker keeps its "extends" text, so FixParameters or
							// the other overload can still find the bound.
							if (argumentName != "JavaToDotNetGenericWildcard")
							{
								arguments[argumentIndex] = arguments[argumentIndex].Substring(0, extendsIndex).Trim();
							}
						}
						else if (!StringUtils.StartsWith(StringUtils.StripSpaces(arguments[argumentIndex]), argumentName + "<"))
						{
							isNotGeneric = true;
							break;
						}
					}

					if (argumentIndex > 0)
					{
						newGeneric = newGeneric + ", ";
					}
					if (Options.DeclarationsOptions.NullableForPrimitiveWrappers)
					{
						string trimmedArgument = arguments[argumentIndex].Trim();
						if (SymbolRepository.Current.IsPrimitiveWrapper(trimmedArgument) || !Options.DeclarationsOptions.NullableOnlyForWrapperClasses && SymbolRepository.Current.IsStructType(trimmedArgument))
						{
							if (!nullableTypes.Contains(trimmedArgument))
							{
								nullableTypes.Add(trimmedArgument);
							}
						}
					}
					newGeneric = newGeneric + arguments[argumentIndex].Trim();
				}
				if (isNotGeneric)
				{
					// A comparison keeps its "?" as written.
					line = StringFunctions.Replace(line, openIndex + 1, wildcarded.Length, inner);
					continue;
				}
			}
			newGeneric = newGeneric + ">";
			// The rebuilt list replaces the original span, with ", " between arguments; an empty
			// "<>" stays empty.
			line = StringFunctions.Replace(line, openIndex, 1 + closeIndex - openIndex, newGeneric);
		}

		if (Options.DeclarationsOptions.NullableForPrimitiveWrappers && nullableTypes.Count > 0)
		{
			foreach (string nullableType in nullableTypes)
			{
				line = StringFunctions.Replace(line, nullableType, "System.Nullable<" + nullableType + ">", true, true);
			}
		}
	}

	/// <summary>
	/// Looks for "((" as the start of a parenthesised cast such as "((Foo) x)" and, when the cast
	/// type is a type name, hands the type and the whole span up to the matching ")" to
	/// TypedExpressionFixer.
	/// </summary>
	public static void FixCasts(ref string line)
	{
		if (line.IndexOf('(') == -1)
		{
			return;
		}
		int castIndex = -1;
		while ((castIndex = StringFunctions.IndexOf(line, "((", castIndex + 1, false, true)) > -1)
		{
			if (AppCore.EmergencyBreakActive)
			{
				return;
			}
			// An unmatched "((" ends the scan, since later ones are inside it.
			int closedParenthesisIndex = BracketsHandler.DetermineClosedParenthesisIndex(line, castIndex);
			if (closedParenthesisIndex == -1)
			{
				break;
			}
			int castEnd;
			string castType;
			string castOperand;
			if (CastParser.TryParseCast(ref line, castIndex + 1, out castEnd, out castType, out castOperand))
			{
				int expressionEnd = closedParenthesisIndex + 1;
				string typeName;
				string genericArguments;
				string rest;
				CodeUtilities.SplitTypeName(castType, out typeName, out genericArguments, out rest);
				if (typeName.Length > 0 && IdentifierFinder.IsTypeName(typeName))
				{
					string mappedType = TypeMapper.MapType(typeName);
					TypedExpressionFixer fixer = new TypedExpressionFixer(typeName, mappedType, genericArguments, rest, new TypedExpressionOptions());
					fixer.FixExpression(ref line, ref castIndex, ref expressionEnd);
				}
			}
		}
	}

	/// <summary>
	/// Converts a Java switch expression starting at lineIndex into the C# "value switch { ... }"
	/// form, rewriting its arm lines inside lines. A block containing yield goes to
	/// ModernSyntaxHandler; if that neither converts it nor reports it left unconverted, or any
	/// shape check fails, the block is marked unconverted and a note is reported.
	/// </summary>
	public static void FixSwitchExpression(ref string line, List<string> lines, ref int lineIndex, out bool convertedWithYield, out bool leftUnconverted)
	{
		convertedWithYield = false;
		leftUnconverted = false;
		int switchIndex;
		if (!JavaSymbol.IsSwitchExpression(line, lines, lineIndex, out switchIndex))
		{
			return;
		}

		bool converted = false;
		// Only the form with "(" right after switch is converted.
		if (StringFunctions.NextNonSpaceChar(line, switchIndex + Keyword.SWITCH.Length) == '(')
		{
			int openParenthesisIndex = line.IndexOf('(', switchIndex);
			int closedParenthesisIndex = BracketsHandler.DetermineClosedParenthesisIndex(line, openParenthesisIndex);
			if (closedParenthesisIndex > -1)
			{
				int blockEnd = LineFinder.FindBlockEnd(lines, lineIndex);
				if (blockEnd > -1)
				{
					bool hasYield = false;
					for (int innerIndex = lineIndex + 1; innerIndex < blockEnd; innerIndex++)
					{
						if (StringFunctions.IndexOfWord(lines[innerIndex], "yield", 0, true) > -1)
						{
							hasYield = true;
							if (ModernSyntaxHandler.TryConvertYieldSwitch(ref line, lines, ref lineIndex, out leftUnconverted))
							{
								convertedWithYield = true;
								return;
							}
							if (!leftUnconverted)
							{
								break;
							}
							return;
						}
					}

					if (!hasYield)
					{
						converted = true;
						string switchValue = BracketsHandler.GetTrimmedTextInside(line, openParenthesisIndex, closedParenthesisIndex);
						// Example: "switch (x)" becomes "x switch": the parenthesised value is
						// removed and inserted before the keyword.
						line = line.Remove(openParenthesisIndex, 1 + closedParenthesisIndex - openParenthesisIndex);
						line = line.Insert(switchIndex, switchValue + " ");

						string enumPrefix;
						// When the value is an enum type name or a variable of an enum type, bare
						// case labels get the type as prefix, as in "RED" becoming "Color.RED".
						if (SymbolRepository.Current.IsEnumType(switchValue))
						{
							enumPrefix = SymbolRepository.Current.EnumTypeOf(switchValue);
						}
						else
						{
							enumPrefix = "";
						}

						for (int caseLineIndex = lineIndex + 1; caseLineIndex < blockEnd; caseLineIndex++)
						{
							string caseLine = lines[caseLineIndex].TrimEnd();
							// Opening braces, comment lines and blank lines are skipped untouched.
							if (caseLine.Trim() == "{" || StringFunctions.BeginsWith(caseLine, 0, CommentHandler.CommentPrefix, true, true, true) || caseLine.TrimStart().Length == 0)
							{
								continue;
							}

							string trailingComment;
							// A trailing comment is taken off so the end-of-line checks see the
							// code, and it is put back after rewriting.
							CommentHandler.ExtractTrailingComment(ref caseLine, out trailingComment);

							if (StringFunctions.BeginsWith(caseLine, 0, Keyword.CASE, true, false, true))
							{
								// Java guards "case X && cond" become C# "when" clauses; the arm's
								// result after "->" keeps its "&&".
								int guardEnd = StringFunctions.IndexOf(caseLine, "->", 0, false, true);
								if (guardEnd == -1)
									guardEnd = caseLine.Length;
								caseLine = StringFunctions.ReplaceOccurrences(caseLine.Substring(0, guardEnd), "&&", "when", false, false, true) + caseLine.Substring(guardEnd);
								// The arrow form: a terminating ";" becomes "," between arms,
								// except on the last arm before the block end, which keeps no
								// separator.
								if (StringUtils.EndsWith(caseLine, ';') || StringUtils.EndsWith(caseLine, "->"))
								{
									if (StringUtils.EndsWith(caseLine, ';'))
									{
										if (CodeUtilities.NextNonEmptyLineIndex(lines, caseLineIndex + 1) == blockEnd)
										{
											caseLine = caseLine.TrimEnd(new char[] { ';', ' ' });
										}
										else
										{
											caseLine = StringFunctions.Replace(caseLine, caseLine.Length - 1, 1, ",");
										}
									}

									int caseIndex = StringUtils.IndexOf(caseLine, Keyword.CASE);
									// A "case System.Nullable<X>" label is reduced to just X.
									if (StringUtils.StartsWith(caseLine.TrimStart(), "case System.Nullable<"))
									{
										int nullableIndex = StringUtils.IndexOf(caseLine, "System.Nullable<");
										int openGenericIndex = caseLine.IndexOf('<');
										int closedGenericIndex = BracketsHandler.DetermineClosedGenericIndex(caseLine, openGenericIndex);
										if (closedGenericIndex > -1)
										{
											string nullableInner = BracketsHandler.GetTrimmedTextInside(caseLine, openGenericIndex, closedGenericIndex);
											caseLine = StringFunctions.Replace(caseLine, nullableIndex, 1 + closedGenericIndex - nullableIndex, nullableInner);
										}
									}

									// Each bare label of a comma list gets the enum prefix; a
									// label that already contains "." is left alone.
									if (enumPrefix.Length > 0)
									{
										int labelSearchIndex = caseIndex + Keyword.CASE.Length;
										while (true)
										{
											string label = IdentifierFinder.GetIdentifierAt(caseLine, labelSearchIndex);
											int labelIndex = StringUtils.IndexOf(caseLine, label, labelSearchIndex);
											if (label.IndexOf('.') == -1)
											{
												caseLine = StringFunctions.Replace(caseLine, labelIndex, label.Length, enumPrefix + "." + label);
												labelIndex += (enumPrefix + ".").Length;
											}
											int labelEnd = labelIndex + label.Length;
											if (StringFunctions.NextNonSpaceChar(caseLine, labelEnd) != ',')
											{
												break;
											}
											labelSearchIndex = caseLine.IndexOf(',', labelEnd) + 1;
										}
									}

									caseLine = StringFunctions.GetIndentation(caseLine) + caseLine.Remove(caseIndex, Keyword.CASE.Length).TrimStart();
									caseLine = StringFunctions.ReplaceOccurrences(caseLine, "->", "=>", true, false, true);
									int arrowIndex = StringFunctions.IndexOf(caseLine, "=>", 0, false, true);
									if (arrowIndex > -1)
									{
										// Example: "case 1, 2 -> "low";" with more arms below
										// becomes "1 or 2 => "low",".
										string[] labels = StringFunctions.Split(caseLine.Substring(0, arrowIndex).Trim(), ',', false);
										if (labels.Length != 0)
										{
											string pattern = "";
											for (int labelNumber = 0; labelNumber < labels.Length; labelNumber++)
											{
												if (labelNumber > 0)
												{
													pattern = pattern + " or ";
												}
												pattern = pattern + labels[labelNumber].Trim();
											}
											caseLine = StringFunctions.GetIndentation(caseLine) + pattern + " " + caseLine.Substring(arrowIndex);
										}
									}
								}
								else if (StringUtils.EndsWith(caseLine, ':'))
								{
									// In the colon form, "case A:" becomes "A," when another case
									// line follows and "A =>" otherwise.
									int caseIndex = StringUtils.IndexOf(caseLine, Keyword.CASE);
									caseLine = StringFunctions.GetIndentation(caseLine) + caseLine.Remove(caseIndex, Keyword.CASE.Length).TrimStart();
									int nextLineIndex = CodeUtilities.NextNonEmptyLineIndex(lines, caseLineIndex + 1);
									if (nextLineIndex > -1)
									{
										if (StringFunctions.BeginsWith(lines[nextLineIndex], 0, Keyword.CASE, true, true, true))
										{
											caseLine = StringFunctions.Replace(caseLine, caseLine.Length - 1, 1, ",");
										}
										else
										{
											caseLine = StringFunctions.Replace(caseLine, caseLine.Length - 1, 1, " =>");
										}
									}
								}
							}
							else if (StringFunctions.BeginsWith(caseLine, 0, Keyword.DEFAULT, true, false, true))
							{
								// default becomes "_" in both the arrow and the colon form; only
								// the arrow form's ";" is removed.
								int defaultIndex = StringUtils.IndexOf(caseLine, Keyword.DEFAULT);
								if (StringFunctions.BeginsWith(caseLine, defaultIndex + Keyword.DEFAULT.Length, "->", true, true, true))
								{
									if (StringUtils.EndsWith(caseLine, ';'))
									{
										caseLine = caseLine.TrimEnd(new char[] { ';', ' ' });
									}
									caseLine = StringFunctions.Replace(caseLine, defaultIndex, Keyword.DEFAULT.Length, "_");
									caseLine = StringFunctions.ReplaceOccurrences(caseLine, "->", "=>", true, false, true);
								}
								else if (StringUtils.EndsWith(caseLine, ':'))
								{
									caseLine = StringFunctions.Replace(caseLine, defaultIndex, Keyword.DEFAULT.Length, "_");
									caseLine = StringFunctions.Replace(caseLine, caseLine.Length - 1, 1, " =>");
								}
							}

							if (trailingComment.Length > 0)
							{
								caseLine = caseLine + " " + CommentHandler.CommentPrefix + trailingComment;
							}
							lines[caseLineIndex] = caseLine;
						}

						// A line starting with ")" right after the block is appended to the
						// block's closing line, and its own line is replaced by the text "ignore".
						if (blockEnd < lines.Count - 1)
						{
							int followingLineIndex = CodeUtilities.NextNonEmptyLineIndex(lines, blockEnd + 1);
							if (followingLineIndex > -1)
							{
								string followingLine = lines[followingLineIndex].Trim();
								if (StringUtils.StartsWith(followingLine, ')'))
								{
									lines[followingLineIndex] = "ignore";
									lines[blockEnd] = lines[blockEnd].TrimEnd() + followingLine;
								}
							}
						}
					}
				}
			}
		}

		if (!converted)
		{
			leftUnconverted = true;
			LineFinder.MarkBlockUnconverted(lines, lineIndex);
			ErrorReporter.ReportError(ConversionNoteType.SwitchExpressionNotConverted_JavaToCSharp);
		}
	}

	/// <summary>
	/// Finds each whole-word ReservedWords.QualifierKeyword followed by a type name, optional
	/// generic arguments and an argument list, and passes the call bounds to TypedExpressionFixer
	/// for that type. Occurrences followed by "(" or "=", ending the line, or lacking "(" after the
	/// type or its generic list, are skipped.
	/// </summary>
	public static void FixQualifiedGenericCalls(ref string line)
	{
		// A line without "." is returned at once.
		if (line.IndexOf('.') == -1)
		{
			return;
		}
		int keywordIndex = -1;
		while ((keywordIndex = StringFunctions.IndexOfWord(line, ReservedWords.QualifierKeyword, keywordIndex + 1, true)) > -1)
		{
			if (AppCore.EmergencyBreakActive)
			{
				return;
			}
			int afterKeyword = keywordIndex + ReservedWords.QualifierKeyword.Length;
			if (afterKeyword == line.Length)
			{
				continue;
			}
			char nextChar = StringFunctions.NextNonSpaceChar(line, afterKeyword);
			if (nextChar == '(' || nextChar == '=')
			{
				continue;
			}
			string typeName = IdentifierFinder.GetIdentifierAt(line, afterKeyword + 1);
			if (typeName.Length == 0)
			{
				continue;
			}
			int parenthesisIndex = line.IndexOf('(', keywordIndex);
			if (parenthesisIndex == -1)
			{
				continue;
			}

			string genericArguments;
			int argumentsOpenIndex;
			int typeEnd = StringUtils.IndexOf(line, typeName, afterKeyword + 1) + typeName.Length;
			char followingChar = StringFunctions.NextNonSpaceChar(line, typeEnd);
			if (followingChar == '<')
			{
				int openGenericIndex = line.IndexOf('<', typeEnd);
				int closedGenericIndex = BracketsHandler.DetermineClosedGenericIndex(line, openGenericIndex);
				if (StringFunctions.NextNonSpaceChar(line, closedGenericIndex + 1) != '(')
				{
					continue;
				}
				argumentsOpenIndex = line.IndexOf('(', closedGenericIndex + 1);
				genericArguments = line.Substring(openGenericIndex, 1 + closedGenericIndex - openGenericIndex);
			}
			else
			{
				if (followingChar != '(')
				{
					continue;
				}
				argumentsOpenIndex = parenthesisIndex;
				genericArguments = "";
			}

			int expressionStart;
			int expressionEnd;
			if (CodeUtilities.TryGetCallBounds(ref line, ref keywordIndex, ref argumentsOpenIndex, out expressionStart, out expressionEnd))
			{
				string mappedType = TypeMapper.MapType(typeName);
				TypedExpressionFixer fixer = new TypedExpressionFixer(typeName, mappedType, genericArguments, "", new TypedExpressionOptions());
				// FixExpression takes an end one past the last character of the call.
				int fixEnd = expressionEnd + 1;
				fixer.FixExpression(ref line, ref expressionStart, ref fixEnd);
			}
		}
	}

	public static void MakeAccessModifiersPublic(ref string line)
	{
		if (Options.DeclarationsOptions.MakeAllMembersPublic)
		{
			// protected internal is replaced first, so it does not end up as "protected public".
			line = StringFunctions.Replace(line, Keyword.PROTECTED + " " + Keyword.INTERNAL, Keyword.PUBLIC, false, true);
			line = StringFunctions.Replace(line, Keyword.INTERNAL, Keyword.PUBLIC, false, true);
			line = StringFunctions.Replace(line, Keyword.PRIVATE, Keyword.PUBLIC, false, true);
		}
	}

	/// <summary>
	/// Turns one import line into a using directive, or sets removeLine when it is not needed.
	/// Static imports are removed when mapped or ignored, commented out with a note for ".*", and
	/// otherwise become "using static" after their namespace is registered. Wildcard imports become
	/// namespace usings, removed when already registered. Single-type imports are removed when
	/// handled or redundant, redirected to the outer class for a known inner class, or become an
	/// alias "using Name = a.b.Name".
	/// </summary>
	public static void FixImport(ref string line, Dictionary<string, string> idKeywordsRaw, Dictionary<string, string> idKeywordsFinal, ImportMapper importMapper, out bool removeLine)
	{
		removeLine = false;
		// The filter reads the import as written: "import a.b.*;" starts with "a.b".
		string importLine = line;
		if (StringFunctions.IndexOfWord(line, Keyword.STATIC, 0, true) > -1)
		{
			if (importMapper.TryConvert(line))
			{
				removeLine = true;
				return;
			}
			if (Options.MiscellaneousOptions.IsIgnoredImport(line))
			{
				removeLine = true;
				return;
			}
			if (StringUtils.IndexOf(line, ".*") > -1)
			{
				ErrorReporter.ReportError(ConversionNoteType.JavaImportStaticCouldNotBeConverted_JavaToCSharp);
				line = CommentHandler.CommentOut(line);
				return;
			}
			string importedName = IdentifierFinder.GetQualifiedName(line.TrimEnd(new char[] { ';' }), -1);
			string mappedNamespace;
			// A mapped package adds its .NET namespace; an unmapped name adds its text before the
			// last dot.
			if (UsingsRegistry.TryMapPackage(importedName, out mappedNamespace))
			{
				if (mappedNamespace.Length > 0 && !UsingsRegistry.Contains(mappedNamespace))
				{
					UsingsRegistry.Add(mappedNamespace);
				}
			}
			else
			{
				int lastDotIndex = importedName.LastIndexOf('.');
				if (lastDotIndex > -1)
				{
					string namespaceName = importedName.Substring(0, lastDotIndex);
					if (namespaceName.Length > 0 && !UsingsRegistry.Contains(namespaceName))
					{
						UsingsRegistry.Add(namespaceName);
					}
				}
			}
			line = StringFunctions.Replace(line, "import " + Keyword.STATIC, Keyword.USING + " " + Keyword.STATIC, false, true);
			return;
		}

		if (line.Contains(".*"))
		{
			// Example: "import a.b.*;" becomes "import a.b;", and package a.b is registered unless
			// it already was.
			line = StringFunctions.ReplaceOccurrences(line, ".*", "", false, false, true);
			string packageName = IdentifierFinder.GetQualifiedName(line.TrimEnd(new char[] { ';' }), -1);
			if (UsingsRegistry.Contains(packageName))
			{
				removeLine = true;
				return;
			}
			bool alreadyAdded;
			// A package already registered, found either by Contains or by Add, removes the line.
			UsingsRegistry.Add(packageName, out alreadyAdded);
			if (alreadyAdded)
			{
				removeLine = true;
				return;
			}
		}
		else if (line.IndexOf('.') > -1)
		{
			bool handled;
			JavaSymbol.RegisterImportedType(line, idKeywordsRaw, idKeywordsFinal, out handled);
			if (handled)
			{
				removeLine = true;
				return;
			}
			string importedName = IdentifierFinder.GetQualifiedName(line.TrimEnd(new char[] { ';', ' ' }), -1);
			int lastDotIndex = importedName.LastIndexOf('.');
			// An import of a known inner class is redirected to its outer class, as in
			// "a.Outer.Inner" becoming "import a.Outer;".
			if (SymbolRepository.Current.IsKnownInnerClass(importedName) && lastDotIndex > -1)
			{
				string outerName = importedName.Substring(0, lastDotIndex);
				line = StringFunctions.GetIndentation(line) + "import " + outerName + ";";
			}
			else
			{
				string alias = IdentifierFinder.GetLastIdentifier(line.TrimEnd(new char[] { ';', ' ' }), -1);
				if (TypeNameParser.IsAliasRedundant(alias, importedName))
				{
					removeLine = true;
					return;
				}
				// Example: "import a.b.Name;" becomes "import Name = a.b.Name;", which the final
				// replacement turns into a using alias.
				line = StringFunctions.Replace(line, "import", "import " + alias + " =", false, true);
			}
		}

		if (Options.MiscellaneousOptions.IsIgnoredImport(importLine))
		{
			removeLine = true;
			return;
		}
		// The remaining import keyword becomes using, also for the wildcard and outer-class forms.
		line = StringFunctions.Replace(line, "import", Keyword.USING, false, true);
	}
}
