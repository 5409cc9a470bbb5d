using System.Collections.Generic;

namespace Options
{
	internal static class ConversionSettings
	{
		private const string UseTargetTypedNewKey = "use_target_typed_new";
		private const string MultilineStringConversionKey = "multiline_string_conversion";

		/// <summary>
		/// Maps each stored text value to its enum member; the keys must match the strings written
		/// by the setter and the "VerbatimString" default passed to the getter.
		/// </summary>
		private static readonly Dictionary<string, Copyright_Dorbevo_Software_Solutions_g356> MultilineStringConversionValues = new Dictionary<string, Copyright_Dorbevo_Software_Solutions_g356>(){{ "VerbatimString", Copyright_Dorbevo_Software_Solutions_g356.VerbatimString }, { "RawStringLiteral", Copyright_Dorbevo_Software_Solutions_g356.RawStringLiteral }};

		public static bool UseTargetTypedNew {
			// Defaults to false when the setting is absent.
			get => DorbevoSettings._g2958(UseTargetTypedNewKey, false);
			set => DorbevoSettings._g2962(UseTargetTypedNewKey, value);
		}
		public static Copyright_Dorbevo_Software_Solutions_g356 MultilineStringConversion {
			// Falls back to "VerbatimString" when no value is stored.
			get => DorbevoSettings._g2960<Copyright_Dorbevo_Software_Solutions_g356>(MultilineStringConversionKey, "VerbatimString", MultilineStringConversionValues);
			set => DorbevoSettings._g2964<Copyright_Dorbevo_Software_Solutions_g356>(MultilineStringConversionKey, value);
		}

	}
}
