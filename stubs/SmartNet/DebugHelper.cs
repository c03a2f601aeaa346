// Stands in for the maker's SmartNet library (SmartNet.DebugHelper): the program's debug log.
using System;
using System.Diagnostics;
using System.IO;

namespace SmartNet
{
    public static partial class DebugHelper
    {
        private static readonly object logLock = new object();

        /// <summary>
        /// Folder of the daily log files.
        /// </summary>
        private static string LogFolder
        {
            get { return Path.Combine(Helpers.AppDataPath, "Logs"); }
        }

        /// <summary>
        /// Writes a time-stamped line to the trace output and appends it to today's log file.
        /// </summary>
        public static void WriteLine(string message)
        {
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " - " + message;
            Trace.WriteLine(line);
            lock (logLock)
            {
                try
                {
                    Directory.CreateDirectory(LogFolder);
                    File.AppendAllText(Path.Combine(LogFolder, DateTime.Now.ToString("yyyy-MM-dd") + ".log"), line + Environment.NewLine);
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }

        /// <summary>
        /// Logs an error text under the given category.
        /// </summary>
        public static void WriteException(string message, string category)
        {
            WriteLine("[" + category + "] " + message);
        }
    }
}
