// Stands in for the maker's SmartNet library (SmartNet.Helpers): folder helpers.
using System;
using System.IO;
using System.Reflection;

namespace SmartNet
{
    public static partial class Helpers
    {
        /// <summary>
        /// Folder for the program's own data files (counters and the like). Defaults to a folder
        /// named after the program under the user's application data folder.
        /// </summary>
        public static string AppDataPath { get; set; } = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
            Assembly.GetEntryAssembly()?.GetName().Name ?? "SmartNet");

        /// <summary>
        /// Resolves a path relative to the program folder; an absolute path is returned as is.
        /// </summary>
        public static string GetAbsolutePath(string path)
        {
            return Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path));
        }
    }
}
