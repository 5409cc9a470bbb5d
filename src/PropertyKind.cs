using Options;

/// <summary>
/// The kind of property being generated.
/// </summary>
enum PropertyKind // Converter_classes
{
    InterfaceProperty,
    AbstractProperty,
    NormalProperty
}
