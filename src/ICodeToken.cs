/// <summary>
/// Read-only token contract with an int Position and its Text, both get-only.
/// </summary>
internal interface ICodeToken
{
    int Position
    {
        get;
    }

    string Text
    {
        get;
    }

}//end ICodeToken
