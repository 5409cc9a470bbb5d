namespace JavaToCSharpConverter
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// A block opened by '{': a type (class, interface, enum, record or annotation type), a method,
    /// an anonymous class, or any other block of statements.
    /// </summary>
    internal sealed class JavaBlock
    {
        public string Kind = "";
        public string TypeKind = "";
        public string Name = "";
        public bool HasConstructor;
        public bool ConstantsDone;
    }

    /// <summary>
    /// Walks prepared Java lines (stage 1 output) and tells for each line what it is in its place:
    /// a package or import line, a type, method or field declaration, an enum constant, or a
    /// statement. Lines that are blank, comments, braces or annotations are not code. The brace
    /// effects are taken from the original lines, so the caller may rewrite lines as it goes.
    /// </summary>
    internal sealed class JavaLineWalker
    {
        public const string Type = "type", Method = "method", Anonymous = "anonymous", Other = "other";

        public const string SnippetClass = "JavaToDotNetSnippetClass", SnippetMethod = "JavaToDotNetSnippetMethod";

        private static readonly HashSet<string> StatementWords = new HashSet<string> { "if", "for", "while", "switch", "catch", "synchronized", "return", "new", "throw", "else", "do", "try", "case", "assert", "yield", "super", "this", "finally" };

        public readonly List<string> Lines;
        public readonly List<JavaBlock> Blocks = new List<JavaBlock>();
        private readonly List<string> braces = new List<string>();
        private readonly bool[] inComment;
        private JavaBlock pending;
        public int Index = -1;
        public bool IsCode;
        public bool IsEnumConstant;
        public bool IsAnnotation;
        public LineKind Kind;

        public JavaLineWalker(List<string> lines)
        {
            Lines = lines;
            inComment = new bool[lines.Count];
            bool comment = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string code = lines[i].Trim();
                inComment[i] = comment || code.StartsWith("/*") || code.StartsWith("//") || code.StartsWith("*");
                comment = (comment || code.StartsWith("/*")) && !code.Contains("*/");
                bool[] mask = StringFunctions.QuotedMask(code);
                int commentStart = StringFunctions.IndexOf(code, "//", 0, false, true);
                braces.Add(inComment[i] ? "" : new string(code.Where((c, k) => (c == '{' || c == '}') && !mask[k] && (commentStart == -1 || k < commentStart)).ToArray()));
            }
        }

        public string Line => Lines[Index];

        /// <summary>
        /// The innermost type or anonymous class, or null at the top level.
        /// </summary>
        public JavaBlock TypeBlock => Blocks.LastOrDefault(b => b.Kind == Type || b.Kind == Anonymous);

        /// <summary>
        /// The name of the innermost type; "" outside any type and in the snippet wrapper. An
        /// anonymous class is named after its base type, with the anonymous class marker.
        /// </summary>
        public string ClassName => TypeBlock == null || TypeBlock.Name == SnippetClass ? "" : TypeBlock.Name + (TypeBlock.Kind == Anonymous ? AnonymousClass.Marker : "");

        /// <summary>
        /// The class whose constructors take the field initializers moved out of its fields; an
        /// anonymous class has no constructor, so its initializers stay.
        /// </summary>
        public string ConstructorOwner => TypeBlock?.Kind == Type ? ClassName : "";

        /// <summary>
        /// Whether the '{' after this line opens an anonymous class.
        /// </summary>
        public bool OpensAnonymousClass => pending?.Kind == Anonymous;

        public bool AtClassLevel => Blocks.Count == 0 || Blocks[Blocks.Count - 1].Kind == Type || Blocks[Blocks.Count - 1].Kind == Anonymous;

        public bool MoveNext()
        {
            if (Index >= 0)
            {
                foreach (char brace in braces[Index])
                {
                    if (brace == '{')
                    {
                        Blocks.Add(pending ?? new JavaBlock { Kind = Other });
                        pending = null;
                    }
                    else if (Blocks.Count > 0)
                        Blocks.RemoveAt(Blocks.Count - 1);
                }
                if (braces[Index].Length > 0) SetClassContext();
            }
            if (++Index >= Lines.Count) return false;
            Classify();
            return true;
        }

        private void SetClassContext()
        {
            List<string> names = Blocks.Where(b => b.Kind == Type && b.Name != SnippetClass).Select(b => b.Name).ToList();
            if (names.Count > 0 && names[names.Count - 1] == ClassName) names.RemoveAt(names.Count - 1);
            ClassContext.Current = new ClassContext(ClassName, names);
        }

        private void Classify()
        {
            string code = Line.Trim();
            IsEnumConstant = false;
            Kind = LineKind.Other;
            IsAnnotation = !inComment[Index] && code.StartsWith("@") && !code.StartsWith("@interface");
            IsCode = !inComment[Index] && code.Length > 0 && code[0] != '{' && code[0] != '}' && !IsAnnotation;
            if (!IsCode) return;
            string typeKind = TypeKeyword(code);
            JavaBlock type = TypeBlock;
            if (typeKind.Length > 0)
            {
                Kind = typeKind == Keyword.INTERFACE ? LineKind.InterfaceHeader : typeKind == Keyword.ENUM ? LineKind.EnumHeader : typeKind == "@interface" ? LineKind.AnnotationType : LineKind.ClassHeader;
                pending = new JavaBlock { Kind = Type, TypeKind = typeKind, Name = IdentifierFinder.GetIdentifierAt(code, StringFunctions.IndexOf(code, typeKind, 0, true, true) + typeKind.Length) };
                return;
            }
            pending = null;
            if (!AtClassLevel)
            {
                int next = CodeUtilities.NextNonEmptyLineIndex(Lines, Index + 1);
                int newIndex = StringFunctions.LastIndexOfWord(code, Keyword.NEW, code.Length, true);
                if (newIndex > -1 && BracketsHandler.DetermineClosedParenthesisIndex(code, code.IndexOf('(', newIndex)) == code.Length - 1 && next > -1 && Lines[next].Trim() == "{")
                    pending = new JavaBlock { Kind = Anonymous, Name = IdentifierFinder.GetIdentifierAt(code, newIndex + Keyword.NEW.Length) };
                else if (StringFunctions.BeginsWith(code, 0, Keyword.SWITCH, true, true, true))
                    pending = new JavaBlock { Kind = Other, Name = Keyword.SWITCH };
                return;
            }
            if (code.StartsWith("package ")) Kind = LineKind.PackageStatement;
            else if (code.StartsWith("import ")) Kind = LineKind.ImportStatement;
            else if (type != null && type.TypeKind == Keyword.ENUM && !type.ConstantsDone)
            {
                IsEnumConstant = true;
                type.ConstantsDone = code.EndsWith(";");
            }
            else if (IsMethodHeader(code, ClassName) || code == Keyword.STATIC)
            {
                Kind = code.EndsWith(";") ? LineKind.AbstractMethodHeader : LineKind.MethodHeader;
                if (Kind == LineKind.MethodHeader) pending = new JavaBlock { Kind = Method, Name = code == Keyword.STATIC ? ClassName : JavaSymbol.GetMethodName(code) };
            }
            else Kind = LineKind.FieldDeclaration;
        }

        /// <summary>
        /// "class", "interface", "enum", "record" or "@interface" when the code declares a type.
        /// </summary>
        public static string TypeKeyword(string code)
        {
            foreach (string keyword in new[] { "@interface", Keyword.CLASS, Keyword.INTERFACE, Keyword.ENUM, ModernSyntaxHandler.RecordMarker })
            {
                int index = StringFunctions.IndexOf(code, keyword, 0, true, true);
                if (index > -1 && JavaSymbol.ContainsOnlyModifiers(code.Substring(0, index)) && IdentifierFinder.GetIdentifierAt(code, index + keyword.Length).Length > 0)
                    return keyword;
            }
            return "";
        }

        /// <summary>
        /// Modifiers, type parameters, a return type (none for a constructor) and a name, then the
        /// parameters, and at most a throws clause, a default value or ';' after them.
        /// </summary>
        public static bool IsMethodHeader(string code, string className)
        {
            int open = code.IndexOf('(');
            if (open <= 0 || StatementWords.Contains(IdentifierFinder.GetIdentifierAt(code, 0)) || StringFunctions.IndexOf(code.Substring(0, open), '=', 0) > -1)
                return false;
            int close = BracketsHandler.DetermineClosedParenthesisIndex(code, open);
            string after = close > -1 ? code.Substring(close + 1).Trim() : "x";
            if (after.Length > 0 && after != ";" && !after.StartsWith(Keyword.THROWS) && !after.StartsWith(Keyword.DEFAULT))
                return false;
            string returnType = JavaSymbol.GetReturnType(code, out string name);
            if (name.Length == 0 || code.Substring(0, open).Trim().EndsWith(".") || !char.IsLetter(name[0]) && name[0] != '_')
                return false;
            if (returnType.Length == 0)
                return name == className || className.Length == 0 && char.IsUpper(name[0]) && !code.EndsWith(";");
            return TypeNameParser.TryParse(returnType, out _, out _, out _, false, false);
        }
    }
}
