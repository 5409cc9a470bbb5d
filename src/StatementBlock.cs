
/// <summary>
/// Enum of statement block kinds; NoBlock comes first, so it is zero.
/// </summary>
enum StatementBlock
{
    NoBlock,

    IfBlock,
    ElseIfBlock,
    ForBlock,
    WhileBlock,
    DoWhileBlock,
    SwitchBlock,
    OtherBlock
}
