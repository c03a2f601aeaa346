// Stand-in for SmartNet.Logger (the maker's debug log): keeps the lines of this run and appends them to a log file.
using System;
using System.Collections.Generic;
using System.IO;

namespace SmartNet
{
    public class Logger
    {
        private readonly List<string> lines = new List<string>();

        public Logger(string logFilePath)
        {
            LogFilePath = logFilePath;
        }

        public string LogFilePath { get; set; }

        /// <summary>
        /// Raised with each new line, on the writer's thread.
        /// </summary>
        public event Action<string> MessageAdded;

        public void WriteLine(string message)
        {
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " - " + message;
            lock (lines)
            {
                lines.Add(line);
                try
                {
                    string folder = Path.GetDirectoryName(LogFilePath);
                    if (!string.IsNullOrEmpty(folder))
                    {
                        Directory.CreateDirectory(folder);
                    }
                    File.AppendAllText(LogFilePath, line + Environment.NewLine);
                }
                catch (Exception)
                {
                }
            }
            MessageAdded?.Invoke(line);
        }

        /// <summary>
        /// The lines written in this run.
        /// </summary>
        public string[] Lines()
        {
            lock (lines)
            {
                return lines.ToArray();
            }
        }
    }
}
