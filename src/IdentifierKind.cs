/// <summary>
/// Enum of identifier kinds; None is last, so its value is 4, not 0.
/// </summary>
enum IdentifierKind
{
    PrivateField,
    NonPrivateField,
    Method,
    Local,
    None
}
