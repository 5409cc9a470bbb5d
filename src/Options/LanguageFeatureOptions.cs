/*
 * Exposes two language-feature settings as static properties that read and write through Option
 * under fixed string keys, falling back to defaults.
 */
namespace Options;

using System.Collections.Generic;

public static class LanguageFeatureOptions
{
	const string UseTargetTypedNewKey = "use_target_typed_new";
	const string MultilineStringConversionKey = "multiline_string_conversion";

	public static bool UseTargetTypedNew
	{
		get => Option.GetOrDefault(UseTargetTypedNewKey, false);
		set => Option.Set(UseTargetTypedNewKey, value);
	}
	public static MultilineStringConversion MultilineStringConversion
	{
		// The default is passed by name, and "VerbatimString" is a key of the lookup table below.
		get => Option.GetOrDefault(MultilineStringConversionKey, "VerbatimString", MultilineStringConversionValues);
		set => Option.Set(MultilineStringConversionKey, value);
	}

	/// <summary>
	/// Maps stored setting names to MultilineStringConversion values.
	/// </summary>
	static IReadOnlyDictionary<string, MultilineStringConversion> MultilineStringConversionValues { get; } =
		new Dictionary<string, MultilineStringConversion>
			{{"VerbatimString", MultilineStringConversion.VerbatimString}, {"RawStringLiteral", MultilineStringConversion.RawStringLiteral}};
}
