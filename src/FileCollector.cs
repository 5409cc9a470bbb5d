using System.Collections.Generic;
using System.IO;

static class FileCollector
{
    /// <summary>
    /// Adds every file under folder, subfolders included, whose name fits pattern.
    /// </summary>
    public static void GetFiles(string folder, string pattern, List<string> into)
    {
        into.AddRange(Directory.GetFiles(folder, pattern, SearchOption.AllDirectories));
    }
}
