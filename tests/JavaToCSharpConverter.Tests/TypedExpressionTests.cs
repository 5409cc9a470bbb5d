/*
 * Checks how Java source is turned into C#. Each test sends Java text through
 * SampleConverter.Convert and asserts that given C# fragments or regex patterns appear in the
 * output. Check wraps bare statements in a method whose parameters declare the Java types. This
 * lets the tests cover conversions that depend on a receiver's declared type, such as lists, maps,
 * strings, streams and dates. Sample converts a whole bundled sample chosen by its enum member.
 */
using System.Text.RegularExpressions;
using Avalonia.Headless.XUnit;
using Xunit;

namespace JavaToCSharpConverter.Tests
{
    public class TypedExpressionTests
    {
        /// <summary>
        /// Every carriage return is removed, so the expected strings and the regexes below, written
        /// with \n only, match on any platform.
        /// </summary>
        private static string Convert(string java) => SampleConverter.Convert(java, true, "").Replace("\r", "");

        private static string Sample(Sample sample)
        {
            // The sample is looked up by the enum member's name. Its target text is discarded,
            // because the tests only check for fragments in the converted source.
            Samples.GetSourceAndTarget(sample.ToString(), out string source, out _);
            return Convert(source);
        }

        /// <summary>
        /// Converts the statements inside a method with the given parameters and checks that each
        /// expected text is in the result.
        /// </summary>
        private static string Check(string parameters, string statements, params string[] expected)
        {
            // For example, Check("String s", "int n = s.length();") converts "void m(String
            // s)\n{\nint n = s.length();\n}", so s is known to be a string.
            string converted = Convert("void m(" + parameters + ")\n{\n" + statements + "\n}");
            // Each expected text only needs to occur somewhere in the output, so order and
            // surrounding code are not checked. The output is returned for further asserts.
            foreach (string text in expected)
                Assert.Contains(text, converted);
            return converted;
        }

        [AvaloniaFact]
        public void TheCollectionsSampleComesOutAsDotNetCalls()
        {
            string converted = Sample(JavaToCSharpConverter.Sample.Collections);
            // A map's get becomes GetValueOrNull, and isEmpty becomes an explicit Count == 0
            // comparison.
            foreach (string line in new[] { "myList.Add(1);", "myList.Insert(1, 2);", "myList[0] = i;", "i = myList[0];", "myDictionary[s] = 1;",
                "int j = myDictionary.GetValueOrNull(s);", "j = myDictionary.Count;", "bool b = (myDictionary.Count == 0);", "myDictionary.Remove(s);" })
                Assert.Contains(line, converted);
        }

        [AvaloniaFact]
        public void TheFileHandlingSampleComesOutAsDotNetCalls()
        {
            string converted = Sample(JavaToCSharpConverter.Sample.FileHandling);
            foreach (string line in new[] { "bw.Write(i);", "bw.Write(aString, offset, length);", "bw.Close();", "int i = br.Read();", "string s = br.ReadLine();", "br.Close();" })
                Assert.Contains(line, converted);
        }

        [AvaloniaFact]
        public void CastsAndQualifiedNewExpressionsAreConvertedByTheirType()
        {
            // The cast gives the expression the type String, so length() becomes the Length
            // property. The fully qualified new ArrayList is typed as a list, so size() becomes
            // Count.
            Check("Object obj", "int l = ((String) obj).length();\nint k = new java.util.ArrayList<String>().size();",
                "int l = ((string) obj).Length;", "List<string>().Count;");
            // Iterating entrySet with Map.Entry becomes a foreach over KeyValuePair via
            // SetOfKeyValuePairs.
            Check("java.util.Map<String, Integer> map", "for (Map.Entry<String, Integer> e : map.entrySet()) {}", "foreach (KeyValuePair<string, int> e in map.SetOfKeyValuePairs())");
        }

        [AvaloniaFact]
        public void AHelperClassIsAppendedOnceWhenAConversionNeedsIt()
        {
            string converted = Check("java.util.List<String> a, java.util.List<String> b", "boolean x = a.containsAll(b);\nboolean y = b.containsAll(a);",
                "a.ContainsAll(b)", "b.ContainsAll(a)");
            // Two containsAll calls still produce exactly one CollectionHelper class.
            Assert.Single(Regex.Matches(converted, "internal static class CollectionHelper"));
            // A conversion that needs no helper gets no helper class.
            Assert.DoesNotContain("class CollectionHelper", Check("java.util.List<String> a", "int n = a.size();"));
        }

