/*
 * Tests the operation tab's replace, delete and reprint functions, each a check button followed by
 * an execute button. Open builds a TabsWindow with one order of two boxes and opens the operation
 * tab. When online, it turns on auto upload and waits for the platform connection. w.Server is a
 * stub platform whose stored records are looked up by name and code. Each test compares local link
 * rows, stub records and the messages the watcher recorded.
 */
using DSkin.Controls;
using MasterRoutine;
using System;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Traceability.DK;
using Xunit;

namespace App.Tests
{
    public class TabsOperationTests
    {
        /// <summary>
        /// Each array is a box code followed by the two codes it holds, in the order AddOrder
        /// takes.
        /// </summary>
        private static readonly string[] Case1 = { "CS9001", "BX9001", "BX9002" };
        private static readonly string[] Case2 = { "CS9002", "BX9003", "BX9004" };

        private static TabsWindow Open(bool online)
        {
            TabsWindow w = new TabsWindow(p => p.AutoUploadFlag = online);
            TabsWindow.AddOrder("SN1", "WO-1001", "B1001", "P001", "2:1", true, Case1, Case2);
            w.Tab("dTabItemOperation");
            if (online)
                Assert.True(TabsWindow.Pump(5000, () => w.Get<bool>("Connected")));
            return w;
        }

        /// <summary>
        /// Check is always clicked before execute, so each operation records the check's message
        /// and then the execute's.
        /// </summary>
        private static void Both(TabsWindow w, string check, string execute)
        {
            w.Click(check);
            w.Click(execute);
        }

        /// <summary>
        /// Packs two counts into one number: rows for lv1 as a code, times ten, plus rows for lv2
        /// as a box. For example, 11 means one of each, and 0 means neither is linked. This reads
        /// correctly only while the second count stays below ten.
        /// </summary>
        private static int Local(string lv1, string lv2) => new Traceability.BLL.SC_Lv1Lv2Table(Program.AppSettings.DateBaseType).GetNumByLv1Code(lv1) * 10 + new Traceability.BLL.SC_Lv1Lv2Table(Program.AppSettings.DateBaseType).GetNumByLv2Code(lv2);

        private static void Replace(TabsWindow w, int type, string oldCode, string newCode)
        {
            w.Get<DSkinComboBox>("dComboBoxUpdateType").SelectedIndex = type;
            w.Get<DSkinTextBox>("dTextBoxUpdateOldCode").Text = oldCode;
            w.Get<DSkinTextBox>("dTextBoxUpdateNewCode").Text = newCode;
            Both(w, "dButtonUpdateCheck", "dButtonUpdateExecute");
        }

        [Fact]
        public void Replace_BoxCodeOnline_ItemCodeLocally()
        {
            using (TabsWindow w = Open(true))
            {
                // Type 1 replaces a box code. With auto upload on, the stub loses CS0001 and
                // re-parents BX0001 under CS0009.
                Replace(w, 1, "CS0001", "CS0009");
                Assert.Null(w.Server.Held("welteno", "CS0001"));
                Assert.Contains("\"parent_qrcode\":\"CS0009\"", w.Server.Held("welteno", "BX0001"));

                // Auto upload switched off in the parameters: the local table is used.
                Program.ParSettings.AutoUploadFlag = false;
                // Type 0 replaces one code locally, so BX9001 becomes BX9901 under CS9001 next to
                // BX9002.
                Replace(w, 0, "BX9001", "BX9901");
                Assert.Equal(new[] { "BX9002", "BX9901" }, new Traceability.BLL.SC_Lv1Lv2Table(Program.AppSettings.DateBaseType).Get_Lv1Code_FromLv2Code("CS9001").OrderBy(c => c));
                Assert.Equal(new[] { "验证通过！", "替换成功！" }, w.Watcher.Messages);
                // Two replacements produced four boxes, yet Messages shows each text once.
                Assert.Equal(4, w.Watcher.Boxes.Count);
            }
        }

        private static void Delete(TabsWindow w, int type, string code, bool online)
        {
            w.Get<DSkinComboBox>("dComboBoxDeleteType").SelectedIndex = type;
            w.Get<DSkinTextBox>("dTextBoxDeleteCode").Text = code;
            w.Get<DSkinCheckBox>("dCheckBoxOnlineDelete").Checked = online;
            Both(w, "dButtonDeleteCheck", "dButtonDeleteExecute");
        }

