/*
 * Handles the main form's menu, tray, list, tab and work-order events: deleting Lv2 code links
 * listed in a text file, copying list cells, filling the summary and work-order grids, starting
 * and stopping the device, closing and uploading work orders, and checking or replacing codes.
 * Most handlers build a fresh Traceability.BLL object per query, using the database type from
 * Program.AppSettings. The work-order grid built by DButtonRefresh_Click fixes the column order
 * that the census, close and upload handlers read back by cell index. Code replacement queries the
 * remote interface when auto-upload is on and Connected is true, and the local Lv1Lv2 table
 * otherwise. Uploading reports back through static events, and its completion handler re-enables
 * the upload button and refreshes the grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using SmartNet;

namespace MasterRoutine
{
    public partial class MainForm : DSkin.Forms.DSkinForm
    {
        #region 菜单栏
        /// <summary>
        /// 删除箱码关联箱垛
        /// </summary>
        private void TsmiMoreDeleteBoxCode_Click(object sender, EventArgs e)
        {
            // The dialog is disposed when the using block ends, whether or not a file was chosen;
            // Cancel leaves the data untouched.
            using (OpenFileDialog ofDialog = new OpenFileDialog())
            {
                ofDialog.Title = "请选择需要删除关联数据的箱码文件";
                ofDialog.Filter = "Text (*.txt)|*.txt";

                if (ofDialog.ShowDialog() == DialogResult.OK)
                {
                    // Every line of the file is treated as one Lv2 code, blank lines included;
                    // each is looked up and deleted on its own, so one failure does not stop the
                    // rest.
                    string[] codes = File.ReadAllLines(ofDialog.FileName);
                    foreach (string value in codes)
                    {
                        // The linked Lv1 codes are read before the delete runs, because once the
                        // Lv2 rows are gone this lookup has nothing left to return for that code.
                        string[] lv1Codes = new Traceability.BLL.SC_Lv1Lv2Table(Program.AppSettings.DateBaseType).Get_Lv1Code_FromLv2Code(value);
                        // The delete result decides whether the Lv1 codes fetched above are also
                        // removed from checkRepeat1; on failure they stay there and only a failure
                        // line is written.
                        bool result = new Traceability.BLL.SC_Lv1Lv2Table(Program.AppSettings.DateBaseType).DeleteByLv2Code(value);
                        if (result)
                        {
                            //删除检重箱码
                            checkRepeat1.DeleteCode(lv1Codes);
                            // The log text combines the enum's description with the code, so each
                            // line of the file leaves exactly one success or failure entry.
                            DebugHelper.WriteLine($"{EDeleteDataType.DeleteLv1Lv2TableByLv2Code.GetDescription()}成功;内容:{value}.");
                        }
                        else
                        {
                            DebugHelper.WriteLine($"{EDeleteDataType.DeleteLv1Lv2TableByLv2Code.GetDescription()}失败;内容:{value}.");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 托盘菜单-关于
        /// </summary>
        private void TsmiTrayAbout_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 托盘菜单-打开
        /// </summary>
        private void TsmiTrayShow_Click(object sender, EventArgs e)
        {
            // Reached from the tray menu; the double-click handler below calls the same
            // ForceActivate.
            this.ForceActivate();
        }

        /// <summary>
        /// 托盘菜单-退出
        /// </summary>
        private void TsmiTrayExit_Click(object sender, EventArgs e)
        {
            // Goes through ForceClose rather than Close, so the tray exit takes the same route as
            // a forced shutdown.
            ForceClose();
        }

        /// <summary>
        /// 托盘菜单-显示
        /// </summary>
        private void NiTray_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only a left-button double-click restores the window; right and middle double-clicks
            // are ignored.
            if (e.Button == MouseButtons.Left)
            {
                this.ForceActivate();
            }
        }
        #endregion

        #region 消息广播列表右键复制
        private void ListView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // GetItemAt returns null when the point is not over a row, and the null-conditional
            // then yields null instead of calling GetSubItemAt, so double-clicks on empty space
            // end at the check below.
            ListViewItem.ListViewSubItem subItem = (sender as ListView).GetItemAt(e.X, e.Y)?.GetSubItemAt(e.X, e.Y);
            if (subItem == null)
            {
                return;
            }
            // Only the text of the single sub-item under the cursor is copied, not the whole row.
            string str = subItem.Text;
            // Clipboard access can throw when another process holds the clipboard; the exception
            // message is shown to the user instead of escaping the event handler.
            try
            {
                Clipboard.SetDataObject(str);
                SmartNet.Helpers.GlobalPromptBox("已复制到剪贴板");
            }
            catch (Exception ex)
            {
                SmartNet.MessageBoxTips.Show(ex.Message);
            }
        }
        #endregion


        #region 列表汇总数据显示切换功能

        /// <summary>
        /// Runs on every tab change but only does work when the upload tab becomes selected;
        /// switching to any other tab leaves the grid as it was.
        /// </summary>
        private void DTabControlCameraData_SelectedIndexChanged(object sender, EventArgs e)
        {
            DSkin.Controls.DSkinTabControl tabControl = sender as DSkin.Controls.DSkinTabControl;
            if (tabControl != null && tabControl.SelectedTab == this.dTabPageUpload)
            {
                // An empty filter string passes no condition, so the whole summary table is loaded
                // every time the tab is opened.
                DataTable dt = new Traceability.BLL.SC_SummaryTable(Program.AppSettings.DateBaseType).GetDataTable_FromStrWhere("");
                // Columns are cleared and rebuilt on each selection so repeated tab switches do
                // not add duplicate columns; each DataPropertyName must match a column name in the
                // returned DataTable or that grid column shows nothing.
                this.dGridListUpLoad.Columns.Clear();
                this.dGridListUpLoad.Columns.Add(new DSkin.Controls.DSkinGridListColumn() { Name = "异常盒码", DataPropertyName = "Lv1Code", Width = 300, ItemType = DSkin.Controls.ControlType.Label });
                this.dGridListUpLoad.Columns.Add(new DSkin.Controls.DSkinGridListColumn() { Name = "异常箱码", DataPropertyName = "Lv2Code", Width = 300, ItemType = DSkin.Controls.ControlType.Label });
                this.dGridListUpLoad.Columns.Add(new DSkin.Controls.DSkinGridListColumn() { Name = "历史箱码", DataPropertyName = "Lv3Code", Width = 300, ItemType = DSkin.Controls.ControlType.Label });

                this.dGridListUpLoad.Columns.Add(new DSkin.Controls.DSkinGridListColumn() { Name = "历史批次", DataPropertyName = "BatchNo", Width = 150, ItemType = DSkin.Controls.ControlType.Label });
                this.dGridListUpLoad.Columns.Add(new DSkin.Controls.DSkinGridListColumn() { Name = "历史产品", DataPropertyName = "ProductCode", Width = 150, ItemType = DSkin.Controls.ControlType.Label });
                this.dGridListUpLoad.DataSource = dt;
            }
        }
        #endregion

        #region 工单OrderManager,包含参数工单配方Recipe 成品生产Product

        #region  左边按键
        /// <summary>
        /// 工单基本参数
        /// </summary>
        private void DButtonOrder_Click(object sender, EventArgs e)
        {
            // Logs the click before opening the work-order manager, so the log entry is written
            // even if WorkOrderManager fails.
            RecordDebug.RecordLog("工单管理", 0);
            WorkOrderManager();
        }
        /// <summary>
        /// 起停
        /// </summary>
        private void DButtonSwitch_Click(object sender, EventArgs e)
        {
            // The button's Tag acts as its mode flag: "1" means the next click starts the device,
            // any other value means it stops it.
            if (this.dButtonSwitch.Tag.ToString().Equals("1"))
            {
                // Starting is refused unless DeviceReady is true; the controller's MessageInfo is
                // appended so the popup and log show why it is not ready.
                if (!DeviceReady)
                {
                    MessageBoxTips.Show("设备未准备就绪！" + Controller.MessageInfo);
                    RecordDebug.RecordLog("设备未准备就绪！" + Controller.MessageInfo, 0);
                    SoftAlarmMethod("设备未准备就绪，请检查！", 2);
                    return;
                }
                // Stopping needs no readiness check, so the else branch can always run StopDevice.
                StartDevice();
            }
            else
            {
                StopDevice();
            }

        }
        /// <summary>
        /// 软件复位
        /// </summary>
        private void DButtonCheck_Click(object sender, EventArgs e)
        {
            // Logs before calling SoftResetMethod, leaving a trace of each manual reset.
            RecordDebug.RecordLog("软件复位", 0);
            SoftResetMethod();
        }
        /// <summary>
        /// 刷新工单列表
        /// </summary>
        private void DButtonRefresh_Click(object sender, EventArgs e)
        {
            // Orders come back newest first by CreationDate; a null result skips the data binding
            // below, but the columns are still rebuilt and the refresh is still logged.
            List<Traceability.Model.GD_WorkOrder> data = new Traceability.BLL.GD_WorkOrder(Program.AppSettings.DateBaseType).GetModelList("", " CreationDate desc");
            this.dGridListOrder.Columns.Clear();
            // The three package names come from order settings and are spliced into the count
            // headers; for example with Lv1Name "A" and Lv2Name "B" the first count column reads
            // "AB关联A数".
            string Lv1Name = Program.ParSettings.OrderInfo.Lv1GradePackageReadme;
            string Lv2Name = Program.ParSettings.OrderInfo.Lv2GradePackageReadme;
            string Lv3Name = Program.ParSettings.OrderInfo.Lv3GradePackageReadme;
            // The first six columns fix the cell order used elsewhere: index 0 is OrderSN, 1
            // OrderNo, 2 BatchNo, 3 ProductCode, 4 ProductName and 5 PackingRatio; the census,
            // close and upload handlers read cells by these indexes, so reordering here changes
            // what they read.
            this.dGridListOrder.Columns.Add(new DSkin.Controls.DSkinGridListColumn() { Name = "工单序列", DataPropertyName = "OrderSN", Width = 150 });
            this.dGridListOrder.Columns.Add(new DSkin.Controls.DSkinGridListColumn() { Name = "工单编号", DataPropertyName = "OrderNo", Width = 150 });
            this.dGridListOrder.Columns.Add(new DSkin.Controls.DSkinGridListColumn() { Name = "批次编号", DataPropertyName = "BatchNo", Width = 150 });
            this.dGridListOrder.Columns.Add(new DSkin.Controls.DSkinGridListColumn() { Name = "产品代码", DataPropertyName = "ProductCode", Width = 150 });
            this.dGridListOrder.Columns.Add(new DSkin.Controls.DSkinGridListColumn() { Name = "产品名称", DataPropertyName = "ProductName", Width = 150 });
            this.dGridListOrder.Columns.Add(new DSkin.Controls.DSkinGridListColumn() { Name = "包装比例", DataPropertyName = "PackingRatio", Width = 150 });
            this.dGridListOrder.Columns.Add(new DSkin.Controls.DSkinGridListColumn() { Name = $"{Lv1Name}{Lv2Name}关联{Lv1Name}数", DataPropertyName = "Lv1Lv2_Lv1Count", Width = 150 });
            this.dGridListOrder.Columns.Add(new DSkin.Controls.DSkinGridListColumn() { Name = $"{Lv1Name}{Lv2Name}关联{Lv2Name}数", DataPropertyName = "Lv1Lv2_Lv2Count", Width = 150 });
            this.dGridListOrder.Columns.Add(new DSkin.Controls.DSkinGridListColumn() { Name = $"{Lv1Name}{Lv2Name}关联散{Lv1Name}数", DataPropertyName = "Lv1Lv2_NoneLv1Count", Width = 150 });
            this.dGridListOrder.Columns.Add(new DSkin.Controls.DSkinGridListColumn() { Name = $"已上传{Lv1Name}数", DataPropertyName = "UploadLv1Count", Width = 150 });
            this.dGridListOrder.Columns.Add(new DSkin.Controls.DSkinGridListColumn() { Name = $"已上传{Lv2Name}数", DataPropertyName = "UploadLv2Count", Width = 150 });

            if (data != null)
            {
                // A List<object> is needed because the two anonymous row shapes differ: counts are
                // ints in one and "-" strings in the other.
                List<object> dataSource = new List<object>();
                foreach (Traceability.Model.GD_WorkOrder model in data)
                {
                    #region 提取静态数据
                    // GetCurrentStaticModel is asked for per-order counts; positions 0 to 4 fill
                    // the five count columns in the order the columns were added above.
                    int[] counts = GetCurrentStaticModel(model.OrderSN, model.PackingRatio);
                    // A null array or one shorter than five entries is treated as no statistics,
                    // and the row still appears with "-" in every count column rather than being
                    // dropped.
                    if (counts != null && counts.Length >= 5)
                    {
                        dataSource.Add(new
                        {
                            OrderSN = model.OrderSN,//工单ID
                            OrderNo = model.OrderNo,//工单编号
                            BatchNo = model.BatchNo,//批次编号
                            ProductCode = model.ProductCode,//产品编码
                            ProductName = model.ProductName,//产品名字
                            PackingRatio = model.PackingRatio,//包装比例
                            Lv1Lv2_Lv1Count = counts[0],
                            Lv1Lv2_Lv2Count = counts[1],
                            Lv1Lv2_NoneLv1Count = counts[2],
                            UploadLv1Count = counts[3],
                            UploadLv2Count = counts[4]
                        });
                    }
                    else
                    {
                        dataSource.Add(new
                        {
                            OrderSN = model.OrderSN,//工单ID
                            OrderNo = model.OrderNo,//工单编号
                            BatchNo = model.BatchNo,//批次编号
                            ProductCode = model.ProductCode,//产品编码
                            ProductName = model.ProductName,//产品名字
                            PackingRatio = model.PackingRatio,//包装比例
                            Lv1Lv2_Lv1Count = "-",
                            Lv1Lv2_Lv2Count = "-",
                            Lv1Lv2_NoneLv1Count = "-",
                            UploadLv1Count = "-",
                            UploadLv2Count = "-"
                        });
                    }
                    #endregion
                }

                // Binding replaces the previous data source in one step after all rows are built.
                this.dGridListOrder.DataSource = dataSource;
            }
            // The refresh is recorded both in the on-screen message list with a millisecond
            // timestamp and in the debug log.
            listData.AddSubItems(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), "刷新工单列表");
            DebugHelper.WriteLine("刷新工单列表");
        }

        /// <summary>
        /// 刷新工单统计数据
        /// </summary>
        private void DButtonCensus_Click(object sender, EventArgs e)
        {
            // A selection is required before reading cells; all three checks are needed because
            // SelectedItem is dereferenced directly below.
            if (this.dGridListOrder.SelectedItems == null || this.dGridListOrder.SelectedItems.Count == 0 || this.dGridListOrder.SelectedItem == null)
            {
                MessageBoxTips.Show("请选择一个工单！");
                return;
            }

            // Cells 0 and 5 are OrderSN and PackingRatio, following the column order set in
            // DButtonRefresh_Click.
            string OrderSN = this.dGridListOrder.SelectedItem.Cells[0].Value.ToString();
            string PackingRatio = this.dGridListOrder.SelectedItem.Cells[5].Value.ToString();
            // GetCurrentStaticInfo turns the order's statistics into one message line, which is
            // shown in the list and written to the log.
            string msg = GetCurrentStaticInfo(OrderSN, PackingRatio);
            listData.AddSubItems(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), msg);
            RecordDebug.RecordLog(msg, 0);
        }
        /// <summary>
        /// 工单结单
        /// </summary>
        private void DButtonSorting_Click(object sender, EventArgs e)
        {
            // Closing an order is blocked while the line is running, so no new Lv1/Lv2 rows can be
            // written for the order while it is being closed.
            if (RunningState == true)
            {
                MessageBoxTips.Show("请停止运行，在操作！");
                return;
            }
            if (this.dGridListOrder.SelectedItems == null || this.dGridListOrder.SelectedItems.Count == 0 || this.dGridListOrder.SelectedItem == null)
            {
                MessageBoxTips.Show("请选择一个工单！");
                return;
            }

            string OrderSN = this.dGridListOrder.SelectedItem.Cells[0].Value.ToString();
            string OrderNo = this.dGridListOrder.SelectedItem.Cells[1].Value.ToString();
            string BatchNo = this.dGridListOrder.SelectedItem.Cells[2].Value.ToString();
            string ProductCode = this.dGridListOrder.SelectedItem.Cells[3].Value.ToString();
            string ProductName = this.dGridListOrder.SelectedItem.Cells[4].Value.ToString();
            string PackingRatio = this.dGridListOrder.SelectedItem.Cells[5].Value.ToString();
            // Both counts come from the Lv1Lv2 table through the Sqlite database type and are sent
            // to the remote close call below.
            int Lv1Count = new Traceability.BLL.SC_Lv1Lv2Table(Traceability.DBType.Sqlite).GetLv1NumByOrderSN(OrderSN);
            int Lv2Count = new Traceability.BLL.SC_Lv1Lv2Table(Traceability.DBType.Sqlite).GetLv2NumByOrderSN(OrderSN);

            // Single quotes in OrderSN are doubled so the value stays inside the SQL string
            // literal; the filter counts this order's Lv1 rows whose UpLoadState is 0.
            int unloadingCount = new Traceability.BLL.SC_Lv1Lv2Table(Traceability.DBType.Sqlite).GetLv1NumByStrWhere($" OrderSN='{OrderSN.Replace("'", "''")}' and UpLoadState=0");
            // Any row not yet uploaded blocks the close; for example with 3 rows at UpLoadState 0
            // the user is told to upload first and nothing is backed up or deleted.
            if (unloadingCount != 0)
            {
                MessageBoxTips.Show("本地还存在未上传的生产数据，暂时不能结束！");
                return;
            }
            var dialog = MessageBoxTips.Show("请确认进行工单结束操作？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (dialog == DialogResult.OK)
            {
                // The local database file is copied to the backup folder before anything changes,
                // named after OrderSN, a hyphen and a yyyyMMddHHmmssfff timestamp, so a copy
                // remains even though a successful close deletes the order's rows.
                Traceability.InitialData.BackupsSqlite(Program.DataFilePath, SettingManager.BackupFolder, OrderSN + "-" + System.DateTime.Now.ToString("yyyyMMddHHmmssfff"));
                // Local rows are deleted only when the remote completion call reports success; on
                // failure the work order and its Lv1Lv2 rows remain, so the close can be attempted
                // again.
                if (Traceability.DK.InterfaceDockingWelteno.CompletionOrders(Program.ParSettings.WebserviceUrl, OrderNo, BatchNo, ProductCode, Lv1Count, Lv2Count, 0, 0, out string error))
                {
                    listData.AddSubItems(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), "工单:" + OrderNo + ";批次:" + BatchNo + " 结束成功！");
                    RecordDebug.RecordLog("工单:" + OrderNo + ";批次:" + BatchNo + " 结束成功！", 0);
                    // The work order is removed before its Lv1Lv2 rows; both deletes use the
                    // configured database type.
                    new Traceability.BLL.GD_WorkOrder(Program.AppSettings.DateBaseType).DeleteByOrderSN(OrderSN);
                    new Traceability.BLL.SC_Lv1Lv2Table(Program.AppSettings.DateBaseType).DeleteByOrderSN(OrderSN);
                }
                else
                {
                    listData.AddSubItems(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), "工单:" + OrderNo + ";批次:" + BatchNo + " 结束失败！");
                    RecordDebug.RecordLog("工单:" + OrderNo + ";批次:" + BatchNo + " 结束失败！", 0);
                }
            }
        }

        /// <summary>
        /// 结单数据上传
        /// </summary>
        private void DButtonUploading_Click(object sender, EventArgs e)
        {
            // As with closing, uploads are refused while the line is running.
            if (RunningState == true)
            {
                MessageBoxTips.Show("请停止运行，在操作！");
                return;
            }
            if (this.dGridListOrder.SelectedItems == null || this.dGridListOrder.SelectedItems.Count == 0 || this.dGridListOrder.SelectedItem == null)
            {
                MessageBoxTips.Show("请选择一个工单！");
                return;
            }
            // Cells 0 to 3 are OrderSN, OrderNo, BatchNo and ProductCode in the grid's fixed
            // column order.
            string OrderSN = this.dGridListOrder.SelectedItem.Cells[0].Value.ToString();
            string OrderNo = this.dGridListOrder.SelectedItem.Cells[1].Value.ToString();
            string BatchNo = this.dGridListOrder.SelectedItem.Cells[2].Value.ToString();
            string ProductCode = this.dGridListOrder.SelectedItem.Cells[3].Value.ToString();

            // A timestamped backup of the database file is taken before each upload starts.
            Traceability.InitialData.BackupsSqlite(Program.DataFilePath, SettingManager.BackupFolder, OrderSN + "-" + System.DateTime.Now.ToString("yyyyMMddHHmmssfff"));

            // Each handler is removed before it is added again; removing a delegate that is not
            // attached does nothing, so repeated clicks leave at most one subscription from this
            // form on the static events.
            Traceability.DK.DataUploadingWelteno.MessageEvent -= new Traceability.DK.DataUploadingWelteno.MessageEventHandler(DataUploading_MessageEvent);
            Traceability.DK.DataUploadingWelteno.MessageEvent += new Traceability.DK.DataUploadingWelteno.MessageEventHandler(DataUploading_MessageEvent);

            Traceability.DK.DataUploadingWelteno.CompleteEvent -= new Traceability.DK.DataUploadingWelteno.CompleteEventHandler(DataUploading_CompleteEvent);
            Traceability.DK.DataUploadingWelteno.CompleteEvent += new Traceability.DK.DataUploadingWelteno.CompleteEventHandler(DataUploading_CompleteEvent);

            // StartHandle receives the order identity plus the database type and web-service URL;
            // progress and completion are reported only through the two events subscribed above.
            Traceability.DK.DataUploadingWelteno.StartHandle(OrderSN, OrderNo, BatchNo, ProductCode, Program.AppSettings.DateBaseType, Program.ParSettings.WebserviceUrl);
            // The button is disabled right after starting and stays disabled until
            // DataUploading_CompleteEvent turns it back on, which stops a second upload starting
            // meanwhile.
            this.dButtonUploading.Enabled = false;
        }

        /// <summary>
        /// 上传过程提示
        /// </summary>
        private void DataUploading_MessageEvent(string info)
        {
            // Progress lines are appended with a millisecond timestamp and mirrored to the debug
            // log.
            listData.AddSubItems(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), info);
            SmartNet.DebugHelper.WriteLine(info);
        }

        /// <summary>
        /// 上传过程完成
        /// </summary>
        private void DataUploading_CompleteEvent(string info)
        {
            listData.AddSubItems(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), info);
            SmartNet.DebugHelper.WriteLine(info);
            // Re-enabling the button and refreshing the grid are run through Invoke so the
            // controls are touched on the form's UI thread; the refresh then shows the new upload
            // counts.
            this.Invoke(new Action(() =>
            {
                this.dButtonUploading.Enabled = true;
                // Calls the refresh handler directly with the refresh button as sender, rebuilding
                // the work-order grid from the database.
                DButtonRefresh_Click(this.dButtonRefresh, new EventArgs());
            }));
        }
        #endregion

        #region  右边功能

        /// <summary>
        /// 替换旧码的焦点光标选中
        /// </summary>
        private void DTextBoxUpdateOldCode_MouseClick(object sender, MouseEventArgs e)
        {
            //手动清除数据缓存
            ClearScannerDataFinished();
            // Adds UpdateOldCode_ScannerDataFinished to ScannerDataEvent after
            // ClearScannerDataFinished has run, so the next scan can be routed into the old-code
            // box.
            ScannerDataEvent += new MainForm.ScannerDataFinished(UpdateOldCode_ScannerDataFinished);
        }

        /// <summary>
        /// 替换新码的焦点光标选中
        /// </summary>
        private void DTextBoxUpdateNewCode_MouseClick(object sender, MouseEventArgs e)
        {
            //手动清除数据缓存
            ClearScannerDataFinished();
            // Same pattern as the old-code box, but routes scanner data to
            // UpdateNewCode_ScannerDataFinished.
            ScannerDataEvent += new MainForm.ScannerDataFinished(UpdateNewCode_ScannerDataFinished);
        }

        /// <summary>
        /// 替换码规则的检查
        /// </summary>
        private void DButtonUpdateCheck_Click(object sender, EventArgs e)
        {
            // All three inputs must be non-empty before any lookup runs; the first missing one is
            // reported and the check stops there.
            if (dComboBoxUpdateType.Text.Length == 0)
            {
                SmartNet.MessageBoxTips.Show("请选择查询类型！");
                return;
            }
            if (dTextBoxUpdateOldCode.Text.Length == 0)
            {
                SmartNet.MessageBoxTips.Show("请输入旧码！");
                return;
            }
            if (dTextBoxUpdateNewCode.Text.Length == 0)
            {
                SmartNet.MessageBoxTips.Show("请输入新码！");
                return;
            }

            string oldCode = dTextBoxUpdateOldCode.Text;
            string newCode = dTextBoxUpdateNewCode.Text;
            // The combo box position is parsed as the numeric value of EUpdateDataType, so item
            // order in the combo box must match the enum values; for example index 1 becomes the
            // member whose value is 1.
            EUpdateDataType updateDataType = (EUpdateDataType)Enum.Parse(typeof(EUpdateDataType), dComboBoxUpdateType.SelectedIndex.ToString());
            switch (updateDataType)
            {
                case EUpdateDataType.UpdateLv1CodeFormLv1Lv2Table:
                    {
                        int oldCodeCount;
                        // The remote interface is used only when both AutoUploadFlag is set and
                        // Connected is true; otherwise the count comes from the local Lv1Lv2 table
                        // by Lv1 code.
                        if (Program.ParSettings.AutoUploadFlag && Connected)
                        {
                            // The count is the length of the returned array, and a null result
                            // counts as 0, so an empty remote answer is treated as the code having
                            // no data.
                            var result = Traceability.DK.InterfaceDockingWelteno.Getqrcode(Program.ParSettings.WebserviceUrl, oldCode, 1, out string error);
                            if (result != null)
                                oldCodeCount = result.Length;
                            else
                                oldCodeCount = 0;
                        }
                        else
                        {
                            oldCodeCount = new Traceability.BLL.SC_Lv1Lv2Table(Program.AppSettings.DateBaseType).GetNumByLv1Code(oldCode);
                        }
                        // The old code must have at least one linked record; a count of 0 stops
                        // the check with a message.
                        if (oldCodeCount <= 0)
                        {
                            SmartNet.MessageBoxTips.Show("旧码不存在关联数据！");
                            return;
                        }
                        int newCodeCount;
                        if (Program.ParSettings.AutoUploadFlag && Connected)
                        {
                            var result = Traceability.DK.InterfaceDockingWelteno.Getqrcode(Program.ParSettings.WebserviceUrl, newCode, 1, out string error);
                            if (result != null)
                                newCodeCount = result.Length;
                            else
                                newCodeCount = 0;
                        }
                        else
                        {
                            newCodeCount = new Traceability.BLL.SC_Lv1Lv2Table(Program.AppSettings.DateBaseType).GetNumByLv1Code(newCode);
                        }
                        // The new code must have no linked record, so a replacement never merges
                        // into a code already in use.
                        if (newCodeCount > 0)
                        {
                            SmartNet.MessageBoxTips.Show("新码存在关联数据！");
                            return;
                        }
                    }
                    break;
                // Lv2 branch: the same old-must-exist and new-must-be-unused rules, with the local
                // lookups using the Lv2 code column.
                case EUpdateDataType.UpdateLv2CodeFormLv1Lv2Table:
                    {
                        int oldCodeCount;
                        if (Program.ParSettings.AutoUploadFlag && Connected)
                        {
                            var result = Traceability.DK.InterfaceDockingWelteno.Getqrcode(Program.ParSettings.WebserviceUrl, oldCode, 1, out string error);
                            if (result != null)
                                oldCodeCount = result.Length;
                            else
                                oldCodeCount = 0;
                        }
                        else
                        {
                            oldCodeCount = new Traceability.BLL.SC_Lv1Lv2Table(Program.AppSettings.DateBaseType).GetNumByLv2Code(oldCode);
                        }
                        if (oldCodeCount <= 0)
                        {
                            SmartNet.MessageBoxTips.Show("旧码不存在关联数据！");
                            return;
                        }

                        int newCodeCount;
                        if (Program.ParSettings.AutoUploadFlag && Connected)
                        {
                            var result = Traceability.DK.InterfaceDockingWelteno.Getqrcode(Program.ParSettings.WebserviceUrl, newCode, 1, out string error);
                            if (result != null)
                                newCodeCount = result.Length;
                            else
                                newCodeCount = 0;
                        }
                        else
                        {
                            newCodeCount = new Traceability.BLL.SC_Lv1Lv2Table(Program.AppSettings.DateBaseType).GetNumByLv2Code(newCode);
                        }
                        if (newCodeCount > 0)
                        {
                            SmartNet.MessageBoxTips.Show("新码存在关联数据！");
                            return;
                        }

                    }
                    break;
            }
            // Reached only when both conditions in the chosen branch hold; this handler reads data
            // and never changes it.
            SmartNet.MessageBoxTips.Show("验证通过！");
        }

        /// <summary>
        /// 替换码执行动作
        /// </summary>
        private void DButtonUpdateExecute_Click(object sender, EventArgs e)
        {
            // Repeats the same input checks as DButtonUpdateCheck_Click, so executing does not
            // depend on the check button having been pressed first.
            if (dComboBoxUpdateType.Text.Length == 0)
            {
                SmartNet.MessageBoxTips.Show("请选择查询类型！");
                return;
            }
            if (dTextBoxUpdateOldCode.Text.Length == 0)
            {
                SmartNet.MessageBoxTips.Show("请输入旧码！");
                return;
            }
            if (dTextBoxUpdateNewCode.Text.Length == 0)
            {
                SmartNet.MessageBoxTips.Show("请输入新码！");
                return;
            }

            string oldCode = dTextBoxUpdateOldCode.Text;
            string newCode = dTextBoxUpdateNewCode.Text;
            // Same index-to-enum mapping as in the check handler, so both must agree with the
            // combo box item order.
            EUpdateDataType updateDataType = (EUpdateDataType)Enum.Parse(typeof(EUpdateDataType), dComboBoxUpdateType.SelectedIndex.ToString());
            switch (updateDataType)
            {
                case EUpdateDataType.UpdateLv1CodeFormLv1Lv2Table:
                    {
                        int oldCodeCount;
                        if (Program.ParSettings.AutoUploadFlag && Connected)
                        {
                            var result = Traceability.DK.InterfaceDockingWelteno.Getqrcode(Program.ParSettings.WebserviceUrl, oldCode, 1, out string error);
                            if (result != null)
                                oldCodeCount = result.Length;
                            else
                                oldCodeCount = 0;
                        }
                        else
                        {
                            oldCodeCount = new Traceability.BLL.SC_Lv1Lv2Table(Program.AppSettings.DateBaseType).GetNumByLv1Code(oldCode);
                        }
                        if (oldCodeCount <= 0)
                        {
                            SmartNet.MessageBoxTips.Show("旧码不存在关联数据！");
                            return;
                        }
                        int newCodeCount;
                        if (Program.ParSettings.AutoUploadFlag && Connected)
                        {
                            var result = Traceability.DK.InterfaceDockingWelteno.Getqrcode(Program.ParSettings.WebserviceUrl, newCode, 1, out string error);
                            if (result != null)
                                newCodeCount = result.Length;
                            else
                                newCodeCount = 0;
                        }
                        else
                        {
                            newCodeCount = new Traceability.BLL.SC_Lv1Lv2Table(Program.AppSettings.DateBaseType).GetNumByLv1Code(newCode);
                        }
                        if (newCodeCount > 0)
                        {
                            SmartNet.MessageBoxTips.Show("新码存在关联数据！");
                            return;
                        }
                        // The replacement uses the same source rule as the counts: remote when
                        // auto-upload is on and connected, local table otherwise.
                        bool replaced;
                        if (Program.ParSettings.AutoUploadFlag && Connected)
                        {
                            string error = null;
                            // The remote call also sends the configured LineCode; its error text
                            // is received but not shown.
                            replaced = Traceability.DK.InterfaceDockingWelteno.Replaceqrcode(Program.ParSettings.WebserviceUrl, oldCode, newCode, Program.ParSettings.LineCode, out error);
                        }
                        else
                        {
                            // The local update takes the new code first and the old code second.
                            replaced = new Traceability.BLL.SC_Lv1Lv2Table(Program.AppSettings.DateBaseType).UpdateLv1Code(newCode, oldCode);
                        }
                        if (replaced)
                        {
                            DebugHelper.WriteLine($"{updateDataType.GetDescription()}成功;新码:{newCode},旧码:{oldCode}.");
                            SmartNet.MessageBoxTips.Show("替换成功！");
                        }
                        else
                        {
                            // On failure the handler returns before the inputs are cleared, so the
                            // user can retry with the same codes.
                            DebugHelper.WriteLine($"{updateDataType.GetDescription()}失败;新码:{newCode},旧码:{oldCode}.");
                            SmartNet.MessageBoxTips.Show("替换失败！");
                            return;
                        }
                    }
                    break;
                // Lv2 branch: identical sequence of checks and replacement, using the Lv2 count
                // and update methods locally.
                case EUpdateDataType.UpdateLv2CodeFormLv1Lv2Table:
                    {
                        int oldCodeCount;
                        if (Program.ParSettings.AutoUploadFlag && Connected)
                        {
                            var result = Traceability.DK.InterfaceDockingWelteno.Getqrcode(Program.ParSettings.WebserviceUrl, oldCode, 1, out string error);
                            if (result != null)
                                oldCodeCount = result.Length;
                            else
                                oldCodeCount = 0;
                        }
                        else
                        {
                            oldCodeCount = new Traceability.BLL.SC_Lv1Lv2Table(Program.AppSettings.DateBaseType).GetNumByLv2Code(oldCode);
                        }
                        if (oldCodeCount <= 0)
                        {
                            SmartNet.MessageBoxTips.Show("旧码不存在关联数据！");
                            return;
                        }

                        int newCodeCount;
                        if (Program.ParSettings.AutoUploadFlag && Connected)
                        {
                            var result = Traceability.DK.InterfaceDockingWelteno.Getqrcode(Program.ParSettings.WebserviceUrl, newCode, 1, out string error);
                            if (result != null)
                                newCodeCount = result.Length;
                            else
                                newCodeCount = 0;
                        }
                        else
                        {
                            newCodeCount = new Traceability.BLL.SC_Lv1Lv2Table(Program.AppSettings.DateBaseType).GetNumByLv2Code(newCode);
                        }
                        if (newCodeCount > 0)
                        {
                            SmartNet.MessageBoxTips.Show("新码存在关联数据！");
                            return;
                        }

                        bool replaced;
                        if (Program.ParSettings.AutoUploadFlag && Connected)
                        {
                            string error = null;
                            replaced = Traceability.DK.InterfaceDockingWelteno.Replaceqrcode(Program.ParSettings.WebserviceUrl, oldCode, newCode, Program.ParSettings.LineCode, out error);
                        }
                        else
                        {
                            // Argument order again places the new code before the old code.
                            replaced = new Traceability.BLL.SC_Lv1Lv2Table(Program.AppSettings.DateBaseType).UpdateLv2Code(newCode, oldCode);
                        }
                        if (replaced)
                        {
                            DebugHelper.WriteLine($"{updateDataType.GetDescription()}成功;新码:{newCode},旧码:{oldCode}.");
                            SmartNet.MessageBoxTips.Show("替换成功！");
                        }
                        else
                        {
                            DebugHelper.WriteLine($"{updateDataType.GetDescription()}失败;新码:{newCode},旧码:{oldCode}.");
                            SmartNet.MessageBoxTips.Show("替换失败！");
                            return;
                        }
                    }
                    break;
            }
            // Resetting the inputs happens only after a successful replacement; every failure path
            // above returns before reaching here.
            dComboBoxUpdateType.SelectedIndex = 0;
            dTextBoxUpdateOldCode.Text = string.Empty;
            dTextBoxUpdateNewCode.Text = string.Empty;
        }

        /// <summary>
        /// 删除代码的焦点光标选中
        /// </summary>
        private void DTextBoxDeleteCode_MouseClick(object sender, MouseEventArgs e)
        {
            //手动清除数据缓存
            ClearScannerDataFinished();
            // Routes the next scanner data to DeleteCode_ScannerDataFinished once
            // ClearScannerDataFinished has run, as the code-replacement boxes do.
            ScannerDataEvent += new MainForm.ScannerDataFinished(DeleteCode_ScannerDataFinished);
        }
        #endregion

        

        #endregion

    }
}
