/*
 * Grid-list cell template holding Edit and Delete buttons. Each click passes a task name and the
 * value of the first cell in this cell's row to SendTask. That first column is therefore what
 * identifies the record being acted on.
 */
using DSkin.Controls;
using DSkin.DirectUI;
using System.Drawing;

namespace MasterRoutine
{
    /// <summary>
    /// 表格中的操作按钮
    /// </summary>
    public class CellOperate : DSkinGridListCellTemplate
    {
        #region 组件

        private DuiButton dButtonEdit;
        private DuiButton dButtonDelete;

        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public CellOperate()
        {
            InitializeComponent();
        }

        #endregion

        #region 初始化

        private void InitializeComponent()
        {
            this.dButtonEdit = new DuiButton();
            this.dButtonDelete = new DuiButton();
            // 
            // dButtonEdit
            // 
            this.dButtonEdit.ButtonStyle = ButtonStyles.OnlyTransparentBack;
            this.dButtonEdit.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.dButtonEdit.HoverColor = Color.Empty;
            this.dButtonEdit.Location = new Point(12, 7);
            this.dButtonEdit.Name = "dButtonEdit";
            this.dButtonEdit.PressColor = Color.Empty;
            this.dButtonEdit.Size = new Size(60, 26);
            this.dButtonEdit.Text = "编辑";
            this.dButtonEdit.TextAlign = ContentAlignment.MiddleCenter;
            this.dButtonEdit.MouseClick += DButtonEdit_MouseClick;
            //
            // dButtonDelete
            // 
            this.dButtonDelete.BaseColor = Color.FromArgb(255, 192, 192);
            this.dButtonDelete.ButtonStyle = ButtonStyles.OnlyTransparentBack;
            this.dButtonDelete.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.dButtonDelete.HoverColor = Color.Empty;
            this.dButtonDelete.Location = new Point(78, 7);
            this.dButtonDelete.Name = "dButtonDelete";
            this.dButtonDelete.PressColor = Color.Empty;
            this.dButtonDelete.Size = new Size(60, 26);
            this.dButtonDelete.Text = "删除";
            this.dButtonDelete.TextAlign = ContentAlignment.MiddleCenter;
            this.dButtonDelete.MouseClick += DButtonDelete_MouseClick;
            //
            // CellOperate
            //
            this.Controls.Add(this.dButtonEdit);
            this.Controls.Add(this.dButtonDelete);
            this.Size = new Size(150, 40);
        }

        #endregion

        #region 事件处理

        /// <summary>
        /// 点击编辑按钮
        /// </summary>
        private void DButtonEdit_MouseClick(object sender, DSkin.DirectUI.DuiMouseEventArgs e)
        {
            // Cells[0] is read at click time, so it gives the row's current value rather than one
            // captured when the cell was built.
            SendTask("Edit", DSkinGridListCell.DSkinGridListRow.Cells[0].Value);
        }

        /// <summary>
        /// 点击删除按钮
        /// </summary>
        private void DButtonDelete_MouseClick(object sender, DSkin.DirectUI.DuiMouseEventArgs e)
        {
            // Same lookup as Edit; only the task name differs.
            SendTask("Delete", DSkinGridListCell.DSkinGridListRow.Cells[0].Value);
        }

        #endregion
    }
}
