/*
 * Static properties read and write two C# output preferences through SettingsStore under fixed
 * keys; unset values fall back to false and to the verbatim string kind.
 */
namespace Options
{
using System.Collections.Generic;

public static class CSharpOutputSettings
{
    public static bool UseTargetTypedNew
	{
		get		{
			return SettingsStore.GetBool(UseTargetTypedNewKey, false);
		}
		set		{
			SettingsStore.SetBool(UseTargetTypedNewKey, value);
		}
	}
	public static StringKind MultilineStringConversion // else StringKind.VerbatimString
	{
		get		{
			return SettingsStore.GetEnum(MultilineStringConversionKey, nameof(StringKind.VerbatimString), MultilineStringKinds);
		}
		set		{
			SettingsStore.SetEnum(MultilineStringConversionKey, value);
		}
	}

	private const string UseTargetTypedNewKey = "use_target_typed_new";

	private const string MultilineStringConversionKey = "multiline_string_conversion";

	/// <summary>
	/// The name-to-value table handed to GetEnum, so a stored string can be mapped back to a
	/// StringKind.
	/// </summary>
	private static readonly Dictionary<string, StringKind> MultilineStringKinds = new Dictionary<string, StringKind> {
		{ nameof(StringKind.VerbatimString), StringKind.VerbatimString },
		{ nameof(StringKind.RawStringLiteral), StringKind.RawStringLiteral }
	};
}

}
