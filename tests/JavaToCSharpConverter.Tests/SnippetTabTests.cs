/*
 * Headless tests for the snippet tab's editing, file, font, scrolling and find features.
 * OpenSnippetTab opens a window on tab 1 with the given pane text. OpenSnippetTabPicking replaces
 * the window's storage provider with a DispatchProxy so that both file pickers return one fixed
 * file. Search drives a FindController directly and returns the resulting selection together with
 * any message box text. Some tests change static settings (FileEncodingSettings, Options) and set
 * them back themselves, because those values outlive the window and would otherwise leak into
 * later tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Headless;
using Avalonia.Headless.XUnit;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Platform.Storage;
using Avalonia.Threading;
using Avalonia.VisualTree;
using Dorbevo;
using Xunit;
using static JavaToCSharpConverter.Tests.MainWindowTests;

namespace JavaToCSharpConverter.Tests
{
    public class SnippetTabTests
    {
        /// <summary>
        /// Both panes default to empty, so callers name only the pane text they need.
        /// </summary>
        private static winMain OpenSnippetTab(string source = "", string output = "")
        {
            var window = OpenMainWindow();
            window.tabMain.SelectedIndex = 1;
            window.txtSnippetSource.Text = source;
            window.txtSnippetOutput.Text = output;
            // Runs the handlers queued by the tab and text changes before the caller acts on the
            // window.
            Dispatcher.UIThread.RunJobs();
            return window;
        }

        /// <summary>
        /// Reads the clipboard of the window's top level, which both the panes and the edit
        /// commands use.
        /// </summary>
        private static Task<string> ClipboardText(Window window) => TopLevel.GetTopLevel(window).Clipboard.GetTextAsync();

        /// <summary>
        /// Raises Click directly on the button, with no pointer input and no menu involved.
        /// </summary>
        private static void Press(Button button) => button.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));

        /// <summary>
        /// Opens a main window whose file pickers answer with the given file; the storage provider
        /// cannot be implemented by user code, so a proxy stands in for the headless one.
        /// </summary>
        private static async Task<winMain> OpenSnippetTabPicking(string path, string output = "")
        {
            // The output pane is preloaded so that the save test has something to write.
            var window = OpenSnippetTab(output: output);
            // Every member called on the returned IStorageProvider is routed to
            // PickingProvider.Invoke; the cast goes through object because the proxy type derives
            // from PickingProvider.
            var provider = DispatchProxy.Create<IStorageProvider, PickingProvider>();
            ((PickingProvider)(object)provider).File = await window.StorageProvider.TryGetFileFromPathAsync(new Uri(path));
            // Writes TopLevel's private _storageProvider field so that window.StorageProvider
            // hands out the proxy; if the field is absent, GetField returns null and this line
            // throws.
            typeof(TopLevel).GetField("_storageProvider", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(window, provider);
            return window;
        }

        public class PickingProvider : DispatchProxy
        {
            /// <summary>
            /// The file answered by both pickers; it is set after the proxy is created.
            /// </summary>
            internal IStorageFile File;

            /// <summary>
            /// Dispatches on the member name. The open picker gets a one-element list, the save
            /// picker gets the file itself, and any other member gets a completed task holding a
            /// null folder.
            /// </summary>
            protected override object Invoke(MethodInfo method, object[] args) => method.Name switch
            {
                nameof(IStorageProvider.OpenFilePickerAsync) => Task.FromResult<IReadOnlyList<IStorageFile>>(new[] { File }),
                nameof(IStorageProvider.SaveFilePickerAsync) => Task.FromResult(File),
                _ => Task.FromResult<IStorageFolder>(null)
            };
        }

        [AvaloniaFact]
        public async Task InsertFileReadsTheChosenFileWithTheFileEncodingOnTheSnippetTab()
        {
            string path = Path.GetTempFileName();
            // Writes 'c' followed by one byte that only decodes to U+00E9 under code page 1252, so
            // the assertion proves the setting was used to read the file.
            File.WriteAllBytes(path, new byte[] { (byte)'c', 0xE9 });
            // Static setting; it is set back to 65001 before the assertions, so a failing assert
            // cannot leave 1252 in place for other tests.
            FileEncodingSettings.CodePage = 1252;
            var window = await OpenSnippetTabPicking(path);
            // Starts on tab 0 to show that Insert File switches to the snippet tab, as checked
            // afterwards.
            window.tabMain.SelectedIndex = 0;
            Click(window.mnuFileMenuInsertFile);
            Dispatcher.UIThread.RunJobs();
            FileEncodingSettings.CodePage = 65001;
            Assert.Equal("c\u00E9", window.txtSnippetSource.Text);
            Assert.Equal(1, window.tabMain.SelectedIndex);
            window.Close();
        }

        [AvaloniaFact]
        public async Task AFileDroppedOnTheSourcePaneIsInsertedAndOneDroppedOnTheOutputIsNot()
        {
            var window = OpenSnippetTab();
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "class A {}");
            // One data object carrying the temp file is dropped on both panes in turn.
            var data = new DataTransfer();
            data.Add(DataTransferItem.CreateFile(await window.StorageProvider.TryGetFileFromPathAsync(new Uri(path))));
            // A drop on the output pane must leave the source untouched; only the source pane
            // accepts files.
            window.txtSnippetOutput.RaiseEvent(new DragEventArgs(DragDrop.DropEvent, data, window.txtSnippetOutput, new Point(), KeyModifiers.None));
            Assert.Equal("", window.txtSnippetSource.Text);
            window.txtSnippetSource.RaiseEvent(new DragEventArgs(DragDrop.DropEvent, data, window.txtSnippetSource, new Point(), KeyModifiers.None));
            Assert.Equal("class A {}", window.txtSnippetSource.Text);
            window.Close();
        }

        [AvaloniaFact]
        public async Task EditMenuAndItsHotKeysActOnThePaneThatLastHadTheFocus()
        {
            var window = OpenSnippetTab("int a;", "int b;");
            window.txtSnippetSource.Focus();
            window.txtSnippetSource.SelectAll();
            // Opening the menu with the mouse takes the focus from the pane.
            window.cmdInsertFile.Focus();
            // Cut acts on the source pane, the last pane to have focus, even though a button now
            // holds the focus.
            Click(window.mnuCut);
            Dispatcher.UIThread.RunJobs();
            Assert.Equal("", window.txtSnippetSource.Text);
            // Ctrl+V pastes the cut text back into that same pane.
            window.KeyPress(Key.V, RawInputModifiers.Control, PhysicalKey.V, "v");
            Dispatcher.UIThread.RunJobs();
            Assert.Equal("int a;", window.txtSnippetSource.Text);
            // Undo takes effect without RunJobs and removes the paste, leaving the pane empty.
            Click(window.mnuUndo);
            Assert.Equal("", window.txtSnippetSource.Text);

            window.txtSnippetOutput.Focus();
            window.txtSnippetOutput.SelectAll();
            // On the output pane, Cut copies the selection but the text stays, so it behaves as a
            // copy.
            Click(window.mnuCut);
            Dispatcher.UIThread.RunJobs();
            Assert.Equal("int b;", await ClipboardText(window));
            Assert.Equal("int b;", window.txtSnippetOutput.Text);
            window.Close();
        }

        [AvaloniaFact]
        public async Task PaneContextMenusSelectCopyAndClearTheirPane()
        {
            var window = OpenSnippetTab("int a;", "int b;");
            // Context menu items act on their own pane, with no focus set beforehand.
            Click(window.ctxOutputSelectAll);
            Click(window.ctxOutputCopySelected);
            Dispatcher.UIThread.RunJobs();
            Assert.Equal("int b;", await ClipboardText(window));
            Click(window.ctxSourceSelectAll);
            Assert.Equal("int a;", window.txtSnippetSource.SelectedText);
            Click(window.ctxSourceClear);
            Click(window.ctxOutputClear);
            Dispatcher.UIThread.RunJobs();
            Assert.Equal("", window.txtSnippetSource.Text + window.txtSnippetOutput.Text);
            // With the output emptied, Copy All is disabled.
            Assert.False(window.ctxOutputCopyAll.IsEnabled);
            window.Close();
        }

        [AvaloniaFact]
        public async Task CopyAllPutsTheWholeOutputOnTheClipboard()
        {
            var window = OpenSnippetTab(output: "class A\n{\n}");
            Press(window.tbCopyAllConvertedCode);
            Dispatcher.UIThread.RunJobs();
            Assert.Equal("class A\n{\n}", await ClipboardText(window));
            window.Close();
        }

        [AvaloniaFact]
        public async Task SaveWritesTheOutputWithAByteOrderMark()
        {
            string path = Path.GetTempFileName();
            var window = await OpenSnippetTabPicking(path, "class A {}");
            Press(window.cmdSaveSnippet);
            Dispatcher.UIThread.RunJobs();
            // The file must begin with the UTF-8 byte order mark EF BB BF and then 'c';
            // ReadAllText removes the mark, so the text still compares equal.
            Assert.Equal(new byte[] { 0xEF, 0xBB, 0xBF, (byte)'c' }, File.ReadAllBytes(path).Take(4));
            Assert.Equal("class A {}", File.ReadAllText(path));
            window.Close();
        }

        [AvaloniaFact]
        public void ClearEmptiesBothPanes()
        {
            var window = OpenSnippetTab("int a;", "int b;");
            // Clear takes effect without RunJobs.
            Click(window.mnuClear);
            Assert.Equal("", window.txtSnippetSource.Text + window.txtSnippetOutput.Text);
            window.Close();
        }

        [AvaloniaFact]
        public void TheChosenSourceFontAppliesAndComesBackAtTheNextStart()
        {
            var window = OpenSnippetTab();
            Click(window.ctxSourceFont);
            var dialog = OwnedDialog<winFont>(window);
            // The first family is whichever the dialog lists first; the test compares only against
            // what the pane then reports.
            dialog.lsbFamilies.SelectedIndex = 0;
            dialog.numSize.Value = 17;
            Press(dialog.cmdOK);
            Dispatcher.UIThread.RunJobs();
            Assert.Equal(17, window.txtSnippetSource.FontSize);
            string family = window.txtSnippetSource.FontFamily.Name;
            window.Close();
            // A fresh window restores the source font from saved settings, and the output pane
            // keeps its own size, so the font is kept per pane.
            var again = OpenMainWindow();
            Assert.Equal(17, again.txtSnippetSource.FontSize);
            Assert.Equal(family, again.txtSnippetSource.FontFamily.Name);
            Assert.NotEqual(17, again.txtSnippetOutput.FontSize);
            again.Close();
        }

        [AvaloniaFact]
        public void SynchronizedScrollingMovesTheOtherPaneAndIsKept()
        {
            var window = OpenSnippetTab();
            window.chkSyncScrolling.IsChecked = true;
            // The output has twice as many lines as the source, so the extents differ and a
            // proportional position can be told apart from an equal offset.
            window.txtSnippetSource.Text = string.Concat(Enumerable.Repeat("int a;\n", 200));
            window.txtSnippetOutput.Text = string.Concat(Enumerable.Repeat("int b;\n", 400));
            Dispatcher.UIThread.RunJobs();
            // TranslatePoint maps (20, 20) inside the source pane into window coordinates for
            // MouseMove.
            window.MouseMove(window.txtSnippetSource.TranslatePoint(new Point(20, 20), window).Value);
            var source = window.txtSnippetSource.GetVisualDescendants().OfType<ScrollViewer>().First();
            var output = window.txtSnippetOutput.GetVisualDescendants().OfType<ScrollViewer>().First();
            source.Offset = new Vector(0, source.Extent.Height / 2);
            Dispatcher.UIThread.RunJobs();
            // Compares the ratio of offset to extent, rounded to two decimal places.
            Assert.Equal(0.5, output.Offset.Y / output.Extent.Height, 2);
            window.Close();
            // The checkbox state in a new window comes from the saved option.
            Assert.True(OpenMainWindow().chkSyncScrolling.IsChecked);
            Assert.True(Options.MiscellaneousOptions.SyncScrolling);
            // Options persists across windows, so the test turns it off again.
            Options.MiscellaneousOptions.SyncScrolling = false;
        }

        [AvaloniaFact]
        public void FindSelectsTheTermInTheFocusedPaneAndEnablesFindAgain()
        {
            var window = OpenSnippetTab("int count; count++;");
            window.txtSnippetSource.Focus();
            Click(window.mnuFind);
            var find = OwnedDialog<winFind>(window);
            find.txtFindTerm.Text = "count";
            Press(find.cmdFind);
            Dispatcher.UIThread.RunJobs();
            // "count" first occurs at 4, ending at 9; Find Again then finds the one at 11, after
            // "int count; ".
            Assert.Equal((4, 9), (window.txtSnippetSource.SelectionStart, window.txtSnippetSource.SelectionEnd));
            Assert.True(window.mnuFindAgain.IsEnabled);
            Click(window.mnuFindAgain);
            Dispatcher.UIThread.RunJobs();
            Assert.Equal(11, window.txtSnippetSource.SelectionStart);
            window.Close();
        }

        /// <summary>
        /// Runs a search in the source pane from the caret and returns the selection, or the message shown.
        /// </summary>
        private static (int, int, string) Search(string text, int caret, string term, bool matchCase, bool wholeWord, bool regex)
        {
            // The caret sets where the search begins.
            var window = OpenSnippetTab(text);
            window.txtSnippetSource.CaretIndex = caret;
            // StartSearch returns a task, which must have completed once RunJobs has drained the
            // queue.
            var search = new FindController(window.txtSnippetSource, window).StartSearch(term, matchCase, wholeWord, regex);
            Dispatcher.UIThread.RunJobs();
            // The message is null when no message box opened, so a successful match yields a null
            // third item.
            string message = window.OwnedWindows.OfType<winMessageBoxSimple>().LastOrDefault()?.txtMessage.Text;
            var found = (window.txtSnippetSource.SelectionStart, window.txtSnippetSource.SelectionEnd, message);
            window.Close();
            Assert.True(search.IsCompleted);
            return found;
        }

        [AvaloniaFact]
        public void FindHonoursWholeWordMatchCaseAndRegexAndWrapsToTheStart()
        {
            // A match that starts exactly at the caret is skipped. From 0, the whole word "cat" at
            // 0 is passed over, "concat" fails the whole-word rule, and the match is at 11..14.
            Assert.Equal((11, 14, null), Search("cat concat cat", 0, "cat", false, true, false));
            Assert.Equal((8, 11, null), Search("Cat cat CAT", 0, "CAT", true, false, false));
            // Without Match Case, "Cat" at 0 is skipped as lying at the caret, so the lower-case
            // "cat" at 4 is found.
            Assert.Equal((4, 7, null), Search("Cat cat CAT", 0, "CAT", false, false, false));
            // The regex is case-insensitive here as well; "x1" at the caret is skipped and "x22"
            // at 3..6 matches.
            Assert.Equal((3, 6, null), Search("x1 x22", 0, "X\\d+", false, false, true));
            // From caret 5 there is no match ahead, so the search wraps around to the start.
            Assert.Equal((0, 3, null), Search("cat dog", 5, "cat", false, false, false));
        }

        [AvaloniaFact]
        public void FindReportsAnEmptyPaneATermNotFoundAndABadRegex()
        {
            Assert.Equal("The term \"dog\" was not found.", Search("cat", 0, "dog", false, false, false).Item3);
            // An unbalanced "(" makes the regex throw, which is reported in a message box instead
            // of escaping.
            Assert.Contains("regex specified caused an exception", Search("cat", 0, "(", false, false, true).Item3);
            var window = OpenSnippetTab();
            window.txtSnippetSource.Focus();
            Press(window.tbFind);
            Dispatcher.UIThread.RunJobs();
            // The find commands check for empty text first, naming the pane that holds focus.
            Assert.Equal("There is no original code to search.", window.OwnedWindows.OfType<winMessageBoxSimple>().Last().txtMessage.Text);
            window.OwnedWindows.Last().Close();
            window.txtSnippetOutput.Focus();
            Click(window.mnuFind);
            Dispatcher.UIThread.RunJobs();
            Assert.Equal("There is no converted code to search.", window.OwnedWindows.OfType<winMessageBoxSimple>().Last().txtMessage.Text);
            window.Close();
        }

        [AvaloniaFact]
        public async Task PasteGoesToTheSourcePaneAfterTheOutputHadTheFocus()
        {
            var window = OpenSnippetTab("int a;", "int b;");
            await TopLevel.GetTopLevel(window).Clipboard.SetTextAsync("int c;");
            // The caret sits at the end of "int a;" so both pastes append there.
            window.txtSnippetSource.CaretIndex = 6;
            window.txtSnippetOutput.Focus();
            // Even with the output focused, the toolbar and menu Paste both insert into the source
            // pane, and the output is left unchanged.
            Press(window.tbPaste);
            Dispatcher.UIThread.RunJobs();
            Click(window.mnuPaste);
            Dispatcher.UIThread.RunJobs();
            Assert.Equal("int a;int c;int c;", window.txtSnippetSource.Text);
            Assert.Equal("int b;", window.txtSnippetOutput.Text);
            window.Close();
        }

        [AvaloniaFact]
        public void ASnippetConversionThatThrowsShowsTheErrorBox()
        {
            // This source makes the converter throw; the error must show in a box starting
            // "Exception:", the output must stay empty, and Convert must be enabled again.
            var window = OpenSnippetTab("default ->");
            // On the user interface's own context the conversion runs on the worker.
            System.Threading.SynchronizationContext.SetSynchronizationContext(new AvaloniaSynchronizationContext());
            Press(window.cmdConvertSnippet);
            Dispatcher.UIThread.RunJobs();
            Assert.StartsWith("Exception:", OwnedDialog<winMessageBoxSimple>(window).txtMessage.Text);
            Assert.Equal("", window.txtSnippetOutput.Text);
            Assert.True(window.cmdConvertSnippet.IsEnabled);
            window.Close();
        }
    }
}
