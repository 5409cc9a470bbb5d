/*
 * These tests cover complex enums turned into classes, labelled break and continue turned into
 * goto, configured type and member replacements, marker-tag handling and white-space options. They
 * are plain xUnit facts that call SampleConverter.Convert directly, without the tab setting, so
 * expected text is indented with four spaces unless a test changes it. Tests change Options and
 * the replacement tables with no finally block. Instead each test starts with Reset and Dispose
 * runs Reset afterwards. Reset restores the options and calls mdlConversions.UpdateMRRegex, which
 * the replacement test also calls after setting its tables.
 */
using System.Collections.Generic;
using JavaToCSharpConverter;
using Xunit;

namespace JavaToCSharpConverter.Tests
{
    /// <summary>
    /// Enums, labelled loops, replacements, additions and omissions, and white-space formatting,
    /// each through SampleConverter.Convert.
    /// </summary>
    public class EnumAndFormattingTests : System.IDisposable
    {
        /// <summary>
        /// xUnit calls Dispose after every test because the class implements IDisposable. This
        /// undoes whatever options the test left changed.
        /// </summary>
        public void Dispose() => Reset();

        /// <summary>
        /// Unlike ConversionTests.Convert, this runs on the calling thread and removes only "\r\n"
        /// pairs.
        /// </summary>
        private static string Convert(string java) => SampleConverter.Convert(java, true, "").Replace("\r\n", "\n");

        private static void Reset()
        {
            DorbevoSettings.ResetOptions();
            mdlConversions.UpdateMRRegex();
        }

        [Fact]
        public void EnumsSample_SimpleEnumStaysEnum_ComplexEnumBecomesClass()
        {
            Reset();
            // The sample's expected target is discarded, and only its source is converted.
            Samples.GetSourceAndTarget("Enums", out string source, out _);
            string cs = Convert(source);
            Assert.Contains("public enum SimpleEnum\n{\n    FOO,\n    BAR\n}", cs);
            Assert.Contains("public sealed class ComplexEnum", cs);
            // Each constant becomes a static readonly instance built from its name, its InnerEnum
            // member and its own constructor argument.
            Assert.Contains("public static readonly ComplexEnum FOO = new ComplexEnum(\"FOO\", InnerEnum.FOO, \"Foo\");", cs);
            Assert.Contains("ComplexEnum(string name, InnerEnum innerEnum, string enumValue)", cs);
            // The ordinal is taken from nextOrdinal and then incremented, so constants get
            // ordinals in construction order.
            Assert.Contains("        nameValue = name;\n        ordinalValue = nextOrdinal++;", cs);
            Assert.Contains("public static ComplexEnum[] values()", cs);
            Assert.Contains("public int ordinal()", cs);
            Assert.Contains("public override string ToString()", cs);
            Assert.Contains("public static ComplexEnum valueOf(string name)", cs);
        }

        [Fact]
        public void EnumBranches_AbstractMethods_Values_OptionOff_SwitchLabels()
        {
            Reset();
            string cs = Convert("enum Op\n{\n\tPLUS\n\t{\n\t\tint apply(int a) { return a; }\n\t};\n\tabstract int apply(int a);\n}");
            Assert.Contains("abstract class Op", cs);
            Assert.Contains("//TODO Unconverted: PLUS { int apply(int a) { return a; } };", cs);
            Assert.Contains("valueList.Add(PLUS);", cs);
            Assert.Contains("abstract int apply(int a);", cs);

            string colors = "enum Color\n{\n\tRED(3), GREEN(5);\n\tprivate int v;\n\tColor(int v)\n\t{\n\t\tthis.v = v;\n\t}\n}\n";
            string colorSwitch = "class A\n{\n\tint f(Color c)\n\t{\n\t\tswitch (c)\n\t\t{\n\t\t\tcase RED:\n\t\t\t\treturn 1;\n\t\t}\n\t\treturn 0;\n\t}\n}";
            cs = Convert(colors + colorSwitch);
            Assert.Contains("public static readonly Color RED = new Color(\"RED\", InnerEnum.RED, 3);", cs);
            Assert.Contains("public static readonly Color GREEN = new Color(\"GREEN\", InnerEnum.GREEN, 5);", cs);
            // A switch over a complex enum switches on innerEnumValue, and its labels are
            // qualified with Color.InnerEnum.
            Assert.Contains("switch (c.innerEnumValue)", cs);
            Assert.Contains("case Color.InnerEnum.RED:", cs);
            cs = Convert("enum Coin\n{\n\tPENNY(1);\n\tprivate final int cents;\n\tCoin(int cents)\n\t{\n\t\tthis.cents = cents;\n\t}\n\tpublic int getCents()\n\t{\n\t\treturn cents;\n\t}\n}");
            Assert.DoesNotContain("return cents;", cs);
            // The getter of a final field inside the enum becomes a get-only Cents property, and
            // its body is removed.
            Assert.Contains("    public int Cents { get; }\n", cs);

            Options.DeclarationsOptions.ConvertComplexEnumsToClasses = false;
            cs = Convert(colors);
            // With the option off, constructor arguments become enum values, and the field and
            // constructor are commented out with an "Enum field" note.
            Assert.Contains("enum Color\n{\n    RED = 3,\n    GREEN = 5", cs);
            Assert.Contains("    //private int v;", cs);
            Assert.Contains("    //Color(int v)", cs);
            Assert.Contains("Enum field", cs);

            cs = Convert("enum Fruit { APPLE, PEAR }\nclass A\n{\n\tint f(Fruit fruit)\n\t{\n\t\tswitch (fruit)\n\t\t{\n\t\t\tcase APPLE:\n\t\t\t\treturn 1;\n\t\t}\n\t\treturn 0;\n\t}\n}");
            // Labels of a simple enum are qualified with the enum type.
            Assert.Contains("case Fruit.APPLE:", cs);
        }

