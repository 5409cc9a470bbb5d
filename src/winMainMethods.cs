/*
 * Drives conversion-related actions against the main window. RunConversion sets MainWindowHost's
 * converting flag, runs a request on the thread pool and feeds its progress back to the main
 * window, then clears the flag and the progress display. WarnIfConverting and IsConverting read
 * that flag. ShowRemainingMessages and CompareFiles gather converted or original files from
 * folders and open a result window, or show a message when there is nothing to show. Every action
 * goes through MainWindowHost.MainWindow, so that window has to be set before any of them runs.
 */
#pragma warning disable CS1573

using System;
using System.Numerics;
using System.Collections.Generic;
using System.IO;
using Avalonia.Controls;
using AvaloniaMVVM.ViewModels;
using System.Threading.Tasks;
using Dorbevo;

static class ConversionActions
{
    public static async Task RunConversion(ConversionRequest request)
    {
        MainWindowHost.SetConverting(true);
        try
        {
            // The Progress objects are made here on the UI thread, so they capture its
            // synchronization context and the reports that request.Run sends from the thread pool
            // are posted back to the main window's setters.
            request.AttachProgress(
                new Progress<string>(MainWindowHost.MainWindow.SetPass),
                new Progress<string>(MainWindowHost.MainWindow.SetFileName),
                new Progress<int>(MainWindowHost.MainWindow.SetProgress),
                new Progress<int>(MainWindowHost.MainWindow.ReviseProgressMaximum));
            MainWindowHost.MainWindow.TurnOnProgress(request.ProgressMaximum);
            await Task.Run(() => request.Run());
        }
        finally
        {
            // Inside finally, so the converting flag and the progress display are reset even when
            // Run throws.
            MainWindowHost.SetConverting(false);
            MainWindowHost.MainWindow.TurnOffProgress();
        }
    }
    public static async System.Threading.Tasks.Task ShowRemainingMessages(string convertedFolder)
    {
        if (Directory.Exists(convertedFolder))
        {
            try
            {
                // The matching EndWait sits in finally, so the wait cursor is also released on the
                // early return when there are no errors.
                DialogHelper.BeginWait(MainWindowHost.MainWindow);

                List<string> convertedFiles = new List<string>();
                // Converting from C++ gathers both .h and .cpp files; otherwise only files ending
                // in AppCore.CS_FileExt are gathered.
                if (AppCore.ConvertingFromCpp)
                {
                    FileCollector.GetFiles(convertedFolder, "*.h", convertedFiles);
                    FileCollector.GetFiles(convertedFolder, "*.cpp", convertedFiles);
                }
                else
                {
                    FileCollector.GetFiles(convertedFolder, "*" + AppCore.CS_FileExt, convertedFiles);
                }
                // noErrors comes out of the view model's constructor; when it is true, only an
                // info message is shown and the messages window is never built.
                var remainingMessages = new RemainingMessagesViewModel(convertedFiles, out bool noErrors);
                if (noErrors)
                {
                    await DialogHelper.ShowInfoMessage(MainWindowHost.MainWindow, "There are no remaining conversion messages for this item.");
                    return;    // no errors
                }
                var dialog = new winRemainingMessages(remainingMessages);
                await dialog.ShowDialog(MainWindowHost.MainWindow);
            }
            finally
            {
                DialogHelper.EndWait(MainWindowHost.MainWindow);
            }
        }
        else
            await DialogHelper.ShowInfoMessage(MainWindowHost.MainWindow, "The path " + convertedFolder + " was not found.");
    }
    public static async System.Threading.Tasks.Task CompareFiles(string safeRootPathToJava, string safeRootPathToCSharp)
    {
        // Only the final branch opens the comparison window; the other branches only check paths
        // or build the lists. The roots swap by text, so a trailing separator on only one of them
        // (as a folder picker leaves) is dropped first.
        safeRootPathToJava = Path.TrimEndingDirectorySeparator(safeRootPathToJava);
        safeRootPathToCSharp = Path.TrimEndingDirectorySeparator(safeRootPathToCSharp);
        List<string> javaFiles;
        if (AppCore.ConvertingJavaCodeToVB || AppCore.ConvertingCPPCodeToVB)
        {
            if (File.Exists(safeRootPathToJava))
            {
                if (File.Exists(safeRootPathToJava))
                {
                    if (!File.Exists(safeRootPathToCSharp))
                        await DialogHelper.ShowInfoMessage(MainWindowHost.MainWindow, "The file " + safeRootPathToCSharp + " was not found.");
                }
                else
                    await DialogHelper.ShowInfoMessage(MainWindowHost.MainWindow, "The file " + safeRootPathToJava + " was not found.");
            }
            else if (System.IO.Directory.Exists(safeRootPathToJava))
            {
                javaFiles = new List<string>();
                List<string> csFiles = new List<string>();
                await GetFromJavaDir(safeRootPathToJava, safeRootPathToCSharp, javaFiles, csFiles);
            }
        }
        else if (AppCore.ComparesFileWithFolder || AppCore.ComparesFileWithFolderToo)
        {
            if (File.Exists(safeRootPathToJava))
            {
                if (File.Exists(safeRootPathToJava))
                {
                    if (!Directory.Exists(safeRootPathToCSharp))
                        await DialogHelper.ShowInfoMessage(MainWindowHost.MainWindow, "The path " + safeRootPathToCSharp + " was not found.");
                }
                else
                    await DialogHelper.ShowInfoMessage(MainWindowHost.MainWindow, "The file " + safeRootPathToJava + " was not found.");
            }
            else if (System.IO.Directory.Exists(safeRootPathToJava))
            {
                javaFiles = new List<string>();
                List<string> csFiles = new List<string>();
                await GetFromJavaDir(safeRootPathToJava, safeRootPathToCSharp, javaFiles, csFiles);
            }
        }
        else
        {
            // An empty javaFiles list here means GetFromJavaDir has already shown a message,
            // either a missing folder or no source files, so no window opens.
            javaFiles = new List<string>();
            List<string> csFiles = new List<string>();
            await GetFromJavaDir(safeRootPathToJava, safeRootPathToCSharp, javaFiles, csFiles);
            if (javaFiles.Count > 0)
            {
                var dialog = new winCompareSynced(javaFiles, csFiles);
                await dialog.ShowDialog(MainWindowHost.MainWindow);
            }
        }
    }
    /// <summary>
    /// Fills javaFiles with every file under pathToJava ending in AppCore.JavaFileExtension, and
    /// csFiles with each one's converted path. For example, with roots /src and /out and extensions
    /// .java and .cs, /src/a/B.java maps to /out/a/B.cs.
    /// </summary>
    private static async Task GetFromJavaDir(string pathToJava, string pathToCSharp, List<string> javaFiles, List<string> csFiles)
    {
        if (System.IO.Directory.Exists(pathToJava))
        {
            if (System.IO.Directory.Exists(pathToCSharp))
            {
                FileCollector.GetFiles(pathToJava, "*" + AppCore.JavaFileExtension, javaFiles);
                if (javaFiles.Count > 0)
                {
                    for (int i = 0; i < javaFiles.Count; i++)
                    {
                        string convertedFile;

                        int pos = RegCodeFormatter.IndexOfText(javaFiles[i], pathToJava);
                        // A file whose path does not contain the root text gets no converted
                        // entry, leaving javaFiles longer than csFiles.
                        if (pos > -1)
                        {
                            convertedFile = RegCodeFormatter.ReplaceAt(javaFiles[i], pos, pathToJava.Length, pathToCSharp);
                            // Drops the original extension by its length, then appends the
                            // converted extension.
                            convertedFile = convertedFile.Substring(0, convertedFile.Length - AppCore.JavaFileExtension.Length) + AppCore.CS_FileExt;
                            csFiles.Add(convertedFile);
                        }
                    }
                }
                else
                    await DialogHelper.ShowInfoMessage(MainWindowHost.MainWindow, "The path " + pathToJava + " did not contain any original source code files.");
            }
            else
                await DialogHelper.ShowInfoMessage(MainWindowHost.MainWindow, "The path " + pathToCSharp + " was not found.");
        }
        else
            await DialogHelper.ShowInfoMessage(MainWindowHost.MainWindow, "The path " + pathToJava + " was not found.");
    }
}


