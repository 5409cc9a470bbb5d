using Options;

/// <summary>
/// A name's kind. Fields are split by whether they are private.
/// </summary>
enum IdentifierKind // Converter_classes
{
    PrivateField,
    NonPrivateField,
    Method,
    Local,
    None
}
