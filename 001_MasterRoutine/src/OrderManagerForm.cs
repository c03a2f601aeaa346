/*
 * Shows stored work orders in a paged grid and lets the user search, add, download, edit and
 * delete them. LoadData is the single refresh path: it queries the database with an optional SQL
 * condition, rebuilds the grid columns and rebinds the list. Search, insert, download, edit and
 * delete all finish by calling LoadData, so the grid reflects the database after each action. The
 * two constructor flags are fixed at construction, and every LoadData call reapplies them to the
 * download button, the insert button and the operation column.
 */
using DSkin.Controls;
using DSkin.DirectUI;
using DSkin.Forms;
using MasterRoutine.Properties;
using SmartNet;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using Traceability;
using Traceability.BLL;
using Traceability.DK;
using Traceability.Model;

namespace MasterRoutine
{
    public class OrderManagerForm : FormBase
    {
        /// <summary>
        /// Read on each LoadData call to set the download button's visibility.
        /// </summary>
        private readonly bool downloadEnabled;
        /// <summary>
        /// Read on each LoadData call to decide the insert button's visibility and whether the
        /// Edit/Delete operation column is added.
        /// </summary>
        private readonly bool handleEnabled;

        private System.ComponentModel.IContainer components = null;
        private DSkinPanel dPanelOperation;
        private DSkinTextBox dTextBoxQueryData;
        private DSkinLabel dLabelQueryData;
        private DuiButton dButtonQuery;
        private DSkinGridList dGridListData;
        private DSkinPanel dPanelMain;
        private DSkinButton dButtonDownload;
        private DSkinButton dButtonInsert;
        private DSkinButton dButtonSelect;
        private DSkinPanel dPanelData;
        private DSkinButton dButtonImport;

        /// <summary>
        /// download shows or hides the download button. handle shows or hides the insert button and
        /// the operation column. Both default to true.
        /// </summary>
        public OrderManagerForm(bool download = true, bool handle = true)
        {
            // The flags are assigned after InitializeComponent but before Load fires on show, so
            // the first LoadData already sees them.
            InitializeComponent();
            downloadEnabled = download;
            handleEnabled = handle;
        }

        #region "窗体加载"
        /// <summary>
        /// 窗体加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OrderManagerForm_Load(object sender, EventArgs e)
        {
            if (Owner != null)
            {
                // FromArgb(255, color) forces full opacity, so an owner colour with alpha 128 is
                // applied here with alpha 255.
                this.BackColor = Color.FromArgb(255, Owner.BackColor);
                this.BackgroundImage = Owner.BackgroundImage;
            }
            else
            {
                this.BackColor = Color.FromArgb(48, 166, 106);
            }
            // Initial fill with an empty condition string, the same call used after every insert,
            // edit, delete and download.
            LoadData("");
        }
        #endregion

