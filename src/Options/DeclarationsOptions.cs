/*
 * Exposes a set of switches as static properties, each one a thin get/set pair over a private key
 * constant. A getter calls DorbevoSettings.GetSetting with its key and a default argument of the
 * property's type, and a setter hands the value straight to DorbevoSettings.SaveSetting. The class
 * keeps no state besides the constants, so every read goes back to DorbevoSettings. No property
 * reads another, and no call order is needed. The stored key string, not the property name, is
 * what ties a saved value to its property.
 */
namespace Options
{
    /// <summary>
    /// Declarations Options Source
    /// </summary>
    public static class DeclarationsOptions
    {
        /// <summary>
        /// The key string is the stored identity of this setting: changing it leaves values already
        /// saved under the old string unread, while renaming the property alone does not.
        /// </summary>
        private const string PromoteTypesToPublicKey = "promote_types_to_public";
        /// <summary>
        /// Getter and setter share the one key constant, so reads and writes cannot end up on
        /// different keys.
        /// </summary>
        public static bool PromoteTypesToPublic
        {
            get
            {
                return DorbevoSettings.GetSetting(PromoteTypesToPublicKey, false);
            }//end get
            // The setter writes straight through with no validation and no change event; the next
            // read of the property asks DorbevoSettings again.
            set
            {
                DorbevoSettings.SaveSetting(PromoteTypesToPublicKey, value);
            }

        }//end PromoteTypesToPublic

        //^---------------------------------------------------^

        private const string PromoteMethodsToPublicKey = "promote_non_private_instance_methods_to_public";
        /// <summary>
        /// The key names non-private instance methods, which is narrower wording than the property
        /// name; what is saved follows the key string, whatever the property is called.
        /// </summary>
        public static bool PromoteMethodsToPublic
        {
            get
            {
                return DorbevoSettings.GetSetting(PromoteMethodsToPublicKey, false);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(PromoteMethodsToPublicKey, value);
            }

        }//end PromoteMethodsToPublic

        //^---------------------------------------------------^

        private const string DefaultNamespaceIfPackageMissingKey = "default_namespace_if_package_missing";
        /// <summary>
        /// The only string setting in this class: the getter passes an empty string as the default
        /// argument, and the setter stores whatever text it is given, unchecked.
        /// </summary>
        public static string DefaultNamespaceIfPackageMissing
        {
            get
            {
                return DorbevoSettings.GetSetting(DefaultNamespaceIfPackageMissingKey, "");
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(DefaultNamespaceIfPackageMissingKey, value);
            }

        }//end DefaultNamespaceIfPackageMissing

        //^---------------------------------------------------^

        private const string FunctionalInterfacesToDelegatesKey = "functional_interfaces_to_delegates";
        /// <summary>
        /// One of six getters in this class that pass true as the default argument; the other
        /// fifteen boolean ones pass false.
        /// </summary>
        public static bool FunctionalInterfacesToDelegates
        {
            get
            {
                return DorbevoSettings.GetSetting(FunctionalInterfacesToDelegatesKey, true);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(FunctionalInterfacesToDelegatesKey, value);
            }

        }//end FunctionalInterfacesToDelegates

        //^---------------------------------------------------^

        private const string ShortenReferencesSameAsCSharpUsingStatementsKey = "add_using_statements_to_minimize_namespace_references";
        /// <summary>
        /// Saved under a key about adding using statements, separate from the imports key below, so
        /// the two switches are stored and read independently.
        /// </summary>
        public static bool ShortenReferencesSameAsCSharpUsingStatements
        {
            get
            {
                return DorbevoSettings.GetSetting(ShortenReferencesSameAsCSharpUsingStatementsKey, false);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(ShortenReferencesSameAsCSharpUsingStatementsKey, value);
            }

        }//end ShortenReferencesSameAsCSharpUsingStatements

        //^---------------------------------------------------^

        private const string ShortenReferencesSameAsImportsStatementsKey = "add_imports_statements_to_minimize_namespace_references";
        /// <summary>
        /// Mirrors the setting above under its own key; saving one leaves the other's stored value
        /// untouched.
        /// </summary>
        public static bool ShortenReferencesSameAsImportsStatements
        {
            get
            {
                return DorbevoSettings.GetSetting(ShortenReferencesSameAsImportsStatementsKey, false);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(ShortenReferencesSameAsImportsStatementsKey, value);
            }

        }//end ShortenReferencesSameAsImportsStatements

