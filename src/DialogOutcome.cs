/// <summary>
/// Defines two dialog results, OK and Cancel, as enum values.
/// </summary>
internal enum DialogOutcome
{
    OK,
    Cancel
}
