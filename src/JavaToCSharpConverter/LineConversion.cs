namespace JavaToCSharpConverter
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Stage 5, the line conversion, and stage 6, the assembly of the C# file.
    /// </summary>
    internal static class LineConversion
    {
        private static string package = "";
        private static readonly List<string> imports = new List<string>();
        private static readonly List<string> textBlocks = new List<string>();
        private const string TextBlockMarker = "JavaToDotNetTextBlock";

        /// <summary>
        /// Java calls that a helper class of JavaToCSharpHelperClasses replaces.
        /// </summary>
        private static readonly (string Java, string CSharp, HelperClass Helper)[] helperCalls =
        {
            ("System.currentTimeMillis()", JavaToCSharpHelperClasses.DateTimeHelperClassName + "." + JavaToCSharpHelperClasses.CurrentUnixTimeMillisMethodName + "()", HelperClass.DateTimeHelper),
            ("Math.random()", JavaToCSharpHelperClasses.MathHelperClassName + "." + JavaToCSharpHelperClasses.MathRandomNextDoubleMethodName, HelperClass.MathHelper)
        };

        /// <summary>
        /// Java forms that C# has no equivalent for; they are left as they are, with their note.
        /// </summary>
        private static readonly (string Java, ConversionNoteType Note)[] unconvertedForms =
        {
            (@"^\s*catch\s*\([^)]*\|", ConversionNoteType.MultiCatch_JavaToDotNet),
            (@"\bnew\s+[\w.]+\s*\[[^\]]+\]\s*\[[^\]]+\]", ConversionNoteType.RectangularArrayInitialization_JavaToDotNet),
            (@"::\s*new\b", ConversionNoteType.MethodReferenceConstructorSyntax_JavaToDotNet),
            (@"\b[A-Z][\w$]*\s*::\s*(?!new\b)\w", ConversionNoteType.MethodReferenceArbitraryObjectSyntax_JavaToDotNet)
        };

        public static void Start()
        {
            package = "";
            imports.Clear();
            HelperClassRegistry.Clear();
            textBlocks.Clear();
        }

        /// <summary>
        /// Keeps the C# literal of a Java text block and returns the marker that stands for it.
        /// The indentation common to the lines (and the closing delimiter on its own line) is not
        /// part of the text; a closing delimiter on its own line ends the text with a line break.
        /// The literal is verbatim or raw as Miscellaneous Options ask.
        /// </summary>
        public static string AddTextBlock(List<string> content, string closing, string indentation)
        {
            int strip = content.Where(l => l.Trim().Length > 0).Select(l => StringFunctions.GetIndentation(l).Length).Concat(closing != null ? new[] { closing.Length } : new int[0]).DefaultIfEmpty(0).Min();
            List<string> text = content.Select(l => (l.Length > strip ? l.Substring(strip) : "").Replace("\\\"", "\"").Replace("\\\\", "\\")).ToList();
            if (closing != null) text.Add("");
            if (Options.Converter.ConvertMultilineStringSetting == StringLiteralStyle.RawStringLiteral)
                textBlocks.Add("\"\"\"\n" + string.Join("\n", text.Select(t => indentation + t)) + "\n" + indentation + "\"\"\"");
            else
                textBlocks.Add("@\"" + string.Join("\n", text).Replace("\"", "\"\"") + "\"");
            return TextBlockMarker + (textBlocks.Count - 1);
        }

        public static string ConvertLines(string code, bool unused, bool unused2, object unused3, bool isComplete, string context)
        {
            List<string> lines = code.Split('\n').ToList();
            List<string> javaLines = new List<string>(lines);
            List<string> output = new List<string>();
            ImportMapper importMapper = new ImportMapper();
            JavaLineWalker walker = new JavaLineWalker(lines);
            BlockParser.BlockState block = new BlockParser.BlockState();
            bool hasOverride = false;
            int skipUntil = -1, skipLine = -1;
            List<string> constructorBody = null;
            // The symbol passes report what this stage reports again, at its line.
            ErrorReporter.TakeNotes("");
            JavaToCSConverter.LineConverter.ConversionContext blockContext = new JavaToCSConverter.LineConverter.ConversionContext();
            System.Text.StringBuilder blockOutput = new System.Text.StringBuilder();
            while (walker.MoveNext())
            {
                if (AppCore.EmergencyBreakActive) break;
                int index = walker.Index;
                string line = walker.Line;
                string indentation = StringFunctions.GetIndentation(line);
                string trimmed = line.Trim();
                if (index <= skipUntil || index == skipLine || trimmed == "ignore") continue;
                if ((walker.Kind == LineKind.MethodHeader || walker.Kind == LineKind.AbstractMethodHeader) && IsPropertyAccessor(walker))
                {
                    // The getter or setter became part of a property, in a class or an enum.
                    skipUntil = walker.Kind == LineKind.MethodHeader ? LineFinder.FindBlockEnd(lines, index) : index;
                    hasOverride = false;
                    continue;
                }
                // Enums, loop labels and the closings they need.
                if (JavaToCSConverter.LineConverter.ConvertBlockLine(ref line, blockContext, lines, ref index, blockOutput))
                {
                    output.AddRange(blockOutput.ToString().Split("\r\n").Skip(1));
                    blockOutput.Clear();
                    skipUntil = index;
                    continue;
                }
                if (trimmed.Contains(JavaLineWalker.SnippetClass) || trimmed.Contains(JavaLineWalker.SnippetMethod))
                {
                    output.Add(line);
                    continue;
                }
                if (walker.IsAnnotation)
                {
                    ConvertAnnotation(trimmed, indentation, output, ref hasOverride);
                    continue;
                }
                if (!walker.IsCode)
                {
                    JavaBlock closing = walker.Blocks.LastOrDefault();
                    if (trimmed.StartsWith("}") && closing?.Kind == JavaLineWalker.Type && !closing.HasConstructor && ConstructorInitializers.Queued.TryGetValue(closing.Name, out List<string> queued) && queued.Count > 0)
                    {
                        // Moved initializers need a constructor to go into.
                        string unit = IndentUnit(indentation);
                        output.Add(indentation + unit + Keyword.PUBLIC + " " + closing.Name + "()");
                        output.Add(indentation + unit + "{");
                        output.AddRange(queued.Select(a => indentation + unit + unit + a));
                        output.Add(indentation + unit + "}");
                    }
                    // C# lets no switch section end without a jump, the last one too (an arm's
                    // statement gets its break where the arm is converted).
                    int previous = CodeUtilities.PreviousNonEmptyLineIndex(lines, index - 1);
                    if (trimmed.StartsWith("}") && closing?.Name == Keyword.SWITCH && lines[previous].Trim() != "{" && !Regex.IsMatch(lines[previous], @"(^|[\s:;{}])(break|continue|return|throw|goto|yield)\b[^;]*;\s*$|^\s*(case\s[^:]*|default\s*)->"))
                        output.Add(StringFunctions.GetIndentation(lines[previous]) + "break;");
                    output.Add(line);
                    if (trimmed == "{" && constructorBody != null)
                    {
                        output.AddRange(constructorBody.Select(a => indentation + IndentUnit(indentation) + a));
                        constructorBody = null;
                    }
                    continue;
                }
                switch (walker.Kind)
                {
                    case LineKind.PackageStatement:
                        package = IdentifierFinder.GetQualifiedName(trimmed.TrimEnd(';', ' '), -1);
                        continue;
                    case LineKind.ImportStatement:
                        JavaToDotNetSourceFixer.FixImport(ref line, null, null, importMapper, out bool removeLine);
                        imports.AddRange(ErrorReporter.TakeNotes(""));
                        if (!removeLine) imports.Add(line.Trim());
                        continue;
                    case LineKind.ClassHeader:
                    case LineKind.InterfaceHeader:
                    case LineKind.EnumHeader:
                    case LineKind.AnnotationType:
                        string typeName = walker.Kind == LineKind.InterfaceHeader ? IdentifierFinder.GetIdentifierAt(line, StringFunctions.IndexOfWord(line, Keyword.INTERFACE, 0, true) + Keyword.INTERFACE.Length) : "";
                        if (!walker.AtClassLevel) ErrorReporter.ReportError(ConversionNoteType.LocalClass_JavaToCSharp);
                        line = ConvertTypeHeader(line, walker, output);
                        int end = LineFinder.FindBlockEnd(lines, index);
                        if (SymbolRepository.Current.Types.TryGetValue(typeName, out SymbolRepository.TypeData functional) && functional.Invoke.Length > 0 && end > index)
                        {
                            skipUntil = end;
                            line = ConvertDelegate(line, walker.Lines.GetRange(index, end - index), functional.Invoke);
                        }
                        break;
                    case LineKind.MethodHeader:
                    case LineKind.AbstractMethodHeader:
                        block = new BlockParser.BlockState();
                        line = ConvertMethodHeader(line, walker, hasOverride, output, ref skipLine, ref constructorBody);
                        break;
                    case LineKind.FieldDeclaration:
                        line = ConvertField(line, walker, javaLines);
                        break;
                    default:
                        if (!walker.IsEnumConstant)
                        {
                            line = ConvertStatement(line, walker, block);
                            block.Lines.Add(line);
                        }
                        break;
                }
                hasOverride = false;
                output.AddRange(ErrorReporter.TakeNotes(indentation));
                output.Add(line);
            }
            RewritePropertyAccessorCalls(output);
            return string.Join("\n", output);
        }

        /// <summary>
        /// One level of indentation as the code around uses it: four spaces or a tab.
        /// </summary>
        public static string IndentUnit(string indentation) => indentation.Length > 0 && indentation.IndexOf('\t') == -1 ? "    " : "\t";

        private static void ConvertAnnotation(string annotation, string indentation, List<string> output, ref bool hasOverride)
        {
            string name = IdentifierFinder.GetIdentifierAt(annotation, 1);
            if (name == "Override")
                hasOverride = true;
            else if (name == "Deprecated")
                output.Add(indentation + "[Obsolete]");
            else if (name != "FunctionalInterface" && name != "SuppressWarnings" && name != "SafeVarargs")
            {
                ErrorReporter.ReportError(ConversionNoteType.MostJavaAnnotationsWillNotHaveDirectEquivalents_JavaToDotNet);
                output.AddRange(ErrorReporter.TakeNotes(indentation));
                output.Add(indentation + "[" + annotation.Substring(1) + "]");
            }
        }

        /// <summary>
        /// "extends" and "implements" become the base list, type parameter bounds become where
        /// clauses, a final class is sealed, a Java static nested class is a plain nested class,
        /// and package access is internal (or public with the option to promote types).
        /// </summary>
        private static string ConvertTypeHeader(string line, JavaLineWalker walker, List<string> output)
        {
            string indentation = StringFunctions.GetIndentation(line);
            string kind = JavaLineWalker.TypeKeyword(line.Trim());
            List<string> constraints = new List<string>();
            JavaToDotNetSourceFixer.ReplaceJavaKeywords(ref line);
            JavaToDotNetSourceFixer.FixGenerics(ref line, constraints);
            List<string> bases = new List<string>();
            foreach (string keyword in kind == Keyword.ENUM ? new string[0] : new[] { Keyword.EXTENDS, Keyword.IMPLEMENTS })
            {
                int index = StringFunctions.IndexOfWord(line, keyword, 0, true);
                if (index == -1) continue;
                string text = line.Substring(index + keyword.Length);
                int end = StringFunctions.IndexOfWord(text, keyword == Keyword.EXTENDS ? Keyword.IMPLEMENTS : Keyword.EXTENDS, 0, true);
                bases.AddRange(StringFunctions.Split(end > -1 ? text.Substring(0, end) : text, ',', true).Select(b => b.Trim()));
                line = line.Substring(0, index).TrimEnd() + (end > -1 ? " " + text.Substring(end) : "");
            }
            line = line.TrimEnd();
            if (bases.Remove("Serializable") || bases.Remove("java.io.Serializable"))
                output.Add(indentation + "[Serializable]");
            if (kind == "@interface")
            {
                line = line.Replace("@interface", Keyword.CLASS);
                bases.Insert(0, "System.Attribute");
            }
            if (kind == Keyword.CLASS) line = StringFunctions.Replace(line, Keyword.FINAL, Keyword.SEALED, false, true);
            line = TypeAccess(StringFunctions.Replace(StringFunctions.Replace(line, Keyword.STATIC + " ", "", false, true), "strictfp ", "", false, true));
            if (bases.Count > 0) line += " : " + string.Join(", ", bases);
            line += string.Concat(constraints.Select(c => " " + c));
            JavaToDotNetSourceFixer.FixTypes(ref line);
            return line;
        }

        /// <summary>
        /// Package access of a type header is internal; with the option to promote types, every
        /// type is public.
        /// </summary>
        internal static string TypeAccess(string line)
        {
            if (Options.DeclarationsOptions.PromoteTypesToPublic)
                line = StringFunctions.Replace(StringFunctions.Replace(StringFunctions.Replace(line, Keyword.PROTECTED, Keyword.PUBLIC, false, true), Keyword.PRIVATE, Keyword.PUBLIC, false, true), Keyword.INTERNAL, Keyword.PUBLIC, false, true);
            if (!JavaSymbol.HasAccessModifier(line))
                line = StringFunctions.GetIndentation(line) + (Options.DeclarationsOptions.PromoteTypesToPublic ? Keyword.PUBLIC : Keyword.INTERNAL) + " " + line.Trim();
            return line;
        }

        /// <summary>
        /// A functional interface becomes a delegate with the signature of its one method, under
        /// the name of the interface.
        /// </summary>
        private static string ConvertDelegate(string header, List<string> block, string invoke)
        {
            int interfaceIndex = StringFunctions.IndexOfWord(header, Keyword.INTERFACE, 0, true);
            string name = header.Substring(interfaceIndex + Keyword.INTERFACE.Length).Trim();
            int end = name.IndexOf(" where ");
            string where = end > -1 ? name.Substring(end) : "";
            name = end > -1 ? name.Substring(0, end) : name;
            string method = block.First(l => JavaSymbol.GetMethodName(l) == invoke).Trim();
            App.JavaCode = method;
            JavaToDotNetSourceFixer.ReplaceJavaKeywords(ref method);
            List<string> constraints = new List<string>();
            JavaToDotNetSourceFixer.FixGenerics(ref method, constraints);
            JavaToDotNetSourceFixer.FixSentenceForMethodStart(ref method, "", true, false, out _, constraints, out _, out _, false, out _, out _);
            JavaToDotNetSourceFixer.FixTypes(ref method);
            method = StringFunctions.Replace(method, invoke, name, false, true).TrimEnd(';');
            return header.Substring(0, interfaceIndex) + "delegate " + method + where + ";";
        }

        /// <summary>
        /// A getter or setter of a field that became a property is not written.
        /// </summary>
        private static bool IsPropertyAccessor(JavaLineWalker walker)
        {
            if (!Options.DeclarationsOptions.MethodsToProperties || !SymbolRepository.Current.Types.TryGetValue(walker.ClassName, out SymbolRepository.TypeData type)) return false;
            string name = JavaSymbol.GetMethodName(walker.Line);
            return type.Renames.Values.Any(p => name == "get" + p || name == "set" + p || p.StartsWith("Is") && (name == "is" + p.Substring(2) || name == "set" + p.Substring(2)));
        }

        private static string ConvertMethodHeader(string line, JavaLineWalker walker, bool hasOverride, List<string> output, ref int skipLine, ref List<string> constructorBody)
        {
            string indentation = StringFunctions.GetIndentation(line);
            JavaBlock typeBlock = walker.TypeBlock;
            string typeKind = typeBlock?.TypeKind ?? "";
            bool isInterface = typeKind == Keyword.INTERFACE;
            SymbolRepository.TypeData type = null;
            if (walker.ClassName.Length > 0) SymbolRepository.Current.Types.TryGetValue(walker.ClassName, out type);
            // A method of an anonymous class sees the variables of the method around it.
            if (typeBlock?.Kind != JavaLineWalker.Anonymous) SymbolRepository.Current.Variables.Clear();
            if (line.Trim() == Keyword.STATIC)
                return indentation + Keyword.STATIC + " " + walker.ClassName + "()";
            string name = JavaSymbol.GetMethodName(line);
            if (typeKind == "@interface")
            {
                // An annotation type member becomes a property of the attribute class.
                string returnType = JavaSymbol.GetReturnType(line, out _);
                int defaultIndex = StringFunctions.IndexOfWord(line, Keyword.DEFAULT, 0, true);
                line = indentation + Keyword.PUBLIC + " " + returnType + " " + name + " {get; set;}" + (defaultIndex > -1 ? " = " + line.Substring(defaultIndex + Keyword.DEFAULT.Length).Trim() : "");
                JavaToDotNetSourceFixer.FixTypes(ref line);
                return line;
            }
            App.JavaCode = line.Trim();
            JavaToDotNetSourceFixer.ReplaceJavaKeywords(ref line);
            List<string> constraints = new List<string>();
            JavaToDotNetSourceFixer.FixGenerics(ref line, constraints);
            // "override" needs a base class; a method that implements an interface of the code is
            // no override.
            bool implementsInterface = type != null && type.InterfaceMethods.Contains(name) && !type.InheritedMethods.Contains(name);
            SymbolRepository.TypeData anonymousBase = null;
            if (typeBlock?.Kind == JavaLineWalker.Anonymous) SymbolRepository.Current.Types.TryGetValue(typeBlock.Name, out anonymousBase);
            bool addOverride = hasOverride && !isInterface && !implementsInterface && (typeBlock?.Kind == JavaLineWalker.Anonymous ? anonymousBase?.Kind != Keyword.INTERFACE : type == null || type.Base.Length > 0);
            JavaToDotNetSourceFixer.FixSentenceForMethodStart(ref line, walker.ClassName, isInterface, addOverride, out bool isSynchronized, constraints, out name, out VariableResult result, true, out _, out _);
            // Java methods are virtual; one that a class of the code overrides must be in C#.
            if (!addOverride && type != null && type.Overridden.Contains(name) && StringFunctions.IndexOfWord(line, Keyword.STATIC, 0, true) == -1 && StringFunctions.IndexOfWord(line, Keyword.PRIVATE, 0, true) == -1)
                TypeFixer.AddModifier(ref line, Keyword.VIRTUAL);
            if (isInterface)
            {
                // Interface members with a body, static or private ones need C# 8 interfaces.
                if (!Options.MethodOptions.AllowExtendedInterfaces && (walker.Kind == LineKind.MethodHeader || StringFunctions.IndexOfWord(line, Keyword.STATIC, 0, true) > -1 || StringFunctions.IndexOfWord(line, Keyword.PRIVATE, 0, true) > -1))
                    ErrorReporter.ReportError(StringFunctions.IndexOfWord(line, Keyword.STATIC, 0, true) > -1 ? ConversionNoteType.NoEquivalentToInterfaceStaticMethods_JavaToCSharp : StringFunctions.IndexOfWord(line, Keyword.PRIVATE, 0, true) > -1 ? ConversionNoteType.NoEquivalentToInterfacePrivateMethods_JavaToCSharp : ConversionNoteType.NoEquivalentToInterfaceDefaultMethods_JavaToCSharp);
                foreach (string modifier in new[] { Keyword.PUBLIC, Keyword.ABSTRACT, Keyword.DEFAULT })
                    line = StringFunctions.Replace(line, modifier + " ", "", false, true);
            }
            else
            {
                line = StringFunctions.Replace(line, Keyword.FINAL + " ", "", false, true);
                if (type != null && type.InterfaceMethods.Contains(name))
                    line = StringFunctions.Replace(StringFunctions.Replace(line, Keyword.PROTECTED + " " + Keyword.INTERNAL, Keyword.PUBLIC, false, true), Keyword.INTERNAL, Keyword.PUBLIC, false, true);
            }
            JavaToDotNetSourceFixer.MakeAccessModifiersPublic(ref line);
            string where = string.Concat(constraints.Where(c => !c.Contains("JavaToDotNetGenericWildcard")).Select(c => " " + c));
            line = line.EndsWith(";") ? line.Substring(0, line.Length - 1) + where + ";" : line + where;
            JavaToDotNetSourceFixer.FixTypes(ref line);
            if (isSynchronized)
            {
                output.Add(indentation + "[MethodImpl(MethodImplOptions.Synchronized)]");
                UsingsRegistry.Add("System.Runtime.CompilerServices");
            }
            if (result == null && name == walker.ClassName && typeBlock != null && walker.Kind == LineKind.MethodHeader)
            {
                // A constructor: a leading super(...) or this(...) call becomes its initializer,
                // and the moved field initializers go into its body.
                typeBlock.HasConstructor = true;
                int open = CodeUtilities.NextNonEmptyLineIndex(walker.Lines, walker.Index + 1);
                int first = CodeUtilities.NextNonEmptyLineIndex(walker.Lines, open + 1);
                string call = first > -1 ? walker.Lines[first].Trim() : "";
                bool chained = call.StartsWith(Keyword.THIS + "(");
                if ((chained || call.StartsWith(Keyword.SUPER + "(")) && call.EndsWith(");"))
                {
                    string initializer = call.Substring(0, call.Length - 1);
                    JavaToDotNetSourceFixer.ReplaceJavaKeywords(ref initializer);
                    line += " : " + initializer;
                    skipLine = first;
                }
                if (!chained && ConstructorInitializers.Queued.TryGetValue(walker.ClassName, out List<string> queued))
                    constructorBody = queued;
            }
            return line;
        }

        private static string ConvertField(string line, JavaLineWalker walker, List<string> javaLines)
        {
            string className = walker.ClassName;
            SymbolRepository.Current.Types.TryGetValue(className, out SymbolRepository.TypeData type);
            if (walker.TypeBlock?.TypeKind == Keyword.INTERFACE && StringFunctions.IndexOfWord(line, Keyword.STATIC, 0, true) == -1)
                line = StringFunctions.GetIndentation(line) + Keyword.PUBLIC + " " + Keyword.STATIC + " " + Keyword.FINAL + " " + line.Trim().Replace(Keyword.PUBLIC + " ", "");
            JavaToDotNetSourceFixer.ReplaceJavaKeywords(ref line);
            // C# has no transient modifier.
            line = StringFunctions.Replace(line, "transient ", "", false, true);
            int index = walker.Index;
            if (JavaSymbol.IsSwitchExpression(line, walker.Lines, index, out _))
            {
                JavaToDotNetSourceFixer.FixSwitchExpression(ref line, walker.Lines, ref index, out _, out bool leftUnconverted);
                if (leftUnconverted) return walker.Lines[walker.Index];
            }
            ConstructorInitializers.Owner = walker.ConstructorOwner;
            JavaToDotNetSourceFixer.FixFieldDeclaration(ref line, className, FieldStage.Conversion, type?.Inherited, true, false, javaLines, className, out _, null, null);
            JavaToDotNetSourceFixer.FixGenerics(ref line);
            JavaToDotNetSourceFixer.MakeAccessModifiersPublic(ref line);
            return ConvertTypedExpressions(line, walker);
        }

        private static string ConvertStatement(string line, JavaLineWalker walker, BlockParser.BlockState block)
        {
            string indentation = StringFunctions.GetIndentation(line);
            // A loop or catch header ends at its closing parenthesis; a statement may follow it.
            string trimmed = line.Trim();
            int close = Regex.IsMatch(trimmed, @"^(for|catch)\s*\(") ? BracketsHandler.DetermineClosedParenthesisIndex(trimmed, trimmed.IndexOf('(')) : -1;
            string header = close > -1 ? trimmed.Substring(trimmed.IndexOf('(') + 1, close - trimmed.IndexOf('(') - 1) : "";
            if (close > -1 && StringFunctions.IndexOf(header, ";", 0, false, true) == -1)
            {
                string[] parts = StringFunctions.Split(header, ':', false);
                if (parts.Length == 2)
                    line = indentation + "foreach (" + StringFunctions.Replace(parts[0].Trim(), Keyword.FINAL + " ", "", false, true) + " in " + parts[1].Trim() + ")" + trimmed.Substring(close + 1);
                DeclarationParser.TryParse(parts[0] + ";", false, out _, out string type, out string arraySuffix, out List<string> names, out _, out _, out string genericArguments, out _, out _, out _, out _, out _);
                if (names.Count == 1) SymbolRepository.Current.AddVariable(names[0], type, walker.Index, false, genericArguments, arraySuffix, type);
            }
            if (StringFunctions.BeginsWith(line, 0, "synchronized", true, true, true))
                line = StringFunctions.Replace(line, "synchronized", "lock", false, true);
            JavaToDotNetSourceFixer.ReplaceJavaKeywords(ref line);
            JavaToDotNetSourceFixer.FixInstanceOf(ref line, block);
            int index = walker.Index;
            if (JavaSymbol.IsSwitchExpression(line, walker.Lines, index, out _))
            {
                JavaToDotNetSourceFixer.FixSwitchExpression(ref line, walker.Lines, ref index, out _, out bool leftUnconverted);
                if (leftUnconverted) return walker.Lines[walker.Index];
            }
            if (line.EndsWith(";"))
                JavaToDotNetSourceFixer.FixLocalVariableDeclaration(ref line, index, walker.Lines, ref index);
            JavaToDotNetSourceFixer.FixGenerics(ref line);
            JavaToDotNetSourceFixer.WrapSignedCastsInUnchecked(ref line);
            JavaToDotNetSourceFixer.FixCasts(ref line);
            JavaToDotNetSourceFixer.FixQualifiedGenericCalls(ref line);
            foreach (VariableInfo variable in SymbolRepository.Current.Variables)
            {
                // A call through a functional interface that became a delegate invokes the
                // delegate.
                if (SymbolRepository.Current.Types.TryGetValue(variable.Type, out SymbolRepository.TypeData delegateType) && delegateType.Invoke.Length > 0)
                    line = StringFunctions.ReplaceOccurrences(line, variable.Name + "." + delegateType.Invoke + "(", variable.Name + "(", true, true, true);
            }
            return ConvertTypedExpressions(line, walker);
        }

        /// <summary>
        /// Once the type names are mapped, the Java calls on variables, fields, parameters and
        /// string literals become .NET calls.
        /// </summary>
        private static string ConvertTypedExpressions(string line, JavaLineWalker walker)
        {
            line = FinishStatement(line, walker);
            TypedExpressionLookup.FixTypedExpressions(ref line);
            return line;
        }

        /// <summary>
        /// The steps every field and statement ends with: lambda arrows, string literals, calls
        /// that a helper class replaces, type names, and the new names of renamed fields.
        /// </summary>
        private static string FinishStatement(string line, JavaLineWalker walker)
        {
            // An arm of a switch statement (an expression's arms are converted already) becomes a
            // label whose statement, or block, ends with break.
            int arrow = StringFunctions.IndexOf(line, "->", 0, false, true);
            if (arrow > -1 && Regex.IsMatch(line.Substring(0, arrow), @"^\s*(case\s|default\s*$)"))
            {
                string body = line.Substring(arrow + 2).Trim();
                int next = CodeUtilities.NextNonEmptyLineIndex(walker.Lines, walker.Index + 1);
                bool block = body == "{" || body.Length == 0 && next > -1 && walker.Lines[next].Trim() == "{";
                line = StringFunctions.GetIndentation(line) + string.Join(" or ", StringFunctions.Split(line.Substring(0, arrow).Trim(), ',', false).Select(l => l.Trim())) + ":"
                    + (body.Length == 0 ? "" : " " + body + (body.EndsWith("{") || body.StartsWith("throw ") ? "" : " break;"));
                // A block, or a statement that opens one, gets the break after its closing brace; a
                // statement on the next line after it.
                int end = block || body.EndsWith("{") ? LineFinder.FindBlockEnd(walker.Lines, walker.Index) : body.Length == 0 ? next : -1;
                if (end > -1)
                    walker.Lines[end] += block ? "\n" + StringFunctions.GetIndentation(walker.Lines[end]) + "break;" : " break;";
            }
            foreach (var form in unconvertedForms.Where(f => Regex.IsMatch(walker.Line, f.Java)))
                ErrorReporter.ReportError(form.Note);
            if (walker.OpensAnonymousClass) ErrorReporter.ReportError(ConversionNoteType.AnonymousInnerClassCouldNotBeConverted_JavaSource);
            line = StringFunctions.ReplaceOccurrences(line, "->", "=>", true, false, true);
            if (Options.MethodOptions.UseVerbatimStringsInsteadOfEscapedChars)
                line = ToVerbatimStrings(line);
            if (!Options.MiscellaneousOptions.UnsignedShift)
                line = ToSignedShifts(line, walker.ClassName);
            foreach (var call in helperCalls)
            {
                if (StringFunctions.IndexOf(line, call.Java, 0, false, true) == -1) continue;
                line = StringFunctions.ReplaceOccurrences(line, call.Java, call.CSharp, true, false, true);
                HelperClassRegistry.Add(call.Helper);
            }
            JavaToDotNetSourceFixer.FixTypes(ref line);
            if (SymbolRepository.Current.Types.TryGetValue(walker.ClassName, out SymbolRepository.TypeData type))
            {
                foreach (KeyValuePair<string, string> rename in type.Renames)
                {
                    // Calls of a method with the field's name and members of objects of other
                    // types keep their names; a local variable of that name hides the field.
                    bool hidden = SymbolRepository.Current.Variables.Any(v => v.Name == rename.Key);
                    for (int i = StringFunctions.IndexOfWord(line, rename.Key, 0, true); i > -1; i = StringFunctions.IndexOfWord(line, rename.Key, i + 1, true))
                    {
                        string owner = i > 0 && line[i - 1] == '.' ? Regex.Match(line.Substring(0, i - 1), @"\w+$").Value : "";
                        bool viaThis = owner == Keyword.THIS || SymbolRepository.Current.Variables.Any(v => v.Name == owner && v.Type == walker.ClassName);
                        if (StringFunctions.NextNonSpaceChar(line, i + rename.Key.Length) == '(' || !viaThis && (hidden || i > 0 && line[i - 1] == '.')) continue;
                        line = StringFunctions.Replace(line, i, rename.Key.Length, rename.Value);
                    }
                }
            }
            return line;
        }

        /// <summary>
        /// Without C# 11's ">>>", an unsigned shift shifts the unsigned value: "x >>> 2" gives
        /// "(int)((uint)x >> 2)", or the long forms for a long variable.
        /// </summary>
        private static string ToSignedShifts(string line, string className)
        {
            // An operand that is part of an arithmetic operation, which binds first, is left.
            return Regex.Replace(line, @"(?<![\w.]|[-+*/%~]\s*)([\w.]+)\s*>>>(=?)\s*([\w.]+)(?![\w.(\[]|\s*[-+*/%])", m =>
            {
                string name = m.Groups[1].Value;
                string type = (SymbolRepository.Current.Variables.LastOrDefault(v => v.Name == name) ?? SymbolRepository.Current.GetField(className, name))?.Type == "long" ? "long" : "int";
                string shift = "(" + type + ")((u" + type + ")" + name + " >> " + m.Groups[3].Value + ")";
                return m.Groups[2].Value.Length > 0 ? name + " = " + shift : shift;
            });
        }

        /// <summary>
        /// A string literal whose escapes are only backslashes and quotes becomes a verbatim
        /// string: "C:\\dir" gives @"C:\dir".
        /// </summary>
        private static string ToVerbatimStrings(string line)
        {
            return Regex.Replace(line, "(?<![@'\\w])\"((?:[^\"\\\\]|\\\\.)*)\"", m =>
            {
                string text = m.Groups[1].Value;
                if (text.IndexOf('\\') == -1 || !Regex.IsMatch(text, "^(?:[^\\\\]|\\\\[\\\\\"])*$")) return m.Value;
                return "@\"" + text.Replace("\\\"", "\"\"").Replace("\\\\", "\\") + "\"";
            });
        }

        /// <summary>
        /// Calls of a property's getter and setter become uses of the property: "x.getName()"
        /// gives "x.Name", and "setName(v);" gives "Name = v;".
        /// </summary>
        private static void RewritePropertyAccessorCalls(List<string> output)
        {
            // A getter is registered as soon as it is found, even when its setter then keeps the
            // field from becoming a property; only the properties written are taken.
            foreach (string property in TypeFixer.Properties.Where(p => SymbolRepository.Current.Types.Values.Any(t => t.Renames.ContainsValue(p))))
            {
                string stem = property.StartsWith("Is") ? property.Substring(2) : property;
                string getter = property.StartsWith("Is") ? "is" + stem : "get" + property;
                for (int i = 0; i < output.Count; i++)
                {
                    if (output[i].TrimStart().StartsWith(CommentHandler.CommentPrefix)) continue;
                    output[i] = Regex.Replace(output[i], @"\b" + getter + @"\(\s*\)", property);
                    output[i] = Regex.Replace(output[i], @"\bset" + stem + @"\((.*)\);\s*$", property + " = $1;");
                }
            }
        }

        /// <summary>
        /// Stage 6: the snippet wrapper comes off, the usings go on top, the package becomes the
        /// namespace (or the default namespace from the options), and the helper classes the
        /// conversion used are appended.
        /// </summary>
        public static string AssembleFile(string code, string context, bool allowSnippet)
        {
            List<string> lines = code.Split('\n').ToList();
            foreach (string marker in new[] { JavaLineWalker.SnippetMethod, JavaLineWalker.SnippetClass })
            {
                int head = lines.FindIndex(l => l.Contains(marker));
                if (head == -1) continue;
                lines.RemoveRange(head, 2);
                lines.RemoveAt(lines.FindLastIndex(l => l.Trim() == "}"));
            }
            string ns = package.Length > 0 ? package : Options.DeclarationsOptions.DefaultNamespaceIfPackageMissing.Trim();
            while (lines.Count > 0 && lines[lines.Count - 1].Trim().Length == 0) lines.RemoveAt(lines.Count - 1);
            string helperClasses = HelperClassRegistry.AppendHelperClasses("");
            List<string> usings = UsingsRegistry.Namespaces.Select(n => Keyword.USING + " " + n + ";").Where(u => !imports.Contains(u)).OrderBy(u => u.Contains(" static ")).ThenBy(u => u.TrimEnd(';'), System.StringComparer.Ordinal).ToList();
            List<string> result = new List<string>(usings);
            bool importsAtTop = ns.Length == 0 || Options.MethodOptions.PlaceExistingUsingStatementsAtTop;
            if (importsAtTop) result.AddRange(imports);
            if (result.Count > 0) result.Add("");
            if (ns.Length > 0)
            {
                result.Add("namespace " + ns);
                result.Add("{");
                if (!importsAtTop && imports.Count > 0) result.AddRange(imports.Select(u => "\t" + u).Append(""));
                result.AddRange(lines.Select(l => l.Trim().Length > 0 ? "\t" + l : l));
                result.Add("}");
            }
            else
                result.AddRange(lines);
            return string.Join("\n", result) + helperClasses;
        }

        /// <summary>
        /// Puts the literals of the text blocks in place of their markers, after the white-space
        /// formatting, which must not change their text.
        /// </summary>
        public static void RestoreTextBlocks(ref string code)
        {
            string lineEnd = code.Contains("\r\n") ? "\r\n" : "\n";
            for (int i = textBlocks.Count - 1; i >= 0; i--)
                code = code.Replace(TextBlockMarker + i, textBlocks[i].Replace("\n", lineEnd));
        }
    }
}