        //^---------------------------------------------------^

        private const string PromoteNestedClassFieldsMethodsToInternalKey = "promote_nested_class_private_members_to_internal";
        /// <summary>
        /// The key speaks of private members of nested classes being raised to internal; the getter
        /// passes true as the default argument.
        /// </summary>
        public static bool PromoteNestedClassFieldsMethodsToInternal
        {
            get
            {
                return DorbevoSettings.GetSetting(PromoteNestedClassFieldsMethodsToInternalKey, true);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(PromoteNestedClassFieldsMethodsToInternalKey, value);
            }

        }//end PromoteNestedClassFieldsMethodsToInternal

        //^---------------------------------------------------^

        private const string UseStringComparisonOrdinalForStringMethodsKey = "use_stringcomparison.ordinal_for_string_methods";
        /// <summary>
        /// This key contains a period; keys go to DorbevoSettings exactly as written, so it must
        /// stay character for character the same for saved values to be found.
        /// </summary>
        public static bool UseStringComparisonOrdinalForStringMethods
        {
            get
            {
                return DorbevoSettings.GetSetting(UseStringComparisonOrdinalForStringMethodsKey, true);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(UseStringComparisonOrdinalForStringMethodsKey, value);
            }

        }//end UseStringComparisonOrdinalForStringMethods

        //^---------------------------------------------------^

        private const string ConvertHashmapGetToStrictEquivalentKey = "convert_hashmap_get_to_strict_equivalent";
        /// <summary>
        /// Passes false as the default argument, so this switch counts as off until true is saved
        /// under its key.
        /// </summary>
        public static bool ConvertHashmapGetToStrictEquivalent
        {
            get
            {
                return DorbevoSettings.GetSetting(ConvertHashmapGetToStrictEquivalentKey, false);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(ConvertHashmapGetToStrictEquivalentKey, value);
            }

        }//end ConvertHashmapGetToStrictEquivalent

        //^---------------------------------------------------^

        private const string MethodsToPropertiesKey = "methods_to_properties";
        /// <summary>
        /// Read on its own: nothing here combines it with MethodsToPropertiesIncludeIs, so a caller
        /// that needs both must read both.
        /// </summary>
        public static bool MethodsToProperties
        {
            get
            {
                return DorbevoSettings.GetSetting(MethodsToPropertiesKey, true);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(MethodsToPropertiesKey, value);
            }

        }//end MethodsToProperties

        //^---------------------------------------------------^

        private const string MethodsToPropertiesIncludeIsKey = "methods_to_properties_include_is";
        /// <summary>
        /// Its getter does not look at MethodsToProperties, so it can read true while that one
        /// reads false; what that pairing means is left to callers.
        /// </summary>
        public static bool MethodsToPropertiesIncludeIs
        {
            get
            {
                return DorbevoSettings.GetSetting(MethodsToPropertiesIncludeIsKey, true);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(MethodsToPropertiesIncludeIsKey, value);
            }

        }//end MethodsToPropertiesIncludeIs

        //^---------------------------------------------------^

        private const string ConvertToAutoPropertiesIfPossibleKey = "convert_to_auto_properties_if_possible";
        /// <summary>
        /// Independent of MethodsToProperties above: each has its own key and default, and neither
        /// getter reads the other.
        /// </summary>
        public static bool ConvertToAutoPropertiesIfPossible
        {
            get
            {
                return DorbevoSettings.GetSetting(ConvertToAutoPropertiesIfPossibleKey, false);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(ConvertToAutoPropertiesIfPossibleKey, value);
            }

        }//end ConvertToAutoPropertiesIfPossible

        //^---------------------------------------------------^

        private const string ConvertComplexEnumsToClassesKey = "convert_complex_enums_to_classes";
        /// <summary>
        /// Passes true as the default argument, unlike FormalizeMemberNames below, which passes
        /// false.
        /// </summary>
        public static bool ConvertComplexEnumsToClasses
        {
            get
            {
                return DorbevoSettings.GetSetting(ConvertComplexEnumsToClassesKey, true);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(ConvertComplexEnumsToClassesKey, value);
            }

        }//end ConvertComplexEnumsToClasses

        //^---------------------------------------------------^

