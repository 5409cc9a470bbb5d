namespace JavaToCSharpConverter
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Stage 1, the Java preparation. It starts the run (the engine's state is cleared and, for
    /// snippets, the imports the options assume are made visible) and lays the source out as the
    /// later stages read it: one logical line per declaration or statement, the braces of headers
    /// on lines of their own, and annotations on lines of their own.
    /// </summary>
    internal static class JavaPreparation
    {
        public static string Prepare(string source, out int lineCount, bool unused, bool allowSnippet, string context, bool unused2)
        {
            source = mdlConversions.ApplyReplacements(CodeTags.Apply(source));
            SymbolRepository.Reset();
            TypeMapper.Reset();
            UsingsRegistry.Clear();
            ConstructorInitializers.Queued.Clear();
            TypeFixer.Properties.Clear();
            PreviousConversion.Forget();
            LineConversion.Start();
            if (allowSnippet)
            {
                if (Options.MiscellaneousOptions.AssumeImportJavaUtilForCode) TypeMapper.VisiblePackages.Add("java.util");
                if (Options.MiscellaneousOptions.AssumeImportJavaUtilConcurrentForCode) TypeMapper.VisiblePackages.Add("java.util.concurrent");
                if (Options.MiscellaneousOptions.AssumeImportJavaUtilFunctionForCode) TypeMapper.VisiblePackages.Add("java.util.function");
                if (Options.MiscellaneousOptions.AssumeImportJavaUtilStreamForCode) TypeMapper.VisiblePackages.Add("java.util.stream");
            }
            List<string> lines = new List<string>();
            string[] raw = source.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
            bool inComment = false;
            for (int i = 0; i < raw.Length; i++)
            {
                string line = raw[i].TrimEnd();
                string code = line.Trim();
                if (inComment || code.StartsWith("/*") || code.StartsWith("//") || code.StartsWith("*"))
                {
                    inComment = (inComment || code.StartsWith("/*")) && !code.Contains("*/");
                    lines.Add(line);
                    continue;
                }
                // A Java text block becomes one C# string literal, held by a marker until the end.
                int block = line.IndexOf("\"\"\"");
                if (block > -1 && line.Substring(block + 3).Trim().Length == 0)
                {
                    List<string> content = new List<string>();
                    string closing = null, after = "";
                    while (++i < raw.Length && raw[i].IndexOf("\"\"\"") == -1)
                        content.Add(raw[i].TrimEnd());
                    if (i < raw.Length)
                    {
                        string last = raw[i].Substring(0, raw[i].IndexOf("\"\"\""));
                        if (last.Trim().Length > 0) content.Add(last); else closing = last;
                        after = raw[i].Substring(raw[i].IndexOf("\"\"\"") + 3);
                    }
                    line = line.Substring(0, block) + LineConversion.AddTextBlock(content, closing, StringFunctions.GetIndentation(line)) + after;
                }
                // A statement or header broken over lines is joined while its parentheses are open.
                while (OpenParentheses(line) > 0 && i + 1 < raw.Length && line.IndexOf('{') == -1 && raw[i + 1].IndexOf('{') == -1)
                    line += " " + raw[++i].Trim();
                AddSplit(line, lines);
            }
            lineCount = lines.Count;
            return lines.Any(l => l.Trim().Length > 0) ? string.Join("\n", lines) : "";
        }

        private static int OpenParentheses(string line)
        {
            CommentHandler.ExtractTrailingComment(ref line, out _);
            bool[] mask = StringFunctions.QuotedMask(line);
            return line.Where((c, i) => !mask[i] && c == '(').Count() - line.Where((c, i) => !mask[i] && c == ')').Count();
        }

        private static void AddSplit(string line, List<string> lines)
        {
            string indentation = StringFunctions.GetIndentation(line);
            string unit = LineConversion.IndentUnit(indentation);
            string code = line.Trim();
            CommentHandler.ExtractTrailingComment(ref code, out string comment);
            string tail = comment.Length > 0 ? " " + CommentHandler.CommentPrefix + comment : "";
            while (code.StartsWith("@") && !code.StartsWith("@interface"))
            {
                int end = 1 + IdentifierFinder.GetIdentifierAt(code, 1).Length;
                if (end < code.Length && code[end] == '(') end = BracketsHandler.DetermineClosedParenthesisIndex(code, end) + 1;
                if (end <= 0 || end >= code.Length) break;
                lines.Add(indentation + code.Substring(0, end));
                code = code.Substring(end).Trim();
            }
            // Braces of blocks go on lines of their own, and so does each statement; braces of
            // array initializers, lambda bodies and arguments stay where they are.
            if (code.Length == 0 && tail.Length == 0)
            {
                lines.Add("");
                return;
            }
            bool[] mask = StringFunctions.QuotedMask(code);
            int parentheses = 0, inline = 0, level = 0, start = 0;
            List<string> segments = new List<string>();
            for (int i = 0; i < code.Length; i++)
            {
                char c = code[i];
                if (mask[i]) continue;
                if (c == '(') parentheses++;
                else if (c == ')') parentheses--;
                else if (parentheses > 0) continue;
                else if (c == '{' && (inline > 0 || IsInlineOpening(code.Substring(start, i - start)))) inline++;
                else if (c == '}' && inline > 0) inline--;
                else if (c == '{' || c == '}' || c == ';' && inline == 0)
                {
                    int end = i + 1;
                    if (c == '}')
                    {
                        while (end < code.Length && ");,".IndexOf(code[end]) > -1) end++;
                        segments.Add(code.Substring(start, i - start));
                        start = i;
                    }
                    else if (c == '{')
                    {
                        segments.Add(code.Substring(start, i - start));
                        start = i;
                    }
                    segments.Add(code.Substring(start, end - start));
                    start = end;
                    i = end - 1;
                }
            }
            segments.Add(code.Substring(start));
            foreach (string segment in segments.Select(x => x.Trim()).Where(x => x.Length > 0))
            {
                if (segment[0] == '}') level = System.Math.Max(level - 1, 0);
                lines.Add(indentation + string.Concat(Enumerable.Repeat(unit, level)) + segment + tail);
                tail = "";
                if (segment == "{") level++;
            }
            if (tail.Length > 0) lines.Add(indentation + tail.Trim());
        }

        /// <summary>
        /// Whether a '{' after this text opens an array initializer or a lambda body.
        /// </summary>
        private static bool IsInlineOpening(string before)
        {
            before = before.TrimEnd();
            return before.Length > 0 && "=,([]".IndexOf(before[before.Length - 1]) > -1 || before.EndsWith("->");
        }
    }

    /// <summary>
    /// Stage 2 and the symbol passes of stage 4.
    /// </summary>
    internal static class SymbolPasses
    {
        /// <summary>
        /// True for a complete compilation unit: at the top level only package and import lines
        /// and type declarations.
        /// </summary>
        public static bool IsCompleteUnit(string code)
        {
            JavaLineWalker walker = new JavaLineWalker(code.Split('\n').ToList());
            while (walker.MoveNext())
            {
                if (walker.IsCode && walker.Blocks.Count == 0 && walker.Kind != LineKind.PackageStatement && walker.Kind != LineKind.ImportStatement && JavaLineWalker.TypeKeyword(walker.Line.Trim()).Length == 0)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// One symbol pass; the text is only read. Types and the names of their methods come
        /// first, then base types, fields, the interface members a class implements, the members
        /// it inherits, and last the field initializers that must move into constructors.
        /// </summary>
        public static void RunPass(string code, MemberSearchScope scope, bool isComplete, string context, string unused)
        {
            SymbolRepository symbols = SymbolRepository.Current;
            if (scope == MemberSearchScope.TypesAndStaticMembers) JavaToCSConverter.EnumTypeData.Instance.Collect(code);
            if (scope == MemberSearchScope.BaseInterfaceMembers || scope == MemberSearchScope.BaseClassMembers)
            {
                foreach (string name in symbols.Types.Keys.ToList())
                {
                    SymbolRepository.TypeData type = symbols.Types[name];
                    if (scope == MemberSearchScope.BaseInterfaceMembers)
                        type.InterfaceMethods.UnionWith(AllBases(name, false).SelectMany(b => symbols.Type(b).Methods));
                    else
                    {
                        type.Inherited.AddRange(AllBases(name, true).SelectMany(b => symbols.Type(b).Fields));
                        foreach (string b in AllBases(name, true))
                        {
                            type.InheritedMethods.UnionWith(symbols.Type(b).Methods);
                            symbols.Type(b).Overridden.UnionWith(symbols.Type(b).Methods.Intersect(type.Methods));
                        }
                    }
                }
                return;
            }
            List<string> lines = code.Split('\n').ToList();
            List<string> functionalInterfaces = new List<string>();
            JavaLineWalker walker = new JavaLineWalker(lines);
            while (walker.MoveNext())
            {
                if (AppCore.EmergencyBreakActive) return;
                if (!walker.IsCode) continue;
                string line = walker.Line;
                string className = walker.ClassName;
                if (scope == MemberSearchScope.TypesAndStaticMembers)
                {
                    if (walker.Kind == LineKind.MethodHeader || walker.Kind == LineKind.AbstractMethodHeader)
                    {
                        SymbolRepository.TypeData type = symbols.Type(className);
                        type.Methods.Add(JavaSymbol.GetMethodName(line));
                        if (StringFunctions.IndexOfWord(line, Keyword.STATIC, 0, true) > -1) type.StaticMethods.Add(JavaSymbol.GetMethodName(line));
                    }
                    else if (JavaLineWalker.TypeKeyword(line.Trim()).Length > 0)
                    {
                        string name = IdentifierFinder.GetIdentifierAt(line, StringFunctions.IndexOf(line, JavaLineWalker.TypeKeyword(line.Trim()), 0, true, true) + JavaLineWalker.TypeKeyword(line.Trim()).Length);
                        symbols.Type(name).Kind = JavaLineWalker.TypeKeyword(line.Trim());
                        symbols.Type(name).Outer = className;
                        int previous = CodeUtilities.PreviousNonEmptyLineIndex(lines, walker.Index - 1);
                        if (walker.Kind == LineKind.InterfaceHeader && previous > -1 && lines[previous].Trim() == "@FunctionalInterface" && Options.DeclarationsOptions.FunctionalInterfacesToDelegates)
                            functionalInterfaces.Add(name);
                    }
                }
                else if (scope == MemberSearchScope.BaseClasses && walker.Kind != LineKind.Other && JavaLineWalker.TypeKeyword(line.Trim()).Length > 0)
                {
                    string name = IdentifierFinder.GetIdentifierAt(line, StringFunctions.IndexOf(line, JavaLineWalker.TypeKeyword(line.Trim()), 0, true, true) + JavaLineWalker.TypeKeyword(line.Trim()).Length);
                    List<string> bases = BaseList(line, Keyword.EXTENDS);
                    SymbolRepository.TypeData type = symbols.Type(name);
                    if (type.Kind == Keyword.INTERFACE) type.Interfaces.AddRange(bases);
                    else type.Base = bases.FirstOrDefault() ?? "";
                    type.Interfaces.AddRange(BaseList(line, Keyword.IMPLEMENTS));
                }
                else if ((scope == MemberSearchScope.Members || scope == MemberSearchScope.FieldInitializers) && walker.Kind == LineKind.FieldDeclaration)
                {
                    ConstructorInitializers.Owner = walker.ConstructorOwner;
                    JavaToDotNetSourceFixer.FixFieldDeclaration(ref line, className, scope == MemberSearchScope.Members ? FieldStage.Members : FieldStage.FieldInitializers, null, false, false, lines, className, out _, null, null);
                }
            }
            // A functional interface with its one method becomes a delegate.
            foreach (string name in functionalInterfaces.Where(n => symbols.Type(n).Methods.Count == 1))
                symbols.Type(name).Invoke = symbols.Type(name).Methods[0];
        }

        /// <summary>
        /// The names after the keyword ("extends" or "implements") of a type header, without
        /// their type arguments.
        /// </summary>
        public static List<string> BaseList(string header, string keyword)
        {
            int index = StringFunctions.IndexOfWord(header, keyword, 0, true);
            if (index == -1) return new List<string>();
            string text = header.Substring(index + keyword.Length);
            int end = StringFunctions.IndexOfWord(text, keyword == Keyword.EXTENDS ? Keyword.IMPLEMENTS : Keyword.EXTENDS, 0, true);
            return StringFunctions.Split(end > -1 ? text.Substring(0, end) : text, ',', true).Select(b => IdentifierFinder.GetIdentifierAt(b, 0)).ToList();
        }

        /// <summary>
        /// The base classes (classes) or all base interfaces (interfaces) of a type declared in
        /// the code, nearest first.
        /// </summary>
        private static IEnumerable<string> AllBases(string name, bool classes)
        {
            List<string> found = new List<string>();
            Queue<string> queue = new Queue<string>(new[] { name });
            while (queue.Count > 0)
            {
                SymbolRepository.TypeData type = SymbolRepository.Current.Type(queue.Dequeue());
                foreach (string b in classes ? new[] { type.Base } : type.Interfaces.Concat(new[] { type.Base }))
                {
                    if (b.Length > 0 && SymbolRepository.Current.Types.ContainsKey(b) && !found.Contains(b) && b != name)
                    {
                        found.Add(b);
                        queue.Enqueue(b);
                    }
                }
            }
            return classes ? found : found.Where(b => SymbolRepository.Current.Type(b).Kind == Keyword.INTERFACE);
        }
    }

    /// <summary>
    /// Stage 3, for code that is not a complete unit: members are wrapped in a class and bare
    /// statements in a method of that class, so they are converted in their places. The last
    /// stage takes the wrapper off again.
    /// </summary>
    internal sealed class SnippetWrapper
    {
        public static readonly SnippetWrapper Instance = new SnippetWrapper();

        public void Wrap(ref string code)
        {
            List<string> lines = code.Split('\n').ToList();
            JavaLineWalker walker = new JavaLineWalker(lines);
            bool hasMembers = false;
            int start = 0;
            while (walker.MoveNext())
            {
                if (!walker.IsCode || walker.Blocks.Count > 0) continue;
                string line = walker.Line.Trim();
                if (walker.Kind == LineKind.PackageStatement || walker.Kind == LineKind.ImportStatement)
                    start = walker.Index + 1;
                else
                    hasMembers |= JavaLineWalker.TypeKeyword(line).Length > 0 || JavaLineWalker.IsMethodHeader(line, "") || JavaSymbol.HasAccessModifier(line);
            }
            List<string> head = new List<string> { Keyword.CLASS + " " + JavaLineWalker.SnippetClass, "{" };
            List<string> end = new List<string> { "}" };
            if (!hasMembers)
            {
                head.AddRange(new[] { Keyword.VOID + " " + JavaLineWalker.SnippetMethod + "()", "{" });
                end.Add("}");
            }
            lines.InsertRange(start, head);
            lines.AddRange(end);
            code = string.Join("\n", lines);
        }
    }

    /// <summary>
    /// Stage 7, the last text pass: no trailing white space, no runs of blank lines, then the
    /// white-space formatting and line endings chosen in the formatting options.
    /// </summary>
    internal static class FinalTextPass
    {
        public static void Apply(ref string code)
        {
            List<string> lines = new List<string>();
            foreach (string line in code.Replace("\r\n", "\n").Split('\n'))
            {
                if (line.Trim().Length == 0 && (lines.Count == 0 || lines[lines.Count - 1].Length == 0)) continue;
                lines.Add(line.TrimEnd());
            }
            code = Options.FormattingOptions.FormatCode(string.Join("\n", lines).TrimEnd());
            LineConversion.RestoreTextBlocks(ref code);
            code = CodeTags.Restore(code);
        }
    }

    internal static class PreviousConversion
    {
        /// <summary>
        /// Forgets what an earlier conversion left behind: notes not yet written and the types
        /// it recorded.
        /// </summary>
        public static void Forget()
        {
            ErrorReporter.TakeNotes("");
            TypeUsageTracker.Types.Clear();
        }
    }
}
