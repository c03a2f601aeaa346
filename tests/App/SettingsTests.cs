using MasterRoutine;
using System;
using System.IO;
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
    }
}
