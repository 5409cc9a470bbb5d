/// <summary>
/// Internal enum with three values naming list, dictionary and array collection kinds.
/// </summary>
internal enum CollectionKind
{
    ListType,
    DictionaryType,
    ArrayType
}
