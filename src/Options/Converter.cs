/*
 * Exposes two converter options as static properties that read and write named entries through
 * DorbevoSettings on every access, so nothing is cached here.
 */
using System;
using System.Collections.Generic;

namespace Options
{
    public static class Converter
    {
        private const string useTargetTypedNewSettingName = "use_target_typed_new";
        public static bool UseTargetTypedNew
        {
            get => DorbevoSettings.GetBool(useTargetTypedNewSettingName, false);
            set => DorbevoSettings.SetBool(useTargetTypedNewSettingName, value);
        }


        /// <summary>
        /// Maps stored text to enum values for GetEnum; it has two entries, keyed by the member
        /// names.
        /// </summary>
        private static readonly Dictionary<string, StringLiteralStyle> EnumDictionary =
            new()
            {
                { "VerbatimString", StringLiteralStyle.VerbatimString },
                { "RawStringLiteral", StringLiteralStyle.RawStringLiteral },
            };

        private const string multilineStringConversionSettingName = "multiline_string_conversion";
        public static StringLiteralStyle ConvertMultilineStringSetting
        {
            // The second argument is a member name string, matching the keys of EnumDictionary,
            // rather than an enum value.
            get => DorbevoSettings.GetEnum<StringLiteralStyle>(multilineStringConversionSettingName, nameof(StringLiteralStyle.VerbatimString), EnumDictionary);
            set => DorbevoSettings.SetEnum(multilineStringConversionSettingName, value);
        }
    }
}
