/*
 * Tests the hidden items of the More menu. Holding Shift through xdotool while More is clicked
 * shows three items: reprint from a backup, load codes into the checker, and unlink boxes listed
 * in a file. The test reprints both boxes from a copy of the data file, loads the order's codes
 * into checkRepeat1, then unlinks CS9002. It checks the link table and the checker afterwards.
 * Each w.Choose comes right before the item that asks for a path.
 */
using DSkin.Forms;
using MasterRoutine;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace App.Tests
{
    public class TabsMoreTests
    {
        /// <summary>
        /// Runs xdotool with the given arguments and blocks until it exits, so the key state is set
        /// before the next step.
        /// </summary>
        private static void Xdotool(string args)
        {
            using (Process p = Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false }))
                p.WaitForExit();
        }

        [Fact]
        public void More_WithShift_ReprintsFromBackup_LoadsChecker_UnlinksListedBoxes()
        {
            using (TabsWindow w = new TabsWindow())
            {
                TabsWindow.AddOrder("SN1", "WO1001", "B1001", "P001", "2:1", true, new[] { "CS9001", "BX9001", "BX9002" }, new[] { "CS9002", "BX9003", "BX9004" });
                string folder = Path.Combine(Program.PersonalFolder, "more");
                Directory.CreateDirectory(folder);

                // Shift held while More is clicked shows the hidden items.
                Xdotool($"keydown --window {w.Form.Handle} shift");
                // The pump lets the window handle the keydown before More is clicked.
                TabsWindow.Pump(200);
                w.Form.SystemButtons.Cast<SystemButton>().Single(b => b.Name == "More").PerformClick();
                Xdotool($"keyup --window {w.Form.Handle} shift");
                ToolStripMenuItem print = w.Get<ToolStripMenuItem>("tsmiMorePrintBoxCode"), load = w.Get<ToolStripMenuItem>("tsmiExportLv1Code"), unlink = w.Get<ToolStripMenuItem>("tsmiMoreDeleteBoxCode");
                Assert.True(print.Available && load.Available && unlink.Available);
                // The menu is closed so it does not stay open over the window during the later
                // steps.
                w.Get<ContextMenuStrip>("cmsMore").Close();

                // The copy is named after the order number and batch joined by a dash, and it
                // holds the current data file's rows.
                string backup = Path.Combine(folder, "WO1001-B1001.db");
                File.Copy(Program.DataFilePath, backup);
                w.Choose(backup);
                print.PerformClick();
                Assert.True(TabsWindow.Pump(3000, () => w.Log().Length == 2));
                Assert.Contains("CS9001", w.Log()[0]);
                Assert.Contains("CS9002", w.Log()[1]);

                load.PerformClick();
                CheckingRepeatHelper checker = w.Get<CheckingRepeatHelper>("checkRepeat1");
                // Once the codes are loaded, BX9003 is refused as a repeat.
                Assert.False(checker.VerifyCode("BX9003", false, false, false, 0, out string info));

                string list = Path.Combine(folder, "boxes.txt");
                File.WriteAllLines(list, new[] { "CS9002" });
                w.Choose(list);
                unlink.PerformClick();
                // Unlinking CS9002 removes its codes BX9003 and BX9004 from the link table,
                // leaving CS9001's two. It also releases BX9003 from the checker, while BX9001
                // stays refused.
                Assert.Equal(new[] { "BX9001", "BX9002" }, new Traceability.BLL.SC_Lv1Lv2Table(Program.AppSettings.DateBaseType).Get_Lv1Code_FromStrWhere("").OrderBy(c => c));
                Assert.True(checker.VerifyCode("BX9003", false, false, false, 0, out info));
                Assert.False(checker.VerifyCode("BX9001", false, false, false, 0, out info));
            }
        }
    }
}
