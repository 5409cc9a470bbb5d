using System;

/// <summary>
/// One folder or project conversion, run off the user interface thread.
/// </summary>
class ConversionRequest
{
    private IProgress<string> pass, fileName;
    private IProgress<int> progress, maximum;

    public int ProgressMaximum { get; private set; }

    public void AttachProgress(IProgress<string> pass, IProgress<string> fileName, IProgress<int> progress, IProgress<int> maximum)
    {
        this.pass = pass;
        this.fileName = fileName;
        this.progress = progress;
        this.maximum = maximum;
    }

    public void Run()
    {
    }
}
