// Stand-in for SmartNet.SoundSetting (the maker's prompt-sound entry): a key and the sound file played for it.
using System.Collections.Generic;

namespace SmartNet
{
    public class SoundSetting
    {
        /// <summary>
        /// The key the program looks the sound up by, e.g. "Start".
        /// </summary>
        public string CustomValue { get; set; }

        /// <summary>
        /// A .wav file; when empty or missing the system beep is played.
        /// </summary>
        public string SoundFile { get; set; } = "";

        public string Description { get; set; } = "";

        public override string ToString()
        {
            return CustomValue;
        }

        public static List<SoundSetting> GetPresetsList()
        {
            return new List<SoundSetting>
            {
                new SoundSetting { CustomValue = "Start", Description = "系统运行" },
                new SoundSetting { CustomValue = "Stop", Description = "系统停止" },
                new SoundSetting { CustomValue = "Reset", Description = "复位报警" }
            };
        }
    }
}
