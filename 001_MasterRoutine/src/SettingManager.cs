/*
 * Loads, saves, resets, exports and imports the two JSON settings files kept in
 * Program.PersonalFolder, storing the loaded objects in Program.AppSettings and
 * Program.ParSettings. LoadInitialSettings reads the application settings at once and the
 * parameter settings on a background task, and WaitParametersConfig lets a caller block until that
 * task has filled in the default hardware preset. Every load subscribes
 * Settings_SettingsSaveFailed, which shows at most three save-failure messages per run.
 */
using Newtonsoft.Json.Linq;
using SmartKey;
using SmartNet;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Traceability;

namespace MasterRoutine
{
    /// <summary>
    /// 公共设置管理
    /// </summary>
    internal static class SettingManager
    {
        private const string ApplicationConfigFilename = "ApplicationConfig.json";

        private const string ParametersConfigFilename = "ParametersConfig.json";

        /// <summary>
        /// The count is shared by both files and never reset, so after three messages later save
        /// failures are silent.
        /// </summary>
        private const int SettingsSaveFailWarningLimit = 3;
        /// <summary>
        /// Set once by the background load and never reset, so after that every wait returns at
        /// once.
        /// </summary>
        private static readonly ManualResetEvent ConfigResetEvent = new ManualResetEvent(false);


        private static int settingsSaveFailWarningCount;

        /// <summary>
        /// Both config paths are built on each access from Program.PersonalFolder.
        /// </summary>
        private static string ApplicationConfigFilePath => Path.Combine(Program.PersonalFolder, ApplicationConfigFilename);

        private static string ParametersConfigFilePath => Path.Combine(Program.PersonalFolder, ParametersConfigFilename);

        public static string BackupFolder => Path.Combine(Program.PersonalFolder, "Backup");

        /// <summary>
        /// Proxies onto Program's static fields, so the rest of the program sees whatever was
        /// loaded last.
        /// </summary>
        private static ApplicationConfig AppSettings
        {
            get
            {
                return Program.AppSettings;
            }
            set
            {
                Program.AppSettings = value;
            }
        }

        private static ParametersConfig ParSettings
        {
            get
            {
                return Program.ParSettings;
            }
            set
            {
                Program.ParSettings = value;
            }
        }

        /// <summary>
        /// 加载基础设置类
        /// </summary>
        public static void LoadInitialSettings()
        {
            LoadApplicationConfig();
            // Parameters load off the calling thread; callers that need them go through
            // WaitParametersConfig first.
            System.Threading.Tasks.Task.Run(() =>
            {
                LoadParametersConfig();
                ConfigResetEvent.Set();
            });
        }

        /// <summary>
        /// 阻塞线程，等待参数设置加载完成
        /// </summary>
        public static void WaitParametersConfig()
        {
            // Blocks only while the parameters or their default preset are still missing; the
            // background load assigns the parameters before it fills in the preset.
            if (ParSettings?.DefaultPara == null)
            {
                ConfigResetEvent.WaitOne();
            }
        }

        /// <summary>
        /// 加载所有配置文件
        /// </summary>
        public static void LoadAllSettings()
        {
            // Loads both files synchronously and does not touch ConfigResetEvent.
            LoadApplicationConfig();
            LoadParametersConfig();
        }

        /// <summary>
        /// 另存所有配置文件
        /// </summary>
        public static void SaveAllSettings()
        {
            if (AppSettings != null)
            {
                AppSettings.Save(ApplicationConfigFilePath);
            }
            if (ParSettings != null)
            {
                ParSettings.Save(ParametersConfigFilePath);
            }
        }

        /// <summary>
        /// 异步方式保存配置文件
        /// </summary>
        public static void SaveAllSettingsAsync()
        {
            SaveApplicationConfigAsync();
            SaveParametersConfigAsync();
        }

        /// <summary>
        /// 重置设置
        /// </summary>
        public static void ResetSettings()
        {
            //删除原来的配置文件
            if (File.Exists(ApplicationConfigFilePath))
            {
                // Each file is deleted and reloaded before the next; what the reload yields
                // without a file is left to SettingsBase.Load.
                File.Delete(ApplicationConfigFilePath);
            }

            //重新加载配置文件
            LoadApplicationConfig();

            //删除原来的配置文件
            if (File.Exists(ParametersConfigFilePath))
            {
                File.Delete(ParametersConfigFilePath);
            }

            //重新加载配置文件
            LoadParametersConfig();
        }

