/*
 * Gives a read-only, full-row-select table window. The columns come from the constructor
 * arguments, and derived forms fill the rows through the protected grid. On load it takes its
 * colours and background from the owner form. Without an owner it uses a fixed green.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MasterRoutine
{
    /// <summary>
    /// 数据列表窗体
    /// Read-only table shared by the user, product and team manager forms.
    /// </summary>
    public class RecordsForm : FormBase
    {
        /// <summary>
        /// Protected, so the manager forms can fill and read the grid.
        /// </summary>
        protected readonly DataGridView dataGridRecords = new DataGridView();

        public RecordsForm(string title, params string[] columns)
        {
            ((System.ComponentModel.ISupportInitialize)(dataGridRecords)).BeginInit();
            SuspendLayout();
            dataGridRecords.AllowUserToAddRows = false;
            dataGridRecords.AllowUserToDeleteRows = false;
            dataGridRecords.Dock = DockStyle.Fill;
            dataGridRecords.Name = "dataGridRecords";
            dataGridRecords.ReadOnly = true;
            dataGridRecords.RowHeadersVisible = false;
            dataGridRecords.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            foreach (string column in columns)
            {
                // Each string serves as both the column name and its header, so column names must
                // be unique.
                dataGridRecords.Columns.Add(column, column);
            }
            ClientSize = new Size(850, 425);
            Controls.Add(dataGridRecords);
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = title;
            Load += new EventHandler(RecordsForm_Load);
            ((System.ComponentModel.ISupportInitialize)(dataGridRecords)).EndInit();
            ResumeLayout(false);
        }

        private void RecordsForm_Load(object sender, EventArgs e)
        {
            if (Owner != null)
            {
                // Alpha is forced to 255, so the form gets an opaque copy of the owner's colour.
                BackColor = Color.FromArgb(255, Owner.BackColor);
                BackgroundImage = Owner.BackgroundImage;
            }
            else
            {
                BackColor = Color.FromArgb(48, 166, 106);
            }
        }
    }
}
