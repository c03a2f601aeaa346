using MasterRoutine;
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using Xunit;

namespace App.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SaveFailures_AreShownAtMostThreeTimes()
        {
            // The personal folder lies under a plain file, so it cannot be created.
            string blocker = Path.GetTempFileName();
            Program.PersonalFolder = Path.Combine(blocker, "MasterRoutine");
            SettingManager.LoadAllSettings();

            using (DialogWatcher watcher = new DialogWatcher())
            {
                SettingManager.SaveAllSettings();
                SettingManager.SaveAllSettings();

                Assert.Equal(3, watcher.Boxes.Count);
            }
            File.Delete(blocker);
        }

        [Fact]
        public void ParametersWait_ReturnsOnlyOnceTheDefaultPresetIsThere()
        {
            Program.PersonalFolder = Path.Combine(Path.GetTempPath(), "MasterRoutine.Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Program.PersonalFolder);
            ManualResetEvent loaded = (ManualResetEvent)typeof(SettingManager).GetField("ConfigResetEvent", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // Each round starts as a fresh start does: no parameters yet, the load not signalled.
            for (int i = 0; i < 200; i++)
            {
                Program.ParSettings = null;
                loaded.Reset();
                SettingManager.LoadInitialSettings();
                while (Program.ParSettings == null)
                {
                }
                SettingManager.WaitParametersConfig();
                Assert.Equal("P1", SettingManager.GetHardwarePara("P1").Name);
                // The load signals after the preset is set; waiting for it keeps a late signal of
                // this round from releasing the next round's wait.
                loaded.WaitOne();
            }
        }
    }
}
