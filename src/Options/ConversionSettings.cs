/*
 * Exposes two conversion options as static properties that read and write a shared settings store
 * through fixed string keys, passing a default on each read.
 */
using System.Collections.Generic;

namespace Options
{
	internal static class ConversionSettings
	{
		private const string UseTargetTypedNewKey = "use_target_typed_new";
		private const string MultilineStringConversionKey = "multiline_string_conversion";

		/// <summary>
		/// Maps stored text to enum members; the getter passes this map, so the key names here must
		/// match the default string used on read.
		/// </summary>
		private static readonly Dictionary<string, StringLiteralStyle> MultilineStringConversionValues = new Dictionary<string, StringLiteralStyle>(){{ "VerbatimString", StringLiteralStyle.VerbatimString }, { "RawStringLiteral", StringLiteralStyle.RawStringLiteral }};

		public static bool UseTargetTypedNew {
			get => DorbevoSettings.GetBool(UseTargetTypedNewKey, false);
			set => DorbevoSettings.SetBool(UseTargetTypedNewKey, value);
		}
		public static StringLiteralStyle MultilineStringConversion {
			// The default is given as the name "VerbatimString", a key in the map above, not as
			// the enum value itself.
			get => DorbevoSettings.GetEnum<StringLiteralStyle>(MultilineStringConversionKey, "VerbatimString", MultilineStringConversionValues);
			set => DorbevoSettings.SetEnum<StringLiteralStyle>(MultilineStringConversionKey, value);
		}

	}
}
