/*
 * Each test feeds Java text to SampleConverter.Convert and checks the C# text it returns, either
 * whole with Assert.Equal or as fragments with Assert.Contains. xUnit builds a new instance for
 * every test, so the constructor's reset gives each test the default options. A test that changes
 * an option restores it in a finally block, either through WithSetting or inline, so later tests
 * again see the defaults. The static Convert helper is also imported by the other test classes. It
 * strips carriage returns so the expected strings can use "\n" alone.
 */
using System;
using System.Threading.Tasks;
using Avalonia.Headless.XUnit;
using Xunit;

namespace JavaToCSharpConverter.Tests
{
    /// <summary>
    /// The conversion rules, through SampleConverter.Convert run off the UI thread as a folder
    /// conversion runs it.
    /// </summary>
    public class ConversionTests
    {
        /// <summary>
        /// Every test starts from the default options, whatever other tests saved.
        /// </summary>
        public ConversionTests() => DorbevoSettings.ResetOptions();

        /// <summary>
        /// Indents with tabs, as the Java here is indented.
        /// </summary>
        internal static string Convert(string java, bool snippet = true)
        {
            // Assigned inside the lambda, because WithSetting takes only Actions and returns
            // nothing.
            string cs = "";
            // UseTabs is on only for this call and is then set to false, not to any earlier value.
            // Task.Run moves the conversion onto the thread pool, and Result blocks until it
            // finishes. Removing "\r" makes "\r\n" output compare equal to "\n".
            WithSetting(() => Options.FormattingOptions.UseTabs = true, () => Options.FormattingOptions.UseTabs = false,
                () => cs = Task.Run(() => SampleConverter.Convert(java, snippet, "")).Result.Replace("\r", ""));
            return cs;
        }

        /// <summary>
        /// set runs before the try, so reset runs only once set has succeeded. reset sits in
        /// finally, so a failing assertion still restores the option, though to a fixed value
        /// rather than a saved one.
        /// </summary>
        private static void WithSetting(Action set, Action reset, Action test)
        {
            set();
            try { test(); }
            finally { reset(); }
        }

        /// <summary>
        /// AvaloniaFact runs the test on the Avalonia headless UI thread, so Convert moves the work
        /// off that thread.
        /// </summary>
        [AvaloniaFact]
        public void PackageImportsAndTypeHeaders()
        {
            // The input has a duplicated wildcard import, java.* imports, a single-type import, an
            // intersection bound and Serializable in the implements list.
            string cs = Convert("package org.demo;\nimport java.util.*;\nimport com.acme.*;\nimport com.acme.*;\nimport com.other.Thing;\nimport java.io.File;\n" +
                "public final class Box<T extends Number & Comparable<T>> extends Base implements Shape, Serializable {\n\tList<T> items;\n\tprivate static class Inner {}\n}\ninterface Shape extends Cloneable, Sized {}");
            // The java imports produce no usings of their own, and the two com.acme.* lines give
            // one using. The single-type import becomes an alias. Serializable turns into an
            // attribute and leaves the base list. The bound becomes a where clause, final becomes
            // sealed, and a package-private interface becomes internal with Cloneable mapped to
            // ICloneable.
            Assert.Equal("using System;\nusing System.Collections.Generic;\n\nnamespace org.demo\n{\n\tusing com.acme;\n\tusing Thing = com.other.Thing;\n\n" +
                "\t[Serializable]\n\tpublic sealed class Box<T> : Base, Shape where T : Number, IComparable<T>\n\t{\n\t\tinternal IList<T> items;\n\t\tprivate class Inner\n\t\t{\n\t\t}\n\t}\n" +
                "\tinternal interface Shape : ICloneable, Sized\n\t{\n\t}\n}", cs);
        }

