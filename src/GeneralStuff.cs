/*
 * Remembers window placement and runs text searches. DialogPositionMemory writes the main window's
 * state, size and position, and each other window's size and position, to DorbevoSettings under
 * string keys, and reads them back on restore. FindController searches a TextBox for a term, by
 * plain text, whole word or regex. Its term and options sit in static fields, so StartSearch
 * records them once and any later FindNext on any instance reuses them.
 */
#pragma warning disable CS1573

using System;
using System.Numerics;
using System.Text.RegularExpressions;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Dorbevo;

static class DialogPositionMemory
{
    /// <summary>
    /// Fixed setting keys for the main window; the per-window keys further down are built from each
    /// window's title instead.
    /// </summary>
    private const string WindowStateMain = "main_window_state";
    private const string WasMaximizedBeforeMinimizedMain = "maximized_before_minimized";
    private const string WidthMain = "main_window_width_avalonia";
    private const string HeightMain = "main_window_height_avalonia";
    private const string XMain = "main_window_x_avalonia";
    private const string YMain = "main_window_y_avalonia";
    /// <summary>
    /// A saved Maximized state, or a Minimized state that was recorded while maximized, reopens
    /// maximized and skips size and position. Otherwise a saved size is applied only if it is
    /// nonzero and at least the window's minimum, e.g. a saved width of 300 against a MinWidth of
    /// 400 is ignored.
    /// </summary>
    public static void RestoreWindowState(Window winMain)
    {
        var ws = DorbevoSettings.GetSetting(WindowStateMain, "Normal");
        if (ws == nameof(WindowState.Maximized))
        {
            winMain.WindowState = WindowState.Maximized;
            return;
        }
        else if (ws == nameof(WindowState.Minimized) && DorbevoSettings.GetSetting(WasMaximizedBeforeMinimizedMain, false))
        {
            winMain.WindowState = WindowState.Maximized;
            return;
        }

        var width = DorbevoSettings.GetSetting(WidthMain, 0);
        var height = DorbevoSettings.GetSetting(HeightMain, 0);
        if (width != 0 && width >= winMain.MinWidth)
            winMain.Width = width;
        if (height != 0 && height >= winMain.MinHeight)
            winMain.Height = height;

        int locationX = DorbevoSettings.GetSetting(XMain, 0);
        int locationY = DorbevoSettings.GetSetting(YMain, 0);
        // Position is restored only when both coordinates are positive, so a stored 0 (the default
        // when nothing was saved) or any negative coordinate leaves the window where the platform
        // placed it.
        if (locationX > 0 && locationY > 0)
            winMain.Position = new PixelPoint(locationX, locationY);
    }
    /// <summary>
    /// prevWindowState, prevWidth and prevHeight are used only when the window is now minimized;
    /// they then stand in for the window's current state and size.
    /// </summary>
    public static void SaveWindowState(Window winMain, Avalonia.Controls.WindowState prevWindowState, int prevWidth, int prevHeight)
    {
        // The state is saved on every call, so RestoreWindowState can tell maximized, minimized
        // and normal apart.
        DorbevoSettings.SaveSetting(WindowStateMain, winMain.WindowState.ToString());
        if (winMain.WindowState == WindowState.Minimized)
        {
            // When the user restores the window after minimize, it doesn't go back to maximized, but I want it to.  This sets it up that way.
            DorbevoSettings.SaveSetting(WasMaximizedBeforeMinimizedMain, prevWindowState == WindowState.Maximized);

            // When minimized, size becomes changed, so we want to put back the previous size here
            DorbevoSettings.SaveSetting(WidthMain, prevWidth);
            DorbevoSettings.SaveSetting(HeightMain, prevHeight);
        }
        else if (winMain.WindowState == WindowState.Normal)
        {
            // Sizes are truncated to int, e.g. a width of 812.6 is stored as 812.
            DorbevoSettings.SaveSetting(WidthMain, (int)winMain.Width);
            DorbevoSettings.SaveSetting(HeightMain, (int)winMain.Height);

            DorbevoSettings.SaveSetting(XMain, winMain.Position.X);
            DorbevoSettings.SaveSetting(YMain, winMain.Position.Y);
        }
        // NOTE: intentionally not doing anything in here if the window is maximized
    }

