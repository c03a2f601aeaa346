// Stand-in for SmartNet.SettingsBase<T> (the maker's settings files): JSON via Newtonsoft, loaded lists replace the defaults, a backup copy is kept.
using Newtonsoft.Json;
using System;
using System.IO;
using System.Threading.Tasks;

namespace SmartNet
{
    public abstract class SettingsBase<T> where T : SettingsBase<T>, new()
    {
        private static readonly object saveLock = new object();

        /// <summary>
        /// Raised when Save cannot write the file.
        /// </summary>
        public event Action<Exception> SettingsSaveFailed;

        [JsonIgnore]
        public string FilePath { get; private set; }

        [JsonIgnore]
        public bool IsFirstTimeRun { get; private set; }

        private static JsonSerializerSettings SerializerSettings()
        {
            return new JsonSerializerSettings
            {
                ObjectCreationHandling = ObjectCreationHandling.Replace,
                Formatting = Formatting.Indented,
                MissingMemberHandling = MissingMemberHandling.Ignore
            };
        }

        /// <summary>
        /// Reads the settings from filePath. A missing file gives the defaults; an unreadable file
        /// falls back to the copy in backupFolder. With createBackup a readable file is copied to
        /// backupFolder; with createWeeklyBackup a dated copy is kept once a week.
        /// </summary>
        public static T Load(string filePath, string backupFolder = null, bool createBackup = false, bool createWeeklyBackup = false)
        {
            T settings = LoadFile(filePath);
            string backupPath = string.IsNullOrEmpty(backupFolder) ? null : Path.Combine(backupFolder, Path.GetFileName(filePath));
            if (settings == null && backupPath != null && File.Exists(filePath))
            {
                settings = LoadFile(backupPath);
            }
            else if (settings != null && backupPath != null)
            {
                try
                {
                    Directory.CreateDirectory(backupFolder);
                    if (createBackup)
                    {
                        File.Copy(filePath, backupPath, true);
                    }
                    if (createWeeklyBackup)
                    {
                        DateTime now = DateTime.Now;
                        string week = $"{now:yyyy}-W{(now.DayOfYear - 1) / 7 + 1:00}";
                        string weekly = Path.Combine(backupFolder, Path.GetFileNameWithoutExtension(filePath) + "-" + week + Path.GetExtension(filePath));
                        if (!File.Exists(weekly))
                        {
                            File.Copy(filePath, weekly);
                        }
                    }
                }
                catch (Exception e)
                {
                    DebugHelper.WriteException(e, "Exception");
                }
            }
            if (settings == null)
            {
                settings = new T { IsFirstTimeRun = true };
            }
            settings.FilePath = filePath;
            return settings;
        }

        private static T LoadFile(string filePath)
        {
            try
            {
                if (!string.IsNullOrEmpty(filePath) && File.Exists(filePath))
                {
                    string json = File.ReadAllText(filePath);
                    if (json.Trim().Length > 0)
                    {
                        return JsonConvert.DeserializeObject<T>(json, SerializerSettings());
                    }
                }
            }
            catch (Exception e)
            {
                DebugHelper.WriteException(e, "Exception");
            }
            return null;
        }

        public bool Save(string filePath)
        {
            FilePath = filePath;
            try
            {
                lock (saveLock)
                {
                    string folder = Path.GetDirectoryName(filePath);
                    if (!string.IsNullOrEmpty(folder))
                    {
                        Directory.CreateDirectory(folder);
                    }
                    string json = JsonConvert.SerializeObject(this, SerializerSettings());
                    string tempPath = filePath + ".temp";
                    File.WriteAllText(tempPath, json);
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }
                    File.Move(tempPath, filePath);
                }
                return true;
            }
            catch (Exception e)
            {
                DebugHelper.WriteException(e, "Exception");
                SettingsSaveFailed?.Invoke(e);
                return false;
            }
        }

        public bool Save()
        {
            return Save(FilePath);
        }

        public void SaveAsync(string filePath)
        {
            Task.Run(() => Save(filePath));
        }
    }
}
