/// <summary>
/// Values run from tightest binding (0) to loosest (10); comparisons between levels depend on this
/// numeric order.
/// </summary>
internal enum OperatorPrecedence : int
{
	UnaryOps = 0,
	MultiplicativeOrHigher = 1,
	VBIntegerDivisionOrHigher = 2,
	VBModulusOrHigher = 3,
	AdditiveOrHigher = 4,
	BitShiftsOrHigher = 5,
	RelationalOrHigher = 6,
	EqualityOrHigher = 7,
	BitwiseOrHigher = 8,
	LogicalOrHigher = 9,
	None = 10
}
