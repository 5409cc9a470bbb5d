/*
 * Stores the brace and spacing choices and applies them to C# text. Both format methods first pass
 * the text through FormattingOptions.Protect, so strings, character literals and comments become
 * numbered placeholders that no pattern here can touch. They then rewrite the remaining code line
 * by line and hand the lines and the literal list to FormattingOptions.Restore. FormatBraces works
 * in passes that depend on their order: it splits braces onto their own lines, drops the braces of
 * single statements, joins lines, and then indents braces.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Options
{
    /// <summary>
    /// Braces and spacing of C-style output. FormatBraces and FormatSpacing work on any C# text,
    /// so the dialog's example boxes and the last pass of a conversion format code the same way.
    /// </summary>
    public static class CStyleOptions
    {
        /// <summary>
        /// Each option is read from DorbevoSettings on every get, and the second argument of
        /// GetSetting is its default; nothing is cached in this class.
        /// </summary>
        private const string OpeningBracesOnSameLineKey = "opening_braces_on_same_line";
        public static bool OpeningBracesOnSameLine
        {
            get
            {
                return DorbevoSettings.GetSetting(OpeningBracesOnSameLineKey, false);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(OpeningBracesOnSameLineKey, value);
            }
        }//end OpeningBracesOnSameLine

        //^---------------------------------------------------^

        private const string IndentBracesKey = "indent_braces";
        public static bool IndentBraces
        {
            get
            {
                return DorbevoSettings.GetSetting(IndentBracesKey, false);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(IndentBracesKey, value);
            }
        }//end IndentBraces

        //^---------------------------------------------------^

        private const string ElseAndCatchOnSameLineAsClosingBraceKey = "else_and_catch_on_same_line_as_closing_brace";
        public static bool ElseAndCatchOnSameLineAsClosingBrace
        {
            get
            {
                return DorbevoSettings.GetSetting(ElseAndCatchOnSameLineAsClosingBraceKey, false);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(ElseAndCatchOnSameLineAsClosingBraceKey, value);
            }
        }//end ElseAndCatchOnSameLineAsClosingBrace

        //^---------------------------------------------------^

        private const string WhileOnSameLineAsClosingBraceKey = "while_on_same_line_as_closing_brace";
        /// <summary>
        /// Of the brace options only this one defaults to true; of the spacing options, brace
        /// initializer padding, binary operator spaces and the space after control keywords do.
        /// </summary>
        public static bool WhileOnSameLineAsClosingBrace
        {
            get
            {
                return DorbevoSettings.GetSetting(WhileOnSameLineAsClosingBraceKey, true);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(WhileOnSameLineAsClosingBraceKey, value);
            }
        }//end WhileOnSameLineAsClosingBrace

        //^---------------------------------------------------^

        private const string RemoveBracesForSingleStatementBlocksKey = "remove_braces_for_single_statement_blocks";
        public static bool RemoveBracesForSingleStatementBlocks
        {
            get
            {
                return DorbevoSettings.GetSetting(RemoveBracesForSingleStatementBlocksKey, false);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(RemoveBracesForSingleStatementBlocksKey, value);
            }
        }//end RemoveBracesForSingleStatementBlocks

        //^---------------------------------------------------^

        private const string RegardCommentsAsStatementsKey = "regard_comments_as_statements";
        public static bool RegardCommentsAsStatements
        {
            get
            {
                return DorbevoSettings.GetSetting(RegardCommentsAsStatementsKey, false);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(RegardCommentsAsStatementsKey, value);
            }
        }//end RegardCommentsAsStatements

        //^---------------------------------------------------^

        private const string PadParenthesisContentsKey = "pad_parenthesis_contents";
        public static bool PadParenthesisContents
        {
            get
            {
                return DorbevoSettings.GetSetting(PadParenthesisContentsKey, false);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(PadParenthesisContentsKey, value);
            }
        }//end PadParenthesisContents

        //^---------------------------------------------------^

        private const string PadBraceInitializersKey = "pad_brace_initializers";
        public static bool PadBraceInitializers
        {
            get
            {
                return DorbevoSettings.GetSetting(PadBraceInitializersKey, true);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(PadBraceInitializersKey, value);
            }
        }//end PadBraceInitializers

        //^---------------------------------------------------^

        private const string PadBracketContentsKey = "pad_bracket_contents";
        public static bool PadBracketContents
        {
            get
            {
                return DorbevoSettings.GetSetting(PadBracketContentsKey, false);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(PadBracketContentsKey, value);
            }
        }//end PadBracketContents

        //^---------------------------------------------------^

        private const string SpacesAroundUnaryOperatorsKey = "spaces_around_unary_operators";
        public static bool SpacesAroundUnaryOperators
        {
            get
            {
                return DorbevoSettings.GetSetting(SpacesAroundUnaryOperatorsKey, false);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(SpacesAroundUnaryOperatorsKey, value);
            }
        }//end SpacesAroundUnaryOperators

        //^---------------------------------------------------^

        private const string SpaceAfterKeywordsInControlFlowKey = "space_after_keywords_in_control_flow";
        public static bool SpaceAfterKeywordsInControlFlow
        {
            get
            {
                return DorbevoSettings.GetSetting(SpaceAfterKeywordsInControlFlowKey, true);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(SpaceAfterKeywordsInControlFlowKey, value);
            }
        }//end SpaceAfterKeywordsInControlFlow

        //^---------------------------------------------------^

        private const string SpaceAfterCommentTokenKey = "space_after_comment_token";
        public static bool SpaceAfterCommentToken
        {
            get
            {
                return DorbevoSettings.GetSetting(SpaceAfterCommentTokenKey, false);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(SpaceAfterCommentTokenKey, value);
            }
        }//end SpaceAfterCommentToken

        //^---------------------------------------------------^

        private const string SpacesAroundBinaryOperatorsKey = "spaces_around_binary_operators";
        public static bool SpacesAroundBinaryOperators
        {
            get
            {
                return DorbevoSettings.GetSetting(SpacesAroundBinaryOperatorsKey, true);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(SpacesAroundBinaryOperatorsKey, value);
            }
        }//end SpacesAroundBinaryOperators

        //^---------------------------------------------------^

        private const string BracesSample =
            "if (value > 0)\n{\n    Process(value);\n}\nelse\n{\n    // nothing to process\n    Reset();\n}\ndo\n{\n    value--;\n}\nwhile (value > 0);";
        /// <summary>
        /// SpacingSample holds a case for each spacing option: a brace initializer, an index,
        /// control keywords, an unspaced comment, and prefix, postfix and binary operators.
        /// </summary>
        private const string SpacingSample =
            "int[] values = {1, 2, 3};\nfor (int i = 0; i < values.Length; i++)\n{\n    //add the next value\n    total += -values[i] * (i+1);\n    if (!done) Log(total);\n}";

        /// <summary>
        /// Indentation runs after FormatBraces so the four spaces added for indentBraces become
        /// tabs when useTabs is set.
        /// </summary>
        public static string GetBracesExample(bool indentBraces, bool openingBracesOnSameLine, bool elseAndCatchOnSameLine, bool whileOnSameLine, bool removeBracesForSingleStatementBlocks, bool regardCommentsAsStatements, bool useTabs, int tabSize) =>
            FormattingOptions.FormatIndentation(FormatBraces(BracesSample, indentBraces, openingBracesOnSameLine, elseAndCatchOnSameLine, whileOnSameLine, removeBracesForSingleStatementBlocks, regardCommentsAsStatements), useTabs, tabSize);

        public static string GetSpacingExample(bool padParenthesisContents, bool padBraceInitializers, bool padBracketContents, bool spacesAroundUnaryOperators, bool spacesAroundBinaryOperators, bool spaceAfterKeywordsInControlFlow, bool spaceAfterCommentToken) =>
            FormatSpacing(SpacingSample, padParenthesisContents, padBraceInitializers, padBracketContents, spacesAroundUnaryOperators, spacesAroundBinaryOperators, spaceAfterKeywordsInControlFlow, spaceAfterCommentToken);

        /// <summary>
        /// Places braces: the code is first brought to braces on their own lines, then single
        /// statement blocks lose their braces, else/catch/finally and the while of do-while join
        /// the closing brace, opening braces join their header, and brace lines are indented one
        /// level, as chosen.
        /// </summary>
        public static string FormatBraces(string code, bool indentBraces, bool openingBracesOnSameLine, bool elseAndCatchOnSameLine, bool whileOnSameLine, bool removeBracesForSingleStatementBlocks, bool regardCommentsAsStatements)
        {
            // With literals and comments turned into placeholders, braces inside them are never
            // moved. A line ending in { followed by a comment ends in a placeholder, so it is not
            // split.
            var protectedLines = FormattingOptions.Protect(code, out var literals);
            // A line is a comment when it holds only placeholders and each one stands for text
            // starting with '/'. Only comments start that way; string and character literals start
            // with a quote, @ or $.
            bool IsComment(string body) => Regex.IsMatch(body, "^(\uE000\\d+\uE001\\s*)+$") &&
                Regex.Matches(body, "\uE000(\\d+)\uE001").All(m => literals[int.Parse(m.Groups[1].Value)].StartsWith("/"));
            var lines = new List<string>();
            foreach (string line in protectedLines)
            {
                string indent = FormattingOptions.IndentOf(line);
                string body = line.Trim();
                // A } followed by else, catch, finally or while is split off so the join pass
                // finds it alone: '} else {' becomes '}', 'else' and '{', all at the line's
                // indent.
                if (Regex.IsMatch(body, @"^}\s*(else|catch|finally|while)\b"))
                {
                    lines.Add(indent + "}");
                    body = body.Substring(1).Trim();
                }
                // A lone { is not split again. The { keeps the header's indent, which the brace
                // removal pass compares with the closing }.
                if (body.Length > 1 && body.EndsWith("{"))
                {
                    lines.Add(indent + body.Substring(0, body.Length - 1).TrimEnd());
                    body = "{";
                }
                lines.Add(body.Length > 0 ? indent + body : "");
            }

            for (int i = 1; removeBracesForSingleStatementBlocks && i + 2 < lines.Count; i++)
            {
                // Candidates are a lone { under an if, else, for, foreach or while header. A
                // header ending in ; is the while of a do-while, and a do block never qualifies.
                // The loop bound leaves room for a body line and a }.
                if (lines[i].Trim() != "{" || !Regex.IsMatch(lines[i - 1].Trim(), @"^(if|else|for|foreach|while)\b") || lines[i - 1].TrimEnd().EndsWith(";"))
                    continue;
                // The search stops at the next line that is a brace. A { there (a nested block), a
                // } at another indent, or a } with more text, such as '});', leaves the block as
                // it is.
                int close = lines.FindIndex(i + 1, l => l.Trim().StartsWith("}") || l.Trim() == "{");
                if (close < 0 || lines[close] != FormattingOptions.IndentOf(lines[i]) + "}")
                    continue;
                var body = lines.GetRange(i + 1, close - i - 1).Select(l => l.Trim()).Where(l => l.Length > 0).ToList();
                var statements = body.Where(l => !IsComment(l)).ToList();
                // Braces are removed only when the block has exactly one non-comment line, that
                // line ends in ; once trailing comments are set aside, and it is not an if or
                // else. With regardCommentsAsStatements a comment line also counts, so the else
                // block of BracesSample, which holds a comment and Reset(), keeps its braces. A
                // statement spread over two lines keeps them too.
                if (statements.Count == 1 && Regex.Replace(statements[0], "(\\s*\uE000\\d+\uE001)+$", "").EndsWith(";") && !Regex.IsMatch(statements[0], @"^(if|else)\b") && (regardCommentsAsStatements ? body.Count : statements.Count) == 1)
                {
                    // The } is removed before the { so that close still points at it. The body
                    // keeps its deeper indent.
                    lines.RemoveAt(close);
                    lines.RemoveAt(i);
                }
            }

            var result = new List<string>();
            foreach (string line in lines)
            {
                string body = line.Trim();
                string previous = result.Count > 0 ? result[result.Count - 1].Trim() : "";
                // A line joins the one above in two cases. In the first, the line above is a bare
                // } and this line is else, catch or finally, or a while ending in ; (the end of a
                // do-while), each only when chosen. In the second, this line is a lone { and the
                // line above is not empty, not a comment, not a # line, and does not end in ;, a
                // brace or a placeholder, since a { after a trailing // comment would become part
                // of it. Joins chain: '}', 'else', '{' give '} else {'.
                bool joins = previous == "}" && (elseAndCatchOnSameLine && Regex.IsMatch(body, @"^(else|catch|finally)\b") || whileOnSameLine && Regex.IsMatch(body, @"^while\b.*;$"))
                    || openingBracesOnSameLine && body == "{" && previous.Length > 0 && !IsComment(previous) && !Regex.IsMatch(previous, @"([;{}]|\uE001)$|^#");
                if (joins)
                    result[result.Count - 1] = result[result.Count - 1].TrimEnd() + " " + body;
                else
                    result.Add(line);
            }
            // A lone { and any line starting with }, including joined ones like '} else {', move
            // four spaces deeper; a header that took its { does not move.
            for (int i = 0; indentBraces && i < result.Count; i++)
            {
                if (result[i].Trim() == "{" || result[i].Trim().StartsWith("}"))
                    result[i] = FormattingOptions.IndentOf(result[i]) + "    " + result[i].TrimStart();
            }
            return FormattingOptions.Restore(result, literals);
        }

        /// <summary>
        /// Sets the spaces inside parentheses, brace initializers and brackets, around unary
        /// operators and after control flow keywords as chosen; spaces around binary operators and
        /// after a comment token are added when chosen and otherwise left as written.
        /// </summary>
        public static string FormatSpacing(string code, bool padParenthesisContents, bool padBraceInitializers, bool padBracketContents, bool spacesAroundUnaryOperators, bool spacesAroundBinaryOperators, bool spaceAfterKeywordsInControlFlow, bool spaceAfterCommentToken)
        {
            var lines = FormattingOptions.Protect(code, out var literals);
            const string operand = @"[\w)\]\uE001""']";
            // an operator after these keywords is unary
            const string keywords = @"\b(?:return|case|in|throw|await|yield|else|is|as)";
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i];
                // Any white space between these keywords and ( becomes one space or none.
                line = Regex.Replace(line, @"\b(if|for|foreach|while|switch|catch|using|lock|fixed)\s*\(", spaceAfterKeywordsInControlFlow ? "$1 (" : "$1(");
                // Pad needs text next to the bracket, so it leaves '()', '[]' and a brace that
                // opens or closes a line alone.
                line = Pad(line, '(', ')', padParenthesisContents);
                line = Pad(line, '[', ']', padBracketContents);
                line = Pad(line, '{', '}', padBraceInitializers);
                // A prefix operator is !, ~, ++, -- or a sign that stands at the line start, after
                // a character that cannot end an operand (such as an operator, ( or a comma), or
                // after one of the keywords, with an operand next. The white space after it
                // becomes unarySpace. A sign just after ++ or -- is not prefix, and != is not read
                // as !. In SpacingSample, '-values[i]' and '!done' match and 'i+1' does not.
                string unarySpace = spacesAroundUnaryOperators ? " " : "";
                // prefix !, ~, ++, -- and a sign after an operator or at the start; postfix ++ and --
                line = Regex.Replace(line, @"(?<=(^|[^\w)\]\uE001""'\s]|" + keywords + @")\s*)(?<op>!(?!=)|~|\+\+|--|(?<!(\+\+|--)\s*)[-+](?![-+=]))[ \t]*(?=[\w(.\uE000])", m => m.Groups["op"].Value + unarySpace);
                // Postfix ++ and -- that follow a word or closing bracket and have no operand
                // after them get unarySpace before them, giving 'i++' or 'i ++'.
                line = Regex.Replace(line, @"(?<=[\w)\]])[ \t]*(\+\+|--)(?![\w(\uE000])", m => unarySpace + m.Groups[1].Value);
                if (spacesAroundBinaryOperators)
                {
                    line = Regex.Replace(line, @"(?<=\S)[ \t]*(\+\+|--|>>>=|>>=|<<=|==|!=|<=|>=|&&|\|\||\?\?=?|=>|[-+*/%&|^]=|[-+*/%]|=(?!>))[ \t]*(?=\S)", m =>
                    {
                        string before = line.Substring(0, m.Index);
                        // Here line is still the text before this Replace, so m.Index points into
                        // it. An operator of two or more characters is binary. A single one is
                        // binary only after an operand, and not when it is an exponent's sign as
                        // in 1e-5 or follows a keyword, so 'return -1' stays as written.
                        bool binary = m.Groups[1].Value.Length > 1 || Regex.IsMatch(before, operand + @"\s*$") && !Regex.IsMatch(before, @"(\+\+|--)\s*$|\b\d+(\.\d+)?[eE]$|" + keywords + @"\s*$");
                        // Binary operators get one space on each side. ++ and -- are matched only
                        // so they are not taken as two signs, and matches that are not binary come
                        // back unchanged.
                        return binary && m.Groups[1].Value != "++" && m.Groups[1].Value != "--" ? " " + m.Groups[1].Value + " " : m.Value;
                    });
                }
                lines[i] = line;
            }
            // When chosen, a // comment whose slashes are followed directly by text gets one
            // space, so '//add' becomes '// add'. Block comments and strings never start with two
            // slashes and stay unchanged.
            return FormattingOptions.Restore(lines, literals, literal =>
                spaceAfterCommentToken ? Regex.Replace(literal, @"^(//+)(?=[^\s/])", "$1 ") : literal);
        }

        /// <summary>
        /// Adds or removes one space inside a non-empty pair on the same line.
        /// </summary>
        private static string Pad(string line, char open, char close, bool pad)
        {
            // Open and close are escaped for use in patterns and character classes. Padding puts a
            // space after an opener that is followed by text other than white space or its closer,
            // and before a closer that is preceded by such text, so '{1, 2, 3}' becomes '{ 1, 2, 3
            // }'. Unpadding removes spaces and tabs in the same places. Each bracket is handled
            // alone rather than with its partner, and a pair holding only white space is left as
            // it is.
            string o = "\\" + open, c = "\\" + close;
            if (pad)
                return Regex.Replace(Regex.Replace(line, o + @"(?=[^\s" + c + "])", open + " "), @"(?<=[^\s" + o + "])" + c, " " + close);
            return Regex.Replace(Regex.Replace(line, o + @"[ \t]+(?=[^\s" + c + "])", open.ToString()), @"(?<=[^\s" + o + @"])[ \t]+" + c, close.ToString());
        }
    }
}
