using System.Collections.Generic;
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
    /// Replaces the member calls and the types listed in Type and Member Replacements, in the Java
    /// code. A call is replaced when it has the expected number of arguments, or any number with
    /// AnyArgs; with IgnoreArgs the whole call, arguments and parentheses included, becomes the
    /// replacement. A call on the type itself or on a name declared with a type uses that type's
    /// members; other calls use the members of every type. A type with an empty replacement keeps
    /// its name.
    /// </summary>
    public static string ApplyReplacements(string code)
    {
        var lists = MessageSettings.MemberReplacements;
        foreach (Match match in MemberReplacementRegex.Matches(code).Reverse())
        {
            int open = match.Index + match.Length - 1;
            int close = BracketsHandler.DetermineClosedParenthesisIndex(code, open);
            if (close == -1)
                continue;
            string receiver = Regex.Match(code.Substring(0, match.Index), @"[\w$]+$").Value;
            string type = receiver.Length == 0 || lists.ContainsKey(receiver) ? receiver : Regex.Match(code, @"\b([\w$]+)(<[^;=(){}]*>)?(\[\])*\s+" + Regex.Escape(receiver) + @"\s*[=;,)]").Groups[1].Value;
            var candidates = type.Length == 0 ? lists.Values.SelectMany(list => list) : lists.TryGetValue(type, out var list) ? list : new List<MemberReplacement>();
            int count = StringFunctions.Split(code.Substring(open + 1, close - open - 1), ',', true).Length;
            var replacement = candidates.FirstOrDefault(r => r.OriginalFunction == match.Groups[1].Value && (r.AnyArgs || r.ExpectedArguments == count));
            if (replacement == null)
                continue;
            var name = match.Groups[1];
            code = replacement.IgnoreArgs
                ? code.Substring(0, name.Index) + replacement.ReplacementFunction + code.Substring(close + 1)
                : code.Substring(0, name.Index) + replacement.ReplacementFunction + code.Substring(name.Index + name.Length);
        }
        foreach (var pair in MessageSettings.TypeReplacements)
        {
            if (pair.Value.Length > 0)
                code = StringFunctions.Replace(code, pair.Key, pair.Value, true, true);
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
