/*
 * Static properties map each conversion setting onto a string key stored through TorbeLio. Each
 * getter passes the key and a fallback value, and each setter writes the new value under the same
 * key. The class holds no state of its own, so every read goes back to TorbeLio. One getter first
 * migrates an older key to a newer one, so reading it can change the stored settings.
 */
using System;

namespace Options
{
    internal static class ConversionOptions
    {
        #region Options

        #region No UI

        /// <summary>
        /// Key strings must stay exactly as written so that earlier stored values are found again;
        /// a changed key would read back as its fallback, here false.
        /// </summary>
        public static bool PromoteTypesToPublic
        {
            get { return TorbeLio.GetBool("promote_types_to_public", false); }
            set { TorbeLio.SetBool("promote_types_to_public", value); }
        }

        public static bool PromoteNonPrivateInstanceMethodsToPublic
        {
            get { return TorbeLio.GetBool("promote_non_private_instance_methods_to_public", false); }
            set { TorbeLio.SetBool("promote_non_private_instance_methods_to_public", value); }
        }

        /// <summary>
        /// Unlike most settings here this one is a string, with an empty string as its fallback.
        /// </summary>
        public static string DefaultNamespaceIfPackageMissing
        {
            get
            {
                return TorbeLio.GetString("default_namespace_if_package_missing", "");
            }
            set { TorbeLio.SetString("default_namespace_if_package_missing", value); }
        }

        /// <summary>
        /// One of the few settings here whose fallback is true, so it is on until explicitly turned
        /// off.
        /// </summary>
        public static bool FunctionalInterfacesToDelegates
        {
            get { return TorbeLio.GetBool("functional_interfaces_to_delegates", true); }
            set { TorbeLio.SetBool("functional_interfaces_to_delegates", value); }
        }

        /// <summary>
        /// Stored under its own key, independent of the imports variant below; setting one never
        /// changes the other.
        /// </summary>
        public static bool AddUsingStatementsToMinimizeNamespaceReferences
        {
            get { return TorbeLio.GetBool("add_using_statements_to_minimize_namespace_references", false); }
            set { TorbeLio.SetBool("add_using_statements_to_minimize_namespace_references", value); }
        }

        public static bool AddImportsStatementsToMinimizeNamespaceReferences
        {
            get { return TorbeLio.GetBool("add_imports_statements_to_minimize_namespace_references", false); }
            set { TorbeLio.SetBool("add_imports_statements_to_minimize_namespace_references", value); }
        }

        /// <summary>
        /// Also falls back to true, like FunctionalInterfacesToDelegates.
        /// </summary>
        public static bool PromoteNestedClassPrivateMembersToInternal
        {
            get { return TorbeLio.GetBool("promote_nested_class_private_members_to_internal", true); }
            set { TorbeLio.SetBool("promote_nested_class_private_members_to_internal", value); }
        }

        // upgrade this old setting
        public static bool UseStringComparisonOrdinalForStringMethods
        {
            get
            {
                // The fallback "missing" acts as a sentinel. Any stored text other than that means
                // the old key still exists and must be migrated.
                string oldValue = TorbeLio.GetString("use_stringcomparison.ordinal", "missing");
                if (oldValue != "missing")
                {
                    // The old key is removed as part of the migration, so later reads get the
                    // sentinel and go straight to the new key; the move happens at most once.
                    TorbeLio.Remove("use_stringcomparison.ordinal");
                    // Convert.ToBoolean parses "True" or "False" regardless of case and
                    // surrounding white space, so a stored "false" carries over as false. Any
                    // other text makes it throw FormatException.
                    TorbeLio.SetBool("use_stringcomparison.ordinal_for_string_methods", System.Convert.ToBoolean(oldValue));
                }

                // Read after any migration, so a carried-over value takes precedence over the true
                // fallback.
                return TorbeLio.GetBool("use_stringcomparison.ordinal_for_string_methods", true);
            }
            // Writes only the new key; the old key is handled solely by the getter.
            set { TorbeLio.SetBool("use_stringcomparison.ordinal_for_string_methods", value); }
        }

        public static bool ConvertHashMapGetToStrictEquivalent
        {
            get { return TorbeLio.GetBool("convert_hashmap_get_to_strict_equivalent", false); }
            set { TorbeLio.SetBool("convert_hashmap_get_to_strict_equivalent", value); }
        }
        #endregion

        /// <summary>
        /// From here on the properties lie outside the No UI region but use the same key and
        /// fallback pattern.
        /// </summary>
        public static bool MethodsToProperties
        {
            get { return TorbeLio.GetBool("methods_to_properties", true); }
            set { TorbeLio.SetBool("methods_to_properties", value); }
        }

        /// <summary>
        /// Kept under a separate key from MethodsToProperties; reading it does not consult that
        /// setting.
        /// </summary>
        public static bool MethodsToPropertiesIncludeIs
        {
            get { return TorbeLio.GetBool("methods_to_properties_include_is", true); }
            set { TorbeLio.SetBool("methods_to_properties_include_is", value); }
        }

        public static bool ConvertToAutoPropertiesIfPossible
        {
            get { return TorbeLio.GetBool("convert_to_auto_properties_if_possible", false); }
            set { TorbeLio.SetBool("convert_to_auto_properties_if_possible", value); }
        }

        public static bool ConvertComplexEnumsToClasses
        {
            get { return TorbeLio.GetBool("convert_complex_enums_to_classes", true); }
            set { TorbeLio.SetBool("convert_complex_enums_to_classes", value); }
        }

        public static bool EnumTypesToNullableTypes
        {
            get { return TorbeLio.GetBool("enum_types_to_nullable_types", false); }
            set { TorbeLio.SetBool("enum_types_to_nullable_types", value); }
        }

        /// <summary>
        /// The four UseNullable settings below each have their own key and a false fallback, so
        /// each is off until set.
        /// </summary>
        public static bool UseNullableDecimal
        {
            get { return TorbeLio.GetBool("use_nullable_decimal", false); }
            set { TorbeLio.SetBool("use_nullable_decimal", value); }
        }

        public static bool UseNullableDateTime
        {
            get { return TorbeLio.GetBool("use_nullable_datetime", false); }
            set { TorbeLio.SetBool("use_nullable_datetime", value); }
        }

        public static bool UseNullableBigInteger
        {
            get { return TorbeLio.GetBool("use_nullable_biginteger", false); }
            set { TorbeLio.SetBool("use_nullable_biginteger", value); }
        }

        public static bool UseNullableGuid
        {
            get { return TorbeLio.GetBool("use_nullable_guid", false); }
            set { TorbeLio.SetBool("use_nullable_guid", value); }
        }

        #endregion
    }
}
