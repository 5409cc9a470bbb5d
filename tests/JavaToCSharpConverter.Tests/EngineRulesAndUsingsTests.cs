/*
 * These tests check how Java string, regex, math and collection calls map to .NET calls, and which
 * usings and helper classes the output then needs. They reuse the tab-indenting Convert from
 * ConversionTests. For folder conversion they also use Open, Press and Message from
 * FolderConversionTests, running the real window on a temporary source tree. The constructor
 * restores the default options before each test.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Avalonia.Headless.XUnit;
using Xunit;
using static JavaToCSharpConverter.Tests.ConversionTests;
using static JavaToCSharpConverter.Tests.FolderConversionTests;

namespace JavaToCSharpConverter.Tests
{
    /// <summary>
    /// The string and collection rules, and the usings and helper classes of the converted code.
    /// </summary>
    public class EngineRulesAndUsingsTests
    {
        public EngineRulesAndUsingsTests() => DorbevoSettings.ResetOptions();

        [AvaloniaFact]
        public void StringAndCollectionRules()
        {
            string cs = Convert("class Res implements AutoCloseable {\n\tpublic void close() {}\n}\nclass Demo {\n"
                + "\tvoid m(String w, String a, String b, java.util.List<String> names, java.util.Map<String, String> m, Res r, StringBuilder sb) {\n"
                + "\t\tboolean ok = w.matches(\"[a-z]+\");\n\t\tint c = a.compareTo(b);\n\t\tlong n = Math.round(-2.5);\n\t\tString first = names.remove(0);\n"
                + "\t\tString v = m.get(\"nope\");\n\t\tr.close();\n\t\tsb.reverse();\n\t}\n}");
            // Math.round(-2.5) becomes Floor(-2.5 + 0.5) = Floor(-2.0) = -2. remove(int) and get
            // on a map call helper methods whose classes are emitted in the same output. close on
            // an AutoCloseable becomes Dispose, and sb.reverse() has no mapping and gets a note.
            foreach (string text in new[] { "Regex.IsMatch(w, \"^(?:\" + \"[a-z]+\" + \")$\");", "int c = string.CompareOrdinal(a, b);", "long n = (long)Math.Floor((-2.5) + 0.5);",
                "string first = names.RemoveAndReturn(0);", "class ListHelper", "string v = m.GetValueOrNull(\"nope\");", "class HashMapHelper",
                "public void Dispose()", "r.Dispose();", "No .NET string builder reverse" })
                Assert.Contains(text, cs);
            // No close() is left anywhere, including the declaration in Res.
            Assert.DoesNotContain("close()", cs);

            // Collections.sort and reverse become extension calls, and the output defines those
            // extensions for IList<T>.
            cs = Convert("void m(java.util.List<String> names) {\n\tCollections.sort(names);\n\tCollections.reverse(names);\n}");
            foreach (string text in new[] { "names.Sort();", "names.Reverse();", "public static void Sort<T>(this IList<T> list)", "public static void Reverse<T>(this IList<T> list)" })
                Assert.Contains(text, cs);
        }

        [AvaloniaFact]
        public void UsingsAndHelperClasses()
        {
            // One rule needs System and the other System.Linq, and each using appears once, in
            // that order.
            Assert.StartsWith("using System;\nusing System.Linq;\n\n", Convert("boolean f(String s, String t, java.util.List<Integer> xs, java.util.List<Integer> ys) {\n\treturn s.equalsIgnoreCase(t) && xs.equals(ys);\n}"));
            Assert.StartsWith("using System;\nusing System.Linq;\n\n", Convert("int f(java.util.List<Integer> xs) {\n\treturn Collections.max(xs) + Objects.hash(xs);\n}"));

            // The helper class's usings join the file's, before the code.
            string cs = Convert("String f(java.util.Map<String, String> m) {\n\treturn m.get(\"k\");\n}");
            Assert.StartsWith("using System;\nusing System.Collections.Generic;\n\ninternal string f(", cs);
            // The helper's usings are merged with the file's, so exactly two using lines appear.
            Assert.Equal(2, Regex.Matches(cs, "^using ", RegexOptions.Multiline).Count);

            // A folder conversion defines a helper class once, in the first file that needs it.
            string root = Path.Combine(Path.GetTempPath(), "j2cs-helpers-" + System.Guid.NewGuid().ToString("N"));
            // A unique temporary folder keeps parallel or repeated runs apart. The sources go
            // under src, and the output is read from out.
            Directory.CreateDirectory(Path.Combine(root, "src"));
            try
            {
                foreach (string name in new[] { "A", "B" })
                    File.WriteAllText(Path.Combine(root, "src", name + ".java"), "class " + name + " {\n\tString f(java.util.Map<String, String> m) {\n\t\treturn m.get(\"k\");\n\t}\n}\n");
                var window = Open(root);
                Press(window.cmdConvert);
                Message(window);
                window.Close();
                string[] output = new[] { "A", "B" }.Select(name => File.ReadAllText(Path.Combine(root, "out", name + ".cs"))).ToArray();
                // Both files need HashMapHelper, but only one file defines it, while both still
                // call GetValueOrNull.
                Assert.Single(output, text => text.Contains("class HashMapHelper"));
                Assert.All(output, text => Assert.Contains("m.GetValueOrNull(\"k\")", text));
            }
            finally
            {
                // The recursive delete runs in finally, so the temporary tree is removed even when
                // an assertion fails.
                Directory.Delete(root, true);
            }
        }
    }
}