        #region "加载工单信息"
        /// <summary>
        /// 加载工单信息
        /// </summary>
        private void LoadData(string strWhere)
        {
            // strWhere is a raw SQL condition fragment handed to the data layer, and rows come
            // back newest first by CreationDate.
            List<Traceability.Model.GD_WorkOrder> workOrders = new Traceability.BLL.GD_WorkOrder(Program.AppSettings.DateBaseType).GetModelList(strWhere, " CreationDate desc");
            // Columns are rebuilt on every load, so the operation column appears or disappears to
            // match handleEnabled. The order of the Add calls is the display order.
            dGridListData.Columns.Clear();
            dGridListData.Columns.Add(new DSkinGridListColumn
            {
                Name = "工单序列",
                DataPropertyName = "OrderSN",
                Width = 150
            });
            dGridListData.Columns.Add(new DSkinGridListColumn
            {
                Name = "工单编号",
                DataPropertyName = "OrderNo",
                Width = 150
            });
            dGridListData.Columns.Add(new DSkinGridListColumn
            {
                Name = "批次编号",
                DataPropertyName = "BatchNo",
                Width = 150
            });
            dGridListData.Columns.Add(new DSkinGridListColumn
            {
                Name = "产品代码",
                DataPropertyName = "ProductCode",
                Width = 150
            });
            dGridListData.Columns.Add(new DSkinGridListColumn
            {
                Name = "产品名称",
                DataPropertyName = "ProductName",
                Width = 150
            });
            dGridListData.Columns.Add(new DSkinGridListColumn
            {
                Name = "包装比例",
                DataPropertyName = "PackingRatio",
                Width = 150
            });
            dGridListData.Columns.Add(new DSkinGridListColumn
            {
                Name = "创建日期",
                DataPropertyName = "CreationDate",
                Width = 150
            });
            dGridListData.Columns.Add(new DSkinGridListColumn
            {
                Name = "生产日期",
                DataPropertyName = "ProduceDate",
                Width = 150
            });
            dGridListData.Columns.Add(new DSkinGridListColumn
            {
                Name = "有效日期",
                DataPropertyName = "ExpiredDate",
                Width = 150
            });
            dGridListData.Columns.Add(new DSkinGridListColumn
            {
                Name = "生产类型",
                DataPropertyName = "ProduceType",
                Width = 150
            });
            dGridListData.Columns.Add(new DSkinGridListColumn
            {
                Name = "计划数量",
                DataPropertyName = "PlanNumber",
                Width = 150
            });
            dGridListData.Columns.Add(new DSkinGridListColumn
            {
                Name = "工单状态",
                DataPropertyName = "OrderState",
                Width = 150
            });
            dGridListData.Columns.Add(new DSkinGridListColumn
            {
                Name = "处理次数",
                DataPropertyName = "HandleCount",
                Width = 150
            });
            dGridListData.Columns.Add(new DSkinGridListColumn
            {
                Name = "公司代码",
                DataPropertyName = "CompanyCode",
                Width = 150
            });
            dGridListData.Columns.Add(new DSkinGridListColumn
            {
                Name = "工厂代码",
                DataPropertyName = "FactoryCode",
                Width = 150
            });
            dGridListData.Columns.Add(new DSkinGridListColumn
            {
                Name = "车间代码",
                DataPropertyName = "ShopCode",
                Width = 150
            });
            dGridListData.Columns.Add(new DSkinGridListColumn
            {
                Name = "生产线号",
                DataPropertyName = "LineCode",
                Width = 150
            });
            dGridListData.Columns.Add(new DSkinGridListColumn
            {
                Name = "班组代码",
                DataPropertyName = "TeamCode",
                Width = 150
            });
            dGridListData.Columns.Add(new DSkinGridListColumn
            {
                Name = "备注",
                DataPropertyName = "OtherAttribute",
                Width = 150
            });
            // CellOperate cells raise the grid's AcceptTask event, and DGridListData_AcceptTask
            // treats the event's Data as the row's OrderSN.
            if (handleEnabled)
            {
                dGridListData.Columns.Add(new DSkinGridListColumn
                {
                    Name = "操作",
                    DataPropertyName = "Operation",
                    Width = 150,
                    CellTemplate = typeof(CellOperate)
                });
            }
            
            // A null result leaves the previous DataSource bound, so the grid keeps showing its
            // old rows.
            if (workOrders != null)
            {
                dGridListData.DataSource = workOrders;
            }
            // Visibility is reapplied on every load, so a change made elsewhere to these buttons
            // is overwritten at the next refresh.
            dButtonDownload.Visible = downloadEnabled;
            dButtonInsert.Visible = handleEnabled;
        }
        #endregion

