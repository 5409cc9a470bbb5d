using System;
using System.Collections.Generic;
using System.IO;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.LogicalTree;
using Avalonia.Media;
using Avalonia.Media.Imaging;
using Avalonia.Platform;
using Avalonia.Platform.Storage;
using Avalonia.Threading;
using Avalonia.VisualTree;
using System.Numerics;
using System.Threading.Tasks;
using Dorbevo;

static class DialogHelper
{
    /// <summary>
    /// The ratio Offset.Y / Extent.Height maps one viewer onto the other, e.g. offset 250 of extent
    /// 1000 puts the second at 25% of its own extent. An extent height of zero gives the top.
    /// </summary>
    public static void MatchScrollPosition(ScrollViewer source, ScrollViewer target)
    {
        // scroll the second viewer to the same relative position as the first
        double locVertScrollPercentage = source.Extent.Height > 0 ? source.Offset.Y / source.Extent.Height : 0;
        target.Offset = new Avalonia.Vector(target.Offset.X, locVertScrollPercentage * target.Extent.Height);
    }

    /// <summary>
    /// The name is appended to a fixed avares asset folder, so it must be a file name that exists
    /// there.
    /// </summary>
    public static Bitmap LoadIcon(string fileName)
    {
        return new Bitmap(AssetLoader.Open(new Uri("avares://AvaloniaAssets/Assets/Images/" + fileName)));
    }

    /// <summary>
    /// Texts of 50 characters or fewer leave the window unchanged; beyond that, both sides grow by
    /// (length - 50) / 2.5, e.g. 150 characters add 40 to width and height.
    /// </summary>
    public static void GrowWindowForText(Window win, string text)
    {
        if (text.Length > 50)
        {
            // Capped, so a long text such as an exception's trace scrolls in a box that still
            // fits the screen with its OK button.
            double growth = Math.Min((text.Length - 50) / 2.5, 400);
            win.Height += growth;
            win.Width += growth;
        }
    }

    public static async Task ShowInfoMessage(Window windowToCenter, string message)
    {
        var dialog = new winMessageBoxSimple(message, LoadIcon("icons8-info-48.png"));
        await dialog.ShowDialog(windowToCenter);
    }
    public static async Task ShowErrorMessage(Window windowToCenter, string message)
    {
        var dialog = new winMessageBoxSimple(message, LoadIcon("icons8-cancel-48.png"));
        await dialog.ShowDialog(windowToCenter);
    }
    /// <summary>
    /// A null exception is shown as "null" rather than throwing; the trace section appears only
    /// when a non-empty trace is passed.
    /// </summary>
    public static async Task ShowErrorMessage(Window windowToCenter, Exception e, string trace = "")
    {
        string allText = "Exception:\r\n" + (e == null ? "null" : e.Message);
        if (trace.Length > 0)
            allText = allText + "\r\n\r\nTrace:\r\n" + trace;

        var dialog = new winMessageBoxSimple(allText, LoadIcon("icons8-cancel-48.png"));
        await dialog.ShowDialog(windowToCenter);
    }
    /// <summary>
    /// Returns whatever the dialog recorded once it closes, so closing it without answering yields
    /// that field's value.
    /// </summary>
    public static async Task<bool> ConfirmYesNo(Window windowToCenter, string message)
    {
        var dialog = new winMessageBoxYesNo(message);
        await dialog.ShowDialog(windowToCenter);

        return (dialog.AnsweredYes);
    }
    /// <summary>
    /// Counts nested BeginWait calls shared across all windows, so the wait cursor stays until the
    /// outermost EndWait, which resets every window that got it.
    /// </summary>
    private static int cursorCount = 0;
    private static readonly HashSet<Window> waitWindows = new HashSet<Window>();
    public static void BeginWait(Window win)
    {
        cursorCount++;
        waitWindows.Add(win);
        win.Cursor = new Cursor(StandardCursorType.Wait);
    }
    public static void EndWait(Window win)
    {
        cursorCount--;
        // Clamped so an extra EndWait cannot push the count negative and leave later waits
        // unbalanced.
        if (cursorCount < 0)
            cursorCount = 0;
        if (cursorCount == 0)
            forceCursorDefault(win);
    }
    /// <summary>
    /// Resets the shared count as well, so any still-open BeginWait pairs no longer keep the wait
    /// cursor.
    /// </summary>
    public static void forceCursorDefault(Window win)
    {
        cursorCount = 0;
        win.Cursor = Cursor.Default;
        foreach (Window waitWindow in waitWindows)
            waitWindow.Cursor = Cursor.Default;
        waitWindows.Clear();
    }


