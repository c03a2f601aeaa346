/*
 * Drives the packing main window end to end through LineBench.Run. Run takes a layout string such
 * as "3:1", whose first number is the unit count per box (3 in the start test), and a body that
 * receives a bench b. The bench exposes the form, the board's received commands, the scanner, the
 * shown messages, stored relations and printed labels. Tests act through the window's named
 * controls (b.Click, b.Scan, b.Call on private methods) and then poll with LineBench.Until,
 * because the window answers on its own threads and timers. An optional trailing delegate edits
 * the parameter settings before loading, and board: false keeps the board silent.
 */
using DSkin.Controls;
using DSkin.DirectUI;
using MasterRoutine;
using MasterRoutine.SpaceRelation;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Traceability;
using Traceability.DK;
using Xunit;
using Xunit.Abstractions;

namespace Devices.Tests
{
    /// <summary>
    /// The packing line from the main window: devices at loading, start/stop, boxes, reset, upload.
    /// </summary>
    public class LineTests
    {
        /// <summary>
        /// Receives the trace lines that the longer tests print so a failing run shows what was
        /// sent, printed and stored.
        /// </summary>
        private readonly ITestOutputHelper output;

        /// <summary>
        /// xUnit supplies the helper per test instance.
        /// </summary>
        public LineTests(ITestOutputHelper output)
        {
            this.output = output;
        }

        [Fact]
        public void Loading_ConnectsBoardPrinterAndScanner()
        {
            LineBench.Run("3:1", b =>
            {
                Assert.True(b.Form.DeviceReady);
                // Loading sends the address twice, then a query and a soft reset; later tests skip
                // exactly these four with Skip(4).
                Assert.Equal(new[] { "SetAddress 85", "SetAddress 85", "Query", "SoftReset" }, b.Board.Received);
                Assert.True(CounterInfo.PrinterEnable);
                Assert.Equal(1, b.Scanner.Connected);
                Assert.Empty(b.Messages);

                // Without a hand scanner the association scanner's reads feed the window's scan
                // boxes, also while the line is stopped.
                string got = null;
                // The handler is kept in a local so the same delegate can be removed afterwards;
                // the event is static, so a leftover subscription would outlive this test.
                MainForm.ScannerDataFinished handler = data => got = data;
                MainForm.ScannerDataEvent += handler;
                b.Scan(b.Code(1));
                // The read arrives on another thread, so the test polls instead of asserting at
                // once.
                Assert.True(LineBench.Until(() => got != null));
                MainForm.ScannerDataEvent -= handler;
                Assert.Equal(b.Code(1), got);
            });
        }

        [Fact]
        public void Loading_SilentBoard_ShowsItsMessage_AndStartIsRefused()
        {
            LineBench.Run("3:1", b =>
            {
                // With the board silent the address step fails at loading, and its message is the
                // first one shown.
                Assert.True(LineBench.Until(() => b.Messages.Count == 1));
                Assert.StartsWith("打开设备失败:MCU设置失败", b.Messages[0]);
                Assert.False(b.Form.DeviceReady);
                // Pressing start while the devices are not ready adds a second message and leaves
                // the line stopped.
                b.Click("dButtonSwitch");
                Assert.True(LineBench.Until(() => b.Messages.Count == 2));
                Assert.StartsWith("设备未准备就绪！", b.Messages[1]);
                Assert.False(b.Form.RunningState);
            }, board: false);
        }

