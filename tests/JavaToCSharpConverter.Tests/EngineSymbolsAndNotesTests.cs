/*
 * The converter relies on knowing the types of variables, parameters and catch variables to pick
 * .NET members such as Length, Message and indexers. These tests check that, along with
 * getter-to-property rules, the break added to switch sections, and enum name() calls. They also
 * check the warning and task notes for Java forms left as written. Each test resets the options in
 * the constructor and converts through the tab-indenting Convert imported from ConversionTests.
 */
using Avalonia.Headless.XUnit;
using Xunit;
using static JavaToCSharpConverter.Tests.ConversionTests;

namespace JavaToCSharpConverter.Tests
{
    /// <summary>
    /// The symbols the typed expressions need, properties, switch sections and enum calls that must
    /// compile, and the notes of the forms left unconverted, through SampleConverter.Convert.
    /// </summary>
    public class EngineSymbolsAndNotesTests
    {
        public EngineSymbolsAndNotesTests() => DorbevoSettings.ResetOptions();

        [AvaloniaFact]
        public void VariablesKeepTheirTypes()
        {
            // The types come from a final parameter, a catch variable, a for-each variable typed
            // int[] and a varargs parameter, with an anonymous class in between.
            string cs = Convert("void run(final String text) {\n\tRunnable r = new Runnable() {\n\t\tpublic void run() {}\n\t};\n\tString[] p = text.split(\",\");\n\tchar c = text.charAt(0);\n" +
                "\ttry { g(); } catch (Exception e) { String m = e.getMessage(); }\n\tint n = 0;\n\tfor (int[] row : grid) n += row.length;\n}\nvoid f(String... rest) { int k = rest.length; }");
            // text is a String parameter, so split and charAt become the string forms.
            Assert.Contains("string[] p = text.Split(\",\", true);", cs);
            Assert.Contains("char c = text[0];", cs);
            // e is declared as Exception in the catch, so getMessage() becomes Message.
            Assert.Contains("string m = e.Message;", cs);
            Assert.Contains("foreach (int[] row in grid) n += row.Length;", cs);
            // rest is String... and so an array, so length becomes Length.
            Assert.Contains("int k = rest.Length;", cs);
        }

        [AvaloniaFact]
        public void PropertiesSwitchSectionsAndEnumCallsCompile()
        {
            string cs = Convert("class Acc {\n\tprivate int total;\n\tprivate final int max;\n\tAcc(int m) { max = m; }\n\tint getTotal() { return total; }\n\tint getMax() { return max; }\n" +
                "\tvoid add(int a) { total += a; }\n}");
            // total is assigned in add, so its property gets a private setter. max is final, so it
            // is get-only.
            Assert.Contains("int Total { get;private set; }", cs);
            Assert.Contains("int Max { get; }", cs);
            Assert.Contains("Total += a;", cs);

            cs = Convert("String f(int n, List<String> l) {\n\tString result;\n\tswitch (n) {\n\t\tcase 1:\n\t\t\treturn \"one\";\n\t\tdefault:\n\t\t\tresult = \"many\";\n\t}\n" +
                "\tswitch (n) {\n\t\tcase 2:\n\t\t\tl.forEach(x -> {\n\t\t\t\tg(x);\n\t\t\t});\n\t}\n\tswitch (n) {\n\t\tcase 1 -> g(n);\n\t}\n\treturn result;\n}");
            // The default section ends without a jump, so a break is added after its last
            // statement.
            Assert.Contains("\t\tdefault:\n\t\t\tresult = \"many\";\n\t\t\tbreak;\n\t}", cs);
            // The "});" that closes the lambda does not end the section. The break comes after it.
            Assert.Contains("\t\t\t\tg(x);\n\t\t\t});\n\t\t\tbreak;\n\t}", cs);
            Assert.Contains("\t\tcase 1: g(n); break;\n\t}", cs);

            cs = Convert("enum Planet { EARTH(1.0); private final double mass; Planet(double m) { mass = m; } }\nclass U { String f(Planet p) { return p.name() + p.ordinal(); } }");
            // Planet has a field and a constructor. name() becomes ToString(), while ordinal() is
            // kept as a call.
            Assert.Contains("return p.ToString() + p.ordinal();", cs);
        }

        [AvaloniaFact]
        public void UnconvertedFormsGetTheirNotes()
        {
            string cs = Convert("class N {\n\tvoid f() {\n\t\tObject o = new Object() {\n\t\t\tpublic String toString() { return \"x\"; }\n\t\t};\n\t\ttry { g(); } catch (IOException | RuntimeException e) {}\n" +
                "\t\tint[][] a = new int[3][4];\n\t\tint[][] b = new int[3][];\n\t\tclass Local { int x; }\n\t\tSupplier<List<String>> s = ArrayList::new;\n\t\tFunction<String, Integer> h = Integer::parseInt;\n" +
                "\t\tfor (int v : new ArrayList<Integer>()) {}\n\t}\n}");
            Assert.Contains("//TODO TASK: Anonymous inner class could not be converted\n\t\tobject o = new object()", cs);
            // RuntimeException in a multi-catch becomes Exception, and the catch gets a warning.
            Assert.Contains("//WARNING: Multi catch\n\t\tcatch (IOException | Exception e)", cs);
            // Only new int[3][4] gets the rectangular warning. new int[3][] follows with no note.
            Assert.Contains("//WARNING: Rectangular array initialization\n\t\tint[][] a = new int[3][4];\n\t\tint[][] b", cs);
            Assert.Contains("//WARNING: Local class\n\t\tinternal class Local", cs);
            // Supplier maps to Func, and ArrayList::new keeps method-reference syntax under a
            // warning.
            Assert.Contains("//WARNING: Method reference constructor syntax\n\t\tFunc<IList<string>> s = List::new;", cs);
            Assert.Contains("//WARNING: Method reference arbitrary object syntax\n\t\tFunc<string, int> h = int::parseInt;", cs);
            // The anonymous-class note appears exactly once in the output.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(cs, "Anonymous inner class"));
        }
    }
}
