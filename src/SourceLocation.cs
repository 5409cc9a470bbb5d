/// <summary>
/// Whether the code being handled came from a sample or from a file.
/// </summary>
enum SourceLocation // Converter_interfaces
{
    SampleLocation,
    FileLocation
}
