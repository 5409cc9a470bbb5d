/// <summary>
/// The severity of a comment inserted into the output.
/// </summary>
enum CommentKind // Converter_interfaces
{
    Note,
    Warning,
    ToDo
}
