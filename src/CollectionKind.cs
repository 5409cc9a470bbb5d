/// <summary>
/// The kind of collection a type is treated as.
/// </summary>
internal enum CollectionKind // Converter_classes
{
    ListType,
    DictionaryType,
    ArrayType
}
