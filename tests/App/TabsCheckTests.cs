/*
 * Drives the check tab through a TabsWindow harness. It looks up a box by one of its codes or by
 * the box code, scans codes from a network ScannerPeer into the result list, and reprints a box
 * label. Reprinting uses local rows, or a stub platform that answers an empty list when the code
 * has no local rows. The order SN1 has two boxes, CS9001 and CS9002, each linked to two codes. The
 * second test writes a summary row straight into its table and checks that it shows on the upload
 * tab.
 */
using DSkin.Controls;
using DSkin.DirectUI;
using System;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace App.Tests
{
    public class TabsCheckTests
    {
        [Fact]
        public void Check_LooksUpBoxAndItems_VerifiesScans_ReprintsTheBox()
        {
            // The scanner is enabled with the RS232 protocol off and the peer's port as IPPort, so
            // the form connects to the peer over the network.
            using (Devices.ScannerPeer scanner = new Devices.ScannerPeer())
            using (TabsWindow w = new TabsWindow(p => { p.PmSCA.DeviceUseEnable = true; p.PmSCA.RS232_ProtocolEnable = false; p.PmSCA.IPPort = scanner.Port; }))
            {
                TabsWindow.AddOrder("SN1", "WO-1001", "B1001", "P001", "2:1", true, new[] { "CS9001", "BX9001", "BX9002" }, new[] { "CS9002", "BX9003", "BX9004" });
                w.Tab("dTabItemOperation");
                DSkinListBox list = w.Get<DSkinListBox>("dListBoxResult");
                // Each row gives its Tag plus a check mark when it holds a child control with the
                // same Tag, which is how a verified scan shows.
                Func<string[]> shown = () => list.Items.Cast<DuiBaseControl>().Select(i => i.Tag + (i.Controls.Find(c => i.Tag.Equals(c.Tag)) != null ? "✔" : "")).ToArray();

                w.Get<DSkinComboBox>("dComboBoxCheckType").SelectedIndex = 0;
                w.Get<DSkinTextBox>("dTextBoxCheckData").Text = "BX9001";
                w.Click("dButtonSelectOperation");
                // The list shows only the box from the second lookup, by box code CS9002, so each
                // lookup replaces the one before.
                w.Get<DSkinComboBox>("dComboBoxCheckType").SelectedIndex = 1;
                w.Get<DSkinTextBox>("dTextBoxCheckData").Text = "CS9002";
                w.Click("dButtonSelectOperation");
                Assert.Equal(new[] { "CS9001", "BX9003", "BX9004" }, shown());

                // The next scans go to the result list.
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
                // Waits until the form has connected to the peer before any code is sent.
                Assert.True(TabsWindow.Pump(3000, () => scanner.Connected > 0));
                scanner.Send("BX9004");
                // Scans arrive over the connection, so the test pumps messages and polls instead
                // of checking right away.
                Assert.True(TabsWindow.Pump(3000, () => shown().Contains("BX9004✔")));
                scanner.Send("BX9999");
                // A code not in the box shows up without the mark (the handler alarms on it).
                Assert.True(TabsWindow.Pump(3000, () => shown().Length == 4));
                Assert.Equal(new[] { "CS9001", "BX9003", "BX9004✔", "BX9999" }, shown());

                // The text box still holds CS9002, so one label for that box is printed and
                // logged.
                w.Click("dButtonSelectReprint");
                Assert.True(TabsWindow.Pump(3000, () => w.Log().Length == 1));
                Assert.Contains("CS9002", w.Log()[0]);
                Assert.Empty(w.Watcher.Messages);

                // The platform answers an empty list, as the fallback for a code with no local rows and online.
                using (HttpListener empty = TabsWindow.EmptyPlatform(out string url))
                {
                    MasterRoutine.Program.ParSettings.WebserviceUrl = url;
                    w.Get<DSkinTextBox>("dTextBoxCheckData").Text = "CS0404";
                    w.Click("dButtonSelectReprint");
                    // The first click of CS0404 runs offline. Auto upload is then switched on and
                    // Connected awaited, so the second click runs online. After both, Messages
                    // holds only the no-data text for CS0404, while Boxes counts two.
                    MasterRoutine.Program.ParSettings.AutoUploadFlag = true;
                    Assert.True(TabsWindow.Pump(5000, () => w.Get<bool>("Connected")));
                    w.Click("dButtonSelectReprint");
                }
                Assert.Equal(new[] { "未查询到关联数据！CS0404" }, w.Watcher.Messages);
                Assert.True(TabsWindow.Pump(1000, () => w.Watcher.Boxes.Count == 2));
            }
        }

        [Fact]
        public void UploadErrorTab_ShowsSummaryRows()
        {
            using (TabsWindow w = new TabsWindow(p => p.AutoUploadFlag = true))
            {
                // The row is added directly through the BLL with the configured database type, not
                // through the UI.
                new Traceability.BLL.SC_SummaryTable(MasterRoutine.Program.AppSettings.DateBaseType).Add(new Traceability.Model.SC_SummaryTable { Lv1Code = "BX0001", Lv2Code = "CS9009", Lv3Code = "CS0001", OrderSN = "SN1", OrderNo = "WO-1001", BatchNo = "B1001", ProductCode = "P001", CodeDate = DateTime.Now, ProduceDate = DateTime.Now, ExpiredDate = DateTime.Now });
                w.Get<DSkinTabControl>("dTabControlCameraData").SelectedTab = w.Get<DSkinTabPage>("dTabPageUpload");
                // The pump lets the tab-change handler fill dGridListUpLoad.
                TabsWindow.Pump(100);
                DSkinGridListRow row = w.Get<DSkinGridList>("dGridListUpLoad").Rows.Single();
                // The grid shows the three codes, the batch and the product code, and no other
                // fields.
                Assert.Equal(new object[] { "BX0001", "CS9009", "CS0001", "B1001", "P001" }, row.Cells.Select(c => c.Value).ToArray());
            }
        }
    }
}
