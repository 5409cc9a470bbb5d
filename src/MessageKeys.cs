using System.Text;

/// <summary>
/// Storage keys and texts of the conversion notes.
/// </summary>
static class MessageKeys
{
    public static string GetKey(ConversionNoteType id) => "message_enabled_" + id;

    /// <summary>
    /// The note's text, made from its name: "MultiCatch_JavaToDotNet" gives "Multi catch", and
    /// "DotNet" (or "DoNet", as in "NoDoNetStringBuilderReverse") is written ".NET".
    /// </summary>
    public static string GetText(ConversionNoteType id)
    {
        string name = id.ToString();
        int suffix = name.IndexOf('_');
        if (suffix > 0)
            name = name.Substring(0, suffix);
        var sb = new StringBuilder();
        for (int i = 0; i < name.Length; i++)
        {
            if (i > 0 && char.IsUpper(name[i]) && !char.IsUpper(name[i - 1]))
                sb.Append(' ').Append(char.ToLowerInvariant(name[i]));
            else
                sb.Append(name[i]);
        }
        return sb.ToString().Replace("Dot net", ".NET").Replace("dot net", ".NET").Replace(" do net ", " .NET ");
    }
}
