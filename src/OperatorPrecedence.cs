using Java.Needs;

/// <summary>
/// Precedence groups ordered from tightest to loosest binding, so a lower value binds more tightly.
/// None is last.
/// </summary>
enum OperatorPrecedence // Java_Code_Style_Analysis
{
    UnaryOps,
    MultiplicativeOrHigher,
    VBIntegerDivisionOrHigher,
    VBModulusOrHigher,
    AdditiveOrHigher,
    BitShiftsOrHigher,
    RelationalOrHigher,
    EqualityOrHigher,
    BitwiseOrHigher,
    LogicalOrHigher,
    None
}
