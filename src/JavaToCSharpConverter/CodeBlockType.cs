/*
 * Internal enum naming code block kinds; UnknownBlock comes first, so it is the zero default
 * value.
 */
namespace JavaToCSharpConverter
{
	internal enum CodeBlockType
	{
		UnknownBlock,
		LockBlock,
		ClassBlock,
		EnumBlock,
		InterfaceBlock,
		MethodBlock,
		IfBlock,
		ElseIfBlock,
		ElseBlock,
		SwitchBlock,
		DoWhileBlock,
		WhileBlock,
		ForBlock,
		TryBlock,
		CatchBlock,
		FinallyBlock,
		UsingBlock,
		TryWithResourceManagementBlock
	}
}
