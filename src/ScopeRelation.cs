/// <summary>
/// Enum of three relations between a first and a second scope.
/// </summary>
enum ScopeRelation
{
    SameScope,
    SecondIsOutsideOfFirst,
    SecondIsNestedWithinFirst
}