    /// <summary>
    /// Per-window keys come from KeyFormatter.MakeKey on the window title, so two windows whose
    /// titles give the same key share one set of stored geometry.
    /// </summary>
    private static string getJoinedStr(Window win) { return (KeyFormatter.MakeKey(win.Title) + "_avalonia_"); }
    private static string getWidthStr(Window win) { return (getJoinedStr(win) + "width"); }
    private static string getHeightStr(Window win) { return (getJoinedStr(win) + "height"); }
    private static string getXStr(Window win) { return (getJoinedStr(win) + "x"); }
    private static string getYStr(Window win) { return (getJoinedStr(win) + "y"); }

    /// <summary>
    /// A missing setting reads as 0 and, like any stored size smaller than the current one, is
    /// ignored; position follows the same both-positive rule as RestoreWindowState.
    /// </summary>
    public static void RestoreWindowGeometry(Window win)
    {
        // never shrink the window below its default size
        var width = DorbevoSettings.GetSetting(getWidthStr(win), 0);

        if (width > win.Width)
            win.Width = width;
        var height = DorbevoSettings.GetSetting(getHeightStr(win), 0);
        if (height > win.Height)
            win.Height = height;

        int locationX = DorbevoSettings.GetSetting(getXStr(win), 0);
        int locationY = DorbevoSettings.GetSetting(getYStr(win), 0);
        if (locationX > 0 && locationY > 0)
            win.Position = new PixelPoint(locationX, locationY);
    }
    /// <summary>
    /// Only a normal window is saved, so geometry taken while maximized or minimized never
    /// overwrites the last normal size and position.
    /// </summary>
    public static void SaveWindowGeometry(Window win)
    {
        if (win.WindowState == WindowState.Normal)
        {
            DorbevoSettings.SaveSetting(getWidthStr(win), (int)win.Width);
            DorbevoSettings.SaveSetting(getHeightStr(win), (int)win.Height);

            DorbevoSettings.SaveSetting(getXStr(win), win.Position.X);
            DorbevoSettings.SaveSetting(getYStr(win), win.Position.Y);
        }
    }
}

/// <summary>
/// The search term and options are static and shared by every instance, so a term entered through
/// one text box's Find dialog is the one FindNext uses on any other.
/// </summary>
sealed class FindController
{
    private static bool LastMatchUsingRegEx = false;
    private static Regex regularExpression;
    private static bool LastMatchCase = false, LastMatchWholeWord = false;
    private readonly TextBox textBox;
    private readonly Window window;

    public FindController(TextBox textBox, Window window)
    {
        this.textBox = textBox;
        this.window = window;
    }

    /// <summary>
    /// Static, so it reports whether any instance has stored a non-empty term through StartSearch.
    /// </summary>
    public static bool HasSearchTerm { get => LastFind.Length > 0; }

