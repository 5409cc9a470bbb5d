using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

/// <summary>
/// Conversion message settings, replacements and the options file.
/// </summary>
static class MessageSettings
{
    private const string TypeReplacementsKey = "type_replacements";
    private const string MemberReplacementsKey = "member_replacements";

    /// <summary>
    /// Every conversion note is written unless Conversion Message Options turned it off.
    /// </summary>
    public static bool IsMessageEnabled(string key) => DorbevoSettings.GetSetting(key, true);

    public static void SetMessageEnabled(string key, bool enabled) => DorbevoSettings.SaveSetting(key, enabled);

    /// <summary>
    /// A new copy on each read, keyed by original type; an empty value keeps the type name and
    /// replaces only members.
    /// </summary>
    public static Dictionary<string, string> TypeReplacements =>
        JsonSerializer.Deserialize<Dictionary<string, string>>(DorbevoSettings.GetSetting(TypeReplacementsKey, "{}"));

    /// <summary>
    /// A new copy on each read, lists and entries included, so edits stay apart until saved.
    /// </summary>
    public static Dictionary<string, List<MemberReplacement>> MemberReplacements =>
        JsonSerializer.Deserialize<Dictionary<string, List<MemberReplacement>>>(DorbevoSettings.GetSetting(MemberReplacementsKey, "{}"));

    public static void SetTypeReplacements(Dictionary<string, string> replacements) =>
        DorbevoSettings.SaveSetting(TypeReplacementsKey, JsonSerializer.Serialize(replacements));

    public static void SetMemberReplacements(Dictionary<string, List<MemberReplacement>> replacements) =>
        DorbevoSettings.SaveSetting(MemberReplacementsKey, JsonSerializer.Serialize(replacements));

    /// <summary>
    /// Imports an options file; a file not in the options format sets invalidFormat and changes
    /// nothing.
    /// </summary>
    public static void ImportOptionsFile(string fileName, ref bool invalidFormat)
    {
        invalidFormat = !DorbevoSettings.ImportOptions(fileName);
        if (!invalidFormat)
            mdlConversions.UpdateMRRegex();
    }
}