        [AvaloniaFact]
        public void FieldDeclarations()
        {
            // The input covers constants, an array initializer, a split declarator "a[], b", an
            // initializer that calls an instance method, and a field named like a method.
            string cs = Convert("class A {\n\tint len;\n\tint len() { return len; }\n\tstatic final int MAX = 10;\n\tfinal static String[] NAMES = {\"a\"};\n\tprivate static final Object LOCK = new Object();\n\tfinal int size;\n" +
                "\tprotected int a[], b;\n\tint c = 1, d;\n\tprivate int total = count() + 1;\n\tint count() { return 1; }\n\tvoid g() {\n\t\tObject o = new Object() {\n\t\t\tint k = count();\n\t\t};\n\t}\n}");
            // A static final field with a literal becomes const, while one with an array or new
            // initializer becomes static readonly. "int a[], b" splits into two declarations so
            // that only a is an array. The initializer of total is removed here.
            Assert.Contains("\tinternal const int MAX = 10;\n\tinternal static readonly string[] NAMES = { \"a\" };\n\tprivate static readonly object LOCK = new object();\n\tinternal readonly int size;\n" +
                "\tprotected internal int[] a; protected internal int b;\n\tinternal int c = 1, d;\n\tprivate int total;\n", cs);
            // The removed initializer reappears in a generated public constructor at the end of
            // the class. The field inside the anonymous class keeps its call initializer.
            Assert.Contains("\t\t\tinternal int k = count();\n\t\t};\n\t}\n\tpublic A()\n\t{\n\t\ttotal = count() + 1;\n\t}\n}", cs);
            // The field len clashes with the method len(), so it is renamed with a warning, and
            // the method body's reference follows the new name.
            Assert.Contains("\t//WARNING: Field cannot be named same as method\n\tinternal int len_Renamed;\n\tinternal int len()\n\t{\n\t\treturn len_Renamed;\n", cs);
        }

        [AvaloniaFact]
        public void MethodHeadersAndTheirNotes()
        {
            string cs = Convert("class B extends A {\n\tB(int n) throws Exception {\n\t\tsuper(n);\n\t}\n\t@Override\n\tpublic <T extends Comparable<T>> T max(List<? extends T> list, T... more) throws IOException {\n\t\treturn super.max(list);\n\t}\n" +
                "\tpublic static void main(String[] args) {}\n\tprotected strictfp void calc(final int x) {}\n\tint domain() { return 0; }\n}");
            // A throws clause becomes a warning comment, and super(n) becomes ": base(n)". The
            // wildcard "? extends T" becomes a second type parameter T1 with "where T1 : T", and
            // varargs become params. main becomes Main, strictfp gets a note, final becomes in, no
            // modifier becomes internal, and protected becomes protected internal.
            Assert.Equal("using System;\nusing System.Collections.Generic;\n\ninternal class B : A\n{\n\t//WARNING: Method throws clause\n\tinternal B(int n) : base(n)\n\t{\n\t}\n" +
                "\t//WARNING: Method throws clause\n\tpublic override T max<T, T1>(IList<T1> list, params T[] more) where T : IComparable<T> where T1 : T\n\t{\n\t\treturn base.max(list);\n\t}\n" +
                "\tpublic static void Main(string[] args)\n\t{\n\t}\n\t//NOTE: Strictfp\n\tprotected internal void calc(in int x)\n\t{\n\t}\n\tinternal int domain()\n\t{\n\t\treturn 0;\n\t}\n}", cs);
            // m implements an interface method, while n overrides a class method.
            cs = Convert("interface I { void m(); }\nclass P { void n() {} }\nclass C extends P implements I {\n\t@Override public void m() {}\n\t@Override void n() {}\n\tvoid m2() {}\n}");
            // An @Override that implements an interface method gets no override keyword. An
            // @Override of a base-class method does, and the base method becomes virtual.
            Assert.Contains("\tpublic void m()\n", cs);
            Assert.Contains("\tinternal override void n()\n", cs);
            Assert.Contains("\tinternal virtual void n()\n", cs);
        }

