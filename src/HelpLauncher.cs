// Stand-in: opens the maker's web pages and help topics in the system's browser, standing for the
// program's own help viewer and web links; where no browser starts, a message gives the address.
using System;
using System.ComponentModel;
using System.Diagnostics;

/// <summary>
/// Opens the maker's web pages and help topics in the system's web browser.
/// </summary>
static class HelpLauncher
{
    public const string Website = "https://www.dorbevo.com/";
    public const string HelpAddress = Website + "java-to-csharp-converter/help/";
    public const string PurchaseAddress = Website + "java-to-csharp-converter/purchase/";
    public const string DownloadAddress = Website + "java-to-csharp-converter/download/";
    public const string SupportAddress = Website + "support/";

    public static void ShowTopic(string topic) => OpenWebsite(HelpAddress + topic);

    /// <summary>
    /// Where no browser can be started, a message gives the address instead.
    /// </summary>
    public static void OpenWebsite(string url)
    {
        if (!StartBrowser(url))
            _ = DialogHelper.ShowInfoMessage(MainWindowHost.MainWindow, "No web browser could be started. Please visit:\r\n" + url);
    }

    public static bool StartBrowser(string url)
    {
        try
        {
            using var process = Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
            // The opener of a desktop without a browser exits at once with an error code.
            return process == null || !process.WaitForExit(3000) || process.ExitCode == 0;
        }
        catch (Exception ex) when (ex is Win32Exception || ex is InvalidOperationException)
        {
            return false;
        }
    }
}
