/*
 * Checks what MainForm's loading does: the data file is created, work teams and products are
 * loaded from seed data, and the repeat checker opens from CheckCode1.txt. It also checks that the
 * data thread starts and that the timer refreshes the counter list. Closing only hides the form,
 * and the tray exit disposes it, stops the thread and writes the checker's stored codes. A second
 * test adds a product with no relations to a copy of the seed. It checks that the product loads
 * with an empty ratio, then clears the product table it leaves behind.
 */
using MasterRoutine;
using MasterRoutine.SpaceRelation;
using Newtonsoft.Json.Linq;
using SmartNet;
using System;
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
            using (TabsWindow w = new TabsWindow(p =>
            {
                p.CheckCloudFlag = true;
                // Runs before the window loads, so the checker's Open reads OLD001 from the file.
                File.WriteAllText(Path.Combine(Helpers.AppDataPath, "CheckCode1.txt"), "OLD001\n");
            }))
            {
                // Yes answers the exit confirmation, so the tray exit really ends the program.
                w.Watcher.Answer = DialogResult.Yes;
                MainForm form = w.Form;

                Assert.True(File.Exists(Program.DataFilePath));
                Assert.Equal("早班", WorkTeamManager.SelectDataById("T01").Name);
                Assert.Equal("3:1", ProductManager.SelectDataById("P001").RelationPackages);
                Assert.Null(ProductManager.SelectDataById("P003"));
                CheckingRepeatHelper checker = TabsWindow.Field<CheckingRepeatHelper>(form, "checkRepeat1");
                // OLD001, written before loading, is refused, which shows the checker was opened
                // from the file.
                Assert.False(checker.VerifyCode("OLD001", false, false, false, 6, out string info));
                Assert.True(TabsWindow.Field<Thread>(form, "thData").IsAlive);

                // The counter is set and then the loop runs for 1.5 seconds, so the form's timer
                // can refresh the counter list.
                CounterInfo.GoodsCounter = 7;
                TabsWindow.Pump(1500);
                DSkin.Controls.DSkinListBox counters = TabsWindow.Field<DSkin.Controls.DSkinListBox>(form, "dListBoxCounter");
                Assert.Contains(counters.Items, x => x.Text.Contains("物料计数：7"));
                Assert.True(TabsWindow.Field<bool>(form, "Connected"));

                // Close only hides the form, and the tray item shows it again.
                form.Close();
                Assert.False(form.Visible);
                Assert.False(form.IsDisposed);

                TabsWindow.Field<ToolStripMenuItem>(form, "tsmiTrayShow").PerformClick();
                Assert.True(form.Visible);
                // NEW001 is inserted after loading, and it must be in the file after the exit,
                // which shows the exit writes stored codes.
                checker.InsertCode("NEW001", false, false, 6, out info);
                TabsWindow.Field<ToolStripMenuItem>(form, "tsmiTrayExit").PerformClick();
                TabsWindow.Pump(500);

                Assert.True(form.IsDisposed);
                Assert.False(TabsWindow.Field<Thread>(form, "thData").IsAlive);
                Assert.Contains("NEW001", File.ReadAllText(Path.Combine(Helpers.AppDataPath, "CheckCode1.txt")));
                Assert.Contains("确定要退出吗？", w.Watcher.Messages);
                // The program has ended; it makes these once at its start.
                OrderManager.orderManagerForm = new OrderManagerForm(true, true);
                OrderManager.orderCheckedForm = new OrderCheckedForm();
            }
        }

        [Fact]
        public void Loading_ProductWithoutRelations_IsKeptWithoutRatio()
        {
            // The seed is read from the test output directory and changed only in memory.
            JObject seed = JObject.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.json")));
            ((JArray)seed["products"]).Add(new JObject { ["id"] = 4, ["code"] = "P004", ["name"] = "Calcium", ["product_des"] = "Factory A", ["serial_number"] = "S-CA" });
            // The changed seed goes to its own temporary file, so seed.json stays as it is for the
            // other tests.
            string data = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".json");
            File.WriteAllText(data, seed.ToString());
            using (TabsWindow w = new TabsWindow(data: data))
            {
                Assert.Equal("3:1", ProductManager.SelectDataById("P001").RelationPackages);
                // P004 has no relations, so it loads with an empty ratio instead of being dropped.
                Assert.Equal("", ProductManager.SelectDataById("P004").RelationPackages);
            }
            // The table outlives the window: later windows are to find the seed's products only.
            ProductManager.Initialization(init_table: false, only_clear: true, create_entity: false);
        }
    }
}