        [Fact]
        public void LabelledLoops_BreakAndContinueJumpToLabelsAtBlockEnd()
        {
            Reset();
            string cs = Convert("class A\n{\n\tvoid f()\n\t{\n\t\touter:\n\t\tfor (int i = 0; i < 3; i++)\n\t\t{\n\t\t\tinner: while (true)\n\t\t\t{\n\t\t\t\tif (i == 1) continue outer;\n\t\t\t\tbreak inner;\n\t\t\t}\n\t\t}\n\t}\n}");
            // "continue outer" jumps to outerContinue, and "break inner" jumps to innerBreak.
            Assert.Contains("goto outerContinue;", cs);
            Assert.Contains("goto innerBreak;", cs);
            // The Continue label is an empty statement at the end of the loop body, and the Break
            // label follows the loop at column zero.
            Assert.Contains("    outerContinue:;\n        }\nouterBreak:;", cs);
            Assert.Contains("    innerContinue:;\n            }\ninnerBreak:", cs);
            Assert.DoesNotContain("outer:", cs);
            // For do-while, the Break label goes on the same line, after the while condition.
            Assert.Contains("} while (n > 2); loopBreak:;\n", Convert("void f(int n) {\n\tloop:\n\tdo {\n\t\tif (n == 3) break loop;\n\t} while (n > 2);\n}"));
        }

        [Fact]
        public void TypeAndMemberReplacements_ReplaceTypesAndCalls()
        {
            Reset();
            // Widget is renamed to Gadget, while Box keeps its name in the output and still has
            // member replacements below.
            MessageSettings.SetTypeReplacements(new Dictionary<string, string> { { "Widget", "Gadget" }, { "Box", "" } });
            // spin matches any argument count because of AnyArgs. volume, with IgnoreArgs and zero
            // arguments, becomes a property access. fill matches only a call with one argument.
            MessageSettings.SetMemberReplacements(new Dictionary<string, List<MemberReplacement>>
            {
                { "Widget", new List<MemberReplacement> { new MemberReplacement { OriginalFunction = "spin", ReplacementFunction = "Rotate", AnyArgs = true } } },
                { "Box", new List<MemberReplacement> { new MemberReplacement { OriginalFunction = "volume", ReplacementFunction = "Volume", ExpectedArguments = 0, IgnoreArgs = true },
                    new MemberReplacement { OriginalFunction = "fill", ReplacementFunction = "Fill", ExpectedArguments = 1 } } }
            });
            mdlConversions.UpdateMRRegex();
            string cs = Convert("class A\n{\n\tvoid f(Widget w, Box b)\n\t{\n\t\tw.spin(1, 2);\n\t\tint v = b.volume();\n\t\tb.fill(1);\n\t\tb.fill(1, 2);\n\t\tb.spin(1);\n\t}\n}");
            Assert.Contains("Gadget w, Box b", cs);
            Assert.Contains("w.Rotate(1, 2);", cs);
            Assert.Contains("int v = b.Volume;", cs);
            Assert.Contains("b.Fill(1);", cs);
            // fill(1, 2) has two arguments, so it does not match the one-argument rule.
            Assert.Contains("b.fill(1, 2);", cs);
            // spin is listed under Widget, so spin on the Box variable b is left alone.
            Assert.Contains("b.spin(1);", cs);
        }

