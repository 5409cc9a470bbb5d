/*
 * Holds text and yes/no settings as static get/set pairs over DorbevoSettings keys, plus two
 * helper checks. IgnoreImports is the one setter that reshapes its input: it stores a
 * semicolon-separated list with entries trimmed and empty entries dropped. IsIgnoredImport splits
 * that stored list again and tests an import name against each entry. IsValidRenamingTag checks a
 * candidate tag, but the ConflictRenamingTag setter does not call it and stores any text.
 */
using System;

namespace Options
{
    /// <summary>
    /// Miscellaneous Options Source file
    /// </summary>
    public static class MiscellaneousOptions
    {
        private const string UsePrimitivesForGenericTypeArgsKey = "use_primitives_for_generic_type_args";
        public static bool UsePrimitivesForGenericTypeArgs
        {
            get
            {
                return DorbevoSettings.GetSetting(UsePrimitivesForGenericTypeArgsKey, true);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(UsePrimitivesForGenericTypeArgsKey, value);
            }

        }//end UsePrimitivesForGenericTypeArgs

        //^---------------------------------------------------^

        private const string AssumeImportJavaUtilForCodeKey = "assume_java.util_import_for_snippets";
        /// <summary>
        /// This switch and the three after it each have their own key with a period in its name,
        /// all pass true as the default argument, and none reads another.
        /// </summary>
        public static bool AssumeImportJavaUtilForCode
        {
            get
            {
                return DorbevoSettings.GetSetting(AssumeImportJavaUtilForCodeKey, true);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(AssumeImportJavaUtilForCodeKey, value);
            }

        }//end AssumeImportJavaUtilForCode

        //^---------------------------------------------------^

        private const string AssumeImportJavaUtilConcurrentForCodeKey = "assume_java.util.concurrent_import_for_snippets";
        public static bool AssumeImportJavaUtilConcurrentForCode
        {
            get
            {
                return DorbevoSettings.GetSetting(AssumeImportJavaUtilConcurrentForCodeKey, true);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(AssumeImportJavaUtilConcurrentForCodeKey, value);
            }

        }//end AssumeImportJavaUtilConcurrentForCode

        //^---------------------------------------------------^

        private const string AssumeImportJavaUtilFunctionForCodeKey = "assume_java.util.function_import_for_snippets";
        public static bool AssumeImportJavaUtilFunctionForCode
        {
            get
            {
                return DorbevoSettings.GetSetting(AssumeImportJavaUtilFunctionForCodeKey, true);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(AssumeImportJavaUtilFunctionForCodeKey, value);
            }

        }//end AssumeImportJavaUtilFunctionForCode

        //^---------------------------------------------------^

        private const string AssumeImportJavaUtilStreamForCodeKey = "assume_java.util.stream_import_for_snippets";
        public static bool AssumeImportJavaUtilStreamForCode
        {
            get
            {
                return DorbevoSettings.GetSetting(AssumeImportJavaUtilStreamForCodeKey, true);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(AssumeImportJavaUtilStreamForCodeKey, value);
            }

        }//end AssumeImportJavaUtilStreamForCode

        //^---------------------------------------------------^

        private const string DeleteCodeTagKey = "delete_code_tag";
        /// <summary>
        /// This and the three string settings that follow pass an empty string as the default
        /// argument, and their setters store the text unchanged, unlike IgnoreImports.
        /// </summary>
        public static string DeleteCodeTag
        {
            get
            {
                return DorbevoSettings.GetSetting(DeleteCodeTagKey, "");
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(DeleteCodeTagKey, value);
            }

        }//end DeleteCodeTag

        //^---------------------------------------------------^

        private const string CommentCodeTagKey = "comment_code_tag";
        public static string CommentCodeTag
        {
            get
            {
                return DorbevoSettings.GetSetting(CommentCodeTagKey, "");
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(CommentCodeTagKey, value);
            }

        }//end CommentCodeTag

        //^---------------------------------------------------^

        private const string ConvertAndUncommentCodeInCommentsKey = "convert_and_uncomment_code_in_comments";
        public static string ConvertAndUncommentCodeInComments
        {
            get
            {
                return DorbevoSettings.GetSetting(ConvertAndUncommentCodeInCommentsKey, "");
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(ConvertAndUncommentCodeInCommentsKey, value);
            }

        }//end ConvertAndUncommentCodeInComments

        //^---------------------------------------------------^

        private const string UncommentCodeInCommentsKey = "uncomment_code_in_comments_without_conversion";
        public static string UncommentCodeInComments
        {
            get
            {
                return DorbevoSettings.GetSetting(UncommentCodeInCommentsKey, "");
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(UncommentCodeInCommentsKey, value);
            }

        }//end UncommentCodeInComments

        //^---------------------------------------------------^

