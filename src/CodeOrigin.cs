
using Options;

/// <summary>
/// Where a piece of code comes from: the user's source, a custom assembly or a system assembly.
/// </summary>
enum CodeOrigin // Converter_classes
{
    UserCode,
    CustomAssemblyCode,
    SystemAssemblyCode
}
