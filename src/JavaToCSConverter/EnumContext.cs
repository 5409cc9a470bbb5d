/*
 * Tracks the state of one Java enum while its lines are converted. It writes the constants either
 * as a plain C# enum or, when EnumTypeData reports the enum as complex and
 * ConvertComplexEnumsToClasses is on, as an abstract or sealed class of static instances.
 * HandleClassDescriptionLine rewrites the header, chooses the mode and pushes the block.
 * AddEnumMember is then called for each body line and classifies it through
 * ProcessEnumConstantLine. In class mode, constants go to AddEnumMemberPrivate, which records
 * their names and, at the constant ending in ';', appends valueList, the static constructor,
 * InnerEnum and the backing fields. InitEnum writes the remaining helper members from the flags
 * and name left by the enum just processed, then clears all state.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace JavaToCSConverter
{
	internal sealed class EnumContext
	{
		/// <summary>
		/// Filled by EnumTypeData.IsComplexEnum; when true, no static constructor is generated,
		/// since there would be no members to add.
		/// </summary>
		private bool isEmptyEnum;
		/// <summary>
		/// Becomes true once a constant line or part ends with ';'. Lines after that are classified
		/// as members rather than constants.
		/// </summary>
		private bool enumValuesEnded;
		/// <summary>
		/// Both come from EnumTypeData. hasAbstractMethods picks 'abstract class' over 'sealed
		/// class' and keeps 'virtual' on converted fields.
		/// </summary>
		private bool isComplexEnum, hasAbstractMethods;
		/// <summary>
		/// Set as soon as any class-mode constant carries constructor arguments and only cleared by
		/// InitEnum; when set, no two-parameter private constructor is generated.
		/// </summary>
		private bool lastEnumLineEndsWithParen;
		/// <summary>
		/// hasToString, hasValueOf, hasOrdinal and hasValues record members the enum declares
		/// itself, so WriteEnumBlockStart does not generate them again.
		/// </summary>
		private bool hasToString;
		private bool hasValueOf;
		private bool hasOrdinal;
		private bool hasValues;
		/// <summary>
		/// The class name before any rename; it is used throughout the generated code.
		/// </summary>
		private string unconvertedClassName = "";
		/// <summary>
		/// Constant names in source order; they feed InnerEnum and the valueList.Add calls.
		/// </summary>
		private readonly List<string> enumMemberNames = new List<string>();

		public bool IsEnumClass
		{
			get;
			private set;
		}

		public bool ValuesEnded => enumValuesEnded;

		/// <summary>
		/// Set from outside; when true, the generated static constructor is left out.
		/// </summary>
		public bool HasStaticBlock;

		/// <summary>
		/// Clears only the per-header state; the member flags and recorded names survive until
		/// InitEnum.
		/// </summary>
		public void Reset()
		{
			unconvertedClassName = "";
			isComplexEnum = false;
			enumValuesEnded = false;
		}

		/// <summary>
		/// The helper members are written before the reset, so they use the previous enum's flags
		/// and unconvertedClassName.
		/// </summary>
		public void InitEnum(StringBuilder convSb, string leadingWsComments)
		{
			WriteEnumBlockStart(convSb, leadingWsComments);

			Reset();
			IsEnumClass = false;
			lastEnumLineEndsWithParen = false;
			isEmptyEnum = false;
			hasToString = false;
			hasOrdinal = false;
			hasValueOf = false;
			hasValues = false;
			HasStaticBlock = false;

			enumMemberNames.Clear();
		}

		/// <summary>
		/// Rewrites the enum header line, decides between enum and class mode, and pushes the
		/// matching block so the closing brace is handled as that kind.
		/// </summary>
		public void HandleClassDescriptionLine(ref string convertedLine, LineConverter.ConversionContext localContext, ref LineKind lineKind)
		{
			// Neither a C# enum nor the generated class, which gets instances, can be declared
			// static.
			convertedLine = StringFunctions.Replace(convertedLine, Keyword.STATIC + " ", "", false, true);

			// Closing braces are set aside while the name is read and restored right after.
			SearchAndReplaceMisc.GetAndReplaceAllEndBraces(ref convertedLine, true);

			string className = ClassHelper.GetClassName(convertedLine);

			unconvertedClassName = className;

			SearchAndReplaceMisc.RestoreAllEndBraces(ref convertedLine);

			// Nested enums are looked up by their qualified name, e.g. enum Color inside class
			// Paint is queried as "Paint.Color".
			var parentName = ClassContext.Current.OuterClassName;
			string overallName;

			if (parentName.Length > 0)
			{
				overallName = parentName + "." + className;
			}
			else
			{
				overallName = className;
			}

			// The same call also fills hasAbstractMethods and isEmptyEnum.
			isComplexEnum = EnumTypeData.Instance.IsComplexEnum(overallName, out hasAbstractMethods, out isEmptyEnum);

			if (isComplexEnum && Options.DeclarationsOptions.ConvertComplexEnumsToClasses)
			{
				IsEnumClass = true;

				localContext.blocksOut.Push(new BlockData(BlockType.ClassBlock, localContext));

				// Registers the class name as an enum type in NamespaceData.
				NamespaceData.Instance.Add(className, null, null, TypeCategory.EnumType, true, false, false, new HashSet<ConvModOptionEnum>());


				if (hasAbstractMethods)
				{
					convertedLine = StringFunctions.Replace(convertedLine, Keyword.ENUM, Keyword.ABSTRACT + " " + Keyword.CLASS, false, true);
				}
				else
				{
					convertedLine = StringFunctions.Replace(convertedLine, Keyword.ENUM, Keyword.SEALED + " " + Keyword.CLASS, false, true);
				}

				localContext.localEnumBlockMethodsMembers.Reset();

				// In class mode the implements clause is kept as a base list, e.g. "enum Op
				// implements Fn {" becomes "sealed class Op : Fn {".
				int implementsPos = StringFunctions.IndexOfWord(convertedLine, Keyword.IMPLEMENTS, 0, true);

				if (implementsPos > -1)
				{
					convertedLine = StringFunctions.Replace(convertedLine, implementsPos, Keyword.IMPLEMENTS.Length, ":");
				}

				lineKind = LineKind.ClassHeader;
			}
			else
			{
				int implementsPos = StringFunctions.IndexOfWord(convertedLine, Keyword.IMPLEMENTS, 0, true);

				if (implementsPos > -1)
				{
					// A C# enum cannot implement interfaces, so the implements clause is dropped; an
					// opening brace on the same line stays.
					int bracePos = StringFunctions.IndexOf(convertedLine, '{', implementsPos);
					convertedLine = convertedLine.Substring(0, implementsPos).TrimEnd() + (bracePos > -1 ? " " + convertedLine.Substring(bracePos) : "");
				}
				localContext.blocksOut.Push(new BlockData(BlockType.EnumBlock, localContext));
			}

			string newName;
			// The rename runs last, after the keywords are rewritten; unconvertedClassName keeps
			// the old name for the generated members.
			if (SymbolRepository.Current.TryGetRename(className, out newName, out _))
			{
				convertedLine = StringFunctions.Replace(convertedLine, className, newName, true, true);
			}
		}

		/// <summary>
		/// Does nothing when skipEnumProcessing is set. Plain enums that are not complex get only
		/// the work done in ProcessEnumConstantLine. In class mode, constants are written through
		/// AddEnumMemberPrivate, and fields and methods are converted in place. A complex enum kept
		/// as a C# enum has its fields, methods, bodies and lambdas commented out with a note.
		/// </summary>
		public void AddEnumMember(ref string convertedLine, LineConverter.ConversionContext localContext, List<string> lines, int interestingIndex, ref int index, StringBuilder convSb, 
			List<string> interfaceLines, string nonInterfaceString, ref string converterMessageString, ref string csToAppendToEnd, ref bool lineWritten, ref bool localSkipVerify)
		{
			if (!localContext.skipEnumProcessing)
			{
				LineKind lineType;
				bool hasClassBody;
				bool hasLambda;
				ProcessEnumConstantLine(ref convertedLine, convSb, lines, interestingIndex, converterMessageString, ref csToAppendToEnd, out lineWritten, out localSkipVerify, out lineType, out hasClassBody, out hasLambda);

				if (isComplexEnum)
				{
					if (IsEnumClass)
					{
						if (lineType == LineKind.None)
						{
							// lineType None marks a constant line; it is fully written here, so
							// the caller sees lineWritten.
							AddEnumMemberPrivate(convertedLine, convSb, hasClassBody, hasLambda, ref csToAppendToEnd);
							lineWritten = true;
							return;
						}

						if (lineType == LineKind.FieldDeclaration)
						{
							FieldHelper.ConvertFieldLine(ref convertedLine, lines, ref index);
							bool inQuotes;
							JavaToDotNetSourceFixer.FixFieldDeclaration(ref convertedLine, NamespaceData.Instance.GetScopeName(), FieldStage.Conversion, null, true, false, lines, ClassContext.Current.ClassName, out inQuotes, null, null);
							// A sealed class can have no virtual property.
							if (!hasAbstractMethods)
								convertedLine = StringFunctions.Replace(convertedLine, Keyword.VIRTUAL + " ", "", false, true);
							JavaToDotNetSourceFixer.FixTypes(ref convertedLine);
							EnumTypeData.Instance.ReplaceEnumReferences(ref convertedLine, NamespaceData.Instance.GetScopeName(), false);
							return;
						}

						if (lineType == LineKind.AbstractMethodHeader)
						{
							localContext.isFieldDeclarationPending = false;
							NamespaceData.Instance.EnterMethod();
							bool isGeneric;
							string methodName;
							VariableResult methodType;
							int parameterCount;
							bool hasThrows;
							// Method state is entered and left around the header fix, so its scope
							// is only the header.
							JavaToDotNetSourceFixer.FixSentenceForMethodStart(ref convertedLine, NamespaceData.Instance.GetScopeName(), false, false, out isGeneric, interfaceLines, out methodName, out methodType, false, out parameterCount, out hasThrows);
							NamespaceData.Instance.ExitMethod();
							JavaToDotNetSourceFixer.FixTypes(ref convertedLine);
							localSkipVerify = true;
							return;
						}

						if (lineType == LineKind.MethodHeader)
						{
							localContext.isFieldDeclarationPending = false;
							LineConverter.ConvertMethodHeader(ref convertedLine, localContext, lines, interestingIndex, interfaceLines, ref csToAppendToEnd);
							JavaToDotNetSourceFixer.FixTypes(ref convertedLine);

							// Members the enum declares itself are not generated again when the enum is closed.
							if (StringFunctions.IndexOfWord(convertedLine, Keyword.STATIC, 0, true) > -1)
							{
								if (StringFunctions.IndexOfWord(convertedLine, "values", 0, true) > -1)
								{
									hasValues = true;
								}
								else if (StringFunctions.IndexOfWord(convertedLine, "valueOf", 0, true) > -1)
								{
									hasValueOf = true;
								}
							}
							else if (StringFunctions.IndexOfWord(convertedLine, "toString", 0, true) > -1)
							{
								// Java's toString is renamed so that it overrides ToString.
								convertedLine = StringFunctions.Replace(convertedLine, "toString", "ToString", false, true);
								hasToString = true;
							}
							else if (StringFunctions.IndexOfWord(convertedLine, "ToString", 0, true) > -1)
							{
								hasToString = true;
							}
							else if (StringFunctions.IndexOfWord(convertedLine, "ordinal", 0, true) > -1)
							{
								hasOrdinal = true;
							}
							localSkipVerify = true;
							return;
						}
					}
					else
					{
						if (lineType == LineKind.FieldDeclaration)
						{
							ErrorReporter.ReportError(ConversionNoteType.EnumField_JavaToDotNet);
							convertedLine = CommentHandler.CommentOut(convertedLine);
							localSkipVerify = true;
						}
						else if (lineType == LineKind.MethodHeader)
						{
							ErrorReporter.ReportError(ConversionNoteType.EnumMethod_JavaToDotNet);
							MethodCommenter.CommentOutMethod(ref convertedLine, lines, interestingIndex);
							localSkipVerify = true;
						}
						else if (lineType == LineKind.AbstractMethodHeader)
						{
							ErrorReporter.ReportError(ConversionNoteType.EnumMethod_JavaToDotNet);
							convertedLine = CommentHandler.CommentOut(convertedLine);
							localSkipVerify = true;
						}

						// A value-specific body or a lambda argument has no C# enum form.
						if (hasClassBody || hasLambda)
						{
							if (hasClassBody)
							{
								ErrorReporter.ReportError(ConversionNoteType.EnumMemberValueSpecificClassBody_JavaSource);
								convertedLine = CommentHandler.CommentOut(convertedLine);
							}
							else if (hasLambda)
							{
								ErrorReporter.ReportError(ConversionNoteType.EnumMemberLambdaInConstructorCall_JavaSource);
								convertedLine = CommentHandler.CommentOut(convertedLine);
							}
							localSkipVerify = true;
						}

						if (lineType == LineKind.None)
						{
							// Only a single integer argument can become an enum value. For
							// example, "RED(1)," gives "RED(1)", and its inner text "1" parses.
							// "RED(\"r\")" does not parse, so it is reported and the line loses
							// its trailing semicolon.
							string entireEnumLine = convertedLine.TrimEnd(',', ';', ' ');

							if (StringUtils.EndsWith(entireEnumLine, ')'))
							{
								int posOfLastParen = entireEnumLine.Length - 1;
								int posOfFirstParen = ConversionUtil.FindBalanceObjBackward(entireEnumLine, posOfLastParen);

								// A plain C# enum value can only be an integer.
								int intLegacyEnumValue;
								if (!Int32.TryParse(BracketsHandler.GetTextInside(entireEnumLine, posOfFirstParen, posOfLastParen), out intLegacyEnumValue))
								{
									ErrorReporter.ReportError(ConversionNoteType.NonOrdinalEnumValueConstruction_JavaToDotNet);
									convertedLine = convertedLine.TrimEnd(';', ' ');
								}
							}
							localSkipVerify = true;
						}
					}
				}
			}
		}

		/// <summary>
		/// Classifies one enum body line; lineType None means a constant line. Blank lines and lone
		/// braces return Other without writing. In plain mode, each constant is written on its own
		/// line as "name" or "name = value". In class mode, nothing is written here, but
		/// lineWritten is still set.
		/// </summary>
		private void ProcessEnumConstantLine(ref string convertedLine, StringBuilder convSb, List<string> lines, int index, string leadingComments, ref string csToAppendToEnd, out bool lineWritten, out bool isMemberDeclaration, out LineKind lineType, out bool hasClassBody, out bool hasLambda)
		{
			lineWritten = false;
			isMemberDeclaration = false;
			lineType = LineKind.Other;
			hasClassBody = false;
			hasLambda = false;

			if (convertedLine.Trim().Length > 0 && convertedLine.Trim() != "{" && convertedLine.Trim() != "}")
			{
				if (!enumValuesEnded)
				{
					// Before the values end, a '{' or '->' marks a constant with its own body or a
					// lambda argument. It counts as a lambda when "->" occurs and the line ends
					// with ");" or "),"; otherwise it counts as a class body.
					if (StringFunctions.IndexOf(convertedLine, '{', 0) > -1 || StringFunctions.IndexOf(convertedLine, "->", 0, false, true) > -1)
					{
						if (StringFunctions.IndexOf(convertedLine, "->", 0, false, true) > -1 && (StringUtils.EndsWith(convertedLine, ");") || StringUtils.EndsWith(convertedLine, "),")))
						{
							hasLambda = true;
						}
						else
						{
							hasClassBody = true;
						}

						if (StringUtils.EndsWith(convertedLine, ';'))
						{
							enumValuesEnded = true;
						}
						// Still a constant line, so that it is recorded and written unconverted.
						lineType = LineKind.None;
						return;
					}
				}

				string[] enumParts;
				bool isDeclaration;
				LineDescriber.SplitEnumLine(ref convertedLine, lines, index, out enumParts, out isDeclaration, out lineType, enumValuesEnded);

				// The caller receives isMemberDeclaration as its skip-verify flag.
				if (isDeclaration)
				{
					isMemberDeclaration = true;
					return;
				}

				// A constant line seen after the values ended is not written here.
				if (lineType == LineKind.None && enumValuesEnded)
				{
					return;
				}

				string indent = StringFunctions.GetIndentation(convertedLine);

				if (leadingComments.Length > 0)
				{
					convSb.Append("\r\n" + indent + leadingComments);
				}

				for (int i = 0; i < enumParts.Length; i++)
				{
					// Any part ending in ';' ends the constant list for the rest of the enum.
					if (StringUtils.EndsWith(enumParts[i], ';'))
					{
						enumValuesEnded = true;
					}

					string enumPart = enumParts[i].Trim().TrimEnd(';', ' ');

					if (enumPart.Length != 0)
					{
						string annotation;
						// Annotations marked with "@@" are split off and, in plain mode, written
						// on the line before the constant.
						if (StringUtils.StartsWith(enumPart, "@@"))
						{
							bool isAttribute;
							bool isComment;
							LineDescriber.ExtractAnnotation(ref enumPart, out annotation, out isAttribute, out isComment);
						}
						else
						{
							annotation = "";
						}

						string memberName = IdentifierFinder.GetIdentifierAt(enumPart, 0);

						// Arguments become an assignment, e.g. "B(2)" gives memberName "B", inner
						// text "2" and the part "B = 2".
						if (StringUtils.EndsWith(enumPart, ')'))
						{
							int posOfFirstParen = ConversionUtil.FindBalanceObjBackward(enumPart, enumPart.Length - 1);

							if (posOfFirstParen > -1)
							{
								string enumValue = BracketsHandler.GetTextInside(enumPart, posOfFirstParen, enumPart.Length - 1);
								enumPart = memberName + " = " + enumValue;
							}
						}

						if (!IsEnumClass)
						{
							if (annotation.Length > 0)
							{
								convSb.Append("\r\n" + indent + annotation);
							}

							// A comma goes after every part except the last one on this line.
							if (i < enumParts.Length - 1)
							{
								convSb.Append("\r\n" + indent + enumPart + ",");
							}
							else
							{
								convSb.Append("\r\n" + indent + enumPart);
							}
						}
					}
				}

				// Any trailing comment from the source line is appended after the last written
				// constant.
				if (!IsEnumClass && csToAppendToEnd.Length > 0)
				{
					convSb.Append(" " + CommentHandler.CommentPrefix + csToAppendToEnd);
					csToAppendToEnd = "";
				}

				lineWritten = true;
			}
		}

		/// <summary>
		/// Writes one class-mode constant as a static field and records its name. A constant with a
		/// body or lambda is written as a marked unconverted line with a note, but its name is
		/// still recorded, so InnerEnum and valueList include it.
		/// </summary>
		private void AddEnumMemberPrivate(string convertedLine, StringBuilder convSb, bool theMemberIsValueSpecificClassBody, bool theMemberIsLambdaInConstructorCall, ref string csToAppendToEnd)
		{
			bool isLastEnumValue = StringUtils.EndsWith(convertedLine, ';');
			string leadingWsComments = StringFunctions.GetIndentation(convertedLine);

			if (theMemberIsValueSpecificClassBody || theMemberIsLambdaInConstructorCall)
			{
				string memberName = IdentifierFinder.GetIdentifierAt(convertedLine, 0);

				enumMemberNames.Add(memberName);

				if (theMemberIsValueSpecificClassBody)
				{
					ConverterMessages.AppendMessage(convSb, ConversionNoteType.EnumMemberValueSpecificClassBody_JavaSource);
				}
				else if (theMemberIsLambdaInConstructorCall)
				{
					ConverterMessages.AppendMessage(convSb, ConversionNoteType.EnumMemberLambdaInConstructorCall_JavaSource);
				}

				UnconvertedCodeHelper.MarkLine(ref convertedLine);

				convSb.Append("\r\n" + CommentStrings.CS_UNCONVERTED_LINE_STRING + convertedLine);
			}
			else
			{
				// e.g. "RED(255, 0)," gives the name "RED" and the value "255, 0".
				// ConvertEnumConstantField then converts "public static final Color RED = new
				// Color(\"RED\", InnerEnum.RED, 255, 0);".
				string entireEnumLine = convertedLine.TrimEnd(',', ';', ' ');

				if (StringUtils.EndsWith(entireEnumLine, ')'))
				{
					lastEnumLineEndsWithParen = true;

					int posOfLastParen = entireEnumLine.Length - 1;
					int posOfFirstParen = ConversionUtil.FindBalanceObjBackward(entireEnumLine, posOfLastParen);

					string enumValue = BracketsHandler.GetTextInside(entireEnumLine, posOfFirstParen, posOfLastParen);

					string nameBeforeParens = entireEnumLine.Substring(0, posOfFirstParen).Trim();

					enumMemberNames.Add(nameBeforeParens);

					string instantiatedField = LineConverter.ConvertEnumConstantField("public static final " + unconvertedClassName + " " + nameBeforeParens + " = new " + unconvertedClassName + "(\"" + nameBeforeParens + "\", InnerEnum." + nameBeforeParens + ", " + enumValue + ");");

					convSb.Append("\r\n" + leadingWsComments + instantiatedField.Trim());
				}
				else
				{
					string memberName = entireEnumLine.Trim();
					enumMemberNames.Add(memberName);

					// Without arguments, e.g. "GREEN" becomes "public static readonly Color GREEN
					// = new Color(\"GREEN\", InnerEnum.GREEN);".
					convSb.Append("\r\n" + leadingWsComments + "public static readonly " + unconvertedClassName + " " + memberName + " = new " + unconvertedClassName + "(\"" + memberName + "\", InnerEnum." + memberName + ");");
				}
				if (csToAppendToEnd.Length > 0)
				{
					convSb.Append(" " + CommentHandler.CommentPrefix +csToAppendToEnd);
					csToAppendToEnd = "";
				}
			}

			// The constant ending in ';' is the last one, so the generated members follow it.
			if (isLastEnumValue)
			{
				AppendLastEnumMemberMethods(convSb, leadingWsComments);
			}
		}

		/// <summary>
		/// Appends the generated support members after the last constant, at that constant's
		/// indentation.
		/// </summary>
		private void AppendLastEnumMemberMethods(StringBuilder convSb, string leadingWsComments)
		{
			convSb.Append("\r\n");
			convSb.Append("\r\n" + leadingWsComments + "private static readonly List<" + unconvertedClassName + "> valueList = new List<" + unconvertedClassName + ">();");

			// An empty enum gets no static constructor, because there are no members to add to
			// valueList; an enum with a static block of its own fills valueList there.
			if (!isEmptyEnum && !HasStaticBlock)
			{
				convSb.Append("\r\n");
				convSb.Append("\r\n" + leadingWsComments + "static " + unconvertedClassName + "()");
				convSb.Append("\r\n" + leadingWsComments + "{");
				EnumStaticConstructor(convSb, leadingWsComments);
				convSb.Append("\r\n" + leadingWsComments + "}");
			}

			convSb.Append("\r\n");
			convSb.Append("\r\n" + leadingWsComments + "public enum InnerEnum");
			convSb.Append("\r\n" + leadingWsComments + "{");

			// InnerEnum lists the recorded names in order, with a comma after every name but the
			// last.
			for (int i = 0; i < enumMemberNames.Count; i++)
			{
				if (i == enumMemberNames.Count - 1)
				{
					convSb.Append("\r\n" + leadingWsComments+Constants.INDENT_STRING + enumMemberNames[i]);
				}
				else
				{
					convSb.Append("\r\n" + leadingWsComments+Constants.INDENT_STRING + enumMemberNames[i] + ",");
				}
			}
			convSb.Append("\r\n" + leadingWsComments + "}");

			convSb.Append("\r\n");

			convSb.Append("\r\n" + leadingWsComments + "public readonly InnerEnum innerEnumValue;");
			convSb.Append("\r\n" + leadingWsComments + "private readonly string nameValue;");
			convSb.Append("\r\n" + leadingWsComments + "private readonly int ordinalValue;");
			// Each generated instance constructor takes its ordinal from nextOrdinal and
			// increments it.
			convSb.Append("\r\n" + leadingWsComments + "private static int nextOrdinal = 0;");

			// When a constant has arguments, the fields pass those arguments after name and
			// innerEnum. The enum's own constructors then take those parameters instead, and
			// AddNameAndInnerEnumParameters adds them.
			if (!this.lastEnumLineEndsWithParen)
			{
				convSb.Append("\r\n");

				convSb.Append("\r\n" + leadingWsComments + "private " + unconvertedClassName + "(string name, InnerEnum innerEnum)");
				convSb.Append("\r\n" + leadingWsComments + "{");
				EnumInstanceConstructor(convSb, leadingWsComments);
				convSb.Append("\r\n" + leadingWsComments + "}");
			}
		}


		/// <summary>
		/// Prepends name and innerEnum at the first '('. For example, "Color(int r)" becomes
		/// "Color(string name, InnerEnum innerEnum, int r)" and "Color()" becomes "Color(string
		/// name, InnerEnum innerEnum)". A line without '(' is left unchanged.
		/// </summary>
		public void AddNameAndInnerEnumParameters(ref string convertedLine)
		{
			int openParenPos = convertedLine.IndexOf('(');
			if (openParenPos > -1)
			{
				if (StringFunctions.NextNonSpaceChar(convertedLine, openParenPos + 1) == ')')
				{
					convertedLine = convertedLine.Insert(openParenPos + 1, "string name, InnerEnum innerEnum");
				}
				else
				{
					convertedLine = convertedLine.Insert(openParenPos + 1, "string name, InnerEnum innerEnum, ");
				}
			}
		}

		/// <summary>
		/// Writes the generated statements at the start of an enum constructor body, indented like
		/// convertedLine: a static constructor fills valueList, and an instance constructor sets
		/// the name, ordinal and inner value.
		/// </summary>
		public void AppendConstructorBody(string convertedLine, StringBuilder convSb, LineConverter.ConversionContext localContext)
		{
			convSb.Append("\r\n");
			if (localContext.isStaticConstructor)
			{
				EnumStaticConstructor(convSb, StringFunctions.GetIndentation(convertedLine));
			}
			else
			{
				EnumInstanceConstructor(convSb, StringFunctions.GetIndentation(convertedLine));
			}
		}

		private void EnumInstanceConstructor(StringBuilder convSb, string leadingWsComments)
		{
			string indent = leadingWsComments + Constants.INDENT_STRING;
			convSb.Append("\r\n" + indent + "nameValue = name;");
			convSb.Append("\r\n" + indent + "ordinalValue = nextOrdinal++;");
			convSb.Append("\r\n" + indent + "innerEnumValue = innerEnum;");
		}

		/// <summary>
		/// Adds one valueList.Add per recorded name, in source order.
		/// </summary>
		private void EnumStaticConstructor(StringBuilder convSb, string leadingWsComments)
		{
			string indent = leadingWsComments + Constants.INDENT_STRING;
			foreach (string enumMemberName in this.enumMemberNames)
			{
				convSb.Append("\r\n" + indent + "valueList.Add(" + enumMemberName + ");");
			}
		}

		/// <summary>
		/// Writes the values(), ordinal(), ToString() and valueOf() members that the enum did not
		/// declare, indented one level past leadingWsComments. With FormalizeMemberNames, the three
		/// Java-named members are camel-cased through RenameMisc, and an empty result keeps the
		/// original name.
		/// </summary>
		private void WriteEnumBlockStart(StringBuilder convSb, string leadingWsComments)
		{
			string indent = StringFunctions.GetIndentation(leadingWsComments) + Constants.INDENT_STRING;

			if (!this.hasValues)
			{
				convSb.Append("\r\n");
				string valuesName = "values";

				if (Options.DeclarationsOptions.FormalizeMemberNames)
				{
					string nameInCamelCase = RenameMisc.CamelCaseMemberName(valuesName, false);

					if (nameInCamelCase.Length > 0)
					{
						valuesName = nameInCamelCase;
					}
				}
				convSb.Append("\r\n" + indent + "public static " + this.unconvertedClassName + "[] " + valuesName + "()");
				convSb.Append("\r\n" + indent + "{");
				convSb.Append("\r\n" + indent + Constants.INDENT_STRING + "return valueList.ToArray();");
				convSb.Append("\r\n" + indent + "}");
			}

			if (!this.hasOrdinal)
			{
				convSb.Append("\r\n");
				string ordinalName = "ordinal";

				if (Options.DeclarationsOptions.FormalizeMemberNames)
				{
					string nameInCamelCase = RenameMisc.CamelCaseMemberName(ordinalName, false);

					if (nameInCamelCase.Length > 0)
					{
						ordinalName = nameInCamelCase;
					}
				}
				convSb.Append("\r\n" + indent + "public int " + ordinalName + "()");
				convSb.Append("\r\n" + indent + "{");
				convSb.Append("\r\n" + indent + Constants.INDENT_STRING + "return ordinalValue;");
				convSb.Append("\r\n" + indent + "}");
			}

			if (!this.hasToString)
			{
				convSb.Append("\r\n");

				convSb.Append("\r\n" + indent + "public override string ToString()");
				convSb.Append("\r\n" + indent + "{");
				convSb.Append("\r\n" + indent + Constants.INDENT_STRING + "return nameValue;");
				convSb.Append("\r\n" + indent + "}");
			}

			if (!this.hasValueOf)
			{
				convSb.Append("\r\n");

				string valueOfName = "valueOf";

				if (Options.DeclarationsOptions.FormalizeMemberNames)
				{
					string nameInCamelCase = RenameMisc.CamelCaseMemberName(valueOfName, false);

					if (nameInCamelCase.Length > 0)
					{
						valueOfName = nameInCamelCase;
					}
				}
				// The generated valueOf searches valueList by name and throws ArgumentException
				// when no instance matches.
				convSb.Append("\r\n" + indent + "public static " + this.unconvertedClassName + " " + valueOfName + "(string name)");
				convSb.Append("\r\n" + indent + "{");
				convSb.Append("\r\n" + indent + Constants.INDENT_STRING + "foreach (" + unconvertedClassName + " enumInstance in " + unconvertedClassName + ".valueList)");
				convSb.Append("\r\n" + indent + Constants.INDENT_STRING + "{");
				convSb.Append("\r\n" + indent + Constants.INDENT_STRING + Constants.INDENT_STRING + "if (enumInstance.nameValue == name)");
				convSb.Append("\r\n" + indent + Constants.INDENT_STRING + Constants.INDENT_STRING + "{");
				convSb.Append("\r\n" + indent + Constants.INDENT_STRING + Constants.INDENT_STRING + Constants.INDENT_STRING + "return enumInstance;");
				convSb.Append("\r\n" + indent + Constants.INDENT_STRING + Constants.INDENT_STRING + "}");
				convSb.Append("\r\n" + indent + Constants.INDENT_STRING + "}");
				convSb.Append("\r\n" + indent + Constants.INDENT_STRING + "throw new System.ArgumentException(name);");
				convSb.Append("\r\n" + indent + "}");
			}
		}
	}
}
