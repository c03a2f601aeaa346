/*
 * Drives the main window's query tab and its settings buttons. Clicking the query text box sends
 * scanner input to the query handler. The query button turns the chosen type and text into a
 * lookup on the Lv1/Lv2 code table and rebuilds the result grid. The export button writes the
 * grid's bound DataTable to a timestamped CSV file. The parameter and camera buttons refuse to
 * open while RunningState is set, but the login, user, product and team dialogs open at any time.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DSkin.Controls;
using DSkin.Forms;
using SmartNet;
using Traceability.BLL;
using Traceability.Reference;

namespace MasterRoutine
{
	public partial class MainForm : DSkinForm
    {
        #region 查询

        /// <summary>
        /// 鼠标单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DTextBoxQueryData_MouseClick(object sender, MouseEventArgs e)
        {
            // Every earlier subscriber is removed first, so a scan after the click reaches only
            // QueryData_ScannerDataFinished; without this, handlers attached for other inputs
            // would also receive the same code.
            this.ClearScannerDataFinished();                       //清除扫描事件订阅的方法集合
            ScannerDataEvent += new ScannerDataFinished(QueryData_ScannerDataFinished);
        }

        /// <summary>
        /// 查询按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DButtonQuery_Click(object sender, EventArgs e)
        {
            // Both checks return before any change to the grid, so an empty type or empty text
            // leaves the previous results on screen.
            if (dComboBoxQueryType.Text.Length == 0) 
            {
                MessageBoxTips.Show("请选择查询类型！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (dTextBoxQueryData.Text.Length == 0)
            {
                MessageBoxTips.Show("请输入查询内容！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            string QueryValues = dTextBoxQueryData.Text;
            // The combo box index is parsed as the enum's numeric value, so the item order in
            // dComboBoxQueryType must match the ESelectDataType values; for example, index 2
            // becomes the member whose value is 2.
            ESelectDataType type = (ESelectDataType)Enum.Parse(typeof(ESelectDataType), dComboBoxQueryType.SelectedIndex.ToString());
            DataTable dataTable = null;
            // Columns are rebuilt on each query, and clearing them first keeps repeated queries
            // from stacking duplicate columns.
            dGridListQuery.Columns.Clear();


            #region 添加查询结果列

            switch (type)
            {
                // Each case adds the same two code columns, bound by DataPropertyName to the
                // Lv1Code and Lv2Code columns of the returned table, then reads from a table
                // object built for the configured database type.
                case ESelectDataType.SelectLv1Lv2DataByLv1Code:
                    dGridListQuery.Columns.Add(new DSkinGridListColumn { Name = "盒码", DataPropertyName = "Lv1Code", Width = 300, ItemType = ControlType.TextBox });
                    dGridListQuery.Columns.Add(new DSkinGridListColumn { Name = "箱码", DataPropertyName = "Lv2Code", Width = 300, ItemType = ControlType.TextBox });
                    dataTable = new SC_Lv1Lv2Table(Program.AppSettings.DateBaseType).GetDataTable_FromLv1Code(QueryValues);
                    break;

                case ESelectDataType.SelectLv1Lv2DataByLv2Code:
                    dGridListQuery.Columns.Add(new DSkinGridListColumn { Name = "盒码", DataPropertyName = "Lv1Code", Width = 300, ItemType = ControlType.TextBox });
                    dGridListQuery.Columns.Add(new DSkinGridListColumn { Name = "箱码", DataPropertyName = "Lv2Code", Width = 300, ItemType = ControlType.TextBox });
                    dataTable = new SC_Lv1Lv2Table(Program.AppSettings.DateBaseType).GetDataTable_FromLv2Code(QueryValues);
                    break;

                case ESelectDataType.SelectLv1Lv2DataByOrderNo:
                    dGridListQuery.Columns.Add(new DSkinGridListColumn { Name = "盒码", DataPropertyName = "Lv1Code", Width = 300, ItemType = ControlType.TextBox });
                    dGridListQuery.Columns.Add(new DSkinGridListColumn { Name = "箱码", DataPropertyName = "Lv2Code", Width = 300, ItemType = ControlType.TextBox });
                    // Single quotes in the input are doubled so the value stays inside the SQL
                    // string literal; an order number A'1 becomes OrderNo='A''1'.
                    dataTable = new SC_Lv1Lv2Table(Program.AppSettings.DateBaseType).GetDataTable_FromStrWhere("OrderNo='" + QueryValues.Replace("'", "''") + "'");
                    break;
            }


            // The shared columns are appended after the switch, so the two code columns come first
            // whichever query type ran.
            dGridListQuery.Columns.Add(new DSkinGridListColumn { Name = "工单序列", DataPropertyName = "OrderSN", Width = 150, ItemType = ControlType.TextBox });
            dGridListQuery.Columns.Add(new DSkinGridListColumn { Name = "工单编号", DataPropertyName = "OrderNo", Width = 150, ItemType = ControlType.TextBox });
            dGridListQuery.Columns.Add(new DSkinGridListColumn { Name = "批次编号", DataPropertyName = "BatchNo", Width = 150, ItemType = ControlType.TextBox });
            dGridListQuery.Columns.Add(new DSkinGridListColumn { Name = "产品代码", DataPropertyName = "ProductCode", Width = 150, ItemType = ControlType.TextBox });
            dGridListQuery.Columns.Add(new DSkinGridListColumn { Name = "关联时间", DataPropertyName = "CodeDate", Width = 150, ItemType = ControlType.TextBox });
            dGridListQuery.Columns.Add(new DSkinGridListColumn { Name = "生产日期", DataPropertyName = "ProduceDate", Width = 150, ItemType = ControlType.TextBox });
            dGridListQuery.Columns.Add(new DSkinGridListColumn { Name = "有效日期", DataPropertyName = "ExpiredDate", Width = 150, ItemType = ControlType.TextBox });
            dGridListQuery.Columns.Add(new DSkinGridListColumn { Name = "处理标志", DataPropertyName = "HandleState", Width = 150, ItemType = ControlType.TextBox });
            dGridListQuery.Columns.Add(new DSkinGridListColumn { Name = "上传标志", DataPropertyName = "UpLoadState", Width = 150, ItemType = ControlType.TextBox });
            dGridListQuery.Columns.Add(new DSkinGridListColumn { Name = "备注", DataPropertyName = "OtherAttribute", Width = 150, ItemType = ControlType.TextBox });
            #endregion


            // A type outside the three cases leaves dataTable null, and the grid then keeps its
            // previous DataSource under the newly built columns.
            if (dataTable != null)
            {
                dGridListQuery.DataSource = dataTable;
            }
        }


        #endregion


     
        private void DButtonExport_Click(object sender, EventArgs e)
        {
            // The export reads back whatever table the last query bound, so it needs a prior query
            // that returned at least one row.
            DataTable dt = (DataTable)dGridListQuery.DataSource;
            if (dt != null && dt.Rows.Count > 0)
            {
                string exportDir = "";
                FolderBrowserDialog dialog = new FolderBrowserDialog();      //选择文件夹
                // Cancelling the folder dialog ends the export without showing any message.
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    exportDir = dialog.SelectedPath;
                }
                else
                {
                    return;
                }
                // The file name is the current local time down to the millisecond, 17 digits, so
                // exports made in different milliseconds get different files in the chosen folder.
                string filename = string.Format("{0}\\{1}.csv", exportDir, DateTime.Now.ToString("yyyyMMddHHmmssfff"));
                // The CSV conversion runs inside MessageBoxTips.Processing and receives the table
                // and path captured above.
                MessageBoxTips.Processing(() => {
                    SmartNet.CSVFileHelper.DtConvertToCsv(dt, filename);
                });
            }
            else
            {
                MessageBoxTips.Show("没有查询到数据！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            
        }

        private void DGridListQuery_AcceptTask(object sender, DSkin.DirectUI.AcceptTaskEventArgs e)
        {

        }





        private void DButtonSetting_Click(object sender, EventArgs e)
        {
            // Settings stay closed while the line is running; the user has to stop it first.
            if (this.RunningState)
            {
                MessageBoxTips.Show("请停止运行，在操作！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            this.OpenParametersSetting();
        }

        private void DButtonCamera_Click(object sender, EventArgs e)
        {
            if (this.RunningState)
            {
                MessageBoxTips.Show("请停止运行，在操作！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // The using block disposes the camera form once its modal dialog closes.
            using (CameraForm cameraForm = new CameraForm())               //打开相机设置窗体
            {
                cameraForm.ShowDialog(this);
                int SettingIndex = cameraForm.SettingIndex;
            }
        }

        private void DButtonInterface_Click(object sender, EventArgs e)
        {
            // Unlike the settings and camera buttons, login is not blocked by RunningState.
            using (LoginForm form = new LoginForm(Program.AppSettings.MainFormName))
            {
                form.ShowDialog(this);
            }
        }

        private void DButtonUserMeter_Click(object sender, EventArgs e)
        {
            using (UserManageForm userManageForm = new UserManageForm(true, true))
            {
                userManageForm.ShowDialog(this);
            }
        }

        private void DButtonProductMeter_Click(object sender, EventArgs e)
        {
            using (ProductManagerForm productManagerForm = new ProductManagerForm(true, true))
            {
                productManagerForm.ShowDialog(this);
            }
        }

        private void DButtonTeamMeter_Click(object sender, EventArgs e)
        {
            using (TeamManagerForm teamManagerForm = new TeamManagerForm(true, true))
            {
                teamManagerForm.ShowDialog(this);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // DisposeMethod runs only on an explicit dispose with components present, once (its
            // Application.Exit closes and disposes the form again), before the components are
            // released and before the base form is disposed.
            if (disposing && components != null && !exitJob)
            {
                this.DisposeMethod();
                components.Dispose();
            }
            // base.Dispose sits outside the guard, so it runs on every call, including
            // non-disposing calls and calls made after exitJob is set.
            base.Dispose(disposing);
        }
    }
}
