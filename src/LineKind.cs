/// <summary>
/// Classifies a source line. Other, the default, covers any line that is not a recognised header or
/// statement.
/// </summary>
internal enum LineKind
{
    Other,
    AbstractMethodHeader,
    APIDeclaration,
    MethodHeader,
    ClassHeader,
    InterfaceHeader,
    EnumHeader,
    AnnotationType,
    FieldDeclaration,
    ImportStatement,
    PackageStatement,
    None
}