static class MainWindowHost
{
    private static winMain mainWin;
    public static string NumberLines(string code)
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        // split the text into its lines
        List<string> lines = new List<string>(WholeWordFinder.SplitLines(code));

        // width of the line number column: the digits of the line count plus room for the spacing after it
        int paddedLen = 3 + (int)Math.Floor(Math.Log10(lines.Count) + 1);
        for (int i = 0; i < lines.Count; i++)
        {
            // If the emergency break is set partway through, the unnumbered input is returned
            // whole rather than a partial result.
            if (AppCore.EmergencyBreakActive)
                return code;
            sb.Append((i + 1).ToString().PadRight(paddedLen));
            sb.Append(lines[i]);
        }
        return sb.ToString();
    }
    public static winMain MainWindow
    {
        get => mainWin;
        set => mainWin = value;
    }
    private static bool converting = false;
    /// <summary>
    /// Shows the nag window once each time the flag is set, and clears the flag only after the
    /// window closes.
    /// </summary>
    public static async Task NagScreenDoDialog()
    {
        if (LicenseState.NagScreenNeeded)
        {
            await new winFreeEditionNag(AppCore.NagMessage).ShowDialog(mainWin);
            LicenseState.NagScreenNeeded = false;
        }
    }
    public static async Task ShowConversionResult(bool noLinesConverted)
    {
        string message;
        if (noLinesConverted)
            message = "No lines of code were converted.";
        else
            message = "The conversion to " + AppCore.TargetLanguage + " is complete.";
        await DialogHelper.ShowInfoMessage(mainWin, message);
    }
    /// <summary>
    /// Returns true after telling the user to wait, so a caller can skip starting another action
    /// while a conversion runs.
    /// </summary>
    public static async Task<bool> WarnIfConverting()
    {
        if (converting)
        {
            await DialogHelper.ShowInfoMessage(mainWin, "Code is being converted - please wait ...");
            return true;
        }
        return false;
    }
    public static bool IsConverting => converting;
    /// <summary>
    /// A conversion called off the UI thread (a folder conversion on the thread pool) runs on
    /// the calling thread; on the UI thread it runs on a worker while the window stays live.
    /// </summary>
    public static bool IsOffUiThread => !(System.Threading.SynchronizationContext.Current is Avalonia.Threading.AvaloniaSynchronizationContext);
    /// <summary>
    /// RunConversion sets this before each run and clears it afterwards; IsConverting and
    /// WarnIfConverting read the result.
    /// </summary>
    public static void SetConverting(bool isConverting)
    {
        converting = isConverting;
    }
}
#pragma warning restore CS1573