        private const string DefaultIgnoredImports = "java;javax";
        private const string IgnoreImportsKey = "ignore_imports";
        public static string IgnoreImports
        {
            get
            {
                // The default argument holds two entries, java and javax, in the same semicolon
                // form the setter produces.
                return DorbevoSettings.GetSetting(IgnoreImportsKey, DefaultIgnoredImports);
            }//end get
            set
            {
                // Starts empty, so an empty value is saved as an empty string, which
                // IsIgnoredImport treats as having no entries.
                string sFinalValue = "";
                // value must not be null, since its Length is read here.
                if (value.Length > 0)
                {
                    string[] splitValue = value.Split(';');

                    for (int i = 0; i < splitValue.Length; i++)
                    {
                        // The trimmed text is written back so the emptiness test and the append
                        // below see the same string.
                        splitValue[i] = splitValue[i].Trim();
                        if (splitValue[i].Length != 0)
                        {
                            sFinalValue += splitValue[i];

                            // A separator follows each kept entry that is not the last split
                            // element, so empty entries in the middle never produce ";;".
                            if (i < splitValue.Length - 1)
                                sFinalValue += ";";
                        }
                    }// next i

                    // A trailing empty element leaves one separator too many. Example: " java;
                    // ;javax ; " splits into four parts, builds "java;javax;", and trims to
                    // "java;javax".
                    sFinalValue = sFinalValue.TrimEnd(';');

                }//end if

                DorbevoSettings.SaveSetting(IgnoreImportsKey, sFinalValue);
            }

        }//end IgnoreImports

        //^---------------------------------------------------^

        public static bool IsIgnoredImport(string importName)
        {
            // The guard matters: splitting an empty string yields one empty entry, which would
            // make the test search every name for " .".
            if (IgnoreImports.Length > 0)
            {
                // Each call reads the setting through IgnoreImports, and the first matching entry
                // returns true. With the default list, "javax.swing.JFrame" fails the java entry
                // because 'x' follows "java", then matches on javax.
                foreach (string ignoredImport in IgnoreImports.Split(';'))
                {
                    // Matches when the imported name starts with the entry followed by a dot, so
                    // "java" matches "import java.util.List;" but not "javafx.scene" or
                    // "com.acme.java.util".
                    if (StringUtils.IndexOf(" " + importName.Trim(), " " + ignoredImport + ".", 0) > -1)
                        return true;
                }// next ignoredImport

            }//end if

            // Reached when the list is empty or when no entry matched.
            return false;

        }//end IsIgnoredImport

        //^---------------------------------------------------^

        private const string SyncScrollingKey = "sync_scrolling";
        public static bool SyncScrolling
        {
            get
            {
                return DorbevoSettings.GetSetting(SyncScrollingKey, false);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(SyncScrollingKey, value);
            }

        }//end SyncScrolling

        //^---------------------------------------------------^

        private const string ConflictRenamingTagKey = "conflict_renaming_tag";
        /// <summary>
        /// The getter passes "_Renamed" as the default argument. The setter stores any text without
        /// calling IsValidRenamingTag, so callers that need a valid tag must check it first.
        /// </summary>
        public static string ConflictRenamingTag
        {
            get
            {
                return DorbevoSettings.GetSetting(ConflictRenamingTagKey, "_Renamed");
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(ConflictRenamingTagKey, value);
            }

        }//end ConflictRenamingTag

        //^---------------------------------------------------^

        /// <summary>
        /// The tag becomes part of a renamed identifier, so it must be non-empty and hold only
        /// letters, digits and underscores.
        /// </summary>
        public static bool IsValidRenamingTag(string tag)
        {
            // Empty text is rejected before the loop, because a loop over no characters would find
            // nothing to fail and accept it.
            if (tag.Length == 0)
                return false;

            foreach (char c in tag)
            {
                // char.IsLetterOrDigit is Unicode-aware, so "_Renamed" and "é2" pass, while "-x"
                // and "a b" fail on '-' and ' '.
                if (!char.IsLetterOrDigit(c) && c != '_')
                    return false;
            }// next c

            return true;

        }//end IsValidRenamingTag

        //^---------------------------------------------------^

        private const string ConflictRenamingAsSuffixKey = "conflict_renaming_as_suffix";
        /// <summary>
        /// Stored under its own key, apart from the tag text; neither setting reads the other.
        /// </summary>
        public static bool ConflictRenamingAsSuffix
        {
            get
            {
                // The tag is appended unless the user chose a prefix.
                return DorbevoSettings.GetSetting(ConflictRenamingAsSuffixKey, true);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(ConflictRenamingAsSuffixKey, value);
            }

        }//end ConflictRenamingAsSuffix

        //^---------------------------------------------------^

        private const string CopyNonCodeFilesKey = "copy_non_code_files";
        public static bool CopyNonCodeFiles
        {
            get
            {
                return DorbevoSettings.GetSetting(CopyNonCodeFilesKey, false);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(CopyNonCodeFilesKey, value);
            }

        }//end CopyNonCodeFiles

        //^---------------------------------------------------^

        private const string UnsignedShiftKey = "convert_unsigned_shift";
        public static bool UnsignedShift
        {
            get
            {
                // Off by default: the C# 11 >>> operator needs a recent compiler.
                return DorbevoSettings.GetSetting(UnsignedShiftKey, false);
            }//end get
            set
            {
                DorbevoSettings.SaveSetting(UnsignedShiftKey, value);
            }

        }//end UnsignedShift

        //^---------------------------------------------------^

    }//end MiscellaneousOptions

}//end namespace Options
