/*
 * Checks the option dialogs opened from the Conversion Options menu, the settings store behind
 * them, and the static formatting and sample conversion routines that read those options. Options
 * and settings are static and saved to a file, so most tests begin with ResetOptions and Dispose
 * resets them again after every test. A dialog test opens a dialog by its menu index, changes
 * controls, presses OK or Cancel with a Press that also pumps the dispatcher, then checks the
 * static option values and what the reopened dialog shows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.Interactivity;
using Avalonia.Threading;
using Dorbevo;
using Xunit;
using static JavaToCSharpConverter.Tests.MainWindowTests;

namespace JavaToCSharpConverter.Tests
{
    public class OptionsTests : IDisposable
    {
        // The conversions of other tests read the options, so each test leaves the defaults.
        public void Dispose() => DorbevoSettings.ResetOptions();

        /// <summary>
        /// Unlike the Press in FolderConversionTests, it runs queued jobs after the click, so the
        /// dialog's handlers and any box they open are done before the next line.
        /// </summary>
        private static void Press(Button button)
        {
            button.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
            Dispatcher.UIThread.RunJobs();
        }

        /// <summary>
        /// Opens the option dialog of the Conversion Options menu item with the given index.
        /// </summary>
        private static T OpenOptionDialog<T>(winMain window, int item) where T : Window
        {
            // Item indexes used below: 0 miscellaneous, 1 white space, 2 replacements, 3 additions
            // and omissions, 4 messages, 5 file encoding.
            Click((MenuItem)window.mnuOptions.Items[item]);
            return OwnedDialog<T>(window);
        }

        private static void CloseMessage(Window owner, string expected)
        {
            var box = OwnedDialog<winMessageBoxSimple>(owner);
            // Only part of the message has to match.
            Assert.Contains(expected, box.txtMessage.Text);
            box.Close();
        }

        [AvaloniaFact]
        public void MiscOptionsOkSavesCancelDiscardsAndAnEmptyTagIsRefused()
        {
            DorbevoSettings.ResetOptions();
            var window = OpenMainWindow();
            var dialog = OpenOptionDialog<winMiscOptions>(window, 0);
            // After a reset the conflict renaming tag is _Renamed.
            Assert.Equal("_Renamed", dialog.txtConflictRenamingTag.Text);
            // A tag of only a space is refused and the dialog stays open.
            dialog.txtConflictRenamingTag.Text = " ";
            Press(dialog.cmdOK);
            CloseMessage(dialog, "Enter a conflict renaming tag.");
            Assert.True(dialog.IsVisible);

            // The tag is trimmed on save, so " Conflict " comes back as "Conflict".
            dialog.txtConflictRenamingTag.Text = " Conflict ";
            dialog.optConflictRenamingPrefix.IsChecked = true;
            dialog.optRawStringLiterals.IsChecked = true;
            dialog.chkUnsignedShift.IsChecked = true;
            // Saved as "java;org.junit": blank entries and the trailing separator are dropped.
            dialog.txtIgnoreImports.Text = "java; ;org.junit;";
            Press(dialog.cmdOK);
            Assert.Equal(DialogOutcome.OK, dialog.Outcome);

            dialog = OpenOptionDialog<winMiscOptions>(window, 0);
            Assert.Equal("Conflict", dialog.txtConflictRenamingTag.Text);
            Assert.True(dialog.optConflictRenamingPrefix.IsChecked);
            Assert.True(dialog.optRawStringLiterals.IsChecked);
            Assert.Equal("java;org.junit", dialog.txtIgnoreImports.Text);
            // Cancel discards this change, so UnsignedShift stays true in memory and in the
            // settings file.
            dialog.chkUnsignedShift.IsChecked = false;
            Press(dialog.cmdCancel);
            Assert.True(Options.MiscellaneousOptions.UnsignedShift);
            // Booleans are stored in the settings file as the strings True and False.
            Assert.Contains("\"convert_unsigned_shift\": \"True\"", File.ReadAllText(DorbevoSettings.SettingsFile));
            window.Close();
        }

        [AvaloniaFact]
        public void WhiteSpaceExamplesFollowTheChoicesAndOkKeepsSubOptionsOfAnOffGroup()
        {
            DorbevoSettings.ResetOptions();
            // This sub-option belongs to a group that stays off; OK must keep it as it is.
            Options.FormattingOptions.MethodCallsIndentClosingParenthesis = true;
            var window = OpenMainWindow();
            var dialog = OpenOptionDialog<winWhiteSpaceFormatting>(window, 1);
            // By default the opening brace goes on its own line.
            Assert.StartsWith("if (value > 0)\n{", dialog.txtBracesExample.Text);
            dialog.optOpeningBracesOnSameLine.IsChecked = true;
            dialog.chkPlaceElseAndCatchOnSameLineAsClosingBrace.IsChecked = true;
            // The example updates as the boxes change: the brace moves to the header line and else
            // follows the closing brace.
            Assert.StartsWith("if (value > 0) {\n    Process(value);\n} else {", dialog.txtBracesExample.Text);

            // Logical-operator placement is disabled while its group is off, yet OK below still
            // saves it as true.
            Assert.False(dialog.optLinesStartWithLogicalOps.IsEnabled);
            dialog.chkBreakMethodCalls.IsChecked = true;
            // With method call breaking on, the example wraps the last argument onto an indented
            // line.
            Assert.Equal("Save(fileName, firstValue, secondValue,\n    overwrite);", dialog.txtMethodCallsExample.Text);
            dialog.numTabSize.Value = 2;
            Press(dialog.cmdOK);

            Assert.True(Options.CStyleOptions.OpeningBracesOnSameLine);
            Assert.True(Options.FormattingOptions.BreakMethodCalls);
            Assert.Equal(2, Options.FormattingOptions.TabSize);
            Assert.True(Options.FormattingOptions.LinesStartWithLogicalOperators);
            // The sub-option set before the dialog opened survives OK.
            Assert.True(Options.FormattingOptions.MethodCallsIndentClosingParenthesis);
            dialog = OpenOptionDialog<winWhiteSpaceFormatting>(window, 1);
            Assert.True(dialog.optOpeningBracesOnSameLine.IsChecked);
            Press(dialog.cmdCancel);
            window.Close();
        }

        [AvaloniaFact]
        public void TypeAndMemberReplacementsAreAddedThroughTheirDialogsAndSavedOnOk()
        {
            DorbevoSettings.ResetOptions();
            var window = OpenMainWindow();
            var dialog = OpenOptionDialog<winTypeAndMemberReplacements>(window, 2);
            // The type is added through its own dialog, owned by the replacements dialog.
            Press(dialog.cmdAddType);
            var type = OwnedDialog<winTypeReplacement>(dialog);
            type.txtOriginalType.Text = "ArrayList";
            type.txtReplacementType.Text = "List";
            Press(type.cmdOK);
            // A member is added under the selected type.
            dialog.lsbTypes.SelectedIndex = 0;
            Press(dialog.cmdAddMember);
            var member = OwnedDialog<winMemberReplacement>(dialog);
            member.txtOriginalFunction.Text = "size";
            member.txtReplacementFunction.Text = "Count";
            Press(member.cmdOK);
            // Members are listed as "original (replacement)".
            Assert.Equal("size (Count)", ((ListBoxItem)dialog.lsbMembers.Items[0]).Content);
            // Nothing reaches MessageSettings until the replacements dialog's OK.
            Assert.Empty(MessageSettings.TypeReplacements);
            Press(dialog.cmdOK);

            Assert.Equal("List", MessageSettings.TypeReplacements["ArrayList"]);
            Assert.Equal("Count", MessageSettings.MemberReplacements["ArrayList"].Single().ReplacementFunction);
            // After OK, the member regex captures the member name of a call in group 1.
            Assert.Equal("size", mdlConversions.MemberReplacementRegex.Match("list.size()").Groups[1].Value);
            window.Close();
        }

        [AvaloniaFact]
        public void AdditionsAndOmissionsSaveTheFileTopAndTrimmedTags()
        {
            DorbevoSettings.ResetOptions();
            var window = OpenMainWindow();
            var dialog = OpenOptionDialog<winAdditionsAndOmissions>(window, 3);
            // The box for the top of implementation files is hidden.
            Assert.False(dialog.txtAddToTopOfImplementationFiles.IsVisible);
            dialog.txtAddToTopOfFiles.Text = "using System;\n";
            dialog.txtOmitCodeTag.Text = " omit ";
            Press(dialog.cmdOK);
            Assert.Equal("using System;\n", Options.FileAdditions.FilesTop);
            // The file top is kept as typed, including its newline, while the omit tag is trimmed.
            Assert.Equal("omit", Options.MiscellaneousOptions.DeleteCodeTag);

            dialog = OpenOptionDialog<winAdditionsAndOmissions>(window, 3);
            Assert.Equal("omit", dialog.txtOmitCodeTag.Text);
            dialog.txtOmitCodeTag.Text = "other";
            // Cancel leaves the saved tag as it was.
            Press(dialog.cmdCancel);
            Assert.Equal("omit", Options.MiscellaneousOptions.DeleteCodeTag);
            window.Close();
        }

        [AvaloniaFact]
        public void MessageOptionsListEveryNoteAndSaveTheTickedOnesAndThePrefixes()
        {
            DorbevoSettings.ResetOptions();
            var window = OpenMainWindow();
            var dialog = OpenOptionDialog<winMessageActivation>(window, 4);
            // The rows are read through the view model's underscore fields.
            var rows = ((AvaloniaMVVM.ViewModels.MessageActivationViewModel)dialog.grdMessageList.DataContext)._messages;
            // There is one row for each ConversionNoteType value, and all are ticked after a
            // reset.
            Assert.Equal(Enum.GetValues<ConversionNoteType>().Length, rows.Count);
            Assert.All(rows, row => Assert.True(row._selected));
            Assert.Equal("Multi catch", rows.Single(row => row._messageEnum == ConversionNoteType.MultiCatch_JavaToDotNet)._messageText);
            // Select None, then ticking only the first row, leaves rows[0] enabled and rows[1]
            // disabled after OK.
            Press(dialog.cmdMessagesSelectNone);
            rows[0]._selected = true;
            dialog.txtNotePrefix.Text = "Note: ";
            Press(dialog.cmdOK);

            Assert.True(MessageSettings.IsMessageEnabled(MessageKeys.GetKey(rows[0]._messageEnum)));
            Assert.False(MessageSettings.IsMessageEnabled(MessageKeys.GetKey(rows[1]._messageEnum)));
            Assert.Equal("Note: ", Options.MessageOptions.NotePrefix);
            window.Close();
        }

        [AvaloniaFact]
        public void FileEncodingRefusesOtherWithoutACodePageAndSavesTheChoice()
        {
            DorbevoSettings.ResetOptions();
            var window = OpenMainWindow();
            var dialog = OpenOptionDialog<winFileEncoding>(window, 5);
            // UTF-8 is the default choice.
            Assert.True(dialog.optUTF8.IsChecked);
            // Other without a code page is refused and the dialog stays open.
            dialog.optOther.IsChecked = true;
            Press(dialog.cmdOK);
            CloseMessage(dialog, "Select an encoding.");
            dialog.optWesternEuropean.IsChecked = true;
            Press(dialog.cmdOK);
            // Western European saves code page 1252.
            Assert.Equal(1252, FileEncodingSettings.CodePage);
            window.Close();
        }

        [AvaloniaFact]
        public void FindInOptionDialogsOpensTheDialogOnTheTabThatHoldsTheTerm()
        {
            var window = OpenMainWindow();
            var find = window.mnuSearchMenuFindInOptionDialogs;
            // Opens the search prompt from the menu, types the term and confirms it.
            void Search(string term)
            {
                Click(find);
                var prompt = OwnedDialog<winInputBox>(window);
                prompt.txtInput.Text = term;
                Press(prompt.cmdOK);
            }

            // "unsigned shift" opens the miscellaneous dialog, which is then closed.
            Search("unsigned shift");
            OwnedDialog<winMiscOptions>(window).Close();
            Search("argument characters");
            var whiteSpace = OwnedDialog<winWhiteSpaceFormatting>(window);
            // A term found on an inner tab opens its dialog on that tab.
            Assert.Equal("Method Calls", ((TabItem)whiteSpace.tabMain.SelectedItem).Header);
            whiteSpace.Close();
            // A term found nowhere opens no dialog, only a message.
            Search("no such caption");
            CloseMessage(window, "No option dialog holds 'no such caption'.");
            window.Close();
        }

        [AvaloniaFact]
        public void BackupAndResetWritesABackupThenSetsTheDefaults()
        {
            DorbevoSettings.ResetOptions();
            // One changed option and one non-option setting: the reset must restore the option but
            // keep last_main_tab.
            Options.MiscellaneousOptions.CopyNonCodeFiles = true;
            DorbevoSettings.SaveSetting("last_main_tab", 1);
            var window = OpenMainWindow();
            Click(window.mnuFileMenuBackupAndResetOptionsToDefault);
            // The reset asks first; Yes writes the backup and resets.
            Press(OwnedDialog<winMessageBoxYesNo>(window).cmdYes);
            var box = OwnedDialog<winMessageBoxSimple>(window);
            // The backup path is cut from the message, between " saved to " and " (".
            string backup = box.txtMessage.Text.Split(" saved to ")[1].Split(" (")[0];
            box.Close();

            Assert.False(Options.MiscellaneousOptions.CopyNonCodeFiles);
            Assert.Equal(1, DorbevoSettings.GetSetting("last_main_tab", 0));
            // Importing the backup restores CopyNonCodeFiles to true.
            Assert.True(MessageSettings_Import(backup));
            Assert.True(Options.MiscellaneousOptions.CopyNonCodeFiles);
            window.Close();
        }

        private static bool MessageSettings_Import(string fileName)
        {
            // Returns true when ImportOptionsFile left the invalid-format flag false.
            bool invalidFormat = false;
            MessageSettings.ImportOptionsFile(fileName, ref invalidFormat);
            return !invalidFormat;
        }

        [AvaloniaFact]
        public void AnExportedFileImportsBackAndAFileOfAnotherFormatChangesNothing()
        {
            DorbevoSettings.ResetOptions();
            // The process id in the name keeps separate test processes from sharing the file.
            string file = Path.Combine(Path.GetTempPath(), "j2cs-options-" + Environment.ProcessId + ".opt");
            Options.DeclarationsOptions.PromoteTypesToPublic = true;
            MessageSettings.SetTypeReplacements(new Dictionary<string, string> { ["Vector"] = "List" });
            DorbevoSettings.ExportOptions(file);
            // Two options change after the export; the import must restore both to their exported
            // values.
            Options.DeclarationsOptions.PromoteTypesToPublic = false;
            Options.MiscellaneousOptions.UnsignedShift = true;

            Assert.True(MessageSettings_Import(file));
            Assert.True(Options.DeclarationsOptions.PromoteTypesToPublic);
            Assert.False(Options.MiscellaneousOptions.UnsignedShift);
            Assert.Equal("List", MessageSettings.TypeReplacements["Vector"]);

            // A bare JSON object with one setting, text that is not JSON, and a JSON array are
            // each refused, and PromoteTypesToPublic stays true.
            foreach (string text in new[] { "{\"promote_types_to_public\": \"False\"}", "not json", "[1, 2]" })
            {
                File.WriteAllText(file, text);
                Assert.False(MessageSettings_Import(file));
                Assert.True(Options.DeclarationsOptions.PromoteTypesToPublic);
            }
            File.Delete(file);
        }

        [AvaloniaFact]
        public void StoreRulesEnumNamesOldKeyAndIgnoreImports()
        {
            DorbevoSettings.ResetOptions();
            Options.Converter.ConvertMultilineStringSetting = StringLiteralStyle.RawStringLiteral;
            // Enum options are stored by their names.
            Assert.Equal("RawStringLiteral", DorbevoSettings.GetSetting("multiline_string_conversion", ""));
            DorbevoSettings.SaveSetting("multiline_string_conversion", "NoSuchStyle");
            // An unknown stored name reads back as VerbatimString.
            Assert.Equal(StringLiteralStyle.VerbatimString, Options.Converter.ConvertMultilineStringSetting);

            Options.MethodOptions.AllowExtendedInterfaces = true;
            // The old key allow_default_interface_methods is saved directly into the settings.
            DorbevoSettings.SaveSetting("allow_default_interface_methods", true);
            // The old key does not turn the option on, and reading the option removes the key, as
            // the next line checks.
            Assert.False(Options.MethodOptions.AllowExtendedInterfaces);
            Assert.Equal("missing", DorbevoSettings.GetSetting("allow_default_interface_methods", "missing"));
            Assert.False(Options.MethodOptions.AllowExtendedInterfaces);

            Options.MiscellaneousOptions.IgnoreImports = " java ; ;javax; ";
            // Each entry is trimmed and empty entries are dropped.
            Assert.Equal("java;javax", Options.MiscellaneousOptions.IgnoreImports);
            // Matching goes by whole package segments, so "java" covers java.util.List but not
            // javafx.scene.Node.
            Assert.True(Options.MiscellaneousOptions.IsIgnoredImport("java.util.List"));
            Assert.False(Options.MiscellaneousOptions.IsIgnoredImport("javafx.scene.Node"));
            Options.MiscellaneousOptions.IgnoreImports = "";
            // An empty list ignores nothing.
            Assert.False(Options.MiscellaneousOptions.IsIgnoredImport("java.util.List"));
        }

        /// <summary>
        /// A plain Fact, since these routines need no UI.
        /// </summary>
        [Fact]
        public void FormattingRoutinesWorkOnAnyCodeAndLeaveStringsAndCommentsAlone()
        {
            string code = "if (a) {\n    x(\"{\"); // keep {\n}\nelse {\n    y();\n}";
            Assert.Equal("if (a)\n    x(\"{\"); // keep {\nelse\n    y();",
                Options.CStyleOptions.FormatBraces(code, false, false, false, true, true, false));
            Assert.Equal("if(!done) total = -a[i] * (i + 1); // x+y",
                Options.CStyleOptions.FormatSpacing("if ( !done ) total=-a[ i ]*(i+1); // x+y", false, true, false, false, true, false, false));
            Assert.Equal("if (a\n    && b)\n{",
                Options.FormattingOptions.BreakControlStructures("if (a && b)\n{", true, false, false, false, 2, 10, true));
            Assert.Equal("\tx = @\"\n    kept\";",
                Options.FormattingOptions.FormatIndentation("    x = @\"\n    kept\";", true, 4));
        }

        [AvaloniaFact]
        public void ExportImportAndResetLeaveTheHistoryAndTheEncodingConfirmation()
        {
            DorbevoSettings.ResetOptions();
            string file = Path.Combine(Path.GetTempPath(), "j2cs-history-" + Environment.ProcessId + ".opt");
            DorbevoSettings.SaveSetting("conversion_history", "[{\"OriginalMessages\":\"1\"}]");
            DorbevoSettings.SetBool("file_encoding_confirmed", true);
            DorbevoSettings.ExportOptions(file);
            // Neither the history nor the encoding confirmation is written to an export.
            Assert.DoesNotContain("conversion_history", File.ReadAllText(file));
            Assert.DoesNotContain("file_encoding_confirmed", File.ReadAllText(file));

            DorbevoSettings.SaveSetting("conversion_history", "[{\"OriginalMessages\":\"2\"}]");
            // The history saved after the export survives both the import and the reset.
            Assert.True(MessageSettings_Import(file));
            DorbevoSettings.ResetOptions();
            Assert.Equal("[{\"OriginalMessages\":\"2\"}]", DorbevoSettings.GetSetting("conversion_history", ""));
            Assert.True(DorbevoSettings.GetBool("file_encoding_confirmed", false));
            // Removed so later tests start without these settings.
            DorbevoSettings.DeleteSetting("conversion_history");
            DorbevoSettings.DeleteSetting("file_encoding_confirmed");
            File.Delete(file);
        }

        [AvaloniaFact]
        public void WhiteSpaceExamplesFollowEveryChoiceAndAnEmptiedNumberBoxKeepsItsValue()
        {
            DorbevoSettings.ResetOptions();
            var window = OpenMainWindow();
            var dialog = OpenOptionDialog<winWhiteSpaceFormatting>(window, 1);
            // By default while follows the closing brace of a do loop.
            Assert.EndsWith("} while (value > 0);", dialog.txtBracesExample.Text);
            dialog.chkPlaceWhileOnSameLineAsClosingBrace.IsChecked = false;
            Assert.EndsWith("}\nwhile (value > 0);", dialog.txtBracesExample.Text);
            dialog.optTabs.IsChecked = true;
            // With tabs chosen, the example indents with a tab.
            Assert.Contains("\n\tProcess(value);", dialog.txtBracesExample.Text);

            dialog.chkBreakControlStatements.IsChecked = true;
            // Five conditions are needed, and the header has only three.
            dialog.numControlStructuresMinimumConditions.Value = 5;
            const string unbroken = "if (firstValue > 0 && secondValue > 0 || thirdValue > 0)\n";
            // While both rules must hold the header stays on one line.
            Assert.StartsWith(unbroken, dialog.txtControlHeadersExample.Text);
            dialog.optControlStructuresEitherCondition.IsChecked = true;
            // With either rule enough, the line length alone breaks the header.
            Assert.DoesNotContain(unbroken, dialog.txtControlHeadersExample.Text);

            dialog.numTabSize.Value = 2;
            // Emptying a number box keeps its last value: tab size stays 2 and the minimum line
            // length keeps 40.
            dialog.numTabSize.Value = null;
            dialog.numControlStructuresMinimumLineLength.Value = null;
            Assert.Equal(2, dialog.numTabSize.Value);
            Assert.DoesNotContain(unbroken, dialog.txtControlHeadersExample.Text);
            Press(dialog.cmdOK);
            Assert.Equal(DialogOutcome.OK, dialog.Outcome);
            Assert.Equal(2, Options.FormattingOptions.TabSize);
            Assert.Equal(40, Options.FormattingOptions.ControlStructuresMinimumLineLength);
            Assert.False(Options.FormattingOptions.ControlStructuresBothConditions);
            window.Close();
        }

        [AvaloniaFact]
        public void FindInOptionDialogsClosesTheDialogsItSearches()
        {
            var window = OpenMainWindow();
            int closed = 0;
            using (Window.WindowClosedEvent.AddClassHandler(typeof(Window), (_, _) => closed++))
            {
                Click(window.mnuSearchMenuFindInOptionDialogs);
                var prompt = OwnedDialog<winInputBox>(window);
                prompt.txtInput.Text = "no such caption";
                Press(prompt.cmdOK);
                // The prompt plus six option dialogs, one per Conversion Options item, are opened
                // and closed by the search.
                Assert.Equal(1 + 6, closed);
            }
            CloseMessage(window, "No option dialog holds 'no such caption'.");
            window.Close();
        }

        [Fact]
        public void NullableEnumsPromotedEnumsLinqBreaksAndTheFileTopFollowTheirOptions()
        {
            DorbevoSettings.ResetOptions();
            const string enums = "enum Color { RED }\nenum Coin { PENNY(1); private int cents; Coin(int cents) { this.cents = cents; } }\nclass A {\n\tColor color = null;\n\tCoin coin = null;\n}";
            string cs = SampleConverter.Convert(enums, true, "");
            // By default types stay internal, and an enum with fields and a constructor becomes a
            // sealed class.
            Assert.Contains("internal enum Color", cs);
            Assert.Contains("internal sealed class Coin", cs);
            Assert.Contains("internal Color color = null;", cs);
            Options.DeclarationsOptions.EnumTypesToNullableTypes = true;
            Options.DeclarationsOptions.PromoteTypesToPublic = true;
            cs = SampleConverter.Convert(enums, true, "");
            Assert.Contains("public enum Color", cs);
            Assert.Contains("public sealed class Coin", cs);
            // Only the plain enum becomes nullable; Coin, converted to a class, keeps its type.
            Assert.Contains("internal Color? color = null;", cs);
            Assert.Contains("internal Coin coin = null;", cs);

            const string stream = "import java.util.*;\nimport java.util.stream.*;\nclass A {\n\tList<Integer> f(List<Integer> nums) {\n\t\treturn nums.stream().filter(n -> n > 0).map(n -> n * 2).collect(Collectors.toList());\n\t}\n}";
            Options.FormattingOptions.LineEndingsCrLf = false;
            // The stream chain becomes a LINQ chain on one line.
            Assert.Contains("        return nums.Where(n => n > 0).Select(n => n * 2).ToList();\n", SampleConverter.Convert(stream, true, ""));
            Options.FormattingOptions.StartLinqQueriesOnNewLine = true;
            // The chain starts on a new line, indented one level deeper.
            Assert.Contains("        return nums\n            .Where(n => n > 0).Select(n => n * 2).ToList();\n", SampleConverter.Convert(stream, true, ""));
            Options.FormattingOptions.BreakLinqQueriesOnKeywords = true;
            // Each call then gets its own line.
            Assert.Contains("        return nums\n            .Where(n => n > 0)\n            .Select(n => n * 2)\n            .ToList();\n", SampleConverter.Convert(stream, true, ""));

            Options.FileAdditions.FilesTop = "// one\r\n// two\n";
            // A file top with mixed line endings is normalised to the chosen ending.
            Assert.StartsWith("// one\n// two\nusing", SampleConverter.Convert(stream, true, ""));
            Options.FormattingOptions.LineEndingsCrLf = true;
            cs = SampleConverter.Convert(stream, true, "");
            Assert.StartsWith("// one\r\n// two\r\nusing", cs);
            // With CrLf on, every newline must follow a carriage return.
            Assert.DoesNotMatch("[^\r]\n", cs);
        }
    }
}
