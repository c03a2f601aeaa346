/*
 * Exercises the work-order windows through the main form. It covers the manager's list, search,
 * insert, edit, delete, code download and code import; the insert form refusing an empty batch
 * number; the modify form keeping fields it does not show; and the order chooser setting the
 * current order. Each test registers one Steps handler per form type and then clicks a main-form
 * button. A handler runs once its form opens and may click buttons that open the next form, so
 * handlers are listed in the order their forms appear.
 */
using DSkin.Controls;
using DSkin.DirectUI;
using MasterRoutine;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Traceability;
using Xunit;

namespace App.Tests
{
    public class WindowOrderTests
    {
        /// <summary>
        /// Shared by all tests here, over the same Sqlite store the windows use. It seeds orders
        /// and reads back what the windows saved.
        /// </summary>
        private static readonly Traceability.BLL.GD_WorkOrder Orders = new Traceability.BLL.GD_WorkOrder(DBType.Sqlite);

        private static void Click(Form form, string button)
        {
            TabsWindow.Field<Button>(form, button).PerformClick();
        }

        /// <summary>
        /// Clicks a button of the operation cell in the grid row of the order.
        /// </summary>
        private static void Operate(DSkinGridList grid, string orderNo, string button)
        {
            // Rows are matched on cell 1, the order number; cell 0 holds the OrderSN. The last
            // cell's template holds the operation buttons, looked up by control name. First throws
            // if the order is not listed.
            DSkinGridListRow row = grid.Rows.First(r => (string)r.Cells[1].Value == orderNo);
            row.Cells.Last().Template.Controls.Find(c => c.Name == button).PerformClick();
        }

        private static void FillOrder(OrderInsertForm insert, string orderNo, string batchNo)
        {
            TabsWindow.Field<TextBox>(insert, "dTextBoxOrderNo").Text = orderNo;
            TabsWindow.Field<TextBox>(insert, "dTextBoxBatchNo").Text = batchNo;
            ComboBox product = TabsWindow.Field<ComboBox>(insert, "dComboBoxProductInfo");
            // Picks the product entry whose text starts with P001 followed by a space, so a code
            // that merely begins with P001 is not chosen.
            product.SelectedItem = product.Items.Cast<string>().First(x => x.StartsWith("P001 "));
            // Two years ahead, so the expiry date always lies after the production date.
            TabsWindow.Field<DateTimePicker>(insert, "dDtpExpiredDate").Value = DateTime.Today.AddYears(2);
        }

