/*
 * Exposes two code style settings as static properties whose getters and setters go through
 * OptionsStore helpers, keyed by the string constants below.
 */
namespace Options;
using static OptionsStore;
using System.Collections.Generic;

public static class CodeStyleOptions {
	private const string UseTargetTypedNewKey = "use_target_typed_new", MultilineStringConversionKey = "multiline_string_conversion";
	public static bool UseTargetTypedNew {
		get { return GetBoolean(UseTargetTypedNewKey, false); }
		set { SetBoolean(UseTargetTypedNewKey, value); }
	}
	public static MultilineStringStyle MultilineStringConversion {
		// The fallback is given by name rather than as an enum value, and is passed along with the
		// MultilineStringStyles name table.
		get { return GetEnum<MultilineStringStyle>(MultilineStringConversionKey, "VerbatimString", MultilineStringStyles); }
		set { SetEnum<MultilineStringStyle>(MultilineStringConversionKey, value); }
	}
	/// <summary>
	/// Holds the name-to-value table for MultilineStringStyle; it is set up during type
	/// initialization, so it is in place before either property runs despite being declared last.
	/// </summary>
	private static readonly Dictionary<string, MultilineStringStyle> MultilineStringStyles = new(){{ "VerbatimString", MultilineStringStyle.VerbatimString }, { "RawStringLiteral", MultilineStringStyle.RawStringLiteral }};
}
