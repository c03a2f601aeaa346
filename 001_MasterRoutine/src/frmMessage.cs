/*
 * Dialog that edits one integer station index. The caller sets Index, shows the dialog and reads
 * Index back after OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ICRSystem
{
    /// <summary>
    /// 工位确认
    /// Shows the station index for a reprinted label; the operator keeps or changes it and confirms
    /// with OK. Index is read back after the dialog closes.
    /// </summary>
    public class frmMessage : Form
    {
        private Label labelIndex;
        private NumericUpDown numericIndex;
        private Button buttonOk;
        private Button buttonCancel;

        public frmMessage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 工位号
        /// </summary>
        public int Index
        {
            // NumericUpDown holds a decimal; with no decimal places the cast is exact.
            get { return (int)numericIndex.Value; }
            // The range is the full int range, so any int can be assigned.
            set { numericIndex.Value = value; }
        }

        private void InitializeComponent()
        {
            labelIndex = new Label();
            numericIndex = new NumericUpDown();
            buttonOk = new Button();
            buttonCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(numericIndex)).BeginInit();
            SuspendLayout();
            labelIndex.AutoSize = true;
            labelIndex.Font = new Font("微软雅黑", 12F);
            labelIndex.Location = new Point(20, 24);
            labelIndex.Name = "labelIndex";
            labelIndex.Text = "工位号";
            numericIndex.Font = new Font("微软雅黑", 12F);
            numericIndex.Location = new Point(100, 20);
            numericIndex.Maximum = int.MaxValue;
            numericIndex.Minimum = int.MinValue;
            numericIndex.Name = "numericIndex";
            numericIndex.Size = new Size(160, 29);
            buttonOk.DialogResult = DialogResult.OK;
            buttonOk.Font = new Font("微软雅黑", 12F);
            buttonOk.Location = new Point(40, 70);
            buttonOk.Name = "buttonOk";
            buttonOk.Size = new Size(100, 38);
            buttonOk.Text = "确定";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Font = new Font("微软雅黑", 12F);
            buttonCancel.Location = new Point(160, 70);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(100, 38);
            buttonCancel.Text = "取消";
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            ClientSize = new Size(300, 125);
            Controls.Add(labelIndex);
            Controls.Add(numericIndex);
            Controls.Add(buttonOk);
            Controls.Add(buttonCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmMessage";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "补印箱码";
            ((System.ComponentModel.ISupportInitialize)(numericIndex)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
