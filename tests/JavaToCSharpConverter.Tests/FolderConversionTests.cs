/*
 * Drives the main window headlessly through folder and project conversions of throwaway Java trees
 * in the temp folder, then checks the files written, the messages shown and the conversion
 * history. MakeJavaFolder builds each tree and records its root in the static roots list, which
 * Dispose empties after each test. Open sets the settings that would otherwise stop a run at a
 * prompt and fills the source and target fields. Press starts a run, and Message and WaitForDialog
 * pump the UI dispatcher so the boxes a conversion opens can be found, read and closed. Tests that
 * change static options, such as CopyNonCodeFiles or CodePage, set them back after their run.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Threading;
using AvaloniaMVVM.ViewModels;
using Dorbevo;
using Xunit;
using static JavaToCSharpConverter.Tests.MainWindowTests;

namespace JavaToCSharpConverter.Tests
{
    public class FolderConversionTests : IDisposable
    {
        /// <summary>
        /// Static so the static helpers can add to it; Dispose deletes every folder recorded here
        /// once the test has finished.
        /// </summary>
        private static readonly System.Collections.Generic.List<string> roots = new();

        public void Dispose()
        {
            // Recursive delete, because each root holds subfolders and converted output.
            roots.ForEach(root => Directory.Delete(root, true));
            // Cleared so the next Dispose does not try to delete the same folders again.
            roots.Clear();
        }

        /// <summary>
        /// A Java folder with two classes, one in a subfolder, and a non-code file; it is removed
        /// after the test.
        /// </summary>
        private static string MakeJavaFolder()
        {
            // A new GUID in "N" form (32 hex digits, no dashes) gives each call its own folder, so
            // runs never share files.
            string root = Path.Combine(Path.GetTempPath(), "j2cs-folder-" + Guid.NewGuid().ToString("N"));
            // Recorded at once, before anything is created, so Dispose removes the folder after
            // the test.
            roots.Add(root);
            // Creating src/pkg also creates src; one class sits at the top of src and one a level
            // down, so the tests can check both relative places in the output.
            Directory.CreateDirectory(Path.Combine(root, "src", "pkg"));
            File.WriteAllText(Path.Combine(root, "src", "A.java"), "public class A {\n    int x = 1;\n}\n");
            // B holds é so the encoding test has a character whose bytes differ between encodings;
            // WriteAllText without an encoding writes UTF-8.
            File.WriteAllText(Path.Combine(root, "src", "pkg", "B.java"), "package pkg;\npublic class B {\n    String s = \"caf\u00e9\";\n}\n");
            // A non-code file that must not reach the output unless copying of non-code files is
            // on.
            File.WriteAllText(Path.Combine(root, "src", "readme.txt"), "notes");
            return root;
        }

        internal static winMain Open(string root)
        {
            // Marks the file encoding as confirmed so a conversion starts without the encoding
            // dialog; the encoding test sets this back to false to get that dialog.
            DorbevoSettings.SetBool("file_encoding_confirmed", true);
            // Options are static and shared between tests, so every window starts with non-code
            // copying off.
            Options.MiscellaneousOptions.CopyNonCodeFiles = false;
            var window = OpenMainWindow();
            LicenseState.NagScreenNeeded = false;
            // Tab 0 holds the folder and project fields that a conversion reads.
            window.tabMain.SelectedIndex = 0;
            // Source is root/src and target is root/out, so each output path mirrors the src
            // layout under out.
            window.txtFolderSource.Text = Path.Combine(root, "src");
            window.txtTarget.Text = Path.Combine(root, "out");
            return window;
        }

        /// <summary>
        /// A main window after the conversion of a new Java folder.
        /// </summary>
        private static winMain OpenConverted(out string root)
        {
            root = MakeJavaFolder();
            var window = Open(root);
            // Runs one full conversion, which leaves a history row for root/src to root/out.
            Press(window.cmdConvert);
            // The completion box is closed here; left open, it would still be owned by the window,
            // and a later Message call could return it instead of a new box.
            Message(window);
            return window;
        }

        /// <summary>
        /// Polls up to 4000 times with a 5 ms sleep, about 20 s plus the time spent running jobs,
        /// and returns the newest owned window of type T, or throws TimeoutException named after
        /// the type.
        /// </summary>
        private static T WaitForDialog<T>(Window owner) where T : Window
        {
            for (int i = 0; i < 4000; i++)
            {
                // Running the queued jobs is what lets a dialog posted to the UI thread by a
                // running conversion actually open; without it the loop would only sleep.
                Dispatcher.UIThread.RunJobs();
                // LastOrDefault takes the most recently opened window of type T in case an older
                // one is still open.
                var dialog = owner.OwnedWindows.OfType<T>().LastOrDefault();
                if (dialog != null)
                    return dialog;
                Thread.Sleep(5);
            }
            throw new TimeoutException(typeof(T).Name);
        }

        /// <summary>
        /// Waits for the message box, closes it and gives its text.
        /// </summary>
        internal static string Message(Window owner)
        {
            var box = WaitForDialog<winMessageBoxSimple>(owner);
            // The text is read before Close.
            string text = box.txtMessage.Text;
            box.Close();
            // Runs jobs after closing so the work that follows the box's close finishes before the
            // caller goes on.
            Dispatcher.UIThread.RunJobs();
            return text;
        }

        /// <summary>
        /// Raises Click directly, with no pointer input, so it works in the headless session;
        /// unlike the Press in OptionsTests it runs no dispatcher jobs.
        /// </summary>
        internal static void Press(Button button) => button.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));

        /// <summary>
        /// The history is kept in the settings and can hold rows from earlier runs, so the tests
        /// rely on the newest conversion being row 0.
        /// </summary>
        private static ConversionHistoryEntry FirstRow(winMain window) => ((MainWindowHistoryViewModel)window.DataContext).ConversionHistory[0];

        [AvaloniaFact]
        public void ConvertWritesEachJavaFileAsCsAtTheSameRelativePlaceAndAddsAHistoryRow()
        {
            string root = MakeJavaFolder();
            var window = Open(root);
            Press(window.cmdConvert);
            // Checked straight after Press, while the completion box is still pending: during the
            // run the toolbar Convert is disabled and the progress bar is visible.
            Assert.False(window.tbConvert.IsEnabled);
            Assert.True(window.prgProgress.IsVisible);
            Assert.Equal(2, window.prgProgress.Maximum);
            Assert.Equal("The conversion to C# is complete.", Message(window));

            // src/A.java lands as out/A.cs and src/pkg/B.java as out/pkg/B.cs.
            Assert.NotEmpty(File.ReadAllText(Path.Combine(root, "out", "A.cs")));
            Assert.NotEmpty(File.ReadAllText(Path.Combine(root, "out", "pkg", "B.cs")));
            // readme.txt is not copied because Open turned CopyNonCodeFiles off.
            Assert.False(File.Exists(Path.Combine(root, "out", "readme.txt")));
            Assert.True(window.tbConvert.IsEnabled);
            // After completion the file label is emptied and the toolbar is enabled again.
            Assert.Equal("", window.lblFile.Content);
            // The new history row holds the source folder and the target folder of this run.
            Assert.Equal(Path.Combine(root, "src"), FirstRow(window).OriginalSource);
            Assert.Equal(Path.Combine(root, "out"), FirstRow(window).ConvertedOutput);
            window.Close();
        }

        [AvaloniaFact]
        public void ToolbarAndConvertMenuConvertTheFolderOrTheProjectFilesFolder()
        {
            string root = MakeJavaFolder();
            // pom.xml marks src as a project; converting through the project field converts the
            // folder that holds this file.
            File.WriteAllText(Path.Combine(root, "src", "pom.xml"), "<project/>");
            var window = Open(root);
            // The toolbar button and the Convert Folder menu item both convert the folder field
            // into out.
            Press(window.tbConvert);
            Assert.EndsWith("complete.", Message(window));
            Click(window.mnuConvertFolder);
            Assert.EndsWith("complete.", Message(window));
            // Using the folder menu item also selects the folder option.
            Assert.True(window.optFolder.IsChecked);

            // The project file is used with a separate target so its output can be told apart from
            // the folder runs.
            window.txtProjectSource.Text = Path.Combine(root, "src", "pom.xml");
            window.txtTarget.Text = Path.Combine(root, "fromProject");
            Click(window.mnuConvertProject);
            Assert.EndsWith("complete.", Message(window));
            Assert.True(window.optProject.IsChecked);
            // In project mode the folder field is disabled.
            Assert.False(window.txtFolderSource.IsEnabled);
            // pkg/B.cs under fromProject shows the project run converted the whole folder around
            // pom.xml.
            Assert.True(File.Exists(Path.Combine(root, "fromProject", "pkg", "B.cs")));
            // For a project run the history records the project file, not its folder, as the
            // source.
            Assert.Equal(Path.Combine(root, "src", "pom.xml"), FirstRow(window).OriginalSource);
            window.Close();
        }

        [AvaloniaFact]
        public void MissingSourceOrTargetIsRefusedAndAFolderWithoutJavaConvertsNoLines()
        {
            string root = MakeJavaFolder();
            var window = Open(root);
            // Counted first: none of the three refused runs below may add a history row.
            int rows = ((MainWindowHistoryViewModel)window.DataContext).ConversionHistory.Count;
            window.txtFolderSource.Text = "";
            Press(window.cmdConvert);
            Assert.Equal("Please choose the project or source folder to convert.", Message(window));
            // A folder that does not exist is refused with its full path in the message.
            window.txtFolderSource.Text = Path.Combine(root, "nothere");
            Press(window.cmdConvert);
            Assert.Equal("The path " + Path.Combine(root, "nothere") + " was not found.", Message(window));
            window.txtFolderSource.Text = Path.Combine(root, "src");
            // A target of only a space counts as missing.
            window.txtTarget.Text = " ";
            Press(window.cmdConvert);
            Assert.Equal("Please choose the target folder.", Message(window));
            Assert.Equal(rows, ((MainWindowHistoryViewModel)window.DataContext).ConversionHistory.Count);

            // An existing folder with no .java files passes every check but reports that no lines
            // were converted.
            Directory.CreateDirectory(Path.Combine(root, "empty"));
            window.txtFolderSource.Text = Path.Combine(root, "empty");
            window.txtTarget.Text = Path.Combine(root, "out");
            Press(window.cmdConvert);
            Assert.Equal("No lines of code were converted.", Message(window));
            window.Close();
        }

        [AvaloniaFact]
        public void NonCodeFilesAreCopiedToTheirRelativePlaceWhenTheOptionIsOn()
        {
            string root = MakeJavaFolder();
            // A second non-code file in pkg checks that copies keep their relative folder.
            File.WriteAllText(Path.Combine(root, "src", "pkg", "data.properties"), "a=1");
            var window = Open(root);
            // Set after Open, since Open turns it off.
            Options.MiscellaneousOptions.CopyNonCodeFiles = true;
            Press(window.cmdConvert);
            Message(window);
            // Turned off again before the asserts, so a failing assert cannot leave copying on for
            // the tests that follow.
            Options.MiscellaneousOptions.CopyNonCodeFiles = false;
            Assert.Equal("notes", File.ReadAllText(Path.Combine(root, "out", "readme.txt")));
            Assert.Equal("a=1", File.ReadAllText(Path.Combine(root, "out", "pkg", "data.properties")));
            // Java sources are converted, not copied, so out holds no A.java.
            Assert.False(File.Exists(Path.Combine(root, "out", "A.java")));
            window.Close();
        }

        [AvaloniaFact]
        public void TheFirstConversionConfirmsTheEncodingAndFilesAreWrittenInIt()
        {
            string root = MakeJavaFolder();
            var window = Open(root);
            // Set after Open, which marks the encoding confirmed, so the next conversion must ask
            // first.
            DorbevoSettings.SetBool("file_encoding_confirmed", false);
            // Code page 65001 with a byte order mark is the encoding that the confirmation accepts
            // below.
            FileEncodingSettings.CodePage = 65001;
            FileEncodingSettings.IncludeBom = true;
            Press(window.cmdConvert);
            var confirm = WaitForDialog<winFileEncoding>(window);
            // Cancelling the confirmation stops the run before anything is written, so out is not
            // even created.
            confirm.Outcome = DialogOutcome.Cancel;
            confirm.Close();
            Dispatcher.UIThread.RunJobs();
            Assert.False(Directory.Exists(Path.Combine(root, "out")));

            Press(window.cmdConvert);
            confirm = WaitForDialog<winFileEncoding>(window);
            confirm.Outcome = DialogOutcome.OK;
            confirm.Close();
            Message(window);
            byte[] bytes = File.ReadAllBytes(Path.Combine(root, "out", "A.cs"));
            // The first three bytes are EF BB BF, the UTF-8 byte order mark, because IncludeBom is
            // true.
            Assert.Equal(new byte[] { 0xEF, 0xBB, 0xBF }, bytes.Take(3));

            // Western European: the Java file is read and the C# file written in code page 1252.
            FileEncodingSettings.CodePage = 1252;
            // B.java is rewritten in Latin-1, where é is the single byte E9.
            File.WriteAllText(Path.Combine(root, "src", "pkg", "B.java"), "class B { String s = \"\u00e9\"; }\n", System.Text.Encoding.Latin1);
            Press(window.cmdConvert);
            Message(window);
            // Restored right after the run so later conversions use the default code page.
            FileEncodingSettings.CodePage = 65001;
            bytes = File.ReadAllBytes(Path.Combine(root, "out", "pkg", "B.cs"));
            // E9 in the output shows é was read and written with the single-byte page; a UTF-8
            // write would give C3 A9.
            Assert.Contains((byte)0xE9, bytes);
            // No EF lead byte, so no UTF-8 mark precedes the text even though IncludeBom is still
            // true.
            Assert.NotEqual(0xEF, bytes[0]);
            window.Close();
        }

        [AvaloniaFact]
        public void CancelStopsARunningConversionMidwayAndASecondOneIsRefused()
        {
            string root = MakeJavaFolder();
            // 200 extra small classes make the run long enough to cancel midway; with A and B
            // there are 202 Java files.
            for (int i = 0; i < 200; i++)
                File.WriteAllText(Path.Combine(root, "src", "C" + i + ".java"), "class C" + i + " { }\n");
            var window = Open(root);
            int rows = ((MainWindowHistoryViewModel)window.DataContext).ConversionHistory.Count;
            Press(window.cmdConvert);
            // Escape on the window cancels the running conversion.
            window.RaiseEvent(new KeyEventArgs { RoutedEvent = InputElement.KeyDownEvent, Key = Key.Escape });
            // The cancelled run is still finishing, so a second Convert is refused with a wait
            // message.
            Press(window.cmdConvert);
            Assert.Equal("Code is being converted - please wait ...", Message(window));
            // Polls up to 2000 × 5 ms, about 10 s, pumping the dispatcher so the cancelled run can
            // end and clear IsConverting.
            for (int i = 0; i < 2000 && MainWindowHost.IsConverting; i++)
            {
                Dispatcher.UIThread.RunJobs();
                Thread.Sleep(5);
            }
            Assert.False(MainWindowHost.IsConverting);
            // Fewer than 202 .cs files shows the run stopped before every file was converted.
            Assert.True(Directory.GetFiles(root, "*.cs", SearchOption.AllDirectories).Length < 202);
            // A cancelled run adds no history row.
            Assert.Equal(rows, ((MainWindowHistoryViewModel)window.DataContext).ConversionHistory.Count);
            Assert.True(window.tbConvert.IsEnabled);
            Assert.False(AppCore.EmergencyBreakActive);
            window.Close();
        }

        [AvaloniaFact]
        public void HistoryIsKeptAcrossARestartAndItsRowsGoBackIntoTheFields()
        {
            var window = OpenConverted(out string root);
            window.Close();

            // A restart: the settings are read again from their file.
            typeof(DorbevoSettings).GetField("values", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
            // The temp path only fills the fields; the row checked below comes from the history
            // saved by the first window.
            window = Open(Path.GetTempPath());
            // The history grid shares the window's view model.
            Assert.Same(window.DataContext, window.grdHistory.DataContext);
            var row = FirstRow(window);
            Assert.Equal(Path.Combine(root, "src"), row.OriginalSource);
            // The message count is stored as text but must parse as an integer.
            Assert.True(int.TryParse(row.OriginalMessages, out _));

            window.grdHistory.SelectedItem = row;
            // Double-tapping the selected row copies its source and target back into the fields.
            window.grdHistory.RaiseEvent(new TappedEventArgs(InputElement.DoubleTappedEvent, null));
            Assert.Equal(Path.Combine(root, "src"), window.txtFolderSource.Text);
            Assert.Equal(Path.Combine(root, "out"), window.txtTarget.Text);

            // The message counts sort as numbers: 2, 9, 10.
            var history = ((MainWindowHistoryViewModel)window.DataContext).ConversionHistory;
            // The history is replaced by three rows whose counts are 9, 10 and 2.
            history.Clear();
            foreach (string count in new[] { "9", "10", "2" })
                history.Add(new ConversionHistoryEntry { OriginalMessages = count });
            // Jobs run so the grid takes in the new rows before it is sorted.
            Dispatcher.UIThread.RunJobs();
            window.grdHistory.Columns[3].Sort();
            Dispatcher.UIThread.RunJobs();
            // Column 3 sorts numerically to 2, 9, 10; sorted as text the order would be 10, 2, 9.
            Assert.Equal(new[] { "2", "9", "10" }, window.grdHistory.CollectionView.Cast<ConversionHistoryEntry>().Select(r => r.OriginalMessages));
            window.Close();
        }

        [AvaloniaFact]
        public void HistoryMenuFollowsTheSelectionAndRemovesRepeatsOrClearsRows()
        {
            var window = OpenConverted(out string root);
            var history = ((MainWindowHistoryViewModel)window.DataContext).ConversionHistory;
            var menu = window.grdHistory.ContextMenu;

            window.grdHistory.SelectedItem = null;
            // With no row selected, Repeat is disabled but clearing the whole list is still
            // offered.
            window.grdHistory.RaiseEvent(new ContextRequestedEventArgs());
            Assert.False(window.ctxRepeatConversion.IsEnabled);
            Assert.True(window.ctxClearEntireList.IsEnabled);
            menu.Close();

            window.grdHistory.SelectedItem = history[0];
            // With a row selected, Repeat is enabled.
            window.grdHistory.RaiseEvent(new ContextRequestedEventArgs());
            Assert.True(window.ctxRepeatConversion.IsEnabled);
            menu.Close();
            // A.cs is deleted and the target emptied, so the repeat shows it reconverts and puts
            // the row's target back in the field.
            File.Delete(Path.Combine(root, "out", "A.cs"));
            window.txtTarget.Text = "";
            Click(window.ctxRepeatConversion);
            Message(window);
            Assert.True(File.Exists(Path.Combine(root, "out", "A.cs")));
            Assert.Equal(Path.Combine(root, "out"), window.txtTarget.Text);

            int rows = history.Count;
            window.grdHistory.SelectedItem = history[0];
            // Delete removes only the selected row.
            Click(window.ctxDeleteFromList);
            Assert.Equal(rows - 1, history.Count);
            Click(window.ctxClearEntireList);
            Assert.Empty(history);
            // Clearing also writes an empty JSON array to the conversion_history setting.
            Assert.Equal("[]", DorbevoSettings.GetSetting("conversion_history", ""));
            window.Close();
        }

        [AvaloniaFact]
        public void CompareShowsTheFilePairsWithOriginalAndConvertedTextSideBySide()
        {
            var window = OpenConverted(out string root);
            // A folder picker leaves a trailing separator, here on the source only.
            window.txtFolderSource.Text += Path.DirectorySeparatorChar;
            window.linkCompare.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
            var compare = WaitForDialog<winCompareSynced>(window);
            // Two pairs, one for each .java file; readme.txt is not listed.
            Assert.Equal(2, compare.lsbFiles.ItemCount);
            // The pair is picked by name, so the test does not depend on the list order.
            compare.lsbFiles.SelectedIndex = compare.lsbFiles.Items.Cast<string>().ToList().FindIndex(s => s.Contains("B.java"));
            Assert.Contains("public class B", compare.txtOriginal.Text);
            // The converted pane shows out/pkg/B.cs exactly, so the pair was found despite the
            // extra separator on the source.
            Assert.Equal(File.ReadAllText(Path.Combine(root, "out", "pkg", "B.cs")), compare.txtConverted.Text);
            compare.Close();
            window.Close();
        }

        [AvaloniaFact]
        public void RemainingMessagesListsTheNotesLeftInConvertedFilesOrSaysThereAreNone()
        {
            string root = MakeJavaFolder();
            // The output is written by hand and no conversion runs; A.cs holds only an ordinary
            // comment, which does not count as a conversion message.
            Directory.CreateDirectory(Path.Combine(root, "out", "sub"));
            File.WriteAllText(Path.Combine(root, "out", "A.cs"), "class A { } // see http://example.org\n");
            var window = Open(root);
            window.linkConversionMessages.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
            Assert.Equal("There are no remaining conversion messages for this item.", Message(window));

            File.WriteAllText(Path.Combine(root, "out", "sub", "B.cs"), "class B\n{\n    //" + Options.MessageOptions.TaskPrefix + " check this\n    int i; // " + Options.MessageOptions.WarningPrefix + " x\n}\n");
            window.linkConversionMessages.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
            var list = WaitForDialog<winRemainingMessages>(window);
            var messages = ((RemainingMessagesViewModel)list.DataContext).Messages;
            // Subfolders are searched too, and each message carries its 1-based line number.
            Assert.Equal(new[] { 3, 4 }, messages.Select(m => m.Line));
            Assert.StartsWith(Options.MessageOptions.TaskPrefix, messages[0].Message);
            list.Close();
            window.Close();
        }

        [AvaloniaFact]
        public void ViewOutputFolderSaysWhenTheFolderIsNotThere()
        {
            string root = MakeJavaFolder();
            var window = Open(root);
            // No conversion ran, so out does not exist yet.
            window.linkViewOutputFolder.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
            Assert.Equal("The path " + Path.Combine(root, "out") + " was not found.", Message(window));
            window.Close();
        }

        [AvaloniaFact]
        public void FilesUnderATargetInsideTheSourceAreNotCopiedAsNonCodeFiles()
        {
            string root = MakeJavaFolder();
            var window = Open(root);
            // The target lies inside the source folder.
            window.txtTarget.Text = Path.Combine(root, "src", "out");
            Options.MiscellaneousOptions.CopyNonCodeFiles = true;
            Press(window.cmdConvert);
            Message(window);
            Options.MiscellaneousOptions.CopyNonCodeFiles = false;
            // The non-code file is copied; the files under the target are not copied into it
            // again, which would create src/out/out.
            Assert.Equal("notes", File.ReadAllText(Path.Combine(root, "src", "out", "readme.txt")));
            Assert.False(Directory.Exists(Path.Combine(root, "src", "out", "out")));
            window.Close();
        }

        [AvaloniaFact]
        public void TheProjectFieldTakesOnlyAJavaProjectFile()
        {
            string root = MakeJavaFolder();
            var window = Open(root);
            window.optProject.IsChecked = true;
            // An existing file that is not a Java project file is reported as not found, and
            // nothing is written.
            window.txtProjectSource.Text = Path.Combine(root, "src", "readme.txt");
            Press(window.cmdConvert);
            Assert.Equal("The path " + window.txtProjectSource.Text + " was not found.", Message(window));
            Assert.False(Directory.Exists(Path.Combine(root, "out")));
            window.Close();
        }
    }
}
