/*
 * Static settings are read and written through TorbeLio keys, each getter supplying a fallback.
 * IgnoreImports normalises its semicolon-separated list when written.
 * CS_PrefixesStartsWithJavaImport reads that list back on every call to test whether a name begins
 * with one of its entries. The snippet import assumptions all fall back to true, while the code
 * tag settings fall back to an empty string.
 */
using System;

namespace Options
{
    internal static class GeneralOptions
    {
        #region Options

        public static bool UsePrimitivesForGenericTypeArgs
        {
            get { return TorbeLio.GetBool("use_primitives_for_generic_type_args", true); }
            set { TorbeLio.SetBool("use_primitives_for_generic_type_args", value); }
        }

        public static bool AssumeJavaUtilImportForSnippets
        {
            get { return TorbeLio.GetBool("assume_java.util_import_for_snippets", true); }
            set { TorbeLio.SetBool("assume_java.util_import_for_snippets", value); }
        }

        public static bool AssumeJavaUtilConcurrentImportForSnippets
        {
            get { return TorbeLio.GetBool("assume_java.util.concurrent_import_for_snippets", true); }
            set { TorbeLio.SetBool("assume_java.util.concurrent_import_for_snippets", value); }
        }

        public static bool AssumeJavaUtilFunctionImportForSnippets
        {
            get { return TorbeLio.GetBool("assume_java.util.function_import_for_snippets", true); }
            set { TorbeLio.SetBool("assume_java.util.function_import_for_snippets", value); }
        }

        public static bool AssumeJavaUtilStreamImportForSnippets
        {
            get { return TorbeLio.GetBool("assume_java.util.stream_import_for_snippets", true); }
            set { TorbeLio.SetBool("assume_java.util.stream_import_for_snippets", value); }
        }

        public static string DeleteCodeTag
        {
            get { return TorbeLio.GetString("delete_code_tag", ""); }
            set { TorbeLio.SetString("delete_code_tag", value); }
        }

        public static string CommentCodeTag
        {
            get { return TorbeLio.GetString("comment_code_tag", ""); }
            set { TorbeLio.SetString("comment_code_tag", value); }
        }

        public static string ConvertAndUncommentCodeInComments
        {
            get { return TorbeLio.GetString("convert_and_uncomment_code_in_comments", ""); }
            set { TorbeLio.SetString("convert_and_uncomment_code_in_comments", value); }
        }

        public static string UncommentCodeInCommentsWithoutConversion
        {
            get { return TorbeLio.GetString("uncomment_code_in_comments_without_conversion", ""); }
            set { TorbeLio.SetString("uncomment_code_in_comments_without_conversion", value); }
        }

        public static string IgnoreImports
        {
            // When nothing is stored, reads return DEFAULT_IMPORTS_TO_IGNORE, the two entries java
            // and javax.
            get { return TorbeLio.GetString("ignore_imports", DEFAULT_IMPORTS_TO_IGNORE); }
            set
            {
                // store formatted
                string formatted = "";
                // An empty value skips formatting and stores an empty list, which makes
                // CS_PrefixesStartsWithJavaImport always return false. A null value throws at
                // Length.
                if (value.Length > 0)
                {
                    string[] parts = value.Split(new char[] { ';', });
                    for (int i = 0; i < parts.Length; i++)
                    {
                        // Entries are trimmed and blank ones dropped, so stored entries need no
                        // trimming when read.
                        parts[i] = parts[i].Trim();
                        if (parts[i].Length > 0)
                        {
                            formatted = formatted + parts[i];
                            // A separator follows every kept entry except the last part. A blank
                            // final part is skipped but still leaves the ';' after the entry
                            // before it, which the TrimEnd below removes. Example: " java ;
                            // ;javax; " gives "java;", then "java;javax;", and is stored as
                            // "java;javax".
                            if (i < parts.Length - 1)
                                formatted = formatted + ";";
                        }
                    }
                    formatted = formatted.TrimEnd(new char[] { ';', });
                }
                TorbeLio.SetString("ignore_imports", formatted);
            }
        }

        /// <summary>
        /// Used as the getter's fallback; the setter never writes it.
        /// </summary>
        static readonly string DEFAULT_IMPORTS_TO_IGNORE = "java;javax";

        /// <summary>
        /// Returns true when name starts with an entry of IgnoreImports followed by a dot. With
        /// the default list, "java.util.List" matches "java.".
        /// </summary>
        public static bool CS_PrefixesStartsWithJavaImport(string name)
        {
            // An empty list has nothing to match, so the method falls through to false.
            if (IgnoreImports.Length > 0)
            {
                // Entries are not trimmed here, so a match relies on the setter having stored them
                // trimmed.
                foreach (string javaImport in IgnoreImports.Split(new char[] { ';', }))
                {
                    // A leading space on both sides anchors each entry at the start of the name: "
                    // java.util.List" contains " java.", but " myjava.x" does not. The trailing
                    // dot stops "javax.swing" from matching the entry "java".
                    if (TextUtils.IndexOf(" " + name.Trim(), " " + javaImport + ".", 0, true) > -1)
                        return true;
                }
            }

            return false;
        }

        #endregion
    }
}
