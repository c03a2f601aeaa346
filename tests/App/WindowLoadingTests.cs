using MasterRoutine;
using MasterRoutine.SpaceRelation;
using SmartNet;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Traceability.Reference;
using Xunit;

namespace App.Tests
{
    public class WindowLoadingTests
    {
        [Fact]
        public void Loading_FillsManagersOpensCheckersStartsThread_TimerCounts_TrayExitEnds()
        {
            using (DialogWatcher watcher = new DialogWatcher { Answer = DialogResult.Yes })
            {
                MainForm form = Window.Open(() => File.WriteAllText(Path.Combine(Helpers.AppDataPath, "CheckCode1.txt"), "OLD001\n"));

                Assert.True(File.Exists(Program.DataFilePath));
                Assert.Equal("早班", WorkTeamManager.SelectDataById("T01").Name);
                Assert.Equal("3:1", ProductManager.SelectDataById("P001").RelationPackages);
                Assert.Null(ProductManager.SelectDataById("P003"));
                CheckingRepeatHelper checker = Window.Get<CheckingRepeatHelper>(form, "checkRepeat1");
                Assert.False(checker.VerifyCode("OLD001", false, false, false, 6, out string info));
                Assert.True(Window.Get<Thread>(form, "thData").IsAlive);

                CounterInfo.GoodsCounter = 7;
                Window.Pump(1500);
                DSkin.Controls.DSkinListBox counters = Window.Get<DSkin.Controls.DSkinListBox>(form, "dListBoxCounter");
                Assert.Contains(counters.Items, x => x.Text.Contains("物料计数：7"));
                Assert.True(Window.Get<bool>(form, "Connected"));

                form.Close();
                Assert.False(form.Visible);
                Assert.False(form.IsDisposed);

                Window.Get<ToolStripMenuItem>(form, "tsmiTrayShow").PerformClick();
                Assert.True(form.Visible);
                checker.InsertCode("NEW001", false, false, 6, out info);
                Window.Get<ToolStripMenuItem>(form, "tsmiTrayExit").PerformClick();
                Window.Pump(500);

                Assert.True(form.IsDisposed);
                Assert.False(Window.Get<Thread>(form, "thData").IsAlive);
                Assert.Contains("NEW001", File.ReadAllText(Path.Combine(Helpers.AppDataPath, "CheckCode1.txt")));
                Assert.Contains("确定要退出吗？", watcher.Messages);
            }
        }
    }
}
