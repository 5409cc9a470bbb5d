/// <summary>
/// Documentation tags. DocNone is the default.
/// </summary>
enum DocTagType // Converter_interfaces
{
    DocNone,
    DocSummary,
    DocParameter,
    DocException,
    DocThrows,
    DocReturns,
    DocSeeAlso,
    DocDeprecated
}