        private static void Settings_SettingsSaveFailed(Exception e)
        {
            if (settingsSaveFailWarningCount == SettingsSaveFailWarningLimit)
            {
                return;
            }
            string text;
            // Access and missing-file errors get a fixed hint; any other error shows its own
            // message.
            if (e is UnauthorizedAccessException || e is FileNotFoundException)
            {
                //这主要是一个误报，但某些防病毒软件可能“锁定”了文件
                text = "您的防病毒软件或Windows 10中的受控文件夹访问功能可能正在阻止软件。";
            }
            else
            {
                text = e.Message;
            }

            SmartNet.MessageBoxTips.Show(text, "软件无法保存设置", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            settingsSaveFailWarningCount++;
        }

        /// <summary>
        /// 加载应用配置
        /// </summary>
        public static void LoadApplicationConfig()
        {
            AppSettings = SettingsBase<ApplicationConfig>.Load(ApplicationConfigFilePath, BackupFolder, true, true);
            // The handler is attached to each newly loaded object, so a reload brings its own
            // subscription along with the object.
            AppSettings.SettingsSaveFailed += Settings_SettingsSaveFailed;
        }

        /// <summary>
        /// 加载参数设置
        /// </summary>
        public static void LoadParametersConfig()
        {
            ParSettings = SettingsBase<ParametersConfig>.Load(ParametersConfigFilePath, BackupFolder, true, true);
            ParSettings.SettingsSaveFailed += Settings_SettingsSaveFailed;

            //预设
            if (ParSettings.DefaultPara == null)
            { 
                // A missing preset is filled from the built-in Default preset; this is the value
                // WaitParametersConfig checks for.
                ParSettings.DefaultPara = HardwarePara.GetPresets("Default");
            }
        }

        /// <summary>
        /// 异步方式保存配置文件
        /// </summary>
        public static void SaveApplicationConfigAsync()
        {
            if (AppSettings != null)
            {
                AppSettings.SaveAsync(ApplicationConfigFilePath);
            }
        }

        /// <summary>
        /// 异步方式保存参数设置
        /// </summary>
        public static void SaveParametersConfigAsync()
        {
            if (ParSettings != null)
            {
                ParSettings.SaveAsync(ParametersConfigFilePath);
            }
        }

         /// <summary>
         /// 获取硬件设置对象
         /// </summary>
         /// <param name="name">对象标识</param>
         /// <returns></returns>
        public static HardwarePara GetHardwarePara(String name)
        {
            // Renames the one shared DefaultPara and returns it, so every caller gets the same
            // object and a later call renames what earlier callers hold.
            ParSettings.DefaultPara.Name = name;
            ParSettings.DefaultPara.Data = name;
            return ParSettings.DefaultPara;
        }

        /// <summary>
        /// 导出设置和日志
        /// </summary>
        /// <param name="archivePath">导出路径</param>
        /// <param name="settings">设置文件夹</param>
        /// <returns></returns>
        public static bool Export(string archivePath, bool settings)
        {
            try
            {
                List<string> PathFileList = new List<string>();

                // Only the two config file names are added, relative to PersonalFolder; with
                // settings false the list passed to Compress is empty.
                if (settings)
                {
                    PathFileList.Add(ApplicationConfigFilename);
                    PathFileList.Add(ParametersConfigFilename);
                }
                ZipManager.Compress(archivePath, PathFileList, Program.PersonalFolder, System.IO.Compression.CompressionLevel.Optimal);
                return true;
            }
            catch (Exception ex)
            {
                DebugHelper.WriteException(ex, "Exception");
                // Failures are logged and shown, and the method returns false instead of throwing.
                MessageBoxTips.Show("Error while exporting backup:\r\n" + ex, Properties.Resources.MessageBox_Show_Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return false;
        }

        /// <summary>
        /// 导入设置
        /// </summary>
        /// <param name="archivePath">导入路径</param>
        /// <returns></returns>
        public static bool Import(string archivePath)
        {
            try
            {
                // The archive is unpacked into PersonalFolder; this method does not reload the
                // settings already held in Program.
                ZipManager.Extract(archivePath, Program.PersonalFolder, true);
                return true;
            }
            catch (Exception ex)
            {
                DebugHelper.WriteException(ex, "Exception");
                MessageBoxTips.Show("Error while importing backup:\r\n" + ex, Properties.Resources.MessageBox_Show_Title_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return false;
        }
    }
}
