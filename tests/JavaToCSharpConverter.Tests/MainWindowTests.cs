/*
 * Holds the helpers shared by the headless UI tests, and checks of the main window's start state,
 * tab-dependent commands, menus, dialogs, saved size and error handling. OpenMainWindow,
 * OwnedDialog and Click are internal static, and the other test classes import them with using
 * static. OpenMainWindow and OwnedDialog run the dispatcher's queued jobs so a window or dialog
 * exists before the test reads it; Click only raises the event.
 */
using System;
using System.Linq;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.Interactivity;
using Avalonia.Threading;
using Dorbevo;
using Xunit;

namespace JavaToCSharpConverter.Tests
{
    public class MainWindowTests
    {
        internal static winMain OpenMainWindow()
        {
            var window = new winMain();
            // Show and then RunJobs, so the window has opened and its queued work is done before
            // the test reads any control.
            window.Show();
            Dispatcher.UIThread.RunJobs();
            return window;
        }

        /// <summary>
        /// Runs pending jobs once and takes the newest owned window of type T; unlike WaitForDialog
        /// it does not poll, and Last throws InvalidOperationException if none is open.
        /// </summary>
        internal static T OwnedDialog<T>(Window owner) where T : Window
        {
            Dispatcher.UIThread.RunJobs();
            return owner.OwnedWindows.OfType<T>().Last();
        }

        /// <summary>
        /// Raises MenuItem.ClickEvent directly; no dispatcher jobs run afterwards.
        /// </summary>
        internal static void Click(MenuItem item) => item.RaiseEvent(new RoutedEventArgs(MenuItem.ClickEvent));

        [AvaloniaFact]
        public void MainWindowOpensAsFreeEditionWithMenuToolbarAndTabs()
        {
            var window = OpenMainWindow();
            Assert.Equal("Java to C# Converter - Free Edition", window.Title);
            Assert.Equal(2, window.tabMain.ItemCount);
            Assert.Equal("Project & Folder Converter", ((TabItem)window.tabMain.Items[0]).Header);
            Assert.True(window.tbConvert.IsVisible);
            // The tests menu is hidden.
            Assert.False(window.mnuMainMenuTests.IsVisible);
            window.Close();
        }

        [AvaloniaFact]
        public void ChoosingATabEnablesItsCommandsAndDisablesTheOthers()
        {
            var window = OpenMainWindow();
            // On the folder tab only the folder commands are enabled; Save and the snippet context
            // menu are off.
            window.tabMain.SelectedIndex = 0;
            Assert.True(window.mnuConvertFolder.IsEnabled);
            Assert.False(window.mnuConvertSnippet.IsEnabled);
            Assert.False(window.mnuSave.IsEnabled);
            Assert.False(window.txtSnippetSource.ContextMenu.IsEnabled);

            window.tabMain.SelectedIndex = 1;
            Assert.False(window.mnuConvertFolder.IsEnabled);
            Assert.True(window.mnuConvertSnippet.IsEnabled);
            Assert.True(window.mnuFileMenuInsertFile.IsEnabled);
            // On the snippet tab Save stays disabled until the output box has text.
            Assert.False(window.mnuSave.IsEnabled);
            window.txtSnippetOutput.Text = "class A { }";
            // The enabled state is only updated after the queued jobs run.
            Dispatcher.UIThread.RunJobs();
            Assert.True(window.mnuSave.IsEnabled);
            Assert.True(window.txtSnippetSource.ContextMenu.IsEnabled);
            window.Close();
        }

        [AvaloniaFact]
        public void FileExitClosesTheWindow()
        {
            var window = OpenMainWindow();
            bool closed = false;
            window.Closed += (_, _) => closed = true;
            // Exit is found by structure: the first Menu in the window's DockPanel, its first
            // top-level item, and the last MenuItem inside it.
            var exit = ((MenuItem)((Menu)((DockPanel)window.Content).Children.OfType<Menu>().First()).Items[0]).Items.OfType<MenuItem>().Last();
            Click(exit);
            Assert.True(closed);
        }

        [AvaloniaFact]
        public void AboutShowsTheFreeEdition()
        {
            var window = OpenMainWindow();
            Click(window.mnuAbout);
            var about = OwnedDialog<winAbout>(window);
            Assert.StartsWith("Java to C# Converter - Free Edition", about.lblProductAndVersionNumber.Content.ToString());
            // The registration code box is hidden in the free edition.
            Assert.False(about.txtRegCode.IsVisible);
            about.Close();
            window.Close();
        }

        [AvaloniaFact]
        public void LicenseAgreementIsShownReadOnly()
        {
            var window = OpenMainWindow();
            Click(window.mnuEULA);
            var agreement = OwnedDialog<winEUA>(window);
            Assert.Contains("License Agreement", agreement.txtEUA.Text);
            Assert.True(agreement.txtEUA.IsReadOnly);
            // The agreement is only shown, so the accept option is hidden.
            Assert.False(agreement.optAcceptAgreement.IsVisible);
            agreement.Close();
            window.Close();
        }

        [AvaloniaFact]
        public void WindowSizeAndMaximizedStateComeBackAtTheNextStart()
        {
            var window = OpenMainWindow();
            window.Width = 900;
            window.Height = 650;
            Dispatcher.UIThread.RunJobs();
            // The size is saved when the window closes and read by the next window.
            window.Close();
            var again = OpenMainWindow();
            Assert.Equal(900, again.Width);
            Assert.Equal(650, again.Height);
            // The maximized state is saved the same way and restored for the third window.
            again.WindowState = WindowState.Maximized;
            Dispatcher.UIThread.RunJobs();
            again.Close();
            var third = OpenMainWindow();
            Assert.Equal(WindowState.Maximized, third.WindowState);
            // Set back to Normal before closing, since the saved state would otherwise open later
            // windows maximized.
            third.WindowState = WindowState.Normal;
            third.Close();
        }

        [AvaloniaFact]
        public void AnUnhandledExceptionIsShownInTheErrorBox()
        {
            var window = OpenMainWindow();
            // An exception thrown inside a dispatcher job ends up in the error box owned by the
            // main window.
            Avalonia.Threading.Dispatcher.UIThread.Post(() => throw new InvalidOperationException("boom"));
            var box = OwnedDialog<winMessageBoxSimple>(window);
            Assert.Contains("boom", box.txtMessage.Text);
            box.Close();
            window.Close();
        }
    }
}
