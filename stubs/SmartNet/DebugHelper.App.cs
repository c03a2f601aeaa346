// Stand-in for SmartNet.DebugHelper (the maker's debug log): the log object and viewer the main window uses; the rest of the class is in DebugHelper.cs.
using System;
using System.Diagnostics;
using System.IO;

namespace SmartNet
{
    public static partial class DebugHelper
    {
        /// <summary>
        /// The lines of this run, also appended to Logs/Debug.log under the program's folder.
        /// </summary>
        public static Logger Logger { get; } = new Logger(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs", "Debug.log"));

        /// <summary>
        /// Opens the log file with the system's viewer.
        /// </summary>
        public static void OpenDebugLog()
        {
            try
            {
                if (File.Exists(Logger.LogFilePath))
                {
                    Process.Start(Logger.LogFilePath);
                }
            }
            catch (Exception e)
            {
                WriteException(e, "Exception");
            }
        }
    }
}
