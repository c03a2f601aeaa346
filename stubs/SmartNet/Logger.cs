// Stand-in for SmartNet.Logger (the maker's debug log): the day's log file DebugHelper writes, read back for the log window.
using System;
using System.IO;

namespace SmartNet
{
    public class Logger
    {
        private readonly string folder;

        public Logger(string folder)
        {
            this.folder = folder;
        }

        /// <summary>
        /// Today's log file.
        /// </summary>
        public string LogFilePath => Path.Combine(folder, DateTime.Now.ToString("yyyy-MM-dd") + ".log");

        /// <summary>
        /// The text of today's log file, read while it may still be written.
        /// </summary>
        public string ReadText()
        {
            try
            {
                using (FileStream stream = new FileStream(LogFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                using (StreamReader reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (IOException)
            {
                return "";
            }
            catch (UnauthorizedAccessException)
            {
                return "";
            }
        }
    }
}
