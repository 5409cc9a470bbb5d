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

    public static void UpdateMRRegex()
    {
        var names = MessageSettings.MemberReplacements.Values.SelectMany(list => list)
            .Select(replacement => Regex.Escape(replacement.OriginalFunction)).Distinct().ToList();
        // (?!) never matches, so no replacements means no match.
        memberReplacementRegex = new Regex(names.Count == 0 ? "(?!)" : @"\.\s*(" + string.Join("|", names) + @")\s*\(");
    }
}
