/*
 * Persists two C# output settings through SettingsStore, each property reading under a fixed key
 * with a default and writing its value back under the same key. The enum setting also passes a
 * name-to-value table to its getter.
 */
using System.Collections.Generic;

namespace Options
{
	public static class CSharpOutputOptions
	{
		private const string UseTargetTypedNewKey = "use_target_typed_new";
		public static bool UseTargetTypedNew
		{
			get
			{
				// Returns false when the store yields the default.
				return SettingsStore.GetBool(UseTargetTypedNewKey, false);
			}
			set
			{
				SettingsStore.SetBool(UseTargetTypedNewKey, value);
			}
		}

		private const string MultilineStringConversionKey = "multiline_string_conversion";
		/// <summary>
		/// Maps stored text names to MultilineStringStyle values for GetEnum, with "VerbatimString"
		/// as the default name.
		/// </summary>
		private static readonly IReadOnlyDictionary<string, MultilineStringStyle> MultilineStringConversionValues = new Dictionary<string, MultilineStringStyle>() {{"VerbatimString", MultilineStringStyle.VerbatimString}, {"RawStringLiteral", MultilineStringStyle.RawStringLiteral}};
		public static MultilineStringStyle MultilineStringConversion
		{
			get
			{
				return SettingsStore.GetEnum<MultilineStringStyle>(MultilineStringConversionKey, "VerbatimString", MultilineStringConversionValues);
			}
			set
			{
				SettingsStore.SetEnum<MultilineStringStyle>(MultilineStringConversionKey, value);
			}
		}
	}
}
