// Stand-in for SmartNet.SoundManager (the maker's prompt sounds): plays a setting's .wav file, or the system beep, without blocking.
using System;
using System.IO;
using System.Media;
using System.Threading.Tasks;

namespace SmartNet
{
    public static class SoundManager
    {
        public static void PlaySoundAsync(SoundSetting setting)
        {
            if (setting == null)
            {
                return;
            }
            Task.Run(() => Play(setting.SoundFile, setting.CustomValue));
        }

        /// <summary>
        /// Announces a text; this stand-in has no speech, so it logs the text and beeps.
        /// </summary>
        public static void PlaySoundAsync(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            Task.Run(() => Play(null, text));
        }

        private static void Play(string file, string text)
        {
            try
            {
                DebugHelper.WriteLine("提示音:" + text);
                if (!string.IsNullOrEmpty(file) && File.Exists(file))
                {
                    using (SoundPlayer player = new SoundPlayer(file))
                    {
                        player.PlaySync();
                    }
                }
                else
                {
                    SystemSounds.Beep.Play();
                }
            }
            catch (Exception e)
            {
                DebugHelper.WriteException(e, "Exception");
            }
        }
    }
}