        [AvaloniaFact]
        public void StatementRules()
        {
            // A snippet with no class around the method, mixing pattern instanceof, final locals,
            // the forms of switch expression and statement, for-each and lambdas.
            string cs = Convert("enum Color { RED, GREEN }\nvoid f(Object o, Color c) {\n\tif (o instanceof String s) {}\n\tfinal int k = 3;\n\tfinal String t = o.toString();\n" +
                "\tint n = switch (c) {\n\t\tcase RED, GREEN -> 1;\n\t\tdefault -> 0;\n\t};\n\tboolean both = switch (o) {\n\t\tcase Integer i -> k > 1 && k < 5;\n\t\tdefault -> false;\n\t};\n\tint m = switch (k) {\n\t\tcase 1:\n\t\t\tyield 10;\n\t\tdefault:\n\t\t\tyield 0;\n\t};\n" +
                "\tfor (final String x : names) {}\n\tRunnable r = () -> run(k);\n\tlist.forEach(x -> {\n\t\tf(x);\n\t});\n" +
                "\tswitch (k) {\n\t\tcase 1 -> g();\n\t\tcase 2, 3 -> {\n\t\t\tg();\n\t\t}\n\t\tdefault -> g();\n\t}\n}");
            Assert.Contains("\tif (o is string s)\n", cs);
            // A final local with a constant becomes const. One with a computed value loses final
            // and gets a note instead.
            Assert.Contains("\tconst int k = 3;\n\t//NOTE: Original variable marked final\n\tstring t = o.toString();\n", cs);
            // Enum case labels are qualified with the enum type, "RED, GREEN" becomes "or", and
            // default becomes the discard _.
            Assert.Contains("\tint n = c switch\n\t{\n\t\tColor.RED or Color.GREEN => 1,\n\t\t_ => 0\n\t};\n", cs);
            Assert.Contains("\tbool both = o switch\n\t{\n\t\tint i => k > 1 && k < 5,\n", cs);
            // The colon form converts here because each section is a single yield.
            Assert.Contains("\tint m = k switch\n\t{\n\t\t1 => 10,\n\t\t_ => 0\n\t};\n", cs);
            // Arrow sections of a switch statement gain a break. A block body keeps its braces,
            // and the break follows the block.
            Assert.Contains("\tswitch (k)\n\t{\n\t\tcase 1: g(); break;\n\t\tcase 2 or 3:\n\t\t{\n\t\t\tg();\n\t\t}\n\t\tbreak;\n\t\tdefault: g(); break;\n\t}\n", cs);
            Assert.Contains("\tforeach (string x in names)\n", cs);
            // An arm whose block holds the yield is not converted and gets a task comment.
            Assert.Contains("//TODO TASK: Switch expression not converted\n", Convert("void f() {\n\tint n = switch (k) {\n\t\tcase 1 -> { yield 2; }\n\t\tdefault -> 0;\n\t};\n}"));
            Assert.Contains("\t//WARNING: Wildcard generics\n\tIList<object> x = null;\n", Convert("void f() {\n\tList<?> x = null;\n}"));
            Assert.Contains("\tforeach (int v in arr) total += v;\n", Convert("void f(int[] arr) {\n\tfor (int v : arr) total += v;\n}"));
            Assert.Contains("\tRunnable r = () => run(k);\n", cs);
            // An expression broken across lines keeps its line break and indentation.
            Assert.Contains("\treturn a <\n\t\tb;\n", Convert("boolean f(int a, int b) {\n\treturn a <\n\t\tb;\n}"));
            Assert.Contains("\tlist.forEach(x =>\n", cs);
        }

