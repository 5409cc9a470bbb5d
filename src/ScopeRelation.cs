
using Options;

/// <summary>
/// Describes where a second scope lies relative to a first one.
/// </summary>
enum ScopeRelation // Converter_classes
{
    SameScope,
    SecondIsOutsideOfFirst,
    SecondIsNestedWithinFirst
}
