using Java.Needs;

using Options;

/// <summary>
/// Kinds of bracket. None is last and is not the default value.
/// </summary>
enum BracketType // Converter_classes
{
    Round,
    Square,
    Curly,
    Angle,
    None
}
