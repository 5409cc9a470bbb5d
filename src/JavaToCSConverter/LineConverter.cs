using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace JavaToCSConverter
{
	/// <summary>
	/// The block, loop-label and enum side of the main line conversion: it keeps the stack of open
	/// blocks, hands enum lines to EnumContext and writes the block closings through
	/// GlobalMembersEnumContext.
	/// </summary>
	internal static class LineConverter
	{
		/// <summary>
		/// The state one conversion run carries from line to line.
		/// </summary>
		internal sealed class ConversionContext
		{
			public readonly Stack<BlockData> blocksOut = new Stack<BlockData>();
			public readonly EnumBlockMembers localEnumBlockMethodsMembers = new EnumBlockMembers();
			public readonly EnumContext enumContext = new EnumContext();
			public readonly List<string> typeParameterNames = new List<string>();
			public bool skipEnumProcessing;
			public bool isFieldDeclarationPending;
			public bool isStaticConstructor;
			public bool addPublicModifier;
			/// <summary>
			/// The label and kind of the next block to open, taken from its header line.
			/// </summary>
			public string pendingLoopLabel = "";
			public BlockType pendingBlockType = BlockType.UnknownBlock;
			public bool pendingEnumConstructor;
			public string pendingSwitchEnum = "";
			public BlockData enumBlock;
		}

		/// <summary>
		/// The methods and members a class-mode enum declares, cleared at each enum header.
		/// </summary>
		internal sealed class EnumBlockMembers : List<string>
		{
			public void Reset() => Clear();
		}

		private static readonly Regex LabelRegex = new Regex(@"^(\s*)(?!default\b)([A-Za-z_$][\w$]*)\s*:(?!:)\s*(?=(for|while|do)\b|$)");
		private static readonly Regex LabelJumpRegex = new Regex(@"\b(break|continue)\s+([A-Za-z_$][\w$]*)\s*;");
		private static readonly Regex ConstantRegex = new Regex(@"^\s*[A-Za-z_$][\w$]*\s*(\(.*\))?\s*$");
		private static readonly Regex BlockHeaderRegex = new Regex(@"^\s*(?:\}\s*)?(else\s+if|if|else|for|while|do|switch|try|catch|finally|synchronized|class|interface|enum|record|@interface)\b|\b(class|interface|enum|record)\s+[A-Za-z_$]");

		/// <summary>
		/// Handles one Java line for the main conversion. Labels are taken off their loop, labelled
		/// jumps become gotos, braces open and close blocks, and lines of an enum go through
		/// EnumContext. Returns true when the line has been written to convSb: an enum's lines and
		/// the closings of enums, enum constructors and labelled blocks.
		/// </summary>
		public static bool ConvertBlockLine(ref string line, ConversionContext ctx, List<string> lines, ref int index, StringBuilder convSb)
		{
			string trimmed = line.Trim();
			BlockData top = ctx.blocksOut.Count > 0 ? ctx.blocksOut.Peek() : null;
			bool inEnumBlock = top != null && top == ctx.enumBlock;
			// Comments, also the members EnumContext has commented out, stay as they are.
			if (trimmed.StartsWith("//") || trimmed.StartsWith("/*") || trimmed.StartsWith("*") || trimmed.StartsWith("@") && !trimmed.StartsWith("@interface"))
			{
				bool keep = inEnumBlock && !trimmed.StartsWith("@");
				if (keep)
					convSb.Append("\r\n" + line);
				return keep;
			}

			// "outer: for (...)" keeps "outer" for the loop's block; the C# labels are written
			// where the block ends.
			Match label = LabelRegex.Match(line);
			if (label.Success)
			{
				ctx.pendingLoopLabel = label.Groups[2].Value;
				line = label.Groups[1].Value + line.Substring(label.Length);
				if (line.Trim().Length == 0)
					return true;
				trimmed = line.Trim();
			}
			// "break outer;" leaves the labelled loop and "continue outer;" goes on with its next round.
			line = LabelJumpRegex.Replace(line, m => "goto " + m.Groups[2].Value + (m.Groups[1].Value == "break" ? ClassHelper.BREAK_LABEL_SUFFIX : ClassHelper.CONTINUE_LABEL_SUFFIX) + ";");

			if (trimmed.StartsWith("}") && top != null)
			{
				bool closesEnumClass = inEnumBlock && ctx.enumContext.IsEnumClass;
				bool closesEnumConstructor = top.isEnumConstructor;
				GlobalMembersEnumContext.CloseBlock(ctx, lines, index, false, out bool isClass, out _, out bool isInterface, out bool isEnumBlock, out bool isRecord);
				if (closesEnumConstructor)
					ctx.enumContext.AppendConstructorBody(line, convSb, ctx);
				ctx.isStaticConstructor &= !closesEnumConstructor;
				if (closesEnumClass)
					ctx.enumContext.InitEnum(convSb, line);
				else if (isEnumBlock)
					ctx.enumContext.Reset();
				if (inEnumBlock)
					ctx.enumBlock = null;
				// Other closings are written by the main conversion.
				if (!closesEnumConstructor && !inEnumBlock && top.loopLabel.Length == 0)
				{
					NoteBlockHeader(line, ctx);
					return false;
				}
				string csToAppendToEnd = "";
				GlobalMembersEnumContext.AppendBlockClosing(line, lines, index, convSb, ref csToAppendToEnd, isEnumBlock || !(isClass || isInterface || isRecord));
				return true;
			}

			if (trimmed == "{")
			{
				if (top != null && top.stateEnum == ParseState.HeaderState)
					top.stateEnum = ParseState.WaitingForClosingBrace;
				else
					ctx.blocksOut.Push(new BlockData(ctx.pendingBlockType, ctx) { stateEnum = ParseState.WaitingForClosingBrace });
				ctx.pendingBlockType = BlockType.UnknownBlock;
				return false;
			}

			if (inEnumBlock && !ctx.skipEnumProcessing)
			{
				// A constant whose class body starts on the next line is taken in whole, so that
				// EnumContext sees its body.
				int open = CodeUtilities.NextNonEmptyLineIndex(lines, index + 1);
				int close = open > -1 && lines[open].Trim() == "{" ? LineFinder.FindBlockEnd(lines, open) : -1;
				if (!ctx.enumContext.ValuesEnded && ConstantRegex.IsMatch(line) && close > -1)
				{
					line = StringFunctions.GetIndentation(line) + string.Join(" ", lines.GetRange(index, close - index + 1).Select(l => l.Trim()));
					index = close;
				}
				// EnumContext reads one constant a line, each with its own ',' or ';'.
				bool split = !ctx.enumContext.ValuesEnded;
				string[] parts = split && line.Trim().Length > 0 ? StringFunctions.Split(line.Trim(), ',', true) : new[] { line.Trim() };
				for (int i = 0; i < parts.Length; i++)
				{
					string part = StringFunctions.GetIndentation(line) + parts[i].Trim() + (split && (i < parts.Length - 1 || line.TrimEnd().EndsWith(",")) ? "," : "");
					string message = "", trailing = "";
					bool written = false, converted = false;
					ctx.enumContext.AddEnumMember(ref part, ctx, lines, index, ref index, convSb, ctx.typeParameterNames, "", ref message, ref trailing, ref written, ref converted);
					foreach (string note in ErrorReporter.TakeNotes(StringFunctions.GetIndentation(part)))
						convSb.Append("\r\n" + note);
					if (!written)
						convSb.Append("\r\n" + part);
					NoteBlockHeader(part, ctx);
				}
				return true;
			}

			if (StringFunctions.IndexOfWord(line, Keyword.ENUM, 0, true) > -1 && !trimmed.EndsWith(";"))
			{
				LineKind kind = LineKind.EnumHeader;
				ctx.enumContext.HandleClassDescriptionLine(ref line, ctx, ref kind);
				line = JavaToCSharpConverter.LineConversion.TypeAccess(line);
				JavaToDotNetSourceFixer.ConvertPackageAccess(ref line, true);
				ctx.enumBlock = ctx.blocksOut.Peek();
				int open = CodeUtilities.NextNonEmptyLineIndex(lines, index + 1);
				int close = open > -1 ? LineFinder.FindBlockEnd(lines, open) : -1;
				ctx.enumContext.HasStaticBlock = close > -1 && lines.GetRange(open, close - open).Any(l => l.Trim() == Keyword.STATIC);
				if (ctx.enumContext.IsEnumClass)
					UsingsRegistry.Add("System.Collections.Generic");
				convSb.Append("\r\n" + line);
				return true;
			}

			ctx.pendingSwitchEnum = "";
			if (top != null && top.switchEnumName.Length > 0 && StringFunctions.BeginsWith(line, 0, Keyword.CASE, true, true, true))
				EnumTypeData.Instance.ReplaceEnumReferences(ref line, top.switchEnumName, true);
			NoteBlockHeader(line, ctx);
			// A switch on an enum converted to a class tests the instance's InnerEnum value.
			if (ctx.pendingSwitchEnum.Length > 0 && EnumTypeData.Instance.IsClass(ctx.pendingSwitchEnum))
				line = line.Insert(BracketsHandler.DetermineClosedParenthesisIndex(line, line.IndexOf('(')), ".innerEnumValue");
			return false;
		}

		/// <summary>
		/// Remembers the kind of block a header line opens, for the '{' that follows it.
		/// </summary>
		private static void NoteBlockHeader(string line, ConversionContext ctx)
		{
			Match header = BlockHeaderRegex.Match(line);
			string word = header.Success ? (header.Groups[1].Success ? header.Groups[1].Value : header.Groups[2].Value) : "";
			switch (Regex.Replace(word, @"\s+", " "))
			{
				case "if": ctx.pendingBlockType = BlockType.IfBlock; break;
				case "else if": ctx.pendingBlockType = BlockType.ElseIfBlock; break;
				case "else": ctx.pendingBlockType = BlockType.ElseBlock; break;
				case "for": ctx.pendingBlockType = BlockType.ForBlock; break;
				case "while": ctx.pendingBlockType = BlockType.WhileBlock; break;
				case "do": ctx.pendingBlockType = BlockType.DoWhileBlock; break;
				case "try": ctx.pendingBlockType = BlockType.TryBlock; break;
				case "catch": ctx.pendingBlockType = BlockType.CatchBlock; break;
				case "finally": ctx.pendingBlockType = BlockType.FinallyBlock; break;
				case "synchronized": ctx.pendingBlockType = BlockType.LockBlock; break;
				case "class": case "enum": ctx.pendingBlockType = BlockType.ClassBlock; break;
				case "interface": case "@interface": ctx.pendingBlockType = BlockType.InterfaceBlock; break;
				case "record": ctx.pendingBlockType = BlockType.RecordBlock; break;
				case "switch":
					ctx.pendingBlockType = BlockType.SwitchBlock;
					ctx.pendingSwitchEnum = EnumTypeData.Instance.GetEnumTypeOf(BracketsHandler.GetTextInside(line, line.IndexOf('(')).Trim());
					break;
				default:
					if (line.TrimEnd().EndsWith(")") || StringFunctions.IndexOfWord(line, Keyword.THROWS, 0, true) > -1)
						ctx.pendingBlockType = BlockType.MethodBlock;
					break;
			}
		}

		/// <summary>
		/// Converts a method or constructor header of a class-mode enum. The enum's own constructor
		/// also gets the name and inner value parameters, and its body the lines that set them.
		/// </summary>
		public static void ConvertMethodHeader(ref string line, ConversionContext ctx, List<string> lines, int index, List<string> interfaceLines, ref string csToAppendToEnd)
		{
			// A static block fills valueList in the static constructor it becomes.
			if (line.Trim() == Keyword.STATIC)
			{
				line = StringFunctions.GetIndentation(line) + Keyword.STATIC + " " + ClassContext.Current.ClassName + "()";
				ctx.isStaticConstructor = ctx.pendingEnumConstructor = ctx.enumContext.IsEnumClass;
				return;
			}
			int previous = CodeUtilities.PreviousNonEmptyLineIndex(lines, index - 1);
			bool addOverride = previous > -1 && lines[previous].Trim() == "@Override";
			App.JavaCode = line.Trim();
			JavaToDotNetSourceFixer.FixSentenceForMethodStart(ref line, ClassContext.Current.ClassName, false, addOverride, out _, interfaceLines, out _, out _, true, out _, out bool isConstructor);
			if (isConstructor && ctx.enumContext.IsEnumClass)
			{
				ctx.enumContext.AddNameAndInnerEnumParameters(ref line);
				ctx.pendingEnumConstructor = true;
			}
		}

		/// <summary>
		/// Converts the Java field an enum constant becomes, for example "public static final Color
		/// RED = new Color(...);", to its C# form.
		/// </summary>
		public static string ConvertEnumConstantField(string javaLine)
		{
			string line = StringFunctions.Replace(javaLine, Keyword.FINAL, Keyword.READONLY, false, true);
			JavaToDotNetSourceFixer.FixTypes(ref line);
			return line;
		}
	}

	/// <summary>
	/// One open block of the converted code: its kind, whether its '{' has been seen, and the label
	/// of a labelled loop.
	/// </summary>
	internal sealed class BlockData
	{
		public readonly BlockType blockEnum;
		public ParseState stateEnum = ParseState.HeaderState;
		public readonly string loopLabel;
		public readonly string switchEnumName;
		public readonly bool isEnumConstructor;

		/// <summary>
		/// Takes the label, the switch's enum type and the enum-constructor mark that the header
		/// line left in the context.
		/// </summary>
		public BlockData(BlockType blockEnum, LineConverter.ConversionContext ctx)
		{
			this.blockEnum = blockEnum;
			loopLabel = ctx.pendingLoopLabel;
			switchEnumName = blockEnum == BlockType.SwitchBlock ? ctx.pendingSwitchEnum : "";
			isEnumConstructor = ctx.pendingEnumConstructor && blockEnum == BlockType.MethodBlock;
			ctx.pendingLoopLabel = "";
			ctx.pendingEnumConstructor = false;
		}
	}
}
