
/// <summary>
/// Statement blocks tracked during analysis. NoBlock is the default.
/// </summary>
enum StatementBlock // Java_Code_Style_Analysis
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
