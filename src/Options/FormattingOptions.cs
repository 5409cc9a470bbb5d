/*
 * Stores the indentation, line-ending and line-breaking choices and applies them to C# text.
 * FormatCode runs the CStyleOptions passes, then each break pass that is switched on, then
 * indentation and line endings, each pass working on the previous pass's text. Every pass starts
 * with Protect, which turns strings, character literals and comments into numbered placeholders
 * line by line. It then works on the placeholder text with regular expressions and with bracket
 * counting through MatchingParenthesis and SplitTopLevel. It ends with Restore, which joins the
 * lines with \n and puts the literals back from the list Protect returned; no other state passes
 * between steps.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace Options
{
    /// <summary>
    /// White-space formatting: indentation and the breaking of long lines. The Format and Break
    /// methods work on any C# text, so the dialog's example boxes and the last pass of a
    /// conversion format code the same way.
    /// </summary>
    public static class FormattingOptions
    {
        /// <summary>
        /// Each option is read from DorbevoSettings on every get, and the second argument of
        /// GetSetting is its default, so callers see whatever is stored when they run.
        /// </summary>
        private const string TabSizeKey = "tab_size";
        public static int TabSize
        {
            get
            {
                // 4 by default.
                return DorbevoSettings.GetSetting(TabSizeKey, 4);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(TabSizeKey, value);
            }
        }//end TabSize

        //^---------------------------------------------------^

        private const string UseTabsKey = "use_tabs";
        public static bool UseTabs
        {
            get
            {
                return DorbevoSettings.GetSetting(UseTabsKey, false);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(UseTabsKey, value);
            }
        }//end UseTabs

        //^---------------------------------------------------^

        private const string LineEndingsCrLfKey = "line_endings_crlf";
        public static bool LineEndingsCrLf
        {
            get
            {
                // By default the line endings of the system.
                return DorbevoSettings.GetSetting(LineEndingsCrLfKey, Environment.NewLine == "\r\n");
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(LineEndingsCrLfKey, value);
            }
        }//end LineEndingsCrLf

        //^---------------------------------------------------^

        private const string StartLinqQueriesOnNewLineKey = "start_linq_queries_on_new_line";
        public static bool StartLinqQueriesOnNewLine
        {
            get
            {
                return DorbevoSettings.GetSetting(StartLinqQueriesOnNewLineKey, false);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(StartLinqQueriesOnNewLineKey, value);
            }
        }//end StartLinqQueriesOnNewLine

        //^---------------------------------------------------^

        private const string BreakLinqQueriesOnKeywordsKey = "break_linq_queries_on_keywords";
        public static bool BreakLinqQueriesOnKeywords
        {
            get
            {
                return DorbevoSettings.GetSetting(BreakLinqQueriesOnKeywordsKey, false);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(BreakLinqQueriesOnKeywordsKey, value);
            }
        }//end BreakLinqQueriesOnKeywords

        //^---------------------------------------------------^

        private const string BreakControlStatementsKey = "break_control_statements";
        public static bool BreakControlStatements
        {
            get
            {
                return DorbevoSettings.GetSetting(BreakControlStatementsKey, false);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(BreakControlStatementsKey, value);
            }
        }//end BreakControlStatements

        //^---------------------------------------------------^

        private const string LinesStartWithLogicalOperatorsKey = "lines_start_with_logical_operators";
        public static bool LinesStartWithLogicalOperators
        {
            get
            {
                return DorbevoSettings.GetSetting(LinesStartWithLogicalOperatorsKey, true);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(LinesStartWithLogicalOperatorsKey, value);
            }
        }//end LinesStartWithLogicalOperators

        //^---------------------------------------------------^

        private const string ControlStructuresFirstConditionOnNewLineKey = "control_structures_first_condition_on_new_line";
        public static bool ControlStructuresFirstConditionOnNewLine
        {
            get
            {
                return DorbevoSettings.GetSetting(ControlStructuresFirstConditionOnNewLineKey, false);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(ControlStructuresFirstConditionOnNewLineKey, value);
            }
        }//end ControlStructuresFirstConditionOnNewLine

        //^---------------------------------------------------^

        private const string ControlStructuresClosingParenthesisOnNewLineKey = "control_structures_closing_parenthesis_on_new_line";
        public static bool ControlStructuresClosingParenthesisOnNewLine
        {
            get
            {
                return DorbevoSettings.GetSetting(ControlStructuresClosingParenthesisOnNewLineKey, false);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(ControlStructuresClosingParenthesisOnNewLineKey, value);
            }
        }//end ControlStructuresClosingParenthesisOnNewLine

        //^---------------------------------------------------^

        private const string ControlStructuresIndentClosingParenthesisKey = "control_structures_indent_closing_parenthesis";
        public static bool ControlStructuresIndentClosingParenthesis
        {
            get
            {
                return DorbevoSettings.GetSetting(ControlStructuresIndentClosingParenthesisKey, false);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(ControlStructuresIndentClosingParenthesisKey, value);
            }
        }//end ControlStructuresIndentClosingParenthesis

        //^---------------------------------------------------^

        private const string ControlStructuresBothConditionsKey = "control_structures_both_conditions";
        /// <summary>
        /// True means a header is broken only when it reaches both
        /// ControlStructuresMinimumConditions and ControlStructuresMinimumLineLength; false means
        /// either one is enough.
        /// </summary>
        public static bool ControlStructuresBothConditions
        {
            get
            {
                return DorbevoSettings.GetSetting(ControlStructuresBothConditionsKey, true);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(ControlStructuresBothConditionsKey, value);
            }
        }//end ControlStructuresBothConditions

        //^---------------------------------------------------^

        private const string ControlStructuresMinimumConditionsKey = "control_structures_minimum_conditions";
        public static int ControlStructuresMinimumConditions
        {
            get
            {
                // 2 by default.
                return DorbevoSettings.GetSetting(ControlStructuresMinimumConditionsKey, 2);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(ControlStructuresMinimumConditionsKey, value);
            }
        }//end ControlStructuresMinimumConditions

        //^---------------------------------------------------^

        private const string ControlStructuresMinimumLineLengthKey = "control_structures_minimum_line_length";
        public static int ControlStructuresMinimumLineLength
        {
            get
            {
                // 40 by default.
                return DorbevoSettings.GetSetting(ControlStructuresMinimumLineLengthKey, 40);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(ControlStructuresMinimumLineLengthKey, value);
            }
        }//end ControlStructuresMinimumLineLength

        //^---------------------------------------------------^

        private const string BreakMethodDeclarationsKey = "break_method_declarations";
        public static bool BreakMethodDeclarations
        {
            get
            {
                return DorbevoSettings.GetSetting(BreakMethodDeclarationsKey, false);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(BreakMethodDeclarationsKey, value);
            }
        }//end BreakMethodDeclarations

        //^---------------------------------------------------^

        private const string MethodDeclarationsFirstItemOnNewLineKey = "method_declarations_first_item_on_new_line";
        public static bool MethodDeclarationsFirstItemOnNewLine
        {
            get
            {
                return DorbevoSettings.GetSetting(MethodDeclarationsFirstItemOnNewLineKey, false);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(MethodDeclarationsFirstItemOnNewLineKey, value);
            }
        }//end MethodDeclarationsFirstItemOnNewLine

        //^---------------------------------------------------^

        private const string MethodDeclarationsClosingParenthesisOnNewLineKey = "method_declarations_closing_parenthesis_on_new_line";
        public static bool MethodDeclarationsClosingParenthesisOnNewLine
        {
            get
            {
                return DorbevoSettings.GetSetting(MethodDeclarationsClosingParenthesisOnNewLineKey, false);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(MethodDeclarationsClosingParenthesisOnNewLineKey, value);
            }
        }//end MethodDeclarationsClosingParenthesisOnNewLine

        //^---------------------------------------------------^

        private const string MethodDeclarationsIndentClosingParenthesisKey = "method_declarations_indent_closing_parenthesis";
        public static bool MethodDeclarationsIndentClosingParenthesis
        {
            get
            {
                return DorbevoSettings.GetSetting(MethodDeclarationsIndentClosingParenthesisKey, false);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(MethodDeclarationsIndentClosingParenthesisKey, value);
            }
        }//end MethodDeclarationsIndentClosingParenthesis

        //^---------------------------------------------------^

        private const string MaximumParameterCharactersPerLineKey = "maximum_parameter_characters_per_line";
        /// <summary>
        /// Compared with the text between the parentheses alone, with literals restored; the method
        /// name and the parentheses do not count. MaximumArgumentCharactersPerLine is compared the
        /// same way.
        /// </summary>
        public static int MaximumParameterCharactersPerLine
        {
            get
            {
                // 40 by default.
                return DorbevoSettings.GetSetting(MaximumParameterCharactersPerLineKey, 40);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(MaximumParameterCharactersPerLineKey, value);
            }
        }//end MaximumParameterCharactersPerLine

        //^---------------------------------------------------^

        private const string MethodDeclarationsMinimumItemsKey = "method_declarations_minimum_items";
        public static int MethodDeclarationsMinimumItems
        {
            get
            {
                // 2 by default.
                return DorbevoSettings.GetSetting(MethodDeclarationsMinimumItemsKey, 2);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(MethodDeclarationsMinimumItemsKey, value);
            }
        }//end MethodDeclarationsMinimumItems

        //^---------------------------------------------------^

        private const string BreakMethodCallsKey = "break_method_calls";
        public static bool BreakMethodCalls
        {
            get
            {
                return DorbevoSettings.GetSetting(BreakMethodCallsKey, false);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(BreakMethodCallsKey, value);
            }
        }//end BreakMethodCalls

        //^---------------------------------------------------^

        private const string MethodCallsFirstItemOnNewLineKey = "method_calls_first_item_on_new_line";
        public static bool MethodCallsFirstItemOnNewLine
        {
            get
            {
                return DorbevoSettings.GetSetting(MethodCallsFirstItemOnNewLineKey, false);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(MethodCallsFirstItemOnNewLineKey, value);
            }
        }//end MethodCallsFirstItemOnNewLine

        //^---------------------------------------------------^

        private const string MethodCallsClosingParenthesisOnNewLineKey = "method_calls_closing_parenthesis_on_new_line";
        public static bool MethodCallsClosingParenthesisOnNewLine
        {
            get
            {
                return DorbevoSettings.GetSetting(MethodCallsClosingParenthesisOnNewLineKey, false);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(MethodCallsClosingParenthesisOnNewLineKey, value);
            }
        }//end MethodCallsClosingParenthesisOnNewLine

        //^---------------------------------------------------^

        private const string MethodCallsIndentClosingParenthesisKey = "method_calls_indent_closing_parenthesis";
        public static bool MethodCallsIndentClosingParenthesis
        {
            get
            {
                return DorbevoSettings.GetSetting(MethodCallsIndentClosingParenthesisKey, false);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(MethodCallsIndentClosingParenthesisKey, value);
            }
        }//end MethodCallsIndentClosingParenthesis

        //^---------------------------------------------------^

        private const string MaximumArgumentCharactersPerLineKey = "maximum_argument_characters_per_line";
        public static int MaximumArgumentCharactersPerLine
        {
            get
            {
                // 40 by default.
                return DorbevoSettings.GetSetting(MaximumArgumentCharactersPerLineKey, 40);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(MaximumArgumentCharactersPerLineKey, value);
            }
        }//end MaximumArgumentCharactersPerLine

        //^---------------------------------------------------^

        private const string MethodCallsMinimumItemsKey = "method_calls_minimum_items";
        public static int MethodCallsMinimumItems
        {
            get
            {
                // 2 by default.
                return DorbevoSettings.GetSetting(MethodCallsMinimumItemsKey, 2);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(MethodCallsMinimumItemsKey, value);
            }
        }//end MethodCallsMinimumItems

        //^---------------------------------------------------^

        private const string BreakStringLiteralConcatenationKey = "break_string_literal_concatenation";
        public static bool BreakStringLiteralConcatenation
        {
            get
            {
                return DorbevoSettings.GetSetting(BreakStringLiteralConcatenationKey, false);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(BreakStringLiteralConcatenationKey, value);
            }
        }//end BreakStringLiteralConcatenation

        //^---------------------------------------------------^

        private const string LinesStartWithConcatenationOperatorKey = "lines_start_with_concatenation_operator";
        public static bool LinesStartWithConcatenationOperator
        {
            get
            {
                return DorbevoSettings.GetSetting(LinesStartWithConcatenationOperatorKey, true);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(LinesStartWithConcatenationOperatorKey, value);
            }
        }//end LinesStartWithConcatenationOperator

        //^---------------------------------------------------^

        private const string StringConcatenationMinimumLineLengthKey = "string_concatenation_minimum_line_length";
        public static int StringConcatenationMinimumLineLength
        {
            get
            {
                // 40 by default.
                return DorbevoSettings.GetSetting(StringConcatenationMinimumLineLengthKey, 40);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(StringConcatenationMinimumLineLengthKey, value);
            }
        }//end StringConcatenationMinimumLineLength

        //^---------------------------------------------------^

        private const string ControlStructuresSample =
            "if (firstValue > 0 && secondValue > 0 || thirdValue > 0)\n{\n    Process();\n}";
        /// <summary>
        /// At the defaults of 2 items or conditions and 40 characters, each sample is broken: the
        /// control header has three conditions in 56 characters, this parameter list is 64
        /// characters, the argument list is 44 and the concatenation line is 82.
        /// </summary>
        private const string MethodDeclarationsSample =
            "public void Save(string fileName, int firstValue, int secondValue, bool overwrite)\n{\n}";
        private const string MethodCallsSample =
            "Save(fileName, firstValue, secondValue, overwrite);";
        private const string StringConcatenationSample =
            "string message = \"The file \" + fileName + \" was saved with \" + count + \" values.\";";

        /// <summary>
        /// With breakLines off the sample is returned unchanged; no example gets the indentation or
        /// line-ending choices.
        /// </summary>
        public static string GetControlStructuresExample(bool breakLines, bool startWithOperators, bool firstOnNewLine, bool closingParenthesisOnNewLine, bool indentClosingParenthesis, int minimumConditions, int minimumLineLength, bool bothConditions) =>
            breakLines ? BreakControlStructures(ControlStructuresSample, startWithOperators, firstOnNewLine, closingParenthesisOnNewLine, indentClosingParenthesis, minimumConditions, minimumLineLength, bothConditions) : ControlStructuresSample;

        public static string GetMethodDeclarationsExample(bool breakLines, bool firstOnNewLine, bool closingParenthesisOnNewLine, bool indentClosingParenthesis, int minimumItems, int maximumCharacters) =>
            breakLines ? BreakLists(MethodDeclarationsSample, true, firstOnNewLine, closingParenthesisOnNewLine, indentClosingParenthesis, minimumItems, maximumCharacters) : MethodDeclarationsSample;

        public static string GetMethodCallsExample(bool breakLines, bool firstOnNewLine, bool closingParenthesisOnNewLine, bool indentClosingParenthesis, int minimumItems, int maximumCharacters) =>
            breakLines ? BreakLists(MethodCallsSample, false, firstOnNewLine, closingParenthesisOnNewLine, indentClosingParenthesis, minimumItems, maximumCharacters) : MethodCallsSample;

        public static string GetStringConcatenationExample(bool breakLines, bool startWithOperator, int minimumLineLength) =>
            breakLines ? BreakStringConcatenation(StringConcatenationSample, startWithOperator, minimumLineLength) : StringConcatenationSample;

        /// <summary>
        /// Formats C# code with every stored white-space choice; the lines end as chosen.
        /// </summary>
        public static string FormatCode(string code)
        {
            // Braces come first so headers and braces sit on their final lines. Spacing runs
            // before breaking so the lengths compared with the minimums already include the chosen
            // spaces.
            code = CStyleOptions.FormatBraces(code, CStyleOptions.IndentBraces, CStyleOptions.OpeningBracesOnSameLine, CStyleOptions.ElseAndCatchOnSameLineAsClosingBrace, CStyleOptions.WhileOnSameLineAsClosingBrace, CStyleOptions.RemoveBracesForSingleStatementBlocks, CStyleOptions.RegardCommentsAsStatements);
            code = CStyleOptions.FormatSpacing(code, CStyleOptions.PadParenthesisContents, CStyleOptions.PadBraceInitializers, CStyleOptions.PadBracketContents, CStyleOptions.SpacesAroundUnaryOperators, CStyleOptions.SpacesAroundBinaryOperators, CStyleOptions.SpaceAfterKeywordsInControlFlow, CStyleOptions.SpaceAfterCommentToken);
            if (BreakControlStatements)
                code = BreakControlStructures(code, LinesStartWithLogicalOperators, ControlStructuresFirstConditionOnNewLine, ControlStructuresClosingParenthesisOnNewLine, ControlStructuresIndentClosingParenthesis, ControlStructuresMinimumConditions, ControlStructuresMinimumLineLength, ControlStructuresBothConditions);
            // The two BreakLists runs touch different lines: a declaration line is broken only in
            // the first run, and any other line only in the second.
            if (BreakMethodDeclarations)
                code = BreakLists(code, true, MethodDeclarationsFirstItemOnNewLine, MethodDeclarationsClosingParenthesisOnNewLine, MethodDeclarationsIndentClosingParenthesis, MethodDeclarationsMinimumItems, MaximumParameterCharactersPerLine);
            if (BreakMethodCalls)
                code = BreakLists(code, false, MethodCallsFirstItemOnNewLine, MethodCallsClosingParenthesisOnNewLine, MethodCallsIndentClosingParenthesis, MethodCallsMinimumItems, MaximumArgumentCharactersPerLine);
            if (BreakStringLiteralConcatenation)
                code = BreakStringConcatenation(code, LinesStartWithConcatenationOperator, StringConcatenationMinimumLineLength);
            // BreakLinqQueries puts \n inside single entries. They become separate lines when
            // FormatIndentation splits the text again, so its indentation reaches them.
            if (StartLinqQueriesOnNewLine || BreakLinqQueriesOnKeywords)
                code = BreakLinqQueries(code, StartLinqQueriesOnNewLine, BreakLinqQueriesOnKeywords);
            code = FormatIndentation(code, UseTabs, TabSize);
            // Protect reads \r\n as \n and Restore joins with \n, so CRLF can only be written
            // after every pass.
            return LineEndingsCrLf ? code.Replace("\n", "\r\n") : code;
        }

        /// <summary>
        /// With tabs, each run of tabSize leading spaces becomes a tab; with spaces, each leading
        /// tab becomes tabSize spaces. Lines inside multi-line strings keep their white space.
        /// </summary>
        public static string FormatIndentation(string code, bool useTabs, int tabSize)
        {
            var lines = Protect(code, out var literals);
            for (int i = 0; i < lines.Count; i++)
            {
                // A line that continues a multi-line string or block comment is a placeholder from
                // its first column, so nothing is trimmed and its white space stays as written.
                string body = lines[i].TrimStart(' ', '\t');
                string indent = lines[i].Substring(0, lines[i].Length - body.Length);
                // The indent is measured in columns, a tab counting tabSize and a space counting
                // one. With tabSize 4, a tab and two spaces make 6 columns, written as a tab and
                // two spaces with useTabs or as six spaces without. With useTabs, tabSize must be
                // above zero, since it is the divisor.
                int spaces = 0;
                foreach (char c in indent)
                    spaces += c == '\t' ? tabSize : 1;
                lines[i] = (useTabs ? new string('\t', spaces / tabSize) + new string(' ', spaces % tabSize) : new string(' ', spaces)) + body;
            }
            return Restore(lines, literals);
        }

        /// <summary>
        /// Breaks if/else if/while conditions at their top-level && and || operators, one
        /// condition a line, when the header has at least minimumConditions conditions and/or is at
        /// least minimumLineLength long (both, or either, as bothConditions says).
        /// </summary>
        public static string BreakControlStructures(string code, bool startWithOperators, bool firstOnNewLine, bool closingParenthesisOnNewLine, bool indentClosingParenthesis, int minimumConditions, int minimumLineLength, bool bothConditions)
        {
            var lines = Protect(code, out var literals);
            var result = new List<string>();
            foreach (string line in lines)
            {
                // Only a line starting with if, else if or while followed by ( is a candidate.
                // Once FormatBraces has joined '} else if' or '} while' onto a closing brace, the
                // line starts with } and stays whole.
                var header = Regex.Match(line, @"^\s*(else\s+)?(if|while)\s*\(");
                // header.Length - 1 is the index of the (. A header whose ) is not on this line
                // gives -1 and is skipped.
                int close = header.Success ? MatchingParenthesis(line, header.Length - 1) : -1;
                // Conditions and operators alternate, so 'a > 0 && b > 0 || c > 0' gives five
                // parts, and n parts hold n / 2 + 1 conditions. Operators inside brackets, as in
                // 'f(a && b)', are not split points.
                var parts = close > 0 ? SplitTopLevel(line.Substring(header.Length, close - header.Length), @"&&|\|\|") : null;
                bool enoughConditions = parts != null && parts.Count / 2 + 1 >= minimumConditions;
                // This is the length of the line as written: indent and restored literals
                // included, trailing white space left out.
                bool longEnough = Restore(new List<string> { line }, literals).TrimEnd().Length >= minimumLineLength;
                // A header with a single condition is never broken, whatever minimumConditions
                // says.
                if (parts == null || parts.Count < 3 || (bothConditions ? !(enoughConditions && longEnough) : !(enoughConditions || longEnough)))
                {
                    result.Add(line);
                    continue;
                }
                var items = new List<string>();
                // Each item is a condition with its operator. The operator goes at the start of
                // the next item when startWithOperators is set ('&& secondValue > 0'), and
                // otherwise at the end of the item before ('firstValue > 0 &&').
                for (int i = 0; i < parts.Count; i += 2)
                {
                    if (i == 0)
                        items.Add(parts[0] + (startWithOperators || parts.Count == 1 ? "" : " " + parts[1]));
                    else
                        items.Add(startWithOperators ? parts[i - 1] + " " + parts[i] : parts[i] + (i + 1 < parts.Count ? " " + parts[i + 1] : ""));
                }
                // head runs up to and including the (, and rest is whatever follows the ), such as
                // a trailing comment. At the defaults the sample header becomes 'if (firstValue >
                // 0', '    && secondValue > 0' and '    || thirdValue > 0)'.
                result.AddRange(LayOut(line.Substring(0, header.Length), items, line.Substring(close + 1), IndentOf(line), firstOnNewLine, closingParenthesisOnNewLine, indentClosingParenthesis));
            }
            return Restore(result, literals);
        }

        /// <summary>
        /// Breaks the parameter list of method declarations (declarations true) or the argument
        /// list of the first method call on a line, filling each line with up to
        /// maximumCharacters characters of items, when there are at least minimumItems items and
        /// they do not fit on one line.
        /// </summary>
        public static string BreakLists(string code, bool declarations, bool firstOnNewLine, bool closingParenthesisOnNewLine, bool indentClosingParenthesis, int minimumItems, int maximumCharacters)
        {
            // Put before a name so that if, return, new and the other listed keywords are never
            // read as a method name or type: in 'return Save(a, b);' the call found is Save.
            const string keywords = @"(?!(if|else|while|for|foreach|switch|catch|using|lock|return|new|throw|typeof|sizeof|nameof|default)\b)";
            var lines = Protect(code, out var literals);
            var result = new List<string>();
            foreach (string line in lines)
            {
                // A declaration starts with one or more type or modifier words (word characters,
                // generics, arrays, dots, commas, ?), then a name, optional type parameters and (.
                // 'int x = Bar(' does not match, because = may not come before the name.
                var declaration = Regex.Match(line, @"^\s*" + keywords + @"[\w<>\[\],.?]+(\s+[\w<>\[\],.?]+)*\s+" + keywords + @"\w+\s*(<[^()]*>)?\s*\(");
                // A matching line that ends in ; is treated as a call line, not a declaration.
                bool isDeclaration = declaration.Success && !line.TrimEnd().EndsWith(";");
                // In call mode the first name followed by ( on the line is used; calls nested in
                // its arguments stay inside items.
                var call = declarations ? declaration : Regex.Match(line, @"\b" + keywords + @"\w+\s*(<[^()]*>)?\s*\(");
                int open = call.Success ? call.Index + call.Length - 1 : -1;
                // A line is broken only in its own mode, and a list whose ) is not on the line
                // gives -1, so the line is kept.
                int close = open > 0 && isDeclaration == declarations ? MatchingParenthesis(line, open) : -1;
                var items = close > 0 ? SplitTopLevel(line.Substring(open + 1, close - open - 1), ",") : null;
                // Items alternate with commas, so n parts hold n / 2 + 1 items, and an empty list
                // is one empty item. The line stays whole when it has fewer than minimumItems
                // items or when its list text, with literals restored, is at most
                // maximumCharacters long.
                if (items == null || items.Count / 2 + 1 < minimumItems || Restore(new List<string> { line.Substring(open + 1, close - open - 1) }, literals).Length <= maximumCharacters)
                {
                    result.Add(line);
                    continue;
                }
                var lineItems = new List<string>();
                string current = "";
                for (int i = 0; i < items.Count; i += 2)
                {
                    // Lines are filled greedily, with lengths taken after literals are restored:
                    // an item joins the current line unless that would pass maximumCharacters, and
                    // an item longer than the limit gets a line to itself. For MethodCallsSample
                    // at 40, 'fileName, firstValue, secondValue' is 33 characters and adding ',
                    // overwrite' gives 44, so that line ends with a comma and overwrite starts the
                    // next.
                    int length = Restore(new List<string> { current + ", " + items[i] }, literals).Length;
                    if (current.Length > 0 && length > maximumCharacters)
                    {
                        lineItems.Add(current + ",");
                        current = "";
                    }
                    current += (current.Length > 0 ? ", " : "") + items[i];
                }
                lineItems.Add(current);
                // At the defaults the sample becomes 'Save(fileName, firstValue, secondValue,' and
                // '    overwrite);'.
                result.AddRange(LayOut(line.Substring(0, open + 1), lineItems, line.Substring(close + 1), IndentOf(line), firstOnNewLine, closingParenthesisOnNewLine, indentClosingParenthesis));
            }
            return Restore(result, literals);
        }

        /// <summary>
        /// Breaks lines of at least minimumLineLength characters at each + next to a string
        /// literal; the operator starts or ends the broken lines.
        /// </summary>
        public static string BreakStringConcatenation(string code, bool startWithOperator, int minimumLineLength)
        {
            var lines = Protect(code, out var literals);
            var result = new List<string>();
            // This is an alternation of the indexes of string literals only, so character literals
            // and comments are not break points. When there are none it is empty and matches no
            // placeholder, which leaves every line whole.
            string stringLiteral = "\uE000(" + string.Join("|", StringLiteralIndexes(literals)) + ")\uE001";
            foreach (string line in lines)
            {
                // A + is a break point when a string literal stands right before or after it, and
                // the white space around it is part of the match. ++ and += are not break points,
                // and the $ of an interpolated string, kept as code before its placeholder, may
                // stand between the + and a literal after it. A + between two literals is matched
                // only once, because matches do not overlap.
                var operators = Regex.Matches(line, "(?<=" + stringLiteral + @")\s*\+(?![+=])\s*|\s*(?<!\+)\+\s*(?=\$?" + stringLiteral + ")");
                // Line length includes indentation and restored literals, without trailing white
                // space.
                if (operators.Count == 0 || Restore(new List<string> { line }, literals).TrimEnd().Length < minimumLineLength)
                {
                    result.Add(line);
                    continue;
                }
                // Once a line qualifies, it is broken at every such +, inside parentheses too,
                // with each later part one level deeper. With startWithOperator the sample gives
                // 'string message = "The file "', '    + fileName', '    + " was saved with "', '
                // + count' and '    + " values.";'.
                string indent = IndentOf(line) + "    ";
                int start = 0;
                for (int i = 0; i < operators.Count; i++)
                {
                    string part = line.Substring(start, operators[i].Index - start);
                    result.Add((i == 0 ? part : indent + (startWithOperator ? "+ " : "") + part) + (startWithOperator ? "" : " +"));
                    // start moves past the operator and its white space, so the + is written again
                    // as '+ ' before a part or ' +' after one.
                    start = operators[i].Index + operators[i].Length;
                }
                result.Add(indent + (startWithOperator ? "+ " : "") + line.Substring(start));
            }
            return Restore(result, literals);
        }

        /// <summary>
        /// The LINQ methods the conversion writes for Java streams.
        /// </summary>
        private static readonly Regex LinqCall = new Regex(@"\.(Where|Select|OrderBy|Distinct|Take|Skip|ToList|ToHashSet|Count|Sum|Average|Any|All|FirstOrDefault|Aggregate)\s*\(");

        /// <summary>
        /// In a chain of LINQ calls, the first call starts a new line (startOnNewLine) and each
        /// further call starts its own line (breakOnKeywords), indented one level more than the
        /// line. Calls inside the arguments of a LINQ call are left as they are.
        /// </summary>
        public static string BreakLinqQueries(string code, bool startOnNewLine, bool breakOnKeywords)
        {
            var lines = Protect(code, out var literals);
            for (int i = 0; i < lines.Count; i++)
            {
                // The indent is taken from the start of the line before any insertion. The \n
                // stays inside the entry until Restore joins the lines.
                string lineBreak = "\n" + IndentOf(lines[i]) + "    ";
                int chainEnd = -1;
                // Each later search starts at chainEnd, just past the last call's ), so calls
                // inside that call's arguments are passed over.
                for (var call = LinqCall.Match(lines[i]); call.Success; call = LinqCall.Match(lines[i], chainEnd))
                {
                    int close = MatchingParenthesis(lines[i], call.Index + call.Length - 1);
                    // A call whose ) is not on the line ends the work on that line.
                    if (close < 0)
                        break;
                    // A call that starts exactly at chainEnd continues a chain and is broken when
                    // breakOnKeywords is set. Any other call, including one after a space, starts
                    // a new chain and is broken when startOnNewLine is set. With both set, 'var r
                    // = items.Where(x => x > 0).Select(x => x * 2).ToList();' gives 'var r =
                    // items' followed by three deeper lines: '.Where(x => x > 0)', '.Select(x => x
                    // * 2)' and '.ToList();'.
                    if (call.Index == chainEnd ? breakOnKeywords : startOnNewLine)
                    {
                        lines[i] = lines[i].Insert(call.Index, lineBreak);
                        // close moves with the inserted text so it still points at the call's ).
                        close += lineBreak.Length;
                    }
                    chainEnd = close + 1;
                }
            }
            return Restore(lines, literals);
        }

        /// <summary>
        /// The indexes of plain, verbatim and interpolated string literals, as text for the
        /// alternation in BreakStringConcatenation; literals starting with ' or / are left out.
        /// </summary>
        private static List<string> StringLiteralIndexes(List<string> literals)
        {
            var indexes = new List<string>();
            for (int i = 0; i < literals.Count; i++)
            {
                if (Regex.IsMatch(literals[i], "^[@$]*\""))
                    indexes.Add(i.ToString());
            }
            return indexes;
        }

        /// <summary>
        /// head holds the text up to and including the opening parenthesis; the items follow
        /// one a line, indented one level more than the line; rest is the text after the closing
        /// parenthesis.
        /// </summary>
        private static List<string> LayOut(string head, List<string> items, string rest, string indent, bool firstOnNewLine, bool closingParenthesisOnNewLine, bool indentClosingParenthesis)
        {
            // With firstOnNewLine, head stands alone and every item goes on an inner line;
            // otherwise the first item follows head. The ) and rest either end the last item or go
            // on their own line, at the line's indent or, with indentClosingParenthesis, at the
            // inner indent. With all three options set, the sample call gives 'Save(', '
            // fileName, firstValue, secondValue,', '    overwrite' and '    );'.
            var lines = new List<string>();
            string inner = indent + "    ";
            if (firstOnNewLine)
                lines.Add(head.TrimEnd());
            for (int i = 0; i < items.Count; i++)
                lines.Add(i == 0 && !firstOnNewLine ? head + items[i] : inner + items[i]);
            if (closingParenthesisOnNewLine)
                lines.Add((indentClosingParenthesis ? inner : indent) + ")" + rest);
            else
                lines[lines.Count - 1] += ")" + rest;
            return lines;
        }

        /// <summary>
        /// The leading spaces and tabs of a line, as written.
        /// </summary>
        internal static string IndentOf(string line) => line.Substring(0, line.Length - line.TrimStart(' ', '\t').Length);

        /// <summary>
        /// Counts (, [ and { together, starting from the ( at open. The bracket that brings the
        /// depth back to zero must be a ), or the result is -1; a line that ends before that also
        /// gives -1. In 'f(a[1], {2})' the depth from the ( goes 1, 2, 1, 2, 1 and reaches 0 at the
        /// last ).
        /// </summary>
        private static int MatchingParenthesis(string line, int open)
        {
            int depth = 0;
            for (int i = open; i < line.Length; i++)
            {
                if (line[i] == '(' || line[i] == '[' || line[i] == '{')
                    depth++;
                else if ((line[i] == ')' || line[i] == ']' || line[i] == '}') && --depth == 0)
                    return line[i] == ')' ? i : -1;
            }
            return -1;
        }

        /// <summary>
        /// Splits text at the separators outside brackets: items and separators alternate, the
        /// items trimmed.
        /// </summary>
        private static List<string> SplitTopLevel(string text, string separator)
        {
            // Depth counts all three bracket kinds, and a separator is looked for only at depth
            // zero and kept as its own part: 'a && f(b || c)' split at && or || gives 'a', '&&'
            // and 'f(b || c)'. Text with no separator gives one item, and empty text gives one
            // empty item.
            var parts = new List<string>();
            int depth = 0, start = 0;
            for (int i = 0; i < text.Length; i++)
            {
                if ("([{".IndexOf(text[i]) >= 0)
                    depth++;
                else if (")]}".IndexOf(text[i]) >= 0)
                    depth--;
                else if (depth == 0 && Regex.Match(text.Substring(i), "^(" + separator + ")") is { Success: true } m)
                {
                    parts.Add(text.Substring(start, i - start).Trim());
                    parts.Add(m.Value);
                    // i moves to the separator's last character so the loop's step lands just
                    // after it.
                    i += m.Length - 1;
                    start = i + 1;
                }
            }
            parts.Add(text.Substring(start).Trim());
            return parts;
        }

        /// <summary>
        /// Replaces every string and character literal and every comment by a placeholder
        /// (\uE000 index \uE001), so that formatting sees only code; a literal or comment that
        /// goes on over several lines gets one placeholder per line.
        /// </summary>
        internal static List<string> Protect(string code, out List<string> literals)
        {
            // literals grows in order, so a placeholder's number is its index in that list, which
            // is the number Restore and the callers look up.
            literals = new List<string>();
            var lines = new List<string>();
            // 0 code, 1 block comment, 2 verbatim string, 3 raw string
            int state = 0;
            // state carries over from line to line, so a block comment, verbatim string or raw
            // string that is still open at the end of a line continues on the next.
            foreach (string line in code.Replace("\r\n", "\n").Split('\n'))
            {
                var sb = new StringBuilder();
                int start = 0;
                int i = 0;
                // The loop also runs when i equals the line length, so an empty line inside an
                // open literal still gets its placeholder; in code, that position ends the line.
                while (i <= line.Length)
                {
                    if (state == 0)
                    {
                        if (i == line.Length)
                            break;
                        string rest = line.Substring(i);
                        // A // comment takes the rest of the line, a plain string or character
                        // literal takes its own length, and the multi-line kinds give minus their
                        // state. Three quotes are tested before one, so a raw string is not read
                        // as an empty string, and a $ before a plain quote stays as code. In 'x =
                        // "a//b"; // c' the string is read whole first, so its slashes start no
                        // comment: placeholder 0 is the string and placeholder 1 is the comment.
                        int length = rest.StartsWith("//") ? rest.Length
                            : rest.StartsWith("\"\"\"") ? -3
                            : rest.StartsWith("/*") ? -1
                            : rest.StartsWith("@\"") || rest.StartsWith("$@\"") || rest.StartsWith("@$\"") ? -2
                            : rest[0] == '"' || rest[0] == '\'' ? QuotedLength(rest)
                            : 0;
                        if (length == 0)
                        {
                            sb.Append(line[i++]);
                            continue;
                        }
                        start = i;
                        if (length > 0)
                        {
                            i += length;
                            sb.Append('\uE000').Append(literals.Count).Append('\uE001');
                            literals.Add(line.Substring(start, i - start));
                            continue;
                        }
                        state = -length;
                        i += state == 2 ? rest.IndexOf('"') + 1 : state == 3 ? 3 : 2;
                    }
                    int end = state == 1 ? line.IndexOf("*/", i, StringComparison.Ordinal)
                        : state == 3 ? line.IndexOf("\"\"\"", i, StringComparison.Ordinal)
                        : Regex.Match(line.Substring(i), "^(\"\"|[^\"])*\"") is { Success: true } m ? i + m.Length - 1 : -1;
                    if (end >= 0)
                    {
                        // i moves past the closing text, and any further quotes right after a raw
                        // string's three are taken into it as well.
                        i = end + (state == 2 ? 1 : state == 3 ? 3 : 2);
                        if (state == 3)
                            while (i < line.Length && line[i] == '"') i++;
                        state = 0;
                    }
                    else
                        i = line.Length;
                    // Each piece of a literal on this line gets its own placeholder, from start to
                    // i. A literal still open takes the rest of the line, and on the next line its
                    // placeholder begins at the first column.
                    sb.Append('\uE000').Append(literals.Count).Append('\uE001');
                    literals.Add(line.Substring(start, i - start));
                    start = i;
                    if (i == line.Length && state != 0)
                        break;
                }
                lines.Add(sb.ToString());
            }
            return lines;
        }

        /// <summary>
        /// The length of a "..." or '...' literal at the start of text, escapes included; an
        /// unclosed literal runs to the end of the line.
        /// </summary>
        private static int QuotedLength(string text)
        {
            // A backslash skips the character after it, so an escaped quote does not close the
            // literal: for the character literal '\'' the loop goes from 1 to 3 and returns 4.
            for (int i = 1; i < text.Length; i++)
            {
                if (text[i] == '\\')
                    i++;
                else if (text[i] == text[0])
                    return i + 1;
            }
            // An unclosed literal is taken to the end of the line.
            return text.Length;
        }

        /// <summary>
        /// Joins with \n, so entries that hold \n, as BreakLinqQueries makes, split like any others
        /// later. Each literal is put back by its number, through literalFormat when one is given;
        /// literals must be the list Protect made for these lines.
        /// </summary>
        internal static string Restore(List<string> lines, List<string> literals, Func<string, string> literalFormat = null) =>
            Regex.Replace(string.Join("\n", lines), "\uE000(\\d+)\uE001", m => (literalFormat ?? (s => s))(literals[int.Parse(m.Groups[1].Value)]));
    }
}