        [Fact]
        public void StartButton_CommitsOrderAndSetsBoard_StopSendsEndSoft()
        {
            LineBench.Run("3:1", b =>
            {
                b.Click("dButtonSwitch");
                Assert.True(b.Form.RunningState);
                Assert.Equal(b.OrderSN, MasterRoutine.Program.ParSettings.OrderInfo.OrderSN);
                Assert.Equal(3, MasterRoutine.Program.ParSettings.OrderInfo.Lv1GradePackageNumbers);
                // Once started, the check buffer accepts the first code; the out text becomes the
                // failure message if it refuses.
                Assert.True(b.Get<ProcessingBuffer>("checkBuffer").Checking(b.Code(1), out string info), info);
                Assert.True(LineBench.Until(() => b.Board.Received.Contains("RunSoft")));
                // After the four loading commands come parameters 231 and 232, then RunSoft; 231
                // matches the 3 asserted for Lv1GradePackageNumbers.
                Assert.Equal(new[] { "Parameter 231=3", "Parameter 232=5", "RunSoft" }, b.Board.Received.Skip(4));
                // The same button toggles between the two labels, so its text shows the running
                // state.
                Assert.Equal("停止系统", b.Get<System.Windows.Forms.Button>("dButtonSwitch").Text);

                b.Click("dButtonSwitch");
                // Stopping ends with EndSoft; the loop waits for it because the board is written
                // from another thread.
                Assert.True(LineBench.Until(() => b.Board.Received.Last() == "EndSoft"));
                Assert.False(b.Form.RunningState);
                Assert.Equal("运行系统", b.Get<System.Windows.Forms.Button>("dButtonSwitch").Text);
            });
        }

        [Fact]
        public void Scans_FillBoxes_FullBoxesGetPrintedBoxCodesAndStoredRelations()
        {
            LineBench.Run("3:1", b =>
            {
                b.Click("dButtonSwitch");
                // Codes 1 to 9 through the bench's code builder, passed as a method group.
                string[] codes = Enumerable.Range(1, 9).Select(b.Code).ToArray();
                b.Scan(codes);
                // With 3 units per box, nine good scans close exactly three boxes: nine stored
                // rows and three labels.
                Assert.True(LineBench.Until(() => b.Stored().Length == 9 && b.Labels().Length == 3));

                Traceability.Model.SC_Lv1Lv2Table[] rows = b.Stored();
                Assert.Equal(codes, rows.Select(r => r.Lv1Code));
                string[] boxes = rows.Select(r => r.Lv2Code).Distinct().ToArray();
                Assert.Equal(3, boxes.Length);
                // Every generated box code is 20 characters long and contains "CX01".
                Assert.All(boxes, x => Assert.True(x.Contains("CX01") && x.Length == 20, x));
                Assert.Equal(new[] { 3, 3, 3 }, rows.GroupBy(r => r.Lv2Code).Select(g => g.Count()));
                string[] labels = b.Labels();
                // Labels are printed in box order, so label i must carry box i.
                for (int i = 0; i < 3; i++)
                {
                    Assert.Contains(boxes[i], labels[i]);
                }
                // The board gets one FullBox per closed box.
                Assert.Equal(3, b.Board.Received.Count(x => x == "FullBox"));
                // Column 2 of the unit grid holds the check result for each scan.
                Assert.All(b.Rows("dGridListLv1Data"), r => Assert.Equal("OK", r[2]));
                Assert.Equal(9, b.Rows("dGridListLv1Data").Length);
                Assert.Equal(boxes, b.Rows("dGridListLv2Data").Select(r => r[1]));
                Assert.Equal(codes, b.Rows("dGridListLv1Lv2Data").Select(r => r[1]));
                Assert.Equal(3, CounterInfo.Lv2_Counter);
                Assert.Equal(9, CounterInfo.Scan12Lv1_OKCounter);

                // The scanner actually receives each code behind LineBench.Prefix, so the trace
                // shows the full text.
                output.WriteLine("codes sent: " + string.Join(" ", codes.Select(x => LineBench.Prefix + x)));
                output.WriteLine("labels printed:\n" + string.Join("\n", labels));
                output.WriteLine("board: " + string.Join(", ", b.Board.Received));
                output.WriteLine("rows stored:\n" + string.Join("\n", rows.Select(r => $"{r.Lv1Code} -> {r.Lv2Code} {r.OrderNo}/{r.BatchNo}/{r.ProductCode} box {r.OtherAttribute}")));
            });
        }