        private const string FormalizeMemberNamesKey = "formalize_member_names";
        public static bool FormalizeMemberNames
        {
            get
            {
                // Off by default: the members an enum class gets keep their Java names.
                return DorbevoSettings.GetSetting(FormalizeMemberNamesKey, false);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(FormalizeMemberNamesKey, value);
            }

        }//end FormalizeMemberNames

        //^---------------------------------------------------^

        private const string EnumTypesToNullableTypesKey = "enum_types_to_nullable_types";
        /// <summary>
        /// Starts the group of nullable switches: this one and the four after it, for decimal,
        /// DateTime, BigInteger and Guid, each have their own key, all pass false as the default
        /// argument, and none consults another.
        /// </summary>
        public static bool EnumTypesToNullableTypes
        {
            get
            {
                return DorbevoSettings.GetSetting(EnumTypesToNullableTypesKey, false);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(EnumTypesToNullableTypesKey, value);
            }

        }//end EnumTypesToNullableTypes

        //^---------------------------------------------------^

        private const string UseNullableDecimalKey = "use_nullable_decimal";
        /// <summary>
        /// Changing this key string would leave a value saved under the current string unread, as
        /// with every key here.
        /// </summary>
        public static bool UseNullableDecimal
        {
            get
            {
                return DorbevoSettings.GetSetting(UseNullableDecimalKey, false);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(UseNullableDecimalKey, value);
            }

        }//end UseNullableDecimal

        //^---------------------------------------------------^

        private const string UseNullableDateTimeKey = "use_nullable_datetime";
        public static bool UseNullableDateTime
        {
            get
            {
                return DorbevoSettings.GetSetting(UseNullableDateTimeKey, false);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(UseNullableDateTimeKey, value);
            }

        }//end UseNullableDateTime

        //^---------------------------------------------------^

        private const string UseNullableBigIntegerKey = "use_nullable_biginteger";
        public static bool UseNullableBigInteger
        {
            get
            {
                return DorbevoSettings.GetSetting(UseNullableBigIntegerKey, false);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(UseNullableBigIntegerKey, value);
            }

        }//end UseNullableBigInteger

        //^---------------------------------------------------^

        private const string UseNullableGuidKey = "use_nullable_guid";
        public static bool UseNullableGuid
        {
            get
            {
                return DorbevoSettings.GetSetting(UseNullableGuidKey, false);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(UseNullableGuidKey, value);
            }

        }//end UseNullableGuid

        //^---------------------------------------------------^

        private const string NullableForPrimitiveWrappersKey = "nullable_for_primitive_wrappers";
        /// <summary>
        /// Java wrapper types (Integer, ...) become nullable value types. Off by default; no dialog sets it.
        /// </summary>
        public static bool NullableForPrimitiveWrappers
        {
            get
            {
                return DorbevoSettings.GetSetting(NullableForPrimitiveWrappersKey, false);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(NullableForPrimitiveWrappersKey, value);
            }

        }//end NullableForPrimitiveWrappers

        //^---------------------------------------------------^

        private const string NullableOnlyForWrapperClassesKey = "nullable_only_for_wrapper_classes";
        /// <summary>
        /// Limits the nullable conversion to the wrapper classes, leaving other struct types as they are. Off by default; no dialog sets it.
        /// </summary>
        public static bool NullableOnlyForWrapperClasses
        {
            // This getter does not check NullableForPrimitiveWrappers; any dependence between the
            // two settings lies with their callers.
            get
            {
                return DorbevoSettings.GetSetting(NullableOnlyForWrapperClassesKey, false);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(NullableOnlyForWrapperClassesKey, value);
            }

        }//end NullableOnlyForWrapperClasses

        //^---------------------------------------------------^

        private const string MakeAllMembersPublicKey = "make_all_members_public";
        /// <summary>
        /// Private, internal and protected members all become public. Off by default; no dialog sets it.
        /// </summary>
        public static bool MakeAllMembersPublic
        {
            get
            {
                // Read without consulting PromoteTypesToPublic or PromoteMethodsToPublic, so
                // turning this on leaves those stored values as they are.
                return DorbevoSettings.GetSetting(MakeAllMembersPublicKey, false);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(MakeAllMembersPublicKey, value);
            }

        }//end MakeAllMembersPublic

        //^---------------------------------------------------^

    }//end DeclarationsOptions

}//end namespace Options
