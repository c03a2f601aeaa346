// Stand-in for BarTenderHelper (label printing through BarTender): the printer is a device, so each printed label's fields are appended as one line to a file (BARTENDER_OUTPUT, else PrintedLabels.txt next to the program).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SmartNet
{
    public class BarTenderHelper
    {
        private static readonly object fileLock = new object();

        public string Message { get; set; } = "";

        private string printerName;

        private string templatePath;

        /// <summary>
        /// Where the labels go: the file named by BARTENDER_OUTPUT, else PrintedLabels.txt in the program's folder.
        /// </summary>
        public static string OutputFile
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("BARTENDER_OUTPUT");
                return string.IsNullOrEmpty(path) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PrintedLabels.txt") : path;
            }
        }

        public bool Initialization(string printer, string template)
        {
            printerName = printer;
            templatePath = template;
            Message = "";
            return true;
        }

        /// <summary>
        /// Prints one label: a line "time\tprinter\ttemplate\tkey=value\t..." in OutputFile.
        /// </summary>
        public bool PrinterTemplate(Dictionary<string, string> keyValues)
        {
            try
            {
                string line = string.Join("\t", new[] { DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), printerName, Path.GetFileName(templatePath ?? "") }
                    .Concat(keyValues.Select(kv => kv.Key + "=" + kv.Value)));
                lock (fileLock)
                {
                    File.AppendAllText(OutputFile, line + Environment.NewLine);
                }
                Message = "";
                return true;
            }
            catch (Exception e)
            {
                Message = e.Message;
                return false;
            }
        }
    }
}