        [Fact]
        public void BadCodes_GoToTheNgListWithTheirReasons_PlatformDuplicateRejectsTheBox()
        {
            LineBench.Run("3:1", b =>
            {
                string held = b.Code(3);
                // Uploading Code(3) first makes the platform already hold it before the line
                // starts.
                Assert.True(InterfaceDockingWelteno.UpLoadProduction(b.Url, new[] { new InterfaceDockingWelteno.UploadQrCodeCmd { orderno = "WO-1001", batchno = "B1001", product_code = "P001", qrcode = held, packing_unit_levle = 1, child_relation = 1, parent_qrcode = "", create_user = "", produce_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") } }, out object _, out string info), info);
                // The window pings 127.0.0.1 on its timer before the platform is asked.
                Assert.True(LineBench.Until(() => b.Get<bool>("Connected")));
                b.Click("dButtonSwitch");
                // Nine scans map in order onto the nine results asserted next: two parse failures,
                // wrong format, wrong length, a code not of this product, Code(1) accepted,
                // Code(1) again as a repeat, Code(2) accepted and the held code accepted locally.
                b.Scan("!CAMERA#NoRead", "!   ", "!" + b.Code(1), "SHORT", b.Code(999), b.Code(1), b.Code(1), b.Code(2), held);
                // The one message is the platform's duplicate report for the held code, shown once
                // all nine rows are in.
                Assert.True(LineBench.Until(() => b.Messages.Count == 1 && b.Rows("dGridListLv1Data").Length == 9));
                Assert.Equal(new[] { "一级码解析失败.", "一级码解析失败.", "扫描的条码不是网址二维码", "条码长度不对，长度应是20", "扫描的条码不属于此产品！", "OK", "重复数据:" + b.Code(1), "OK", "OK" }, b.Rows("dGridListLv1Data").Select(r => r[2]));
                Assert.Contains(held, b.Messages[0]);

                // The code the platform reported is now refused locally.
                b.Scan(held);
                // After that report the held code is refused locally with the cloud-duplicate
                // result, as the tenth row.
                Assert.True(LineBench.Until(() => b.Rows("dGridListLv1Data").Length == 10));
                Assert.Equal("此盒码已存在云服务器上！", b.Rows("dGridListLv1Data")[9][2]);
                // Ten rows with three accepted leave 10 - 3 = 7 refused.
                Assert.Equal(7, CounterInfo.Scan12Lv1_NGCounter);
                // Three accepted codes would close a box of 3, but the platform's duplicate
                // rejects it; pumping first lets any pending store or print happen before checking
                // that none did.
                LineBench.Pump(600);
                Assert.Empty(b.Stored());
                Assert.Empty(b.Labels());
            }, p => p.CheckCloudFlag = true);
        }

        [Fact]
        public void ResetButton_ClearsTemporaryRecordsAndCounters_TellsTheBoard_DropsTheOpenBox()
        {
            LineBench.Run("3:1", b =>
            {
                b.Click("dButtonSwitch");
                b.Scan(b.Code(1), b.Code(2));
                Assert.True(LineBench.Until(() => b.Rows("dGridListLv1Data").Length == 2));
                Assert.Equal(2, CounterInfo.Scan12Lv1_OKCounter);

                // The reset button zeroes the counters straight away, while the board's SoftReset
                // arrives later on the board's thread.
                b.Click("dButtonCheck");
                Assert.Equal(0, CounterInfo.GoodsCounter);
                Assert.Equal(0, CounterInfo.Scan12Lv1_OKCounter);
                Assert.Equal(0, CounterInfo.Lv1_Counter);
                Assert.True(LineBench.Until(() => b.Board.Received.Last() == "SoftReset"));
                // Their temporary records are gone, so the same codes are no repeats and start a
                // fresh box.
                b.Scan(b.Code(1), b.Code(2), b.Code(3));
                // Three codes again fill one box of 3, so all three are stored together.
                Assert.True(LineBench.Until(() => b.Stored().Length == 3));
                // The two rows from before the reset stay in the grid, hence Skip(2).
                Assert.Equal(new[] { "OK", "OK", "OK" }, b.Rows("dGridListLv1Data").Skip(2).Select(r => r[2]));
                Assert.Equal(new[] { b.Code(1), b.Code(2), b.Code(3) }, b.Stored().Select(r => r.Lv1Code));
                output.WriteLine("board: " + string.Join(", ", b.Board.Received));
                output.WriteLine("box: " + string.Join(" ", b.Stored().Select(r => r.Lv1Code + " -> " + r.Lv2Code)));
            });
        }

        [Fact]
        public void StartButton_WritesThePlcItems()
        {
            LineBench.Run("3:1", b =>
            {
                b.Click("dButtonSwitch");
                // The PLC object is read from the private "plc" field of the window's Controller.
                SiemensTcpNet plc = LineBench.Get<SiemensTcpNet>(b.Get<LevelRelation>("Controller"), "plc");
                Assert.True(plc.ReadBitValue("M0.1"));
                Assert.Equal(-7, plc.ReadWValue("DB1.0"));
                // All log files under AppDataPath\Logs are joined so the write lines can be found
                // in whichever file holds them.
                string log = string.Join("\n", Directory.GetFiles(Path.Combine(SmartNet.Helpers.AppDataPath, "Logs")).Select(File.ReadAllText));
                Assert.Contains("PLCSetting:M0.1(Coil)=true;写入成功!", log);
                Assert.Contains("PLCSetting:DB1.0(HoldRegisters)=-7;写入成功!", log);
            }, p =>
            {
                // Enables the PLC and points it at the local endpoint; the items to write are
                // added to the last hardware entry.
                p.PmPLC.DeviceUseEnable = true;
                p.PmPLC.IPAdress = "127.0.0.1";
                p.PmPLC.IPPort = 102;
                p.HardwareList.Last().HardwarePLCData.Add(new HardwarePLCModel { Address = "M0.1", AddrType = PLCWriteType.Coil, Value = "true" });
                p.HardwareList.Last().HardwarePLCData.Add(new HardwarePLCModel { Address = "DB1.0", AddrType = PLCWriteType.HoldRegisters, Value = "-7" });
            });
        }

        [Fact]
        public void AutoUpload_SendsStoredBoxesAndMarksThemUploaded()
        {
            LineBench.Run("3:1", b =>
            {
                // Upload only runs after the ping answered, so the test waits for Connected first.
                Assert.True(LineBench.Until(() => b.Get<bool>("Connected")));
                b.Click("dButtonSwitch");
                b.Scan(b.Code(1), b.Code(2), b.Code(3));
                Assert.True(LineBench.Until(() => b.Stored().Length == 3));
                // Freshly stored rows start as not uploaded.
                Assert.All(b.Stored(), r => Assert.False(r.UpLoadState));

                // The data thread makes this call on every 100th pass (about 50 s) while
                // AutoUploadFlag is on and the ping answered.
                b.Call("UpLoadRelationData");
                Assert.All(b.Stored(), r => Assert.True(r.UpLoadState));
                // After the upload the platform's verify call refuses Code(2), showing the
                // platform now holds it.
                Assert.False(InterfaceDockingWelteno.Verifyqrcode(b.Url, new[] { new InterfaceDockingWelteno.UploadQrCodeCmd { orderno = "WO-1001", batchno = "B1001", product_code = "P001", qrcode = b.Code(2) } }, out object _, out string info));
            }, p => p.AutoUploadFlag = true);
        }

        [Fact]
        public void UploadOneByOne_BoxEntryCarriesItsUnitCount()
        {
            LineBench.Run("3:1", b =>
            {
                b.Click("dButtonSwitch");
                b.Scan(b.Code(1), b.Code(2), b.Code(3));
                Assert.True(LineBench.Until(() => b.Stored().Length == 3));

                // Every bench numbers its boxes from 1 on the one platform, so the box code is let go before and after.
                string box = b.Stored()[0].Lv2Code;
                InterfaceDockingWelteno.Deleteqrcode(b.Url, box, 1, "", out string info);
                b.Call("UpLoadRelationDataOneByOne");
                Assert.All(b.Stored(), r => Assert.True(r.UpLoadState));
                // The platform's entry for the box carries child_relation 3, one per unit in the
                // box.
                Assert.Contains("\"child_relation\":3", LineBench.Server.Held("welteno", box));
                InterfaceDockingWelteno.Deleteqrcode(b.Url, box, 1, "", out info);
            });
        }

        [Fact]
        public void AutoUpload_DuplicateOnThePlatform_LandsInTheSummaryTable()
        {
            // With "1:1" a single scan closes a box; Lv1CodeLength 6 lets the six-character seed
            // code pass the length check.
            LineBench.Run("1:1", b =>
            {
                Assert.True(LineBench.Until(() => b.Get<bool>("Connected")));
                b.Click("dButtonSwitch");
                // The seed's BX0001 is held by the platform in box CS0001.
                b.Scan("BX0001");
                Assert.True(LineBench.Until(() => b.Stored().Length == 1));

                b.Call("UpLoadSinglePack");
                // The platform's duplicate answer is written as exactly one summary row, with the
                // holding box as Lv3Code.
                Traceability.Model.SC_SummaryTable row = Assert.Single(new Traceability.BLL.SC_SummaryTable(DBType.Sqlite).GetModelList(" Lv1Code='BX0001'"));
                Assert.Equal("WO-1001", row.OrderNo);
                Assert.Equal("CS0001", row.Lv3Code);
                // A duplicate leaves the relation marked not uploaded.
                Assert.False(b.Stored()[0].UpLoadState);
            }, p =>
            {
                p.AutoUploadFlag = true;
                p.Lv1CodeLength = 6;
            });
        }

        [Fact]
        public void CheckTab_ScansOfALookedUpBox_AForeignCodeSendsFailedToTheBoard()
        {
            LineBench.Run("3:1", b =>
            {
                foreach (int n in new[] { 1, 2 })
                {
                    // Two relations for box "CS" plus the bench stamp are written straight to
                    // SQLite, so the lookup has something to find.
                    new Traceability.BLL.SC_Lv1Lv2Table(DBType.Sqlite).Add(new Traceability.Model.SC_Lv1Lv2Table { Lv1Code = b.Code(n), Lv2Code = "CS" + b.Stamp, OrderSN = b.OrderSN, OrderNo = "WO-1001", BatchNo = "B1001", ProductCode = "P001", CodeDate = DateTime.Now, ProduceDate = DateTime.Now, ExpiredDate = DateTime.Now });
                }
                b.Get<DSkinTabItem>("dTabItemOperation").Selected = true;
                // Index 1 of the check type looks up by box code, entered in the text box next.
                b.Get<DSkinComboBox>("dComboBoxCheckType").SelectedIndex = 1;
                b.Get<DSkinTextBox>("dTextBoxCheckData").Text = "CS" + b.Stamp;
                b.Click("dButtonSelectOperation");
                DSkinListBox list = b.Get<DSkinListBox>("dListBoxResult");
                // Each result item shows its Tag, with a tick when one of its child controls
                // carries the same tag, which marks a code confirmed by scan.
                Func<string[]> shown = () => list.Items.Cast<DuiBaseControl>().Select(i => i.Tag + (i.Controls.Find(c => i.Tag.Equals(c.Tag)) != null ? "✔" : "")).ToArray();
                Assert.Equal(new[] { b.Code(1), b.Code(2) }, shown());

                // Pressing on the result list sends the next scans there.
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
                b.Scan(b.Code(2));
                Assert.True(LineBench.Until(() => shown().Contains(b.Code(2) + "✔")));
                // The pause gives a wrong Failed command time to arrive before asserting that none
                // did.
                LineBench.Pump(300);
                Assert.DoesNotContain("Failed", b.Board.Received);
                // Code(9) is not in the looked-up box, so the board gets Failed and the code is
                // appended unticked.
                b.Scan(b.Code(9));
                Assert.True(LineBench.Until(() => b.Board.Received.Contains("Failed")));
                Assert.Equal(new[] { b.Code(1), b.Code(2) + "✔", b.Code(9) }, shown());
                Assert.Empty(b.Messages);
                output.WriteLine("board: " + string.Join(", ", b.Board.Received));
            });
        }
    }
}
