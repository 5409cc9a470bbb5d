/// <summary>
/// One member replacement of a replaced type: OriginalFunction is replaced by
/// ReplacementFunction, for calls with ExpectedArguments arguments unless AnyArgs or IgnoreArgs.
/// </summary>
class MemberReplacement
{
    public string OriginalFunction { get; set; } = "";
    public string ReplacementFunction { get; set; } = "";
    public int ExpectedArguments { get; set; }
    public bool AnyArgs { get; set; }
    public bool IgnoreArgs { get; set; }
}
