/*
 * Runs Program.Main end to end with a temporary personal folder and a DialogWatcher that records
 * the forms and message texts shown. One test checks a first start: the splash form, the licence
 * refusal, and both JSON config files written. It then checks that edits to those files are read
 * by the next start. The other test gives an update manifest or an unreachable URL and checks the
 * update message. The assembly attribute runs tests one at a time, because they share static state
 * such as Program.PersonalFolder and Program.AppSettings.
 */
using MasterRoutine;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace App.Tests
{
    public class StartTests
    {
        private const string LicenceMessage = "软件授权认证失败,请联系管理员!";

        /// <summary>
        /// Each call makes a new GUID-named folder and points Program.PersonalFolder at it, so each
        /// test starts with no config files.
        /// </summary>
        private static string NewPersonalFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "MasterRoutine.Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Program.PersonalFolder = folder;
            return folder;
        }

        [Fact]
        public void Start_ShowsSplash_LicenceRefuses_SettingsWrittenAndReadNextTime()
        {
            string folder = NewPersonalFolder();
            using (DialogWatcher watcher = new DialogWatcher())
            {
                Program.Main(new string[0]);

                Assert.Contains(typeof(StartingForm), watcher.Shown);
                // Exactly one message is expected, the licence refusal, and MainForm must never be
                // shown.
                Assert.Equal(new[] { LicenceMessage }, watcher.Messages);
                Assert.DoesNotContain(typeof(MainForm), watcher.Shown);
            }
            string appFile = Path.Combine(folder, "ApplicationConfig.json");
            string parFile = Path.Combine(folder, "ParametersConfig.json");
            Assert.True(File.Exists(appFile));
            Assert.True(File.Exists(parFile));

            // The edits go through JObject, so every other key the first start wrote stays as it
            // was.
            JObject app = JObject.Parse(File.ReadAllText(appFile));
            app["MainFormName"] = "第二次启动";
            File.WriteAllText(appFile, app.ToString());
            JObject par = JObject.Parse(File.ReadAllText(parFile));
            par["LineCode"] = "CX99";
            File.WriteAllText(parFile, par.ToString());

            using (new DialogWatcher())
            {
                Program.Main(new string[0]);
            }
            // Program.AppSettings and Program.ParSettings now hold what the second Main read from
            // the edited files.
            Assert.Equal("第二次启动", Program.AppSettings.MainFormName);
            Assert.Equal("CX99", Program.ParSettings.LineCode);
        }

        [Theory]
        [InlineData("9.0.0.0", "发现了新版本：9.0.0.0")]
        [InlineData(null, "没有新版本！")]
        [InlineData("unreachable", "更新发生了错误：")]
        public void Start_ChecksForUpdate(string published, string expected)
        {
            string folder = NewPersonalFolder();
            string url;
            // "unreachable" is a marker, not a version. Nothing is written, and the URL points at
            // port 9 on loopback, so the check fails to connect.
            if (published == "unreachable")
            {
                url = "http://127.0.0.1:9/update";
            }
            else
            {
                string version = published ?? typeof(Program).Assembly.GetName().Version.ToString();
                File.WriteAllText(Path.Combine(folder, "update_c.xml"), $"<UpdateInfo><AppVersion>{version}</AppVersion></UpdateInfo>");
                // The folder's file URI becomes the update URL, and update_c.xml is written inside
                // that folder.
                url = new Uri(folder).AbsoluteUri;
            }
            File.WriteAllText(Path.Combine(folder, "ApplicationConfig.json"), new JObject { ["AutoCheckUpdate"] = true, ["CheckUpdateURL"] = url }.ToString());

            using (DialogWatcher watcher = new DialogWatcher())
            {
                // The licence box stays open until the update check has answered.
                DateTime until = DateTime.Now.AddSeconds(20);
                // A 20-second cap lets the licence box close even if the update check never
                // answers, so the test cannot hang.
                watcher.MayClose = text => text != LicenceMessage || watcher.Messages.Count > 1 || DateTime.Now > until;
                Program.Main(new string[0]);

                // StartsWith is used because the error message goes on past this prefix.
                Assert.Contains(watcher.Messages, m => m.StartsWith(expected));
                Assert.Contains(LicenceMessage, watcher.Messages);
            }
        }
    }
}