        [Fact]
        public void OrderManager_ListsSearchesAddsEditsDeletesDownloadsAndImportsCodes()
        {
            // Clears any codes left for P001, so the import starts from an empty store and the
            // expected count of 3 holds.
            BarcodeStorage.DeleteData("P001");
            string package = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
            // Each line is a URL. The import is expected to keep only the last path segment,
            // giving CS0001, BX0101 and BX0102.
            File.WriteAllLines(package, new[] { "http://127.0.0.1/CS0001", "http://127.0.0.1/BX0101", "http://127.0.0.1/BX0102" });
            string[] listed = null, found = null, edited = null, afterDelete = null;
            using (TabsWindow w = new TabsWindow(p => p.LineCode = "L01"))
            using (Steps steps = new Steps())
            {
                DialogWatcher watcher = w.Watcher;
                // Yes answers every confirmation, so both delete prompts go ahead.
                watcher.Answer = DialogResult.Yes;
                MainForm form = w.Form;
                steps.Then<OrderManagerForm>(manager =>
                {
                    DSkinGridList grid = TabsWindow.Field<DSkinGridList>(manager, "dGridListData");
                    Click(manager, "dButtonDownload");
                    // The second download finds WO-1001 already stored and reports it as an
                    // existing order. The assertion after the run expects that message.
                    Click(manager, "dButtonDownload");
                    // A second later: creation dates are read back to the second, and the list is sorted by them.
                    System.Threading.Thread.Sleep(1000);
                    // Opens the insert form. The OrderInsertForm step fills in and saves WO-2001
                    // before the grid is read on the next line.
                    Click(manager, "dButtonInsert");
                    // WO-1001 came from the download and WO-2001 was saved a second later. Newest
                    // first gives WO-2001, WO-1001.
                    listed = grid.Rows.Select(r => (string)r.Cells[1].Value).ToArray();

                    // Searching on batch B2001 leaves only WO-2001.
                    TabsWindow.Field<TextBox>(manager, "dTextBoxQueryData").Text = "B2001";
                    Click(manager, "dButtonSelect");
                    found = grid.Rows.Select(r => (string)r.Cells[1].Value).ToArray();

                    // The OrderModifyForm step renames WO-2001 to WO-2002, so the list becomes
                    // WO-2002, WO-1001.
                    Operate(grid, "WO-2001", "dButtonEdit");
                    edited = grid.Rows.Select(r => (string)r.Cells[1].Value).ToArray();
                    // Cell 0 of the row gives the OrderSN that the code row below must carry.
                    string orderSN = (string)grid.Rows.First(r => (string)r.Cells[1].Value == "WO-1001").Cells[0].Value;
                    // Adds a code row tied to WO-1001's OrderSN, so that order now has related
                    // data. Its delete is then refused with the related-data message, while
                    // WO-2002 has none and is deleted, leaving only WO-1001.
                    new Traceability.BLL.SC_Lv1Lv2Table(DBType.Sqlite).Add(new Traceability.Model.SC_Lv1Lv2Table
                    {
                        Lv1Code = "BX0001", Lv2Code = "CS0001", OrderSN = orderSN, OrderNo = "WO-1001", BatchNo = "B1001", ProductCode = "P001",
                        CodeDate = DateTime.Now, ProduceDate = DateTime.Today, ExpiredDate = DateTime.Today.AddYears(2), OtherAttribute = ""
                    });
                    Operate(grid, "WO-1001", "dButtonDelete");
                    Operate(grid, "WO-2002", "dButtonDelete");
                    afterDelete = grid.Rows.Select(r => (string)r.Cells[1].Value).ToArray();

                    // Queues the package path as the file the import dialog will return.
                    w.Choose(package);
                    Click(manager, "dButtonImport");
                    // Closing the manager ends the first step, and control returns to the
                    // main-form click below.
                    manager.Close();
                });
                // This runs from inside the manager step, when dButtonInsert opens the insert
                // form.
                steps.Then<OrderInsertForm>(insert =>
                {
                    FillOrder(insert, "WO-2001", "B2001");
                    Click(insert, "dButtonSave");
                });
                steps.Then<OrderModifyForm>(modify =>
                {
                    TabsWindow.Field<TextBox>(modify, "dTextBoxOrderNo").Text = "WO-2002";
                    Click(modify, "dButtonSave");
                });

                TabsWindow.Field<Button>(form, "dButtonOrder").PerformClick();

                // On failure the message carries the step error, every dialog message and the list
                // read after the insert, which shows how far the run got.
                Assert.True(steps.Error == null, steps.Error + string.Join(" | ", watcher.Messages) + " listed " + string.Join(",", listed ?? new string[0]));
                Assert.True(steps.Done);
                Assert.Contains("此工单编号已经存在工单表中！WO-1001", watcher.Messages);
                Assert.Contains(watcher.Messages, m => m.Contains("的工单已经存在关联数据不能进行删除！"));
                Assert.Contains("导入完成！", watcher.Messages);
            }

            Assert.Equal(new[] { "WO-2001", "WO-1001" }, listed);
            Assert.Equal(new[] { "WO-2001" }, found);
            Assert.Equal(new[] { "WO-2002", "WO-1001" }, edited);
            Assert.Equal(new[] { "WO-1001" }, afterDelete);
            // WO-2002 is gone from the store, not only from the grid.
            Assert.Equal(0, Orders.GetNumByOrderNo("WO-2002"));

            // Exist reports the stored code count through quantity: three, one for each package
            // line.
            Assert.True(BarcodeStorage.Exist("P001", out int quantity));
            Assert.Equal(3, quantity);
            Assert.Equal(new[] { "CS0001", "BX0101", "BX0102" }, BarcodeStorage.ReadData("P001"));
            // Deletes the P001 store, so Exist then reports none and later runs start clean.
            Assert.True(BarcodeStorage.DeleteData("P001"));
            Assert.False(BarcodeStorage.Exist("P001", out quantity));
        }
            [Fact]
        public void OrderInsert_WithoutBatchNumber_IsRefused()
        {
            using (TabsWindow w = new TabsWindow())
            using (Steps steps = new Steps())
            {
                DialogWatcher watcher = w.Watcher;
                MainForm form = w.Form;
                // In the insert step the batch number is empty, so saving is refused with only the
                // invalid-order message. Cancel then closes the insert form. The manager is closed
                // through OrderManager.orderManagerForm, because that handler receives only the
                // insert form.
                steps.Then<OrderManagerForm>(manager => Click(manager, "dButtonInsert"));
                steps.Then<OrderInsertForm>(insert =>
                {
                    FillOrder(insert, "WO-4001", "");
                    Click(insert, "dButtonSave");
                    Click(insert, "dButtonCancel");
                    OrderManager.orderManagerForm.Close();
                });
                TabsWindow.Field<Button>(form, "dButtonOrder").PerformClick();

                Assert.True(steps.Done);
                Assert.Equal(new[] { "请填写正确的工单信息！" }, watcher.Messages);
                // Nothing was written for the refused order.
                Assert.Equal(0, Orders.GetNumByOrderNo("WO-4001"));
            }
        }