        #region "查询"
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DButtonSelect_Click(object sender, EventArgs e)
        {
            // An empty box shows a prompt and leaves the current list as it is, without clearing
            // the filter.
            if (string.IsNullOrEmpty(dTextBoxQueryData.Text))
            {
                MessageBoxTips.Show("请输入查询内容！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Doubling single quotes keeps the typed text inside the quoted literal, so A'1
            // becomes A''1. A % or _ typed by the user still acts as a LIKE wildcard.
            string queryText = dTextBoxQueryData.Text.Replace("'", "''");
            // Matches rows whose order number or batch number contains the text anywhere. For
            // example, 123 matches OrderNo X1234 or BatchNo 0123.
            LoadData(" OrderNo like '%" + queryText + "%' or BatchNo like '%" + queryText + "%'");
        }
        #endregion

        #region "新增"
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DButtonInsert_Click(object sender, EventArgs e)
        {
            // The dialog is disposed when the using block ends. The reload runs whatever the
            // dialog result was.
            using (OrderInsertForm orderInsertForm = new OrderInsertForm())
            {
                orderInsertForm.ShowDialog(this);
                LoadData("");//重新加载计划
            }
        }
        #endregion

        #region "下载"
        /// <summary>
        /// 下载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DButtonDownload_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            string message;
            // The query box text is sent to the web service together with the configured service
            // URL and line code. An empty box is passed through unchanged.
            InterfaceDockingWelteno.ProduceOrderVo[] orders = InterfaceDockingWelteno.DownloadOrders(Program.ParSettings.WebserviceUrl, dTextBoxQueryData.Text, Program.ParSettings.LineCode,out message);
            // An empty array goes to the failure branch, which restores the cursor and reports
            // that the download failed.
            if (orders.Length > 0)
            {
                for (int i = 0; i < orders.Length; i++)
                {
                    // Each downloaded order is checked by order number. A duplicate gets its own
                    // message box and is skipped, so many duplicates mean many boxes.
                    Traceability.BLL.GD_WorkOrder workOrderBLL = new Traceability.BLL.GD_WorkOrder(Program.AppSettings.DateBaseType);
                    if (workOrderBLL.GetNumByOrderNo(orders[i].orderno) > 0)
                    {
                        MessageBoxTips.Show("此工单编号已经存在工单表中！" + orders[i].orderno, "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        continue;
                    }

                    Traceability.Model.GD_WorkOrder workOrder = new Traceability.Model.GD_WorkOrder
                    {
                        OrderSN = Guid.NewGuid().ToString().ToUpper().Replace("-", ""),
                        OrderNo = orders[i].orderno,
                        BatchNo = orders[i].batchno,
                        ProductCode = orders[i].product_code,
                        ProductName = orders[i].product_name,
                        PackingRatio = orders[i].packing_number,
                        CreationDate = DateTime.Now,
                        ProduceDate = orders[i].plan_date,
                        ExpiredDate = orders[i].period_date,
                        ProduceType = 0,
                        PlanNumber = orders[i].plan_number,
                        OrderState = 0,
                        HandleCount = 0,
                        CompanyCode = Program.ParSettings.CompanyCode,
                        FactoryCode = orders[i].factory_code,
                        ShopCode = orders[i].workshop_code,
                        LineCode = orders[i].line_code,
                        TeamCode = orders[i].team_code,
                        OtherAttribute = ""
                    };
                    // A failed insert is reported and the loop moves on, so the success message
                    // after the loop still appears when some orders were skipped or failed.
                    if (!new Traceability.BLL.GD_WorkOrder(Program.AppSettings.DateBaseType).Add(workOrder))
                    {
                        MessageBoxTips.Show("新增工单信息失败！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        continue;
                    }
                }
                // The reload happens while the wait cursor is still shown, and the cursor is
                // restored before the success box opens.
                LoadData("");
                Cursor.Current = Cursors.Default;
                MessageBoxTips.Show("工单信息下载成功...", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                RecordDebug.RecordLog("工单信息下载成功...", RecordDebugType.SHOWINFORM);
            }
            else
            {
                Cursor.Current = Cursors.Default;
                MessageBoxTips.Show("工单信息下载失败...", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                RecordDebug.RecordLog("工单信息下载失败...", RecordDebugType.SHOWINFORM);
            }
        }
        #endregion

        #region "编辑、删除"
        /// <summary>
        /// 编辑、删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DGridListData_AcceptTask(object sender, AcceptTaskEventArgs e)
        {
            // TaskName values come from the operation column's cells. Any other name returns
            // without reloading.
            switch (e.TaskName)
            {
                case "Edit":
                    {
                        // Looks up the full record by OrderSN, doubling single quotes first. If no
                        // row is found, no dialog opens, but the grid is still reloaded.
                        Traceability.Model.GD_WorkOrder workOrder = new Traceability.BLL.GD_WorkOrder(Program.AppSettings.DateBaseType).GetCodeModels_FromStrWhere(" OrderSN='" + e.Data.ToString().Replace("'", "''") + "'");
                        if (workOrder != null)
                        {
                            using (OrderModifyForm orderModifyForm = new OrderModifyForm(workOrder))
                            {
                                orderModifyForm.ShowDialog(this);
                            }
                        }
                        LoadData("");//重新加载计划
                    }
                    return;
                case "Delete":
                    {
                        // Rows linked to this OrderSN in SC_Lv1Lv2Table block deletion. Only a
                        // count of zero leads to the confirmation prompt.
                        int linkedCount = new Traceability.BLL.SC_Lv1Lv2Table(Program.AppSettings.DateBaseType).GetLv1NumByOrderSN(e.Data.ToString());
                        if (linkedCount > 0)
                        {
                            MessageBoxTips.Show("工单序列为:" + e.Data?.ToString() + "的工单已经存在关联数据不能进行删除！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            // Deletion and its log entry happen only on Yes. Every branch then
                            // falls through to the reload below.
                            if (MessageBoxTips.Show("请确认是否删除工单序列为:" + e.Data?.ToString() + "的工单信息？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                new Traceability.BLL.GD_WorkOrder(Program.AppSettings.DateBaseType).DeleteByOrderSN(e.Data.ToString());
                                RecordDebug.RecordLog(string.Format("工单序列:{0}删除成功！", e.Data), RecordDebugType.SHOWINFORM);
                            }
                        }

                        LoadData("");//重新加载计划
                    }
                    return;
                default:
                    return;
            }
        }

        #endregion

        private void dButtonImport_Click(object sender, EventArgs e)
        {
            // Hands the import to BarcodeStorage with '/' as its argument. The grid is not
            // reloaded afterwards.
            BarcodeStorage.ImportData('/');
        }

        /// <summary>
        /// Disposes the designer component container when present, then lets the base form release
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed 850x425 dialog. dPanelMain fills the client area and holds the
        /// operation bar at the top and the data panel below, which is anchored on all sides and
        /// contains the grid docked to fill. The Click handlers, the grid's AcceptTask handler and
        /// the form's Load handler are attached here, so none of the actions work until this has
        /// run. Layout stays suspended until every control is configured, then resumes once at the
        /// end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrderManagerForm));
            this.dPanelOperation = new DSkinPanel();
            this.dButtonDownload = new DSkinButton();
            this.dButtonInsert = new DSkinButton();
            this.dButtonSelect = new DSkinButton();
            this.dLabelQueryData = new DSkinLabel();
            this.dTextBoxQueryData = new DSkinTextBox();
            this.dButtonQuery = new DuiButton();
            this.dGridListData = new DSkinGridList();
            this.dPanelMain = new DSkinPanel();
            this.dPanelData = new DSkinPanel();
            this.dButtonImport = new DSkinButton();
            this.dPanelOperation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGridListData)).BeginInit();
            this.dPanelMain.SuspendLayout();
            this.dPanelData.SuspendLayout();
            this.SuspendLayout();
            // 
            // dPanelOperation
            // 
            this.dPanelOperation.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.dPanelOperation.BackColor = Color.Transparent;
            this.dPanelOperation.Borders.AllColor = Color.DarkGray;
            this.dPanelOperation.Borders.BottomColor = Color.DarkGray;
            this.dPanelOperation.Borders.LeftColor = Color.DarkGray;
            this.dPanelOperation.Borders.RightColor = Color.DarkGray;
            this.dPanelOperation.Borders.TopColor = Color.DarkGray;
            this.dPanelOperation.Controls.Add(this.dButtonImport);
            this.dPanelOperation.Controls.Add(this.dButtonDownload);
            this.dPanelOperation.Controls.Add(this.dButtonInsert);
            this.dPanelOperation.Controls.Add(this.dButtonSelect);
            this.dPanelOperation.Controls.Add(this.dLabelQueryData);
            this.dPanelOperation.Controls.Add(this.dTextBoxQueryData);
            this.dPanelOperation.Location = new Point(3, 3);
            this.dPanelOperation.Name = "dPanelOperation";
            this.dPanelOperation.RightBottom = ((Image)(resources.GetObject("dPanelOperation.RightBottom")));
            this.dPanelOperation.Size = new Size(836, 60);
            this.dPanelOperation.TabIndex = 11;
            this.dPanelOperation.Text = "dSkinPanel1";
            // 
            // dButtonDownload
            // 
            this.dButtonDownload.AdaptImage = true;
            this.dButtonDownload.BaseColor = Color.FromArgb(0, 149, 135);
            this.dButtonDownload.ButtonBorderColor = Color.FromArgb(0, 149, 135);
            this.dButtonDownload.ButtonBorderWidth = 1;
            this.dButtonDownload.DialogResult = DialogResult.None;
            this.dButtonDownload.Font = new Font("微软雅黑", 12F);
            this.dButtonDownload.ForeColor = Color.White;
            this.dButtonDownload.HoverColor = Color.Empty;
            this.dButtonDownload.HoverImage = null;
            this.dButtonDownload.Location = new Point(709, 10);
            this.dButtonDownload.Name = "dButtonDownload";
            this.dButtonDownload.NormalImage = null;
            this.dButtonDownload.PressColor = Color.Empty;
            this.dButtonDownload.PressedImage = null;
            this.dButtonDownload.Radius = 5;
            this.dButtonDownload.ShowButtonBorder = true;
            this.dButtonDownload.Size = new Size(108, 40);
            this.dButtonDownload.TabIndex = 26;
            this.dButtonDownload.Text = "下载";
            this.dButtonDownload.TextAlign = ContentAlignment.MiddleCenter;
            this.dButtonDownload.TextPadding = 0;
            this.dButtonDownload.Click += new EventHandler(this.DButtonDownload_Click);
            // 
            // dButtonInsert
            // 
            this.dButtonInsert.AdaptImage = true;
            this.dButtonInsert.BaseColor = Color.FromArgb(254, 86, 35);
            this.dButtonInsert.ButtonBorderColor = Color.FromArgb(254, 86, 35);
            this.dButtonInsert.ButtonBorderWidth = 1;
            this.dButtonInsert.DialogResult = DialogResult.None;
            this.dButtonInsert.Font = new Font("微软雅黑", 12F);
            this.dButtonInsert.ForeColor = Color.White;
            this.dButtonInsert.HoverColor = Color.Empty;
            this.dButtonInsert.HoverImage = null;
            this.dButtonInsert.Location = new Point(590, 10);
            this.dButtonInsert.Name = "dButtonInsert";
            this.dButtonInsert.NormalImage = null;
            this.dButtonInsert.PressColor = Color.Empty;
            this.dButtonInsert.PressedImage = null;
            this.dButtonInsert.Radius = 5;
            this.dButtonInsert.ShowButtonBorder = true;
            this.dButtonInsert.Size = new Size(100, 40);
            this.dButtonInsert.TabIndex = 24;
            this.dButtonInsert.Text = "新增";
            this.dButtonInsert.TextAlign = ContentAlignment.MiddleCenter;
            this.dButtonInsert.TextPadding = 0;
            this.dButtonInsert.Click += new EventHandler(this.DButtonInsert_Click);
            // 
            // dButtonSelect
            // 
            this.dButtonSelect.AdaptImage = true;
            this.dButtonSelect.BaseColor = Color.FromArgb(35, 159, 253);
            this.dButtonSelect.ButtonBorderColor = Color.FromArgb(35, 159, 253);
            this.dButtonSelect.ButtonBorderWidth = 1;
            this.dButtonSelect.DialogResult = DialogResult.None;
            this.dButtonSelect.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.dButtonSelect.ForeColor = Color.White;
            this.dButtonSelect.HoverColor = Color.Empty;
            this.dButtonSelect.HoverImage = null;
            this.dButtonSelect.Location = new Point(354, 10);
            this.dButtonSelect.Name = "dButtonSelect";
            this.dButtonSelect.NormalImage = null;
            this.dButtonSelect.PressColor = Color.Empty;
            this.dButtonSelect.PressedImage = null;
            this.dButtonSelect.Radius = 5;
            this.dButtonSelect.ShowButtonBorder = true;
            this.dButtonSelect.Size = new Size(100, 40);
            this.dButtonSelect.TabIndex = 25;
            this.dButtonSelect.Text = "查询";
            this.dButtonSelect.TextAlign = ContentAlignment.MiddleCenter;
            this.dButtonSelect.TextPadding = 0;
            this.dButtonSelect.Click += new EventHandler(this.DButtonSelect_Click);
            // 
            // dLabelQueryData
            // 
            this.dLabelQueryData.Font = new Font("微软雅黑", 12F);
            this.dLabelQueryData.Location = new Point(19, 20);
            this.dLabelQueryData.Name = "dLabelQueryData";
            this.dLabelQueryData.Size = new Size(72, 24);
            this.dLabelQueryData.TabIndex = 17;
            this.dLabelQueryData.Text = "查询内容";
            // 
            // dTextBoxQueryData
            // 
            this.dTextBoxQueryData.BitmapCache = false;
            this.dTextBoxQueryData.Font = new Font("微软雅黑", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.dTextBoxQueryData.Location = new Point(94, 15);
            this.dTextBoxQueryData.Name = "dTextBoxQueryData";
            this.dTextBoxQueryData.Size = new Size(254, 33);
            this.dTextBoxQueryData.TabIndex = 0;
            this.dTextBoxQueryData.TransparencyKey = Color.Empty;
            this.dTextBoxQueryData.WaterFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.dTextBoxQueryData.WaterText = "";
            this.dTextBoxQueryData.WaterTextOffset = new Point(0, 0);
            // 
            // dButtonQuery
            // 
            this.dButtonQuery.BaseColor = Color.FromArgb(192, 255, 160);
            this.dButtonQuery.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.dButtonQuery.HoverColor = Color.FromArgb(100, 192, 255, 160);
            this.dButtonQuery.Location = new Point(25, 17);
            this.dButtonQuery.Name = "dButtonQuery";
            this.dButtonQuery.PressColor = Color.FromArgb(50, 192, 255, 160);
            this.dButtonQuery.Size = new Size(101, 38);
            this.dButtonQuery.Text = "查询";
            this.dButtonQuery.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // dGridListData
            // 
            this.dGridListData.BackPageButton.AdaptImage = true;
            this.dGridListData.BackPageButton.BaseColor = Color.FromArgb(239, 239, 239);
            this.dGridListData.BackPageButton.ButtonBorderColor = Color.FromArgb(219, 219, 219);
            this.dGridListData.BackPageButton.Cursor = Cursors.Hand;
            this.dGridListData.BackPageButton.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.dGridListData.BackPageButton.HoverColor = Color.FromArgb(219, 219, 219);
            this.dGridListData.BackPageButton.Location = new Point(680, 4);
            this.dGridListData.BackPageButton.Name = "BtnBackPage";
            this.dGridListData.BackPageButton.PressColor = Color.FromArgb(179, 179, 179);
            this.dGridListData.BackPageButton.Radius = 0;
            this.dGridListData.BackPageButton.Size = new Size(50, 24);
            this.dGridListData.BackPageButton.Text = "上一页";
            this.dGridListData.BackPageButton.TextAlign = ContentAlignment.MiddleCenter;
            this.dGridListData.BackPageButton.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            this.dGridListData.Borders.AllColor = Color.Silver;
            this.dGridListData.Borders.BottomColor = Color.Silver;
            this.dGridListData.Borders.LeftColor = Color.Silver;
            this.dGridListData.Borders.RightColor = Color.Silver;
            this.dGridListData.Borders.TopColor = Color.Silver;
            this.dGridListData.ColumnHeight = 40;
            this.dGridListData.Dock = DockStyle.Fill;
            this.dGridListData.DoubleItemsBackColor = Color.FromArgb(245, 245, 245);
            this.dGridListData.EnabledOrder = false;
            this.dGridListData.FirstPageButton.AdaptImage = true;
            this.dGridListData.FirstPageButton.BaseColor = Color.FromArgb(239, 239, 239);
            this.dGridListData.FirstPageButton.ButtonBorderColor = Color.FromArgb(219, 219, 219);
            this.dGridListData.FirstPageButton.Cursor = Cursors.Hand;
            this.dGridListData.FirstPageButton.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.dGridListData.FirstPageButton.HoverColor = Color.FromArgb(219, 219, 219);
            this.dGridListData.FirstPageButton.Location = new Point(632, 4);
            this.dGridListData.FirstPageButton.Name = "BtnFistPage";
            this.dGridListData.FirstPageButton.PressColor = Color.FromArgb(179, 179, 179);
            this.dGridListData.FirstPageButton.Radius = 0;
            this.dGridListData.FirstPageButton.Size = new Size(44, 24);
            this.dGridListData.FirstPageButton.Text = "首页";
            this.dGridListData.FirstPageButton.TextAlign = ContentAlignment.MiddleCenter;
            this.dGridListData.FirstPageButton.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            this.dGridListData.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.dGridListData.ForeColor = Color.Gray;
            this.dGridListData.GoPageButton.AdaptImage = true;
            this.dGridListData.GoPageButton.BaseColor = Color.FromArgb(239, 239, 239);
            this.dGridListData.GoPageButton.ButtonBorderColor = Color.FromArgb(30, 0, 0, 0);
            this.dGridListData.GoPageButton.Cursor = Cursors.Hand;
            this.dGridListData.GoPageButton.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.dGridListData.GoPageButton.HoverColor = Color.FromArgb(219, 219, 219);
            this.dGridListData.GoPageButton.Location = new Point(290, 4);
            this.dGridListData.GoPageButton.Name = "BtnGoPage";
            this.dGridListData.GoPageButton.PressColor = Color.FromArgb(179, 179, 179);
            this.dGridListData.GoPageButton.Radius = 0;
            this.dGridListData.GoPageButton.Size = new Size(44, 24);
            this.dGridListData.GoPageButton.Text = "跳转";
            this.dGridListData.GoPageButton.TextAlign = ContentAlignment.MiddleCenter;
            this.dGridListData.GoPageButton.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            this.dGridListData.GridLineColor = Color.Silver;
            this.dGridListData.GridLineShowMode = GridLineShowModes.ShowAll;
            this.dGridListData.HeaderFont = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.dGridListData.HeaderForeColor = Color.FromArgb(64, 64, 64);
            this.dGridListData.HScrollBar.AutoSize = false;
            this.dGridListData.HScrollBar.Fillet = true;
            this.dGridListData.HScrollBar.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.dGridListData.HScrollBar.Location = new Point(0, 56);
            this.dGridListData.HScrollBar.Name = "";
            this.dGridListData.HScrollBar.Orientation = Orientation.Horizontal;
            this.dGridListData.HScrollBar.ScrollBarPartitionWidth = new Padding(5);
            this.dGridListData.HScrollBar.Size = new Size(836, 12);
            this.dGridListData.HScrollBar.Visible = false;
            this.dGridListData.LastPageButton.AdaptImage = true;
            this.dGridListData.LastPageButton.BaseColor = Color.FromArgb(239, 239, 239);
            this.dGridListData.LastPageButton.ButtonBorderColor = Color.FromArgb(219, 219, 219);
            this.dGridListData.LastPageButton.Cursor = Cursors.Hand;
            this.dGridListData.LastPageButton.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.dGridListData.LastPageButton.HoverColor = Color.FromArgb(219, 219, 219);
            this.dGridListData.LastPageButton.Location = new Point(788, 4);
            this.dGridListData.LastPageButton.Name = "BtnLastPage";
            this.dGridListData.LastPageButton.PressColor = Color.FromArgb(179, 179, 179);
            this.dGridListData.LastPageButton.Radius = 0;
            this.dGridListData.LastPageButton.Size = new Size(44, 24);
            this.dGridListData.LastPageButton.Text = "末页";
            this.dGridListData.LastPageButton.TextAlign = ContentAlignment.MiddleCenter;
            this.dGridListData.LastPageButton.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            this.dGridListData.Location = new Point(0, 0);
            this.dGridListData.Name = "dGridListData";
            this.dGridListData.NextPageButton.AdaptImage = true;
            this.dGridListData.NextPageButton.BaseColor = Color.FromArgb(239, 239, 239);
            this.dGridListData.NextPageButton.ButtonBorderColor = Color.FromArgb(219, 219, 219);
            this.dGridListData.NextPageButton.Cursor = Cursors.Hand;
            this.dGridListData.NextPageButton.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.dGridListData.NextPageButton.HoverColor = Color.FromArgb(219, 219, 219);
            this.dGridListData.NextPageButton.Location = new Point(734, 4);
            this.dGridListData.NextPageButton.Name = "BtnNextPage";
            this.dGridListData.NextPageButton.PressColor = Color.FromArgb(179, 179, 179);
            this.dGridListData.NextPageButton.Radius = 0;
            this.dGridListData.NextPageButton.Size = new Size(50, 24);
            this.dGridListData.NextPageButton.Text = "下一页";
            this.dGridListData.NextPageButton.TextAlign = ContentAlignment.MiddleCenter;
            this.dGridListData.NextPageButton.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            this.dGridListData.RowHeight = 40;
            this.dGridListData.SelectedItem = null;
            this.dGridListData.Size = new Size(836, 322);
            this.dGridListData.TabIndex = 4;
            this.dGridListData.Text = "dSkinGridListData";
            this.dGridListData.VScrollBar.AutoSize = false;
            this.dGridListData.VScrollBar.BitmapCache = true;
            this.dGridListData.VScrollBar.Fillet = true;
            this.dGridListData.VScrollBar.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.dGridListData.VScrollBar.LargeChange = 1000;
            this.dGridListData.VScrollBar.Location = new Point(823, 1);
            this.dGridListData.VScrollBar.Margin = new Padding(1);
            this.dGridListData.VScrollBar.Maximum = 10000;
            this.dGridListData.VScrollBar.Name = "";
            this.dGridListData.VScrollBar.ScrollBarPartitionWidth = new Padding(5);
            this.dGridListData.VScrollBar.Size = new Size(12, 247);
            this.dGridListData.VScrollBar.SmallChange = 500;
            this.dGridListData.VScrollBar.Visible = false;
            this.dGridListData.AcceptTask += new EventHandler<AcceptTaskEventArgs>(this.DGridListData_AcceptTask);
            // 
            // dPanelMain
            // 
            this.dPanelMain.BackColor = Color.FromArgb(180, 255, 255, 255);
            this.dPanelMain.Controls.Add(this.dPanelData);
            this.dPanelMain.Controls.Add(this.dPanelOperation);
            this.dPanelMain.Dock = DockStyle.Fill;
            this.dPanelMain.Location = new Point(4, 30);
            this.dPanelMain.Name = "dPanelMain";
            this.dPanelMain.RightBottom = ((Image)(resources.GetObject("dPanelMain.RightBottom")));
            this.dPanelMain.Size = new Size(842, 391);
            this.dPanelMain.TabIndex = 13;
            this.dPanelMain.Text = "dSkinPanel1";
            // 
            // dPanelData
            // 
            this.dPanelData.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dPanelData.BackColor = Color.Transparent;
            this.dPanelData.Controls.Add(this.dGridListData);
            this.dPanelData.Location = new Point(3, 66);
            this.dPanelData.Name = "dPanelData";
            this.dPanelData.RightBottom = ((Image)(resources.GetObject("dPanelData.RightBottom")));
            this.dPanelData.Size = new Size(836, 322);
            this.dPanelData.TabIndex = 12;
            this.dPanelData.Text = "dSkinPanel1";
            // 
            // dButtonImport
            // 
            this.dButtonImport.AdaptImage = true;
            this.dButtonImport.BaseColor = Color.FromArgb(254, 183, 19);
            this.dButtonImport.ButtonBorderColor = Color.FromArgb(254, 183, 19);
            this.dButtonImport.ButtonBorderWidth = 1;
            this.dButtonImport.DialogResult = DialogResult.None;
            this.dButtonImport.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.dButtonImport.ForeColor = Color.White;
            this.dButtonImport.HoverColor = Color.Empty;
            this.dButtonImport.HoverImage = null;
            this.dButtonImport.Location = new Point(471, 10);
            this.dButtonImport.Name = "dButtonImport";
            this.dButtonImport.NormalImage = null;
            this.dButtonImport.PressColor = Color.Empty;
            this.dButtonImport.PressedImage = null;
            this.dButtonImport.Radius = 5;
            this.dButtonImport.ShowButtonBorder = true;
            this.dButtonImport.Size = new Size(100, 40);
            this.dButtonImport.TabIndex = 27;
            this.dButtonImport.Text = "导入";
            this.dButtonImport.TextAlign = ContentAlignment.MiddleCenter;
            this.dButtonImport.TextPadding = 0;
            this.dButtonImport.Click += new EventHandler(this.dButtonImport_Click);
            // 
            // OrderManagerForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(850, 425);
            this.CloseBox.HoverBackColor = Color.FromArgb(20, 5, 0, 0);
            this.CloseBox.NormalColor = Color.White;
            this.CloseBox.Radius = 3;
            this.CloseBox.ToolTip = "关闭";
            this.Controls.Add(this.dPanelMain);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.IsLayeredWindowForm = false;
            this.MaxBox.HoverBackColor = Color.FromArgb(20, 5, 0, 0);
            this.MaxBox.NormalColor = Color.White;
            this.MaxBox.PressBackColor = Color.FromArgb(80, 10, 0, 0);
            this.MaxBox.Radius = 3;
            this.MaxBox.ToolTip = "最大化";
            this.MaximizeBox = false;
            this.MinBox.HoverBackColor = Color.FromArgb(20, 5, 0, 0);
            this.MinBox.NormalColor = Color.White;
            this.MinBox.PressBackColor = Color.FromArgb(80, 10, 0, 0);
            this.MinBox.Radius = 3;
            this.MinBox.ToolTip = "最小化";
            this.MinimizeBox = false;
            this.Name = "OrderManagerForm";
            this.NormalBox.NormalColor = Color.White;
            this.NormalBox.PressBackColor = Color.FromArgb(80, 10, 0, 0);
            this.NormalBox.Radius = 3;
            this.NormalBox.ToolTip = "还原";
            this.ShowInTaskbar = false;
            this.Text = "工单管理";
            this.Load += new EventHandler(this.OrderManagerForm_Load);
            this.dPanelOperation.ResumeLayout(false);
            this.dPanelOperation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGridListData)).EndInit();
            this.dPanelMain.ResumeLayout(false);
            this.dPanelData.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
