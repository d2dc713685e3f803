/*
 * Every typed property reads and writes the ApplicationSettingsBase indexer under its own name on
 * one shared instance. The four StringCollection lists have no default value, so they read as null
 * until first assigned, which is why RecentPaths and OutputFolderHelper check for null.
 */
using System.Collections.Specialized;
using System.Configuration;

namespace ConvertExcelToVideo4dots.Properties
{
    /// <summary>
    /// The user's settings, saved by Program when the main window closes.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that property access is locked, and Default always
        /// hands out this one wrapper.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// 1 selects ffmpeg64.exe, 2 ffmpeg.exe.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int FFMPEG64Bit
        {
            // The stored value comes back boxed, so it is unboxed to int; the default "1" is
            // converted from its string form.
            get { return (int)this["FFMPEG64Bit"]; }
            set { this["FFMPEG64Bit"] = value; }
        }

        [UserScopedSetting]
        public StringCollection RecentFiles
        {
            get { return (StringCollection)this["RecentFiles"]; }
            set { this["RecentFiles"] = value; }
        }

        [UserScopedSetting]
        public StringCollection RecentFolders
        {
            get { return (StringCollection)this["RecentFolders"]; }
            set { this["RecentFolders"] = value; }
        }

        [UserScopedSetting]
        public StringCollection RecentImportLists
        {
            get { return (StringCollection)this["RecentImportLists"]; }
            set { this["RecentImportLists"] = value; }
        }

        [UserScopedSetting]
        public StringCollection OutputFolders
        {
            get { return (StringCollection)this["OutputFolders"]; }
            set { this["OutputFolders"] = value; }
        }

        /// <summary>
        /// Mono saves a string left at its default as empty, which is read back as MP4.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("MP4")]
        public string OutputFormat
        {
            // A stored "" is returned as "MP4", while a stored "AVI" comes back unchanged, so
            // callers such as VideoConverter don't get an empty extension.
            get { return (string)this["OutputFormat"] == "" ? "MP4" : (string)this["OutputFormat"]; }
            set { this["OutputFormat"] = value; }
        }
    }
}
