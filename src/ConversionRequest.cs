using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// One folder or project conversion, run off the user interface thread.
/// </summary>
class ConversionRequest
{
    private IProgress<string> pass, fileName;
    private IProgress<int> progress, maximum;

    private readonly string sourceFolder, targetFolder;
    private readonly List<string> javaFiles = new List<string>();

    public int ProgressMaximum { get; private set; }

    /// <summary>
    /// The .cs files written, one for each .java file converted.
    /// </summary>
    public List<string> ConvertedFiles { get; } = new List<string>();

    /// <summary>
    /// The lines of the original files that were converted.
    /// </summary>
    public int LinesConverted { get; private set; }

    public ConversionRequest(string sourceFolder, string targetFolder)
    {
        this.sourceFolder = sourceFolder;
        this.targetFolder = targetFolder;
        FileCollector.GetFiles(sourceFolder, "*" + AppCore.JavaFileExtension, javaFiles);
        ProgressMaximum = javaFiles.Count;
    }

    public void AttachProgress(IProgress<string> pass, IProgress<string> fileName, IProgress<int> progress, IProgress<int> maximum)
    {
        this.pass = pass;
        this.fileName = fileName;
        this.progress = progress;
        this.maximum = maximum;
    }

    /// <summary>
    /// Each .java file becomes a .cs file at the same relative place under the target folder,
    /// read and written in the chosen file encoding; then the other files are copied when the
    /// Miscellaneous Options say so (not into the source folder itself, nor from the target
    /// folder inside it: those are the run's output, not its source files).
    /// AppCore.EmergencyBreakActive stops the run between files, and a file whose conversion was
    /// broken off is not written.
    /// </summary>
    public void Run()
    {
        var encoding = FileEncodingSettings.Encoding;
        pass.Report("Converting");
        // The first file that needs a helper class holds it for the whole output.
        HelperClassRegistry.WrittenInRun = new HashSet<HelperClass>();
        try
        {
            for (int i = 0; i < javaFiles.Count && !AppCore.EmergencyBreakActive; i++)
            {
                string relativePath = Path.GetRelativePath(sourceFolder, javaFiles[i]);
                fileName.Report(relativePath);
                AppCore.LastConversionActivity = DateTime.Now;
                string source = File.ReadAllText(javaFiles[i], encoding);
                string converted = JavaToCSharpConverter.SampleConverter.Convert(source, false, javaFiles[i]);
                if (AppCore.EmergencyBreakActive)
                    break;
                string csFile = Path.Combine(targetFolder, Path.ChangeExtension(relativePath, AppCore.CS_FileExt));
                Directory.CreateDirectory(Path.GetDirectoryName(csFile));
                File.WriteAllText(csFile, converted, encoding);
                ConvertedFiles.Add(csFile);
                LinesConverted += source.Split('\n', StringSplitOptions.RemoveEmptyEntries).Length;
                progress.Report(i + 1);
            }
        }
        finally
        {
            HelperClassRegistry.WrittenInRun = null;
        }

        if (Options.MiscellaneousOptions.CopyNonCodeFiles && !AppCore.EmergencyBreakActive
            && Path.GetRelativePath(sourceFolder, targetFolder) != ".")
            CopyNonCodeFiles();
    }

    private void CopyNonCodeFiles()
    {
        var otherFiles = new List<string>();
        FileCollector.GetFiles(sourceFolder, "*", otherFiles);
        string targetPart = Path.TrimEndingDirectorySeparator(Path.GetRelativePath(sourceFolder, targetFolder)) + Path.DirectorySeparatorChar;
        otherFiles.RemoveAll(f => f.EndsWith(AppCore.JavaFileExtension, StringComparison.OrdinalIgnoreCase) || Path.GetRelativePath(sourceFolder, f).StartsWith(targetPart));
        pass.Report("Copying non-code files");
        maximum.Report(otherFiles.Count);
        for (int i = 0; i < otherFiles.Count && !AppCore.EmergencyBreakActive; i++)
        {
            string relativePath = Path.GetRelativePath(sourceFolder, otherFiles[i]);
            fileName.Report(relativePath);
            AppCore.LastConversionActivity = DateTime.Now;
            string copy = Path.Combine(targetFolder, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(copy));
            File.Copy(otherFiles[i], copy, true);
            progress.Report(i + 1);
        }
    }
}
