/// <summary>
/// Two-valued internal enum that selects the original or the converted code view.
/// </summary>
internal enum CodeView
{
    OriginalCode,
    ConvertedCode
}