        [Fact]
        public void Delete_ItemBoxAndCarton_LocallyAndOnline_CodesLeaveTheRepeatChecker()
        {
            using (TabsWindow w = Open(false))
            {
                // The order's codes are loaded into the checker first, so the test can see
                // deletions release them.
                w.Get<ToolStripMenuItem>("tsmiExportLv1Code").PerformClick();
                CheckingRepeatHelper checker = w.Get<CheckingRepeatHelper>("checkRepeat1");

                // Type 0 deletes one code, and type 1 deletes a whole box with its codes.
                Delete(w, 0, "BX9001", false);
                Delete(w, 1, "CS9002", false);
                // BX9001 has no row and CS9002 holds nothing, giving 0 times 10 plus 0.
                Assert.Equal(0, Local("BX9001", "CS9002"));
                // BX9002 is still linked once and CS9001 still holds one code, giving 1 times 10
                // plus 1 = 11.
                Assert.Equal(11, Local("BX9002", "CS9001"));
                // The deleted codes BX9001 and BX9004 (from CS9002) are accepted again, while
                // BX9002, still linked, stays refused.
                Assert.True(checker.VerifyCode("BX9001", false, false, false, 0, out string info));
                Assert.True(checker.VerifyCode("BX9004", false, false, false, 0, out info));
                Assert.False(checker.VerifyCode("BX9002", false, false, false, 0, out info));

                // Type 2 on CS9001 removes the rest, leaving no row for BX9002 or CS9001.
                Delete(w, 2, "CS9001", false);
                Assert.Equal(0, Local("BX9002", "CS9001"));
                // Online deletes act on the stub. Deleting box CS0001 removes its child BX0001 but
                // keeps CS0001's own record.
                Delete(w, 0, "BX0002", true);
                Delete(w, 1, "CS0001", true);
                Assert.Null(w.Server.Held("welteno", "BX0002"));
                Assert.Null(w.Server.Held("welteno", "BX0001"));
                Assert.NotNull(w.Server.Held("welteno", "CS0001"));
                Assert.Equal(new[] { "验证通过！", "删除成功！" }, w.Watcher.Messages);

                // A unit code held in no box, and CS0001 now holding no codes: execute finds no links, as check does.
                Assert.True(InterfaceDockingWelteno.UpLoadProduction(w.Server.Url, new[] { new InterfaceDockingWelteno.UploadQrCodeCmd { orderno = "WO-1001", batchno = "B1001", product_code = "P001", qrcode = "BX0009", packing_unit_levle = 1, child_relation = 1, parent_qrcode = "", create_user = "1", produce_time = "2026-12-01 09:00:00" } }, out object _, out string error), error);
                Delete(w, 0, "BX0009", true);
                Delete(w, 1, "CS0001", true);
                Assert.NotNull(w.Server.Held("welteno", "BX0009"));
                // Only one new message is added, and BX0009's record stays untouched.
                Assert.Equal(new[] { "验证通过！", "删除成功！", "需要删除的码不存在关联数据！" }, w.Watcher.Messages);
            }
        }

        [Fact]
        public void Reprint_BoxLabel_FromLocalOrderAndFromPlatform()
        {
            using (TabsWindow w = Open(false))
            {
                // Reprints box CS9002 from the local order. Its logged label carries the box code,
                // the order number and the production date.
                w.Get<DSkinTextBox>("dTextBoxReprint").Text = "CS9002";
                Both(w, "dButtonReprintCheck", "dButtonReprintExecute");
                Assert.True(TabsWindow.Pump(3000, () => w.Log().Length == 1));

                // With the online box checked, CS0001 is reprinted from the stub's data, including
                // its product name.
                w.Get<DSkinCheckBox>("dCheckBoxOnline").Checked = true;
                w.Get<DSkinTextBox>("dTextBoxReprint").Text = "CS0001";
                Both(w, "dButtonReprintCheck", "dButtonReprintExecute");
                Assert.True(TabsWindow.Pump(3000, () => w.Log().Length == 2));

                Assert.Equal(new[] { "验证通过！CS9002", "验证通过！CS0001" }, w.Watcher.Messages);
                Assert.Equal(new[] { 1 }, w.Stations);
                Assert.Contains("CS9002", w.Log()[0]);
                Assert.Contains("WO-1001", w.Log()[0]);
                Assert.Contains("生产日期:2026-12-01", w.Log()[0]);
                Assert.Contains("CS0001", w.Log()[1]);
                Assert.Contains("Vitamin C 100", w.Log()[1]);

                // The platform answers an empty list, online and as the fallback for a code with no local rows.
                using (HttpListener empty = TabsWindow.EmptyPlatform(out string url))
                {
                    Program.ParSettings.WebserviceUrl = url;
                    w.Get<DSkinTextBox>("dTextBoxReprint").Text = "CS0404";
                    // The first click asks the empty platform directly. The second, offline, falls
                    // back to it because CS0404 has no local rows, and both end in the no-data
                    // message.
                    w.Click("dButtonReprintExecute");
                    w.Get<DSkinCheckBox>("dCheckBoxOnline").Checked = false;
                    w.Click("dButtonReprintExecute");
                }
                Assert.Equal("未查询到关联数据！CS0404", w.Watcher.Messages.Last());
                Assert.True(TabsWindow.Pump(1000, () => w.Watcher.Boxes.Count == 4));
            }
        }
    }
}
