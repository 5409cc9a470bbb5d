/*
 * Int-backed enum naming eighteen kinds of code block, numbered consecutively from zero.
 */
namespace JavaToCSharpConverter
{
	internal enum BlockType : int
	{
		/// <summary>
		/// Being zero, this is the value of any default-initialized BlockType.
		/// </summary>
		UnknownBlock = 0,
		LockBlock = 1,
		ClassBlock = 2,
		EnumBlock = 3,
		InterfaceBlock = 4,
		MethodBlock = 5,
		IfBlock = 6,
		ElseIfBlock = 7,
		ElseBlock = 8,
		SwitchBlock = 9,
		DoWhileBlock = 10,
		WhileBlock = 11,
		ForBlock = 12,
		TryBlock = 13,
		CatchBlock = 14,
		FinallyBlock = 15,
		UsingBlock = 16,
		TryWithResourceManagementBlock = 17
	}
}
