/*
 * Closes blocks of the converted output in two steps that share the static pendingClosing, so
 * CloseBlock has to run before AppendBlockClosing. CloseBlock pops the innermost block from
 * blocksOut, reports its kind through the out flags and keeps its loop label and type.
 * AppendBlockClosing then writes the closing line, adds C# labels for labelled blocks and appends
 * any trailing comment.
 */
using System.Collections.Generic;
using System.Text;

namespace JavaToCSConverter
{
	internal static class GlobalMembersEnumContext
	{
		/// <summary>
		/// Written only by CloseBlock and read by the next AppendBlockClosing.
		/// </summary>
		private static PendingBlockClosing pendingClosing;

		/// <summary>
		/// When isEnum is true, the closing line is written as is; otherwise trailing semicolons
		/// are stripped, e.g. "};" becomes "}".
		/// </summary>
		public static void AppendBlockClosing(string closingLine, List<string> lines, int index, StringBuilder convSb, ref string csToAppendToEnd, bool isEnum)
		{
			pendingClosing.WriteClosing(closingLine, convSb, lines, index, isEnum);
			if (csToAppendToEnd.Length > 0)
			{
				convSb.Append(" " + CommentHandler.CommentPrefix +csToAppendToEnd);
				csToAppendToEnd = "";
			}
		}

		public static void CloseBlock(LineConverter.ConversionContext localContext, List<string> lines, int index, bool onlyWhenWaiting, out bool isClass, out bool isMethod, out bool isInterface, out bool isEnumBlock, out bool isRecord)
		{
			isClass = false;
			isMethod = false;
			isInterface = false;
			isEnumBlock = false;
			isRecord = false;

			// With an empty stack, an unlabelled unknown block is stored, so the closing is
			// written plain.
			if (localContext.blocksOut.Count == 0)
			{
				pendingClosing = new PendingBlockClosing("", BlockType.UnknownBlock);
				return;
			}
			BlockData blockData = localContext.blocksOut.Pop();

			// When onlyWhenWaiting is set and the block is not waiting for its brace, the block is
			// still popped, but all flags stay false and pendingClosing is not replaced.
			if (!onlyWhenWaiting || blockData.stateEnum == ParseState.WaitingForClosingBrace)
			{
				switch (blockData.blockEnum)
				{
					case BlockType.MethodBlock:
						isMethod = true;
						break;
					case BlockType.EnumBlock:
						// The public-modifier flag is cleared when an enum block ends.
						localContext.addPublicModifier = false;
						isEnumBlock = true;
						break;
					case BlockType.InterfaceBlock:
						isInterface = true;
						break;
					case BlockType.ClassBlock:
						isClass = true;
						break;
					case BlockType.RecordBlock:
						isRecord = true;
						break;
					case BlockType.UnknownBlock:
					case BlockType.LockBlock:
					case BlockType.IfBlock:
					case BlockType.ElseIfBlock:
					case BlockType.ElseBlock:
					case BlockType.SwitchBlock:
					case BlockType.DoWhileBlock:
					case BlockType.WhileBlock:
					case BlockType.ForBlock:
					case BlockType.TryBlock:
					case BlockType.CatchBlock:
						break;
				}

				pendingClosing = new PendingBlockClosing(blockData.loopLabel, blockData.blockEnum);
			}
		}

		/// <summary>
		/// Holds the label and type of one popped block until its closing is written.
		/// </summary>
		private sealed class PendingBlockClosing
		{
			private readonly string loopLabel;
			private readonly BlockType blockEnum;

			public PendingBlockClosing(string loopLabel, BlockType blockEnum)
			{
				this.loopLabel = loopLabel;
				this.blockEnum = blockEnum;
			}

			/// <summary>
			/// For example, a while loop labelled "outer" gets "outer" plus CONTINUE_LABEL_SUFFIX
			/// with ":;" before its brace, and "outer" plus BREAK_LABEL_SUFFIX with ":" after it.
			/// </summary>
			public void WriteClosing(string closingLine, StringBuilder convSb, List<string> lines, int index, bool isEnum)
			{
				// Labelled loops get a 'continue' label before the closing brace and a 'break' label after it.
				if (IsLoopBlock(blockEnum) && loopLabel.Length > 0)
				{
					AppendLabel(convSb, Constants.INDENT_STRING + loopLabel + ClassHelper.CONTINUE_LABEL_SUFFIX + ":", true, lines, index);
				}
				if (isEnum)
				{
					convSb.Append("\r\n" + closingLine);
				}
				else
				{
					convSb.Append("\r\n" + closingLine.TrimEnd(';'));
				}
				// The break label is written for any labelled block, not only loops; a do-while
				// loop ends after its while line, which then takes the label.
				int whileIndex = blockEnum == BlockType.DoWhileBlock ? CodeUtilities.NextNonEmptyLineIndex(lines, index + 1) : -1;
				if (loopLabel.Length > 0 && whileIndex > -1 && StringFunctions.BeginsWith(lines[whileIndex], 0, "while", true, true, true))
				{
					lines[whileIndex] += " " + loopLabel + ClassHelper.BREAK_LABEL_SUFFIX + ":;";
				}
				else if (loopLabel.Length > 0)
				{
					AppendLabel(convSb, loopLabel + ClassHelper.BREAK_LABEL_SUFFIX + ":", false, lines, index);
				}
			}

			private static bool IsLoopBlock(BlockType blockEnum)
			{
				if (blockEnum == BlockType.DoWhileBlock || blockEnum == BlockType.WhileBlock || blockEnum == BlockType.ForBlock)
				return true;

				return false;
			}

			/// <summary>
			/// A semicolon is added when it is forced, when this is the last line, or when no later
			/// non-empty line exists or the next one begins with '}'.
			/// </summary>
			private static void AppendLabel(StringBuilder convSb, string label, bool forceSemiColon, List<string> lines, int index)
			{
				// A label needs a statement after it when nothing but a closing brace follows.
				bool writeSemiColon = false;
				if (forceSemiColon)
				{
					writeSemiColon = true;
				}
				else if (index < lines.Count - 1)
				{
					int nextIndex = CodeUtilities.NextNonEmptyLineIndex(lines, index + 1);
					if (nextIndex == -1)
					{
						writeSemiColon = true;
					}
					else if (StringFunctions.BeginsWith(lines[nextIndex], 0, '}', true))
					{
						writeSemiColon = true;
					}
				}
				else
				{
					writeSemiColon = true;
				}
				convSb.Append("\r\n" + label + (writeSemiColon ? ";" : ""));
			}
		}
	}
}
