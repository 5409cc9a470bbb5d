/// <summary>
/// Distinguishes two sides of code as enum values: original and converted.
/// </summary>
internal enum CodeSide
{
    OriginalCode,
    ConvertedCode
}
