/// <summary>
/// Internal interface exposing a read-only integer Number alongside a Text string.
/// </summary>
internal interface INumberedText
{
    int Number { get; }
    string Text { get; }
}