        [AvaloniaFact]
        public void GetterSetterPairsBecomeProperties()
        {
            // name has a getter and a setter, and active has only an is-getter. age has a getter
            // and a setter whose body is more than an assignment.
            string java = "public class P {\n\tprivate String name;\n\tprivate boolean active;\n\tprivate int age;\n" +
                "\tpublic String getName()\n\t{\n\t\treturn name;\n\t}\n\tpublic void setName(String name)\n\t{\n\t\tthis.name = name;\n\t}\n" +
                "\tprotected boolean isActive()\n\t{\n\t\treturn active;\n\t}\n\tpublic int getAge()\n\t{\n\t\treturn age;\n\t}\n\tpublic void setAge(int a)\n\t{\n\t\tif (a > 0) age = a;\n\t}\n" +
                "\tvoid copy(P p) {\n\t\tsetName(p.getName());\n\t\tboolean b = p.isActive();\n\t}\n}";
            string cs = Convert(java);
            // getName and setName become a public virtual auto-property and their field goes away.
            // isActive becomes a read-only IsActive, and age stays as methods because setAge holds
            // a condition. Calls such as setName(p.getName()) become Name = p.Name.
            Assert.Equal("public class P\n{\n\tpublic virtual string Name { get;set; }\n\tprotected internal virtual bool IsActive { get; }\n\tprivate int age;\n" +
                "\tpublic int getAge()\n\t{\n\t\treturn age;\n\t}\n\tpublic void setAge(int a)\n\t{\n\t\tif (a > 0) age = a;\n\t}\n" +
                "\tinternal void copy(P p)\n\t{\n\t\tName = p.Name;\n\t\tbool b = p.IsActive;\n\t}\n}", cs);
            // With is-getters excluded, isActive stays a method, so the active field survives.
            WithSetting(() => Options.DeclarationsOptions.MethodsToPropertiesIncludeIs = false, () => Options.DeclarationsOptions.MethodsToPropertiesIncludeIs = true,
                () => Assert.Contains("\tprivate bool active;\n", Convert(java)));
            // With the rule off, no field is removed.
            WithSetting(() => Options.DeclarationsOptions.MethodsToProperties = false, () => Options.DeclarationsOptions.MethodsToProperties = true,
                () => Assert.Contains("\tprivate string name;\n\tprivate bool active;\n", Convert(java)));
            // Once age becomes a property, field reads through this and p, which are P, become
            // Age. q.age stays as written because q is typed Q.
            Assert.Contains("return Age > p.Age && q.age > 0;", Convert("class P {\n\tprivate int age;\n\tint getAge() { return age; }\n\tvoid setAge(int age) { this.age = age; }\n" +
                "\tboolean older(P p, Q q) { return age > p.age && q.age > 0; }\n}"));
        }

        [AvaloniaFact]
        public void MemberAndStatementSnippetsUseTheAssumedImports()
        {
            // For a snippet, java.util is assumed to be imported, so ArrayList maps to List and a
            // Collections.Generic using is added.
            Assert.Equal("using System.Collections.Generic;\n\nprivate void f()\n{\n\tList<int> x = new List<int>();\n}", Convert("private void f() {\n\tArrayList<Integer> x = new ArrayList<>();\n}"));
            Assert.Equal("using System.Collections.Generic;\n\nint i = 0;\nforeach (int v in new List<int>())\n{\n}", Convert("int i = 0;\nfor (int v : new ArrayList<Integer>()) {}"));
            // With that assumption off, ArrayList is left alone, although Integer still becomes
            // int.
            WithSetting(() => Options.MiscellaneousOptions.AssumeImportJavaUtilForCode = false, () => Options.MiscellaneousOptions.AssumeImportJavaUtilForCode = true,
                () => Assert.Equal("ArrayList<int> x;", Convert("ArrayList<Integer> x;")));
            // A non-snippet conversion does not make the assumption either.
            Assert.Equal("ArrayList<int> x;", Convert("ArrayList<Integer> x;", false));
        }

        [AvaloniaFact]
        public void ImportsFollowTheIgnoreList()
        {
            string java = "import com.acme.*;\nimport com.acme.Tools;\nimport java.io.*;\nimport com.other.Thing;\nclass A {}";
            // Under the default ignore list ("java;javax", the value restored below), java.io.* is
            // dropped. com.acme.Tools also gives no using of its own beyond the single "using
            // com.acme".
            Assert.Equal("using com.acme;\nusing Thing = com.other.Thing;\n\ninternal class A\n{\n}", Convert(java));
            // The list is given with spaces and a trailing semicolon. Both com.acme imports
            // vanish, and java.io comes back because java is no longer ignored.
            WithSetting(() => Options.MiscellaneousOptions.IgnoreImports = " com.acme ; ", () => Options.MiscellaneousOptions.IgnoreImports = "java;javax",
                () => Assert.Equal("using java.io;\nusing Thing = com.other.Thing;\n\ninternal class A\n{\n}", Convert(java)));
        }

