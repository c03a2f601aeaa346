/*
 * Starts the application. It records the start time and the -silent flag, makes sure the personal
 * folder exists and loads the settings. It then runs StartingForm as the main message loop and
 * saves all settings when that loop ends. Shared paths, the icon and the version text are exposed
 * as static members for the rest of the program. Restart and ExternalProgram are helpers that
 * other code calls.
 */
using MasterRoutine.Properties;
using SmartNet;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace MasterRoutine
{
    /// <summary>
    /// 程序入口：加载设置，显示启动窗口
    /// </summary>
    internal static class Program
    {
        public static ApplicationConfig AppSettings { get; set; }

        public static ParametersConfig ParSettings { get; set; }

        /// <summary>
        /// Settings, backups, the database, screenshots and templates live here.
        /// </summary>
        public static string PersonalFolder { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MasterRoutine");

        public static string DataFilePath => Path.Combine(PersonalFolder, "Data", "MasterRoutine.db");

        public static string ScreenshotsFolder => Path.Combine(PersonalFolder, "Screenshots");

        public static string TemplateFolder => Path.Combine(PersonalFolder, "Templates");

        public static Icon Icon => Resources.Icon;

        public static string VersionText => "V" + typeof(Program).Assembly.GetName().Version;

        public static Stopwatch StartTimer { get; private set; } = new Stopwatch();

        /// <summary>
        /// Started with -silent: the main window stays in the tray.
        /// </summary>
        public static bool SilentRun { get; private set; }

        [STAThread]
        public static void Main(string[] args)
        {
            StartTimer = Stopwatch.StartNew();
            // Matched case-insensitively anywhere in the arguments, so "-SILENT" counts too.
            SilentRun = args.Any(x => x.Equals("-silent", StringComparison.OrdinalIgnoreCase));
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            try
            {
                // Has no effect when the folder already exists. If creation fails, the error is
                // shown and Main returns before any settings are loaded.
                Directory.CreateDirectory(PersonalFolder);
            }
            catch (Exception e)
            {
                DebugHelper.WriteException(e, "Exception");
                MessageBoxTips.Show(string.Format(Resources.Program_Run_Unable_to_create_folder_, PersonalFolder), Resources.MessageBox_Show_Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // The initial settings load first; the wait for ParametersConfig must finish before
            // any form can read ParSettings.
            SettingManager.LoadInitialSettings();
            SettingManager.WaitParametersConfig();

            Application.Run(new StartingForm());

            // Runs only after Application.Run returns, that is, once the message loop has ended.
            SettingManager.SaveAllSettings();
        }

        /// <summary>
        /// Saves the settings and starts the program again.
        /// </summary>
        public static void Restart()
        {
            // Settings are saved first because Application.Restart ends this process.
            SettingManager.SaveAllSettings();
            Application.Restart();
        }

        /// <summary>
        /// Starts the programs listed in AppSettings.ExternalPrograms that are not running yet.
        /// </summary>
        public static void ExternalProgram()
        {
            // A null list is treated as empty.
            foreach (string path in AppSettings.ExternalPrograms ?? new string[0])
            {
                try
                {
                    string file = Helpers.GetAbsolutePath(path);
                    // Only an existing file is started, and only when no process carries its file
                    // name without extension. "C:\Tools\Scan.exe" is skipped while any "Scan"
                    // process runs, even one started from another folder.
                    if (File.Exists(file) && Process.GetProcessesByName(Path.GetFileNameWithoutExtension(file)).Length == 0)
                    {
                        Process.Start(file);
                    }
                }
                catch (Exception e)
                {
                    // Each failure is logged and the loop goes on to the next path.
                    DebugHelper.WriteException(e, "Exception");
                }
            }
        }
    }
}
