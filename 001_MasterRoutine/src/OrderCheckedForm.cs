/*
 * Lets the operator choose the work order for production from the local work-order table. The list
 * is reloaded each time the form becomes visible, and the order already in OrderManager.OrderInfo
 * is preselected. OK or a double click checks the packing ratio of the selected order and builds a
 * new OrderModel from it. The form then closes with DialogResult.OK. Cancel closes it with
 * DialogResult.Cancel and leaves OrderInfo unchanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SmartNet;
using Traceability;

namespace MasterRoutine
{
    /// <summary>
    /// 工单选择
    /// Lists the local work orders each time it is shown; choosing one (OK button or a double
    /// click) sets OrderManager.OrderInfo from it and closes with DialogResult.OK.
    /// </summary>
    public class OrderCheckedForm : FormBase
    {
        private DataGridView dataGridOrders;
        private FlowLayoutPanel panelButtons;
        private Button buttonOk;
        private Button buttonCancel;
        /// <summary>
        /// Holds the rows bound to the grid, so a grid row index is also an index into this list.
        /// </summary>
        private List<Traceability.Model.GD_WorkOrder> orders = new List<Traceability.Model.GD_WorkOrder>();

        public OrderCheckedForm()
        {
            InitializeComponent();
        }

        // One instance is shown again for every start, so the list is read whenever it appears.
        private void OrderCheckedForm_VisibleChanged(object sender, EventArgs e)
        {
            if (!Visible)
            {
                return;
            }
            // All orders are read with no filter, newest CreationDate first. A null result becomes
            // an empty list, so the binding and the loop below always have a list.
            orders = new Traceability.BLL.GD_WorkOrder(Program.AppSettings.DateBaseType).GetModelList("", " CreationDate desc") ?? new List<Traceability.Model.GD_WorkOrder>();
            dataGridOrders.DataSource = orders;
            // The order in production is selected, so OK keeps it.
            dataGridOrders.ClearSelection();
            // Orders are matched on OrderSN; the matching row is selected and made current.
            for (int i = 0; i < orders.Count; i++)
            {
                if (orders[i].OrderSN == OrderManager.OrderInfo?.OrderSN)
                {
                    dataGridOrders.Rows[i].Selected = true;
                    dataGridOrders.CurrentCell = dataGridOrders.Rows[i].Cells[0];
                }
            }
        }

        private void ButtonOk_Click(object sender, EventArgs e)
        {
            if (dataGridOrders.SelectedRows.Count == 0)
            {
                MessageBoxTips.Show("请选择一个工单！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Works because the grid is bound straight to orders and only one row can be selected.
            Traceability.Model.GD_WorkOrder workOrder = orders[dataGridOrders.SelectedRows[0].Index];
            // The packing ratio reads "items:boxes", e.g. "12:1" gives 12 items to a box.
            string[] ratio = (workOrder.PackingRatio ?? "").Split(':');
            // Both parts must parse as integers and the box count must not be zero, so the
            // division below cannot fail. "24:2" gives 12 per box; "25:2" also gives 12, because
            // integer division drops the remainder.
            if (ratio.Length < 2 || !int.TryParse(ratio[0], out int items) || !int.TryParse(ratio[1], out int boxes) || boxes == 0)
            {
                MessageBoxTips.Show("包装关系没有确定，请定义！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            OrderManager.OrderInfo = new OrderModel
            {
                OrderSN = workOrder.OrderSN,
                OrderNo = workOrder.OrderNo,
                BatchNo = workOrder.BatchNo,
                PRODUCT_ID = workOrder.ProductCode,
                PRODUCT_NAME = workOrder.ProductName,
                ProduceDate = workOrder.ProduceDate,
                ExpiredDate = workOrder.ExpiredDate,
                OtherAttribute = workOrder.OtherAttribute,
                Lv1GradePackageNumbers = items / boxes,
                PlannedQuantity = workOrder.PlanNumber,
                ExceededPlanned = true
            };
            // Setting DialogResult on a modal form closes it.
            DialogResult = DialogResult.OK;
        }

        private void DataGridOrders_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for a header double click, which is ignored.
            if (e.RowIndex >= 0)
            {
                ButtonOk_Click(sender, e);
            }
        }

        private static DataGridViewTextBoxColumn Column(string name, string property)
        {
            // Columns bind by DataPropertyName because AutoGenerateColumns is off.
            return new DataGridViewTextBoxColumn { HeaderText = name, DataPropertyName = property, Width = 120 };
        }

        private void InitializeComponent()
        {
            dataGridOrders = new DataGridView();
            panelButtons = new FlowLayoutPanel();
            buttonOk = new Button();
            buttonCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(dataGridOrders)).BeginInit();
            panelButtons.SuspendLayout();
            SuspendLayout();
            dataGridOrders.AllowUserToAddRows = false;
            dataGridOrders.AllowUserToDeleteRows = false;
            dataGridOrders.AutoGenerateColumns = false;
            dataGridOrders.Columns.AddRange(new DataGridViewColumn[]
            {
                Column("工单编号", "OrderNo"),
                Column("批次编号", "BatchNo"),
                Column("产品代码", "ProductCode"),
                Column("产品名称", "ProductName"),
                Column("包装比例", "PackingRatio"),
                Column("计划数量", "PlanNumber"),
                Column("生产日期", "ProduceDate"),
                Column("有效日期", "ExpiredDate"),
                Column("班组代码", "TeamCode")
            });
            dataGridOrders.Dock = DockStyle.Fill;
            dataGridOrders.MultiSelect = false;
            dataGridOrders.Name = "dataGridOrders";
            dataGridOrders.ReadOnly = true;
            dataGridOrders.RowHeadersVisible = false;
            dataGridOrders.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridOrders.CellDoubleClick += new DataGridViewCellEventHandler(DataGridOrders_CellDoubleClick);
            panelButtons.Controls.Add(buttonCancel);
            panelButtons.Controls.Add(buttonOk);
            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.FlowDirection = FlowDirection.RightToLeft;
            panelButtons.Height = 50;
            panelButtons.Name = "panelButtons";
            buttonOk.Font = new Font("微软雅黑", 12F);
            buttonOk.Name = "buttonOk";
            buttonOk.Size = new Size(100, 38);
            buttonOk.Text = "确定";
            buttonOk.Click += new EventHandler(ButtonOk_Click);
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Font = new Font("微软雅黑", 12F);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(100, 38);
            buttonCancel.Text = "取消";
            CancelButton = buttonCancel;
            ClientSize = new Size(850, 425);
            Controls.Add(dataGridOrders);
            Controls.Add(panelButtons);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "OrderCheckedForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "工单选择";
            VisibleChanged += new EventHandler(OrderCheckedForm_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(dataGridOrders)).EndInit();
            panelButtons.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