        [AvaloniaFact]
        public void NotesFollowTheConversionMessageOptions()
        {
            // This key switches the throws-clause warning on and off.
            string key = MessageKeys.GetKey(ConversionNoteType.MethodThrowsClause_JavaToDotNet);
            // The first arm of the switch expression calls f() before its yield, so the expression
            // is left unconverted.
            string java = "void f() throws E {}\nvoid g(int x) {\n\tfinal String s = x + \"\";\n\tint n = switch (x) {\n\t\tcase 1:\n\t\t\tf();\n\t\t\tyield 1;\n\t\tdefault:\n\t\t\tyield 0;\n\t};\n}";
            WithSetting(() => { Options.MessageOptions.WarningPrefix = "W!"; Options.MessageOptions.NotePrefix = "N!"; Options.MessageOptions.TaskPrefix = "T!"; },
                () => { Options.MessageOptions.WarningPrefix = "WARNING:"; Options.MessageOptions.NotePrefix = "NOTE:"; Options.MessageOptions.TaskPrefix = "TODO TASK:"; }, () =>
            {
                string cs = Convert(java);
                // The prefix follows "//" directly, and a space separates it from the message
                // text.
                Assert.Contains("//W! Method throws clause\ninternal void f()", cs);
                Assert.Contains("\t//N! Original variable marked final\n\tstring s", cs);
                // The unconverted Java is kept as comments, with "//" placed after each line's own
                // indentation.
                Assert.Contains("\t//T! Switch expression not converted\n\t//int n = switch (x)\n\t//{\n\t\t//case 1:", cs);
            });
            // Only the throws warning is disabled, so the output now starts with the method
            // itself.
            WithSetting(() => MessageSettings.SetMessageEnabled(key, false), () => MessageSettings.SetMessageEnabled(key, true),
                () => Assert.StartsWith("internal void f()", Convert(java)));
        }

        [AvaloniaFact]
        public void AccessOptionsChangeTheModifiers()
        {
            string java = "class A {\n\tclass N {\n\t\tprivate int x;\n\t\tprivate void f() {}\n\t}\n\tprotected void g(final int y) {}\n\tprivate void h() {}\n}";
            // By default, private members of a nested class are promoted to internal.
            Assert.Contains("\t\tinternal int x;\n\t\tinternal void f()", Convert(java));
            Options.DeclarationsOptions.PromoteTypesToPublic = true;
            Options.DeclarationsOptions.PromoteMethodsToPublic = true;
            Options.DeclarationsOptions.PromoteNestedClassFieldsMethodsToInternal = false;
            Options.MethodOptions.ConvertFinalParamsToCSharpInParams = false;
            try
            {
                // Types and the protected method become public, while private members stay
                // private. With in-parameters off, final gets a warning and a plain parameter.
                Assert.Equal("public class A\n{\n\tpublic class N\n\t{\n\t\tprivate int x;\n\t\tprivate void f()\n\t\t{\n\t\t}\n\t}\n" +
                    "\t//WARNING: Final parameter\n\tpublic void g(int y)\n\t{\n\t}\n\tprivate void h()\n\t{\n\t}\n}", Convert(java));
            }
            finally
            {
                Options.DeclarationsOptions.PromoteTypesToPublic = false;
                Options.DeclarationsOptions.PromoteMethodsToPublic = false;
                Options.DeclarationsOptions.PromoteNestedClassFieldsMethodsToInternal = true;
                Options.MethodOptions.ConvertFinalParamsToCSharpInParams = true;
            }
        }

        [AvaloniaFact]
        public void TypeAndNamespaceOptionsChangeTheOutput()
        {
            string java = "import com.acme.*;\nclass A {\n\tjava.util.ArrayList<Integer> list = new java.util.ArrayList<Integer>();\n\tList<Long> more;\n}";
            // By default, fully qualified java.util names become fully qualified
            // System.Collections.Generic names, and boxed type arguments become primitives. The
            // com.acme using follows the System ones.
            Assert.Equal("using System.Collections.Generic;\nusing com.acme;\n\ninternal class A\n{\n\tinternal System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int>();\n\tinternal IList<long> more;\n}", Convert(java));
            Options.MiscellaneousOptions.UsePrimitivesForGenericTypeArgs = false;
            Options.DeclarationsOptions.ShortenReferencesSameAsCSharpUsingStatements = true;
            Options.DeclarationsOptions.DefaultNamespaceIfPackageMissing = "Demo";
            Options.MethodOptions.PlaceExistingUsingStatementsAtTop = true;
            try
            {
                // Qualified names are shortened because the matching using exists, and Integer and
                // Long become int? and long?. A missing package yields namespace Demo, and the
                // usings stay above it.
                Assert.Equal("using System.Collections.Generic;\nusing com.acme;\n\nnamespace Demo\n{\n\tinternal class A\n\t{\n\t\tinternal List<int?> list = new List<int?>();\n\t\tinternal IList<long?> more;\n\t}\n}", Convert(java));
            }
            finally
            {
                Options.MiscellaneousOptions.UsePrimitivesForGenericTypeArgs = true;
                Options.DeclarationsOptions.ShortenReferencesSameAsCSharpUsingStatements = false;
                Options.DeclarationsOptions.DefaultNamespaceIfPackageMissing = "";
                Options.MethodOptions.PlaceExistingUsingStatementsAtTop = false;
            }
        }

