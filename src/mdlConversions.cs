using System.Linq;
using System.Text.RegularExpressions;

/// <summary>
/// Conversion helpers built from the replacement settings.
/// </summary>
static class mdlConversions
{
    private static Regex memberReplacementRegex;

    /// <summary>
    /// Matches a call of a replaced member, ".member(", with the member name in group 1; built
    /// on first use and again after the replacements change.
    /// </summary>
    public static Regex MemberReplacementRegex
    {
        get
        {
            if (memberReplacementRegex == null)
                UpdateMRRegex();
            return memberReplacementRegex;
        }
    }

    /// <summary>
    /// Replaces the types and the member calls listed in Type and Member Replacements. A type
    /// with an empty replacement keeps its name. A member call is replaced when it has the
    /// expected number of arguments, or any number with AnyArgs; with IgnoreArgs the whole call,
    /// arguments and parentheses included, becomes the replacement.
    /// </summary>
    public static string ApplyReplacements(string code)
    {
        foreach (var pair in MessageSettings.TypeReplacements)
        {
            if (pair.Value.Length > 0)
                code = StringFunctions.Replace(code, pair.Key, pair.Value, true, true);
        }
        var replacements = MessageSettings.MemberReplacements.Values.SelectMany(list => list).ToList();
        foreach (Match match in MemberReplacementRegex.Matches(code).Reverse())
        {
            int open = match.Index + match.Length - 1;
            int close = BracketsHandler.DetermineClosedParenthesisIndex(code, open);
            if (close == -1)
                continue;
            int count = StringFunctions.Split(code.Substring(open + 1, close - open - 1), ',', true).Length;
            var replacement = replacements.FirstOrDefault(r => r.OriginalFunction == match.Groups[1].Value && (r.AnyArgs || r.ExpectedArguments == count));
            if (replacement == null)
                continue;
            var name = match.Groups[1];
            code = replacement.IgnoreArgs
                ? code.Substring(0, name.Index) + replacement.ReplacementFunction + code.Substring(close + 1)
                : code.Substring(0, name.Index) + replacement.ReplacementFunction + code.Substring(name.Index + name.Length);
        }
        return code;
    }

    public static void UpdateMRRegex()
    {
        var names = MessageSettings.MemberReplacements.Values.SelectMany(list => list)
            .Select(replacement => Regex.Escape(replacement.OriginalFunction)).Distinct().ToList();
        // (?!) never matches, so no replacements means no match.
        memberReplacementRegex = new Regex(names.Count == 0 ? "(?!)" : @"\.\s*(" + string.Join("|", names) + @")\s*\(");
    }
}
