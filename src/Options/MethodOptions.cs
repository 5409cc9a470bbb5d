/*
 * Holds a handful of switches as static get/set pairs over DorbevoSettings keys, in the same
 * pattern as the other option classes. Most getters are a single GetSetting call.
 * AllowExtendedInterfaces first moves a value found under another key into its own key with the
 * truth value inverted, so reading it can also write and delete settings. System is imported for
 * Convert in that getter.
 */
using System;

namespace Options
{
    /// <summary>
    /// Method Options Source
    /// </summary>
    public static class MethodOptions
    {
        private const string ApplyNamingConventionsToExternalMethodsKey = "apply_naming_conventions_to_external_methods";
        public static bool ApplyNamingConventionsToExternalMethods
        {
            get
            {
                return DorbevoSettings.GetSetting(ApplyNamingConventionsToExternalMethodsKey, false);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(ApplyNamingConventionsToExternalMethodsKey, value);
            }

        }//end ApplyNamingConventionsToExternalMethods

        //^---------------------------------------------------^

        private const string PlaceExistingUsingStatementsAtTopKey = "place_existing_using_statements_at_top";
        public static bool PlaceExistingUsingStatementsAtTop
        {
            get
            {
                return DorbevoSettings.GetSetting(PlaceExistingUsingStatementsAtTopKey, false);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(PlaceExistingUsingStatementsAtTopKey, value);
            }

        }//end PlaceExistingUsingStatementsAtTop

        //^---------------------------------------------------^

        private const string ConvertFinalParamsToCSharpInParamsKey = "convert_final_params_to_csharp_in_params";
        /// <summary>
        /// Passes true as the default argument; of the getters here, only AllowExtendedInterfaces
        /// does the same.
        /// </summary>
        public static bool ConvertFinalParamsToCSharpInParams
        {
            get
            {
                return DorbevoSettings.GetSetting(ConvertFinalParamsToCSharpInParamsKey, true);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(ConvertFinalParamsToCSharpInParamsKey, value);
            }
        }//end ConvertFinalParamsToCSharpInParams

        //^---------------------------------------------------^

        private const string AllowExtendedInterfacesKey = "allow_extended_interfaces";
        public static bool AllowExtendedInterfaces
        {
            get
            {
                // Reads the other key as text with the sentinel "missing" as the default argument,
                // so the getter can tell a stored value from none; a stored text that is literally
                // "missing" is treated as absent.
                string sSetting = DorbevoSettings.GetSetting("allow_default_interface_methods", "missing");

                if (sSetting != "missing")
                {
                    // Convert.ToBoolean accepts "True" or "False" in any letter case and throws
                    // FormatException on other text, in which case nothing is deleted or copied.
                    // Example: stored "True" gives false here, and false is saved under the new
                    // key.
                    bool allowExtendedInterfaces = !Convert.ToBoolean(sSetting);
                    // With the other key deleted, later reads skip this block and go straight to
                    // the GetSetting call below.
                    DorbevoSettings.DeleteSetting("allow_default_interface_methods");
                    DorbevoSettings.SaveSetting(AllowExtendedInterfacesKey, allowExtendedInterfaces);
                }

                return DorbevoSettings.GetSetting(AllowExtendedInterfacesKey, true);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(AllowExtendedInterfacesKey, value);
            }
        }//end AllowExtendedInterfaces

        //^---------------------------------------------------^

        private const string UseVerbatimStringsInsteadOfEscapedCharsKey = "use_verbatim_strings_instead_of_escaped_chars";
        public static bool UseVerbatimStringsInsteadOfEscapedChars
        {
            get
            {
                return DorbevoSettings.GetSetting(UseVerbatimStringsInsteadOfEscapedCharsKey, false);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(UseVerbatimStringsInsteadOfEscapedCharsKey, value);
            }
        }//end UseVerbatimStringsInsteadOfEscapedChars

        //^---------------------------------------------------^

    }//end MethodOptions

}//end namespace Options
