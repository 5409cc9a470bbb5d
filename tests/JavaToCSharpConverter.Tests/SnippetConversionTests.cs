/*
 * Headless Avalonia tests that drive the main window's snippet tab through converting pasted
 * source, cancelling a conversion that is still running, and loading a sample from the samples
 * menu. Each test opens a fresh window, sets pane text and tab, raises clicks, then calls
 * Dispatcher.UIThread.RunJobs so that work queued on the UI thread runs before the assertions. The
 * constructor resets DorbevoSettings options so that no test inherits settings changed by another.
 */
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
    public class SnippetConversionTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so this reset runs before each one.
        /// </summary>
        public SnippetConversionTests() => DorbevoSettings.ResetOptions();

        [AvaloniaFact]
        public void ConvertButtonConvertsTheSourcePaneAndShowsTheNagOnce()
        {
            var window = OpenMainWindow();
            // Index 1 is the tab holding the snippet panes; the sample test below expects that
            // index after a sample is chosen.
            window.tabMain.SelectedIndex = 1;
            window.txtSnippetSource.Text = "public class A extends B\n{\n\tfinal int x = 1;\n}";
            window.cmdConvertSnippet.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
            Dispatcher.UIThread.RunJobs();
            // Carriage returns are stripped so the check passes whether the output uses CRLF or
            // LF; the trace shows extends becoming ':', the final field becoming internal
            // readonly, and the tab becoming four spaces.
            Assert.Equal("public class A : B\n{\n    internal readonly int x = 1;\n}", window.txtSnippetOutput.Text.Replace("\r", ""));
            Assert.True(window.mnuConvertSnippet.IsEnabled);
            Assert.False(window.ctxCancelConversion.IsEnabled);
            // OwnedDialog fails the test unless the first conversion opened a winFreeEditionNag;
            // closing it means that any nag seen after the second conversion must be new.
            OwnedDialog<winFreeEditionNag>(window).Close();
            Click(window.mnuConvertSnippet);
            Dispatcher.UIThread.RunJobs();
            // The second conversion, started from the menu item, must not open the nag again.
            Assert.Empty(window.OwnedWindows.OfType<winFreeEditionNag>());
            window.Close();
        }

        [AvaloniaFact]
        public void CancelStopsARunningConversion()
        {
            var window = OpenMainWindow();
            window.tabMain.SelectedIndex = 1;
            window.txtSnippetSource.Text = "class A\n{\n}";
            // With the Avalonia context installed, the conversion runs on the worker, so it is
            // still running when the posted callback below executes.
            System.Threading.SynchronizationContext.SetSynchronizationContext(new AvaloniaSynchronizationContext());
            bool cancelWasEnabled = false;
            Click(window.ctxConvertSnippet);
            // The callback is queued behind the conversion's start and runs inside RunJobs. It
            // records whether cancel is enabled and both convert commands are disabled during the
            // run, then cancels.
            Dispatcher.UIThread.Post(() =>
            {
                cancelWasEnabled = window.ctxCancelConversion.IsEnabled && window.tbCancel.IsEnabled && !window.cmdConvertSnippet.IsEnabled && !window.mnuConvertSnippet.IsEnabled;
                Click(window.ctxCancelConversion);
            });
            Dispatcher.UIThread.RunJobs();
            Assert.True(cancelWasEnabled);
            // A cancelled run must leave no output, null or empty.
            Assert.True(string.IsNullOrEmpty(window.txtSnippetOutput.Text));
            window.Close();
        }

        [AvaloniaFact]
        public void ASampleFromTheMenuFillsBothPanes()
        {
            var window = OpenMainWindow();
            // Single throws unless exactly one sample item has this header.
            var item = window.ctxSamples.Items.OfType<MenuItem>().Single(i => (string)i.Header == "Generic Methods");
            Click(item);
            Dispatcher.UIThread.RunJobs();
            Assert.Equal("public <T> void Generic()\n{\n}", window.txtSnippetSource.Text);
            Assert.Equal("public void Generic<T>()\n{\n}", window.txtSnippetOutput.Text.Replace("\r", ""));
            // Choosing a sample also switches to the snippet tab.
            Assert.Equal(1, window.tabMain.SelectedIndex);
            window.Close();
        }
    }
}
