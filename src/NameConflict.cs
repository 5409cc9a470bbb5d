/// <summary>
/// Name clashes that have matching notes in ConversionNoteType.
/// </summary>
internal enum NameConflict
{
    None,
    MemberSameNameAsEnclosingType,
    FieldSameNameAsClassMethod
}
