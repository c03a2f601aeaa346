// Stand-in for SmartNet.DebugHelper (the maker's debug log): the members only the main program uses; the rest of the class is in DebugHelper.cs.
using System;
using System.Diagnostics;
using System.IO;

namespace SmartNet
{
    public static partial class DebugHelper
    {
        /// <summary>
        /// The log DebugHelper writes, for the log window.
        /// </summary>
        public static Logger Logger => new Logger(LogFolder);

        public static void WriteLine(string format, params object[] args)
        {
            WriteLine(string.Format(format, args));
        }

        public static void WriteException(Exception exception, string category)
        {
            WriteException(exception.ToString(), category);
        }

        /// <summary>
        /// Opens today's log file with the system's viewer.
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
