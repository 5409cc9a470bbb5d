/// <summary>
/// Implementers expose a readable and writable outcome of type DialogOutcome.
/// </summary>
internal interface IOutcomeDialog
{
    DialogOutcome Outcome { get; set; }
}
