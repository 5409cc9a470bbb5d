/*
 * Static properties back extra settings with TorbeLio keys, each getter supplying a fallback and
 * each setter writing the same key. AllowExtendedInterfaces migrates an older key on read and
 * inverts its value on the way, so reading that property can rewrite stored settings.
 */
using System;

namespace Options
{
    internal static class ExtraOptions
    {
        #region Options

        #region No UI

        public static bool ApplyNamingConventionsToExternalMethods
        {
            get { return TorbeLio.GetBool("apply_naming_conventions_to_external_methods", false); }
            set { TorbeLio.SetBool("apply_naming_conventions_to_external_methods", value); }
        }

        public static bool PlaceExistingUsingStatementsAtTop
        {
            get { return TorbeLio.GetBool("place_existing_using_statements_at_top", false); }
            set { TorbeLio.SetBool("place_existing_using_statements_at_top", value); }
        }

        /// <summary>
        /// Falls back to true, unlike the other plain settings here except AllowExtendedInterfaces.
        /// </summary>
        public static bool ConvertFinalParamsToCSharpInParams
        {
            get { return TorbeLio.GetBool("convert_final_params_to_csharp_in_params", true); }
            set { TorbeLio.SetBool("convert_final_params_to_csharp_in_params", value); }
        }

        public static bool AllowExtendedInterfaces
        {
            get
            {
                // upgrade this old setting
                string oldValue = TorbeLio.GetString("allow_default_interface_methods", "missing");
                // The fallback "missing" is a sentinel; any other stored text means the old key
                // still needs migrating.
                if (oldValue != "missing")
                {
                    // The old setting has the opposite sense: a stored "true" becomes false for
                    // allow_extended_interfaces, and "false" becomes true. Unparsable text makes
                    // Convert.ToBoolean throw FormatException.
                    bool val = !System.Convert.ToBoolean(oldValue);
                    // Removing the old key makes the migration run at most once.
                    TorbeLio.Remove("allow_default_interface_methods");
                    TorbeLio.SetBool("allow_extended_interfaces", val);
                }

                // Read after the migration, so a migrated value takes precedence over the true
                // fallback.
                return TorbeLio.GetBool("allow_extended_interfaces", true);
            }
            set { TorbeLio.SetBool("allow_extended_interfaces", value); }
        }

        public static bool UseVerbatimStringsInsteadOfEscapedChars
        {
            get { return TorbeLio.GetBool("use_verbatim_strings_instead_of_escaped_chars", false); }
            set { TorbeLio.SetBool("use_verbatim_strings_instead_of_escaped_chars", value); }
        }

        #endregion

        #endregion
    }
}