        [AvaloniaFact]
        public void ACallWithoutADotNetEquivalentKeepsItsTextWithItsNote()
        {
            string converted = Check("StringBuilder sb", "sb.reverse();", "sb.reverse();");
            // A // note ending in "string builder reverse" must sit on the line directly above the
            // unchanged call.
            Assert.Matches(@"//.*string builder reverse\s*\n\s*sb\.reverse\(\);", converted);
        }

        [AvaloniaFact]
        public void CollectionsAndMaps()
        {
            // The expectations show index and value calls kept apart. remove(0) on a List<String>
            // becomes RemoveAt and remove("x") becomes Remove. ints.remove(1) on a List<Integer>
            // is left as written, while the boxed Integer.valueOf(1) form becomes Remove. The
            // int-valued sv + 1 gets a (short) cast when added to a List<Short>.
            Check("java.util.List<String> list, java.util.List<Integer> ints, java.util.Map<String, java.util.List<String>> groups, java.util.Set<String> set, java.util.Stack<Integer> st, java.util.Iterator<String> it, java.util.LinkedList<String> ll, java.util.List<Short> shorts, short sv",
                "int a = list.get(0).length();\nlist.remove(0);\nlist.remove(\"x\");\nints.remove(1);\nints.remove(Integer.valueOf(1));\nint c = groups.get(\"k\").size();\nboolean v = groups.containsValue(list);\n"
                + "set.addAll(list);\nst.push(1);\nint t = st.pop();\nwhile (it.hasNext()) it.next();\nll.addFirst(\"a\");\nString f = ll.getFirst();\nboolean e = list.isEmpty();\nshorts.add(sv + 1);\nboolean hk = groups.keySet().contains(\"k\");",
                "int a = list[0].Length;", "list.RemoveAt(0);", "list.Remove(\"x\");", "ints.remove(1);", "ints.Remove(Convert.ToInt32(1));", "int c = groups.GetValueOrNull(\"k\").Count;", "groups.containsValue(list)",
                "set.UnionWith(list);", "st.Push(1);", "int t = st.Pop();", "it.MoveNext()", "it.Current", "ll.AddFirst(\"a\");", "string f = ll.First.Value;", "bool e = (list.Count == 0);", "shorts.Add((short)(sv + 1));", "groups.Keys.Contains(\"k\")");
        }

        [AvaloniaFact]
        public void StringsAndBuilders()
        {
            // Java's substring takes an end index, and C#'s takes a length. So substring(1, 3)
            // becomes Substring(1, (3) - (1)), a length of 2. The split call uses StringHelper,
            // which is appended to the output.
            Check("String s, StringBuilder sb",
                "int n = s.length();\nchar c = s.charAt(0);\nString t = s.substring(1, 3).trim();\nboolean e = s.equals(t) || s.isEmpty();\nString u = \"a\".toUpperCase();\n"
                + "String[] p = s.split(\",\");\nsb.append(\"x\").append(n);\nsb.insert(0, c);\nint l = sb.length();\nString w = sb.toString().trim();",
                "int n = s.Length;", "char c = s[0];", "string t = s.Substring(1, (3) - (1)).Trim();", "bool e = s.Equals(t) || (s.Length == 0);", "string u = \"a\".ToUpper();",
                "s.Split(\",\", true);", "class StringHelper", "sb.Append(\"x\").Append(n);", "sb.Insert(0, c);", "int l = sb.Length;", "string w = sb.ToString().Trim();");
        }

