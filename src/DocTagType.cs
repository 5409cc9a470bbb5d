/// <summary>
/// Enum of documentation tag kinds, with DocNone first and therefore zero.
/// </summary>
enum DocTagType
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