    public static async Task<string> PickSaveFile(string title, List<FileFilter> filters, string initialSaveExt, string initialFolder, string initialFilename, Window win)
    {
        var topLevel = TopLevel.GetTopLevel(win);
        List<FilePickerFileType> fileType = new List<FilePickerFileType>();
        foreach (FileFilter item in filters)
        {
            fileType.Add(new FilePickerFileType(item.Name) { Patterns = item.Patterns });
        }
        // The folder lookup is awaited, since blocking on it can hang the UI thread; the result
        // only seeds the dialog's start location.
        var initialPath = await topLevel.StorageProvider.TryGetFolderFromPathAsync(initialFolder);
        var files = await topLevel.StorageProvider.SaveFilePickerAsync(new FilePickerSaveOptions
        {
            Title = title,
            SuggestedStartLocation = initialPath,
            SuggestedFileName = initialFilename,
            DefaultExtension = initialSaveExt,
            FileTypeChoices = fileType,
            ShowOverwritePrompt = true
        });

        // A cancelled save dialog returns null, which is reported as an empty string.
        if (files != null)
        {
            return (files.Path.LocalPath);
        }

        return ("");
    }
    public static async Task<string> PickOpenFile(string title, List<FileFilter> filters, string initialFolder, Window win)
    {
        var topLevel = TopLevel.GetTopLevel(win);
        List<FilePickerFileType> fileType = new List<FilePickerFileType>();
        foreach (FileFilter item in filters)
        {
            fileType.Add(new FilePickerFileType(item.Name) { Patterns = item.Patterns });
        }

        var initialPath = await topLevel.StorageProvider.TryGetFolderFromPathAsync(initialFolder);
        var files = await topLevel.StorageProvider.OpenFilePickerAsync(
        new FilePickerOpenOptions
        {
            Title = title,
            AllowMultiple = false,
            SuggestedStartLocation = initialPath,
            FileTypeFilter = fileType
        });

        // Cancelling yields an empty list, reported as an empty string.
        if (files.Count >= 1)
        {
            return (files[0].Path.LocalPath);
        }

        return ("");
    }

    public static async Task<string> PickFolder(string title, string initialFolder, Window win)
    {
        var topLevel = TopLevel.GetTopLevel(win);

        var initialPath = await topLevel.StorageProvider.TryGetFolderFromPathAsync(initialFolder);
        var folders = await topLevel.StorageProvider.OpenFolderPickerAsync(
        new FolderPickerOpenOptions
        {
            Title = title,
            AllowMultiple = false,
            SuggestedStartLocation = initialPath,
        });

        // As with files, no selection returns an empty string.
        if (folders.Count >= 1)
        {
            return (folders[0].Path.LocalPath);
        }

        return ("");
    }

    /// <summary>
    /// Searches Label, CheckBox and RadioButton captions below root for whatToFind, ignoring case;
    /// tabIndex is the tab holding the match, or -1 when the match is not inside a tab.
    /// </summary>
    public static bool FindControlByText(string whatToFind, Control root, out int tabIndex)
    {
        tabIndex = -1;
        foreach (Control item in root.GetLogicalDescendants())
        {
            if (item is Label || item is CheckBox || item is RadioButton)
            {
                // search for a Label, CheckBox or RadioButton that matches the whatToFind
                string txt;
                if (item is Label)
                    txt = ((Label)item).Content?.ToString() ?? "";
                else
                    if (item is CheckBox)
                    txt = ((CheckBox)item).Content?.ToString() ?? "";
                else
                    if (item is RadioButton rb)
                    txt = rb.Content?.ToString() ?? "";
                else
                    break;

                // looks for if the control has an access key indicated (by a single underscore before the letter)
                string caption = null;
                // Only the first underscore not followed by another underscore is treated as the
                // access-key marker and removed, e.g. "_File" becomes "File".
                for (int i = 0; i < txt.Length; i++)
                {
                    if (txt[i] == '_')
                    {
                        if ((i + 1) >= txt.Length || txt[i + 1] != '_')
                        {
                            if (i == 0)
                                caption = txt.Substring(i + 1);
                            else
                                caption = txt.Substring(0, i) + txt.Substring(i + 1);
                            break;
                        }
                    }
                }
                if (caption == null)
                    caption = txt;

                // remove any remaining underscores
                caption = caption.Replace("_", "");

                // Matching is a case-insensitive substring test, so "ile" matches "File".
                if (caption.IndexOf(whatToFind, StringComparison.OrdinalIgnoreCase) > -1)
                {
                    return true;
                }
            }
            else
            {
                if (item is TabControl tabControl)
                {
                    for (int t = 0; t < tabControl.Items.Count; t++)
                    {
                        // A match on a tab header itself selects that tab.
                        if (RegCodeFormatter.IndexOfIgnoreCase(((TabItem)tabControl.Items[t]).Header.ToString(), whatToFind) > -1)
                        {
                            tabIndex = t;
                            return true;
                        }

                        // if no match, see if the TabPage check inside or below it
                        if (FindControlByText(whatToFind, (Control)tabControl.Items[t], out _))
                        {
                            // we checked all levels below this item - need to remember that this tab index was a success
                            tabIndex = t;
                            return true;
                        }
                    }
                }
                // and, if this is a control that might contain a control with info, check it too (recursively)
                else
                {
                    // Only these container types are searched recursively; any match inside them
                    // reports the tabIndex found there.
                    if (item is Panel || item is StackPanel || item is DockPanel || item is Border)
                    {
                        if (FindControlByText(whatToFind, item, out tabIndex))
                        {
                            // tabIndex would have been set correctly inside the function, so not resetting it here

                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }
}
#pragma warning restore CS1573
