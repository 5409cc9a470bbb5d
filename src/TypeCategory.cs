/// <summary>
/// None is last here, so the default value is ClassType, not None.
/// </summary>
internal enum TypeCategory // Converter_classes
{
    ClassType,
    DotNetStructType,
    InterfaceType,
    EnumType,
    DelegateType,
    None
}