        [Fact]
        public void OrderModify_Save_KeepsTheOrdersProgressAndCreationDate()
        {
            // A whole-second value, so it still compares equal after being stored and read back to
            // the second.
            DateTime created = new DateTime(2026, 11, 2, 8, 30, 0);
            using (TabsWindow w = new TabsWindow(p => p.LineCode = "L01"))
            using (Steps steps = new Steps())
            {
                // Seeds progress values that the modify form is not given: ProduceType 1,
                // OrderState 5 and HandleCount 12.
                Orders.Add(new Traceability.Model.GD_WorkOrder
                {
                    OrderSN = "SN5001", OrderNo = "WO-5001", BatchNo = "B5001", ProductCode = "P001", ProductName = "Vitamin C 100", PackingRatio = "3:1",
                    CreationDate = created, ProduceDate = DateTime.Today, ExpiredDate = DateTime.Today.AddYears(2), PlanNumber = 30, ProduceType = 1, OrderState = 5, HandleCount = 12,
                    LineCode = "L01", TeamCode = "T01", OtherAttribute = "", CompanyCode = "", FactoryCode = "", ShopCode = ""
                });
                steps.Then<OrderManagerForm>(manager =>
                {
                    Operate(TabsWindow.Field<DSkinGridList>(manager, "dGridListData"), "WO-5001", "dButtonEdit");
                    manager.Close();
                });
                steps.Then<OrderModifyForm>(modify =>
                {
                    // Only the plan number changes, from 30 to 60. The last assertion shows that
                    // saving kept the progress values and the creation date.
                    TabsWindow.Field<NumericUpDown>(modify, "dNudPlanNumber").Value = 60;
                    Click(modify, "dButtonSave");
                });
                TabsWindow.Field<Button>(w.Form, "dButtonOrder").PerformClick();

                Assert.True(steps.Done);
                Traceability.Model.GD_WorkOrder order = Orders.GetCodeModels_FromStrWhere(" OrderSN='SN5001'");
                Assert.Equal(60, order.PlanNumber);
                Assert.Equal(new object[] { 1, 5, 12, created }, new object[] { order.ProduceType, order.OrderState, order.HandleCount, order.CreationDate });
            }
        }

        [Fact]
        public void ChoosingTheOrder_SetsOrderInfoAndTheOrderDisplay()
        {
            using (TabsWindow w = new TabsWindow())
            using (Steps steps = new Steps())
            {
                MainForm form = w.Form;
                Orders.Add(new Traceability.Model.GD_WorkOrder
                {
                    OrderSN = "SN3001", OrderNo = "WO-3001", BatchNo = "B3001", ProductCode = "P001", ProductName = "Vitamin C 100", PackingRatio = "3:1",
                    CreationDate = DateTime.Now, ProduceDate = DateTime.Today, ExpiredDate = DateTime.Today.AddYears(2), PlanNumber = 30,
                    LineCode = "L01", TeamCode = "T01", OtherAttribute = "", CompanyCode = "", FactoryCode = "", ShopCode = ""
                });
                // The chooser opens from the start button. Selecting the first row and pressing OK
                // makes that order the current one.
                steps.Then<OrderCheckedForm>(chooser =>
                {
                    TabsWindow.Field<DataGridView>(chooser, "dataGridOrders").Rows[0].Selected = true;
                    Click(chooser, "buttonOk");
                });
                Button start = TabsWindow.Field<Button>(form, "dButtonSwitch");
                start.PerformClick();
                // The label is read before the line is stopped.
                string shown = TabsWindow.Field<Label>(form, "dLabelWorkOrder").Text;
                // If starting left the line running, a second click stops it so the window closes
                // idle.
                if (form.RunningState)
                {
                    start.PerformClick();
                }

                Assert.True(steps.Done);
                Assert.Equal("WO-3001", OrderManager.OrderInfo.OrderNo);
                // The packing ratio 3:1 yields 3 first-level packages.
                Assert.Equal(3, OrderManager.OrderInfo.Lv1GradePackageNumbers);
                // Same identity, not equality: the parameters hold the very OrderInfo object the
                // manager set.
                Assert.Same(OrderManager.OrderInfo, Program.ParSettings.OrderInfo);
                Assert.Contains("工单号：WO-3001", shown);
                // The label shows the line code from the current parameters, whatever value they
                // hold.
                Assert.Contains("产线信息：" + Program.ParSettings.LineCode, shown);
            }
        }
    }
}