        [AvaloniaFact]
        public void SyntaxOptionsChangeTheOutput()
        {
            string java = "@FunctionalInterface\ninterface Op { int apply(int a); }\ninterface I { default void d() {} }\nvoid f(Op op) {\n\tString p = \"C:\\\\t\\\"x\\\"\";\n\tString q = \"a\\n\";\n" +
                "\tjava.util.ArrayList<String> l = new java.util.ArrayList<>();\n\tString t = \"\"\"\n\t\tHi \"you\"\n\t\t\"\"\";\n\tint r = op.apply(1);\n\tr >>>= 2;\n}";
            // The @FunctionalInterface becomes a delegate, and op.apply(1) becomes op(1). The text
            // block becomes a verbatim string with doubled quotes and a final newline. ">>>= 2"
            // becomes a shift through uint cast back to int.
            Assert.Equal("internal delegate int Op(int a);\ninternal interface I\n{\n\tvoid d()\n\t{\n\t}\n}\ninternal void f(Op op)\n{\n\tstring p = \"C:\\\\t\\\"x\\\"\";\n\tstring q = \"a\\n\";\n" +
                "\tSystem.Collections.Generic.List<string> l = new System.Collections.Generic.List<string>();\n\tstring t = @\"Hi \"\"you\"\"\n\";\n\tint r = op(1);\n\tr = (int)((uint)r >> 2);\n}", Convert(java));
            // Only the shift whose left side is a plain variable is rewritten. "a + b >>> 1" stays
            // as written.
            Assert.Contains("\tint m = a + b >>> 1;\n\tint h = (int)((uint)x >> 2);\n", Convert("void f(int x, int a, int b) {\n\tint m = a + b >>> 1;\n\tint h = x >>> 2;\n}"));
            Options.DeclarationsOptions.FunctionalInterfacesToDelegates = false;
            Options.MethodOptions.AllowExtendedInterfaces = false;
            Options.MethodOptions.UseVerbatimStringsInsteadOfEscapedChars = true;
            Options.Converter.UseTargetTypedNew = true;
            Options.Converter.ConvertMultilineStringSetting = StringLiteralStyle.RawStringLiteral;
            Options.MiscellaneousOptions.UnsignedShift = true;
            try
            {
                // A string holding backslashes becomes verbatim, but "a\n" stays escaped. Diamond
                // new becomes new(), and the text block becomes a raw literal. The delegate,
                // interface and shift rewrites are all off, so the interface's default method now
                // gets a warning.
                Assert.Equal("internal interface Op\n{\n\tint apply(int a);\n}\ninternal interface I\n{\n\t//WARNING: No equivalent to interface default methods\n\tvoid d()\n\t{\n\t}\n}\ninternal void f(Op op)\n{\n\tstring p = @\"C:\\t\"\"x\"\"\";\n\tstring q = \"a\\n\";\n" +
                    "\tSystem.Collections.Generic.List<string> l = new();\n\tstring t = \"\"\"\n\tHi \"you\"\n\t\n\t\"\"\";\n\tint r = op.apply(1);\n\tr >>>= 2;\n}", Convert(java));
            }
            finally
            {
                Options.DeclarationsOptions.FunctionalInterfacesToDelegates = true;
                Options.MethodOptions.AllowExtendedInterfaces = true;
                Options.MethodOptions.UseVerbatimStringsInsteadOfEscapedChars = false;
                Options.Converter.UseTargetTypedNew = false;
                Options.Converter.ConvertMultilineStringSetting = StringLiteralStyle.VerbatimString;
                Options.MiscellaneousOptions.UnsignedShift = false;
            }
        }
    }
}