        [Fact]
        public void AdditionsAndOmissions_TopTextAndEachTag()
        {
            Reset();
            Options.FileAdditions.FilesTop = "// added";
            Options.MiscellaneousOptions.DeleteCodeTag = "omit";
            Options.MiscellaneousOptions.CommentCodeTag = "comment";
            Options.MiscellaneousOptions.ConvertAndUncommentCodeInComments = "convert";
            Options.MiscellaneousOptions.UncommentCodeInComments = "keep";
            string cs = Convert("class A\n{\n\t//<omit>\n\tint gone;\n\t//</omit>\n\t//<comment>\n\tint hidden;\n\t//</comment>\n\t//<convert>\n\t//String shown;\n\t//</convert>\n\t//<keep>\n\t//String kept;\n\t//</keep>\n}");
            // FilesTop text is placed before everything else.
            Assert.StartsWith("// added\n", cs);
            // Code between omit markers is deleted together with the markers.
            Assert.DoesNotContain("gone", cs);
            Assert.Contains("//int hidden;", cs);
            // The convert tag uncomments the code and converts it, so String becomes string. The
            // keep tag only uncomments it, so String stays.
            Assert.Contains("string shown;", cs);
            Assert.Contains("\tString kept;", cs);
        }

        [Fact]
        public void WhiteSpaceFormatting_FollowsEachChoiceGroup()
        {
            Reset();
            const string java = "class A\n{\n\tvoid f(int first, int second, int third)\n\t{\n\t\tif (first > 0 && second > 0 && third > 0)\n\t\t{\n\t\t\tg(first, second, third);\n\t\t}\n\t\telse\n\t\t{\n\t\t\tString s = \"aaaaaaaaaaaaaaaaaaaa\" + \"bbbbbbbbbbbbbbbbbbbbbbbb\" + \"cccccccccccccccc\";\n\t\t}\n\t\tdo\n\t\t{\n\t\t\tfirst--;\n\t\t} while (first > 0);\n\t}\n}";
            // By default, the while of a do-while stays on the closing-brace line.
            Assert.Contains("} while (first > 0);", Convert(java));
            Options.CStyleOptions.WhileOnSameLineAsClosingBrace = false;
            Assert.Matches(@"}\n\s*while \(first > 0\);", Convert(java));

            Options.FormattingOptions.UseTabs = false;
            Options.FormattingOptions.TabSize = 2;
            // With spaces and TabSize 2, class members are indented by two spaces.
            Assert.Contains("\n  internal void f(", Convert(java));
            Options.FormattingOptions.UseTabs = true;
            Assert.Contains("\n\tinternal void f(", Convert(java));

            Options.CStyleOptions.OpeningBracesOnSameLine = true;
            Options.CStyleOptions.ElseAndCatchOnSameLineAsClosingBrace = true;
            // Opening braces stay on their line, and else joins the closing brace.
            Assert.Contains("} else {", Convert(java));

            // Reset separates the option groups so the earlier brace settings do not affect the
            // next assertion.
            Reset();
            Options.CStyleOptions.PadParenthesisContents = true;
            Assert.Contains("if ( first > 0", Convert(java));

            Reset();
            Options.FormattingOptions.BreakControlStatements = true;
            Options.FormattingOptions.BreakMethodDeclarations = true;
            Options.FormattingOptions.BreakMethodCalls = true;
            // A limit of 10 characters is below the length of every parameter and argument list
            // here, so each list is broken.
            Options.FormattingOptions.MaximumParameterCharactersPerLine = 10;
            Options.FormattingOptions.MaximumArgumentCharactersPerLine = 10;
            Options.FormattingOptions.BreakStringLiteralConcatenation = true;
            string cs = Convert(java);
            // The long condition is broken before "&&", and the concatenation is broken before
            // "+".
            Assert.Matches(@"if \(first > 0\s*\n\s*&& second > 0", cs);
            Assert.Matches(@"void f\(int first,\s*\n\s*int second", cs);
            Assert.Matches(@"g\(first,\s*\n\s*second", cs);
            Assert.Matches(@"""aaaaaaaaaaaaaaaaaaaa""\s*\n\s*\+ ""b", cs);
        }
    }
}