        [AvaloniaFact]
        public void NumbersAndBigDecimal()
        {
            // BigDecimal and BigInteger methods become operators, and negate becomes unary minus.
            // Compound assignment from a long into a short gets a (short) cast, inside an if as
            // well. intValue on an Integer reduces to the plain variable.
            Check("java.math.BigDecimal d, java.math.BigInteger b, short sh, long big, Integer boxed",
                "java.math.BigDecimal d2 = d.add(d).multiply(d);\nint cmp = d.compareTo(d2);\njava.math.BigInteger b2 = b.add(b).negate();\nsh += big;\nif (big == 0) sh += big;\nint prim = boxed.intValue();\nint p = Integer.parseInt(\"3\");\nInteger q = Integer.valueOf(3);\nString r = String.valueOf(p);",
                "((d + d) * d)", "d.CompareTo(d2)", "(-(b + b))", "sh += (short)big;", "if (big == 0) sh += (short)big;", "int prim = boxed;", "int p = int.Parse(\"3\");", "int q = Convert.ToInt32(3);", "string r = Convert.ToString(p);");
        }

        [AvaloniaFact]
        public void Dates()
        {
            // getTime is rebuilt as milliseconds since 1970-01-01 from the UTC time, and before
            // becomes a < comparison.
            Check("java.util.Date now, java.time.LocalDateTime ldt, java.time.LocalDate day",
                "long ms = now.getTime();\nboolean before = now.before(now);\nint y = ldt.getYear();\njava.time.LocalDate next = day.plusDays(1);",
                "long ms = (long)(now.ToUniversalTime() - new DateTime(1970, 1, 1)).TotalMilliseconds;", "(now < now)", "int y = ldt.Year;", "day.AddDays(1);");
        }

        [AvaloniaFact]
        public void StreamsAndOptional()
        {
            // stream() disappears, and filter, map and collect(toList) become Where, Select and
            // ToList. The lambda bodies stay as written. A joining collector is kept with a note
            // about Java stream collectors, and using System.Linq is added.
            Check("java.util.List<String> names, java.util.Optional<Integer> o",
                "java.util.List<String> up = names.stream().filter(x -> x.isEmpty()).map(x -> x.trim()).collect(Collectors.toList());\nlong n = names.stream().count();\nint v = o.isPresent() ? o.get() : o.orElse(0);\nnames.stream().collect(Collectors.joining());",
                "names.Where(x => x.isEmpty()).Select(x => x.trim()).ToList();", "long n = names.Count();", "int v = o.HasValue ? o.Value : o.GetValueOrDefault(0);", "names.collect(Collectors.joining());", "Java stream collectors", "using System.Linq;");
        }

        [AvaloniaFact]
        public void Arrays()
        {
            // Arrays.copyOf maps to a generated Arrays helper class. clone() gets an explicit
            // (string[]) cast because Clone returns object.
            Check("int[] arr, String[] words",
                "int len = arr.length;\nint[] copy = Arrays.copyOf(arr, 3);\nSystem.arraycopy(arr, 0, copy, 0, 3);\nint a = words[0].length();\nString[] w2 = words.clone();",
                "int len = arr.Length;", "int[] copy = Arrays.CopyOf(arr, 3);", "internal static class Arrays", "Array.Copy(arr, 0, copy, 0, 3);", "int a = words[0].Length;", "string[] w2 = (string[])words.Clone();");
        }

        [AvaloniaFact]
        public void ReadersWritersAndStreams()
        {
            // Stream read and write become the single-byte ReadByte and WriteByte, with a byte
            // cast on the written value. ready() becomes a Peek() >= 0 test.
            Check("java.io.InputStream ins, java.io.OutputStream outs, java.io.BufferedReader r, java.io.PrintWriter w",
                "int b = ins.read();\nouts.write(b);\nouts.flush();\nString line = r.readLine();\nboolean ready = r.ready();\nw.write(line);\nw.close();",
                "int b = ins.ReadByte();", "outs.WriteByte((byte)(b));", "outs.Flush();", "string line = r.ReadLine();", "bool ready = (r.Peek() >= 0);", "w.Write(line);", "w.Close();");
            // After compact() the helper's reader and writer use the new stream.
            Assert.Matches(@"stream = newStream;\s*reader = new BinaryReader\(stream\);\s*writer = new BinaryWriter\(stream\);", Convert("import java.nio.ByteBuffer;\nclass A {\n\tvoid f(ByteBuffer buf) {\n\t\tbuf.compact();\n\t}\n}"));
        }
    }
}
