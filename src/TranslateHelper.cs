/*
 * Only an English table exists. Translate looks the key up in a fixed dictionary and, on a miss,
 * returns the key itself, so texts such as "Same Location" pass through unchanged.
 */
using System.Collections.Generic;

namespace ConvertExcelToVideo4dots
{
    public static class TranslateHelper
    {
        /// <summary>
        /// Lookups use the default case-sensitive comparer, so "application_name" misses and comes
        /// back as typed.
        /// </summary>
        private static readonly Dictionary<string, string> English = new Dictionary<string, string>
        {
            { "Application_Name", "Excel to Video" },
            { "While_TAB", "Total" },
            { "Files_hint", "Files" },
            { "What_RemoveAllFiles", "Remove all files from the list?" },
            { "Application_AddListUnrecognizedLine", "Unrecognized line:" },
            { "Application_AddListUnrecognizedPath", "No file or folder found for:" },
            { "Application_AddListExcept", "The list could not be read:" },
            { "Application_AddFileNotFound", "File not found:" },
            { "Application_AddFileNotExcel", "Not an Excel workbook:" },
            { "Application_AddFolderNotFound", "Folder not found:" },
            { "Convert_VideoExists", "The video already exists:" },
            { "Convert_NoPages", "No page of the workbook could be rendered." },
            { "Convert_Finished", "The conversion has finished." }
        };

        /// <summary>
        /// The English text for an id; a text without an entry comes back as it is.
        /// </summary>
        public static string Translate(string key)
        {
            string text;
            // Translate("Convert_Finished") gives "The conversion has finished.", while
            // Translate("[Application Dir]") has no entry and returns "[Application Dir]".
            return English.TryGetValue(key, out text) ? text : key;
        }
    }
}