    public async System.Threading.Tasks.Task FindInCode(CodeSide whichOne)
    {
        // regular find
        if (textBox.Text.Trim().Length == 0)
        {
            if (whichOne == CodeSide.OriginalCode)
                await DialogHelper.ShowInfoMessage(window, "There is no original code to search.");
            else
                await DialogHelper.ShowInfoMessage(window, "There is no converted code to search.");
            textBox.Focus();
            return;
        }
        string initialText;
        // The selection is skipped when the last search used a regex, so the stored pattern stays
        // as the dialog's initial text.
        if (textBox.SelectedText.Length > 0 && !LastMatchUsingRegEx)
            initialText = textBox.SelectedText;
        else
            if (LastFind.Length > 0)
            initialText = LastFind;
        else
            initialText = "";
        string title;
        if (whichOne == CodeSide.OriginalCode)
            title = "Find in Original Code";
        else
            title = "Find in Converted Code";
        // The controller passes itself to the dialog together with the last chosen options.
        var dialog = new winFind(title, initialText, LastMatchCase, LastMatchWholeWord, LastMatchUsingRegEx, this);    // use to set initial values the user last chose for the Find
        await dialog.ShowDialog(window);
    }
    public async System.Threading.Tasks.Task FindNext()
    {
        await FindIt();
    }
    /// <summary>
    /// Records the term and options for later FindNext calls, then compiles a regex when one is
    /// asked for; an invalid pattern shows a message and returns without searching.
    /// </summary>
    public async System.Threading.Tasks.Task StartSearch(string find, bool matchCase, bool matchWholeWord, bool matchUsingRegEx)
    {
        LastFind = find;
        LastMatchCase = matchCase;
        LastMatchWholeWord = matchWholeWord;
        LastMatchUsingRegEx = matchUsingRegEx;
        if (matchUsingRegEx)
        {
            try
            {
                // Case-insensitive unless matchCase is set; the compiled regex stays in a static
                // field, where FindIt's searches reuse it.
                regularExpression = new Regex(LastFind, LastMatchCase ? RegexOptions.None : RegexOptions.IgnoreCase);
            }
            catch (ArgumentException)
            {
                await DialogHelper.ShowInfoMessage(MainWindowHost.MainWindow, RegexErrorMessage);
                return;
            }
        }
        await FindIt();
    }
    /// <summary>
    /// Searches from one past the selection start, so repeated calls step past the current match,
    /// then wraps to the start of the text. For example, with a match selected at 10 the next
    /// search begins at 11, and "not found" appears only when both passes fail.
    /// </summary>
    private async System.Threading.Tasks.Task FindIt()
    {
        string str = textBox.Text;
        Match regexMatch = null;
        bool regexException = false;
        int result = -1;
        // With the selection at the last character or beyond, there is no text ahead to search, so
        // only the wrapped search from 0 runs.
        if (textBox.SelectionStart + 1 < str.Length)
            result = findMatch(str, textBox.SelectionStart + 1, out regexMatch, out regexException);
        if (result == -1)
        {
            result = findMatch(str, 0, out regexMatch, out regexException);
            if (result == -1)
                await DialogHelper.ShowInfoMessage(window, "The term \"" + LastFind + "\" was not found.");
        }

        // regexException reflects only the last findMatch call, which is the wrapped one whenever
        // the first found nothing.
        if (regexException)
            await DialogHelper.ShowInfoMessage(MainWindowHost.MainWindow, RegexErrorMessage);

        if (result > -1)
        {
            // regexMatch is non-null here in regex mode, because a result above -1 in that mode
            // comes only from a successful Match.
            textBox.CaretIndex = result;
            textBox.SelectionStart = result;
            if (LastMatchUsingRegEx)
                textBox.SelectionEnd = result + regexMatch.Length;
            else
                textBox.SelectionEnd = result + LastFind.Length;
            textBox.Focus();
        }
    }
    /// <summary>
    /// Returns the match index or -1; m is set only for regex searches, and regexFailed reports a
    /// failure inside Regex.Match.
    /// </summary>
    private int findMatch(string str, int startPos, out Match m, out bool regexFailed)
    {
        m = null;
        regexFailed = false;
        // Non-regex searches choose among four routines from the match-case and whole-word flags;
        // only the case-sensitive, non-whole-word path uses string.IndexOf, which compares by
        // culture.
        if (LastMatchUsingRegEx)
        {
            try
            {
                m = regularExpression.Match(str, startPos);
                if (m.Success)
                    return m.Index;
                else
                    return -1;
            }
            catch
            {
                // Any exception from Match is reported through regexFailed instead of propagating.
                regexFailed = true;
                return -1;
            }
        }
        else
            if (LastMatchCase && LastMatchWholeWord)
            return WholeWordFinder.IndexOfWholeWord(str, LastFind, startPos, false, true);
        else
            if (LastMatchCase)
            return str.IndexOf(LastFind, startPos);
        else
            if (LastMatchWholeWord)
            return WholeWordFinder.IndexOfWholeWord(str, LastFind, startPos, false, false);
        else
            return RegCodeFormatter.IndexOfIgnoreCase(str, LastFind, startPos);
    }
    /// <summary>
    /// Starts empty, so HasSearchTerm stays false until StartSearch stores a non-empty term.
    /// </summary>
    private static string LastFind = "";
    private const string RegexErrorMessage = "The regex specified caused an exception in the call to System.Text.RegularExpressions.Regex.Match.";
}
#pragma warning restore CS1573
