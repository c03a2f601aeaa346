// Stand-in for the DSkin skinned-controls library: the data grid (columns, rows, data binding, cell templates, tasks).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using DSkin.DirectUI;

namespace DSkin.Controls
{
    public enum ControlType
    {
        Label,
        Text,
        TextBox
    }

    public enum GridLineShowModes
    {
        None,
        ShowAll,
        ShowHLine,
        ShowVLine
    }

    /// <summary>Look of a grid's scroll bar.</summary>
    public class DSkinScrollBarSettings
    {
        public bool AutoSize { get; set; }
        public bool BitmapCache { get; set; }
        public bool Fillet { get; set; }
        public Font Font { get; set; }
        public int LargeChange { get; set; }
        public int SmallChange { get; set; }
        public int Maximum { get; set; }
        public Point Location { get; set; }
        public Padding Margin { get; set; }
        public string Name { get; set; }
        public Orientation Orientation { get; set; }
        public int ScrollBarLenght { get; set; }
        public Padding ScrollBarPartitionWidth { get; set; }
        public Size Size { get; set; }
        public bool Visible { get; set; }
    }

    public class DSkinGridListColumn
    {
        /// <summary>Header text.</summary>
        public string Name { get; set; } = "";

        /// <summary>Column (DataTable) or property (object list) of the data source shown here.</summary>
        public string DataPropertyName { get; set; } = "";

        public int Width { get; set; } = 100;
        public ControlType ItemType { get; set; }

        /// <summary>A DSkinGridListCellTemplate type; each cell of the column gets its own instance.</summary>
        public Type CellTemplate { get; set; }

        public bool Visble { get; set; } = true;
    }

    public class DSkinGridListCell
    {
        internal DSkinGridListCell(DSkinGridListRow row, DSkinGridListColumn column, object value)
        {
            DSkinGridListRow = row;
            Column = column;
            Value = value;
        }

        public object Value { get; set; }
        public DSkinGridListColumn Column { get; }
        public DSkinGridListRow DSkinGridListRow { get; }

        /// <summary>The template element drawn in this cell, or null.</summary>
        public DSkinGridListCellTemplate Template { get; internal set; }
    }

    public class DSkinGridListRow
    {
        public DSkinGridListRow()
        {
            Cells = new List<DSkinGridListCell>();
        }

        public List<DSkinGridListCell> Cells { get; }
        public DSkinGridList Grid { get; internal set; }

        public Color ForeColor { get; set; } = Color.Empty;
    }

    /// <summary>A DirectUI element drawn inside a grid cell; it sends tasks to the grid's AcceptTask.</summary>
    public class DSkinGridListCellTemplate : DuiBaseControl
    {
        public DSkinGridListCell DSkinGridListCell { get; internal set; }

        protected void SendTask(string taskName, object data)
        {
            DSkinGridListCell?.DSkinGridListRow?.Grid?.OnAcceptTask(new AcceptTaskEventArgs(taskName, data));
        }
    }

    public class DSkinGridListColumnCollection : Collection<DSkinGridListColumn>
    {
        private readonly DSkinGridList grid;

        internal DSkinGridListColumnCollection(DSkinGridList grid) { this.grid = grid; }

        public void AddRange(DSkinGridListColumn[] columns)
        {
            foreach (DSkinGridListColumn c in columns)
                Add(c);
        }

        protected override void InsertItem(int index, DSkinGridListColumn item) { base.InsertItem(index, item); grid.ColumnsChanged(); }
        protected override void SetItem(int index, DSkinGridListColumn item) { base.SetItem(index, item); grid.ColumnsChanged(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); grid.ColumnsChanged(); }
        protected override void ClearItems() { base.ClearItems(); grid.ColumnsChanged(); }
    }

    public class DSkinGridListRowCollection : Collection<DSkinGridListRow>
    {
        private readonly DSkinGridList grid;

        internal DSkinGridListRowCollection(DSkinGridList grid) { this.grid = grid; }

        /// <summary>Adds a row holding the values, one per column in order.</summary>
        public DSkinGridListRow Add(params object[] values)
        {
            if (values != null && values.Length == 1 && values[0] is DSkinGridListRow given)
            {
                base.Add(given);
                return given;
            }
            DSkinGridListRow row = new DSkinGridListRow();
            for (int i = 0; i < grid.Columns.Count; i++)
                row.Cells.Add(new DSkinGridListCell(row, grid.Columns[i], values != null && i < values.Length ? values[i] : null));
            base.Add(row);
            return row;
        }

        protected override void InsertItem(int index, DSkinGridListRow item)
        {
            base.InsertItem(index, item);
            grid.AttachRow(item);
            grid.Invalidate();
        }

        protected override void SetItem(int index, DSkinGridListRow item)
        {
            grid.DetachRow(this[index]);
            base.SetItem(index, item);
            grid.AttachRow(item);
            grid.Invalidate();
        }

        protected override void RemoveItem(int index)
        {
            grid.DetachRow(this[index]);
            base.RemoveItem(index);
            grid.Invalidate();
        }

        protected override void ClearItems()
        {
            foreach (DSkinGridListRow row in this)
                grid.DetachRow(row);
            base.ClearItems();
            grid.Invalidate();
        }
    }

    public class DSkinGridList : DSkinBaseControl, ISupportInitialize
    {
        private readonly DSkinGridListRowCollection rows;
        private object dataSource;
        private bool bindingDirty;
        private int firstRow;

        /// <summary>Shown while the columns are wider than the grid; painting and clicks are shifted by its value.</summary>
        private readonly System.Windows.Forms.HScrollBar horizontal = new System.Windows.Forms.HScrollBar { Dock = DockStyle.Bottom, Visible = false, SmallChange = 20 };

        public DSkinGridList()
        {
            Columns = new DSkinGridListColumnCollection(this);
            rows = new DSkinGridListRowCollection(this);
            horizontal.ValueChanged += (s, e) => Invalidate();
            Controls.Add(horizontal);
        }

        public DSkinGridListColumnCollection Columns { get; }

        public DSkinGridListRowCollection Rows
        {
            get { EnsureBound(); return rows; }
        }

        public event EventHandler<AcceptTaskEventArgs> AcceptTask;

        public int ColumnHeight { get; set; } = 30;
        public int RowHeight { get; set; } = 30;
        public Color DoubleItemsBackColor { get; set; } = Color.Empty;
        public bool EnabledOrder { get; set; }
        public bool EnablePage { get; set; }
        public Color GridLineColor { get; set; } = Color.LightGray;
        public GridLineShowModes GridLineShowMode { get; set; } = GridLineShowModes.ShowAll;
        public Font HeaderFont { get; set; }
        public Color HeaderForeColor { get; set; } = Color.Black;
        public DuiButton FirstPageButton { get; } = new DuiButton();
        public DuiButton BackPageButton { get; } = new DuiButton();
        public DuiButton NextPageButton { get; } = new DuiButton();
        public DuiButton LastPageButton { get; } = new DuiButton();
        public DuiButton GoPageButton { get; } = new DuiButton();
        public DSkinScrollBarSettings HScrollBar { get; } = new DSkinScrollBarSettings();
        public DSkinScrollBarSettings VScrollBar { get; } = new DSkinScrollBarSettings();

        /// <summary>A DataTable/DataView, or a list of objects; the columns' DataPropertyName picks what each shows.</summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                bindingDirty = true;
                firstRow = 0;
                Invalidate();
            }
        }

        /// <summary>The selected row (first of SelectedItems), or null.</summary>
        public DSkinGridListRow SelectedItem
        {
            get { EnsureBound(); return SelectedItems.Count > 0 ? SelectedItems[0] : null; }
            set
            {
                SelectedItems.Clear();
                if (value != null)
                    SelectedItems.Add(value);
                Invalidate();
            }
        }

        public List<DSkinGridListRow> SelectedItems { get; } = new List<DSkinGridListRow>();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        internal void ColumnsChanged()
        {
            if (dataSource != null)
                bindingDirty = true;
            Invalidate();
        }

        internal void AttachRow(DSkinGridListRow row)
        {
            row.Grid = this;
            foreach (DSkinGridListCell cell in row.Cells)
            {
                if (cell.Template == null && cell.Column?.CellTemplate != null)
                {
                    DSkinGridListCellTemplate template = (DSkinGridListCellTemplate)Activator.CreateInstance(cell.Column.CellTemplate);
                    template.DSkinGridListCell = cell;
                    template.Host = this;
                    cell.Template = template;
                }
            }
        }

        internal void DetachRow(DSkinGridListRow row)
        {
            SelectedItems.Remove(row);
            row.Grid = null;
        }

        internal void OnAcceptTask(AcceptTaskEventArgs e)
        {
            AcceptTask?.Invoke(this, e);
        }

        /// <summary>Rebuilds the rows from DataSource when it or the columns changed.</summary>
        private void EnsureBound()
        {
            if (!bindingDirty)
                return;
            bindingDirty = false;
            rows.Clear();
            SelectedItems.Clear();
            IEnumerable items = dataSource is DataTable table ? table.DefaultView : dataSource as IEnumerable;
            if (items == null || dataSource is string)
                return;
            foreach (object item in items)
            {
                DSkinGridListRow row = new DSkinGridListRow();
                foreach (DSkinGridListColumn column in Columns)
                    row.Cells.Add(new DSkinGridListCell(row, column, GetValue(item, column.DataPropertyName)));
                rows.Add(row);
            }
        }

        private static object GetValue(object item, string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;
            if (item is DataRowView view)
                return view.Row.Table.Columns.Contains(name) ? view.Row[name] : null;
            if (item is DataRow dataRow)
                return dataRow.Table.Columns.Contains(name) ? dataRow[name] : null;
            PropertyDescriptor property = TypeDescriptor.GetProperties(item).Find(name, false);
            return property?.GetValue(item);
        }

        private IEnumerable<DSkinGridListColumn> VisibleColumns()
        {
            foreach (DSkinGridListColumn c in Columns)
                if (c.Visble)
                    yield return c;
        }

        /// <summary>Client rectangle of a cell of a row shown at the given place on screen.</summary>
        private Rectangle CellBounds(int visibleRow, DSkinGridListColumn column)
        {
            int x = -horizontal.Value;
            foreach (DSkinGridListColumn c in VisibleColumns())
            {
                if (c == column)
                    break;
                x += c.Width;
            }
            return new Rectangle(x, ColumnHeight + visibleRow * RowHeight, column.Width, RowHeight);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            EnsureBound();
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Font headerFont = HeaderFont ?? Font;
            int x = 0;
            foreach (DSkinGridListColumn c in VisibleColumns())
                x += c.Width;
            horizontal.Visible = x > ClientSize.Width;
            horizontal.Maximum = Math.Max(0, x - 1);
            horizontal.LargeChange = Math.Max(1, ClientSize.Width);
            horizontal.Value = Math.Max(0, Math.Min(horizontal.Value, x - ClientSize.Width));
            x = -horizontal.Value;
            using (Pen line = new Pen(GridLineColor.IsEmpty ? Color.LightGray : GridLineColor))
            {
                foreach (DSkinGridListColumn c in VisibleColumns())
                {
                    Rectangle r = new Rectangle(x, 0, c.Width, ColumnHeight);
                    TextRenderer.DrawText(g, c.Name, headerFont, r, HeaderForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis);
                    x += c.Width;
                }
                g.DrawLine(line, 0, ColumnHeight - 1, x, ColumnHeight - 1);
                for (int i = firstRow; i < rows.Count; i++)
                {
                    int visible = i - firstRow;
                    if (ColumnHeight + visible * RowHeight > ClientSize.Height)
                        break;
                    DSkinGridListRow row = rows[i];
                    Rectangle rowRect = new Rectangle(0, ColumnHeight + visible * RowHeight, Math.Max(x, ClientSize.Width), RowHeight);
                    Color back = SelectedItems.Contains(row) ? Color.FromArgb(120, SystemColors.Highlight)
                        : (i % 2 == 1 && !DoubleItemsBackColor.IsEmpty) ? DoubleItemsBackColor : Color.Empty;
                    if (!back.IsEmpty)
                        using (SolidBrush brush = new SolidBrush(back))
                            g.FillRectangle(brush, rowRect);
                    foreach (DSkinGridListCell cell in row.Cells)
                    {
                        if (cell.Column == null || !cell.Column.Visble)
                            continue;
                        Rectangle r = CellBounds(visible, cell.Column);
                        if (cell.Template != null)
                        {
                            cell.Template.Bounds = r;
                            cell.Template.Paint(g);
                        }
                        else
                        {
                            TextRenderer.DrawText(g, Convert.ToString(cell.Value), Font, r, row.ForeColor.IsEmpty ? ForeColor : row.ForeColor,
                                TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis);
                        }
                        if (GridLineShowMode == GridLineShowModes.ShowAll || GridLineShowMode == GridLineShowModes.ShowVLine)
                            g.DrawLine(line, r.Right - 1, r.Top, r.Right - 1, r.Bottom);
                    }
                    if (GridLineShowMode == GridLineShowModes.ShowAll || GridLineShowMode == GridLineShowModes.ShowHLine)
                        g.DrawLine(line, 0, rowRect.Bottom - 1, rowRect.Right, rowRect.Bottom - 1);
                }
            }
        }

        /// <summary>The row index and cell at a client point, or -1 and null.</summary>
        private int HitTestRow(Point p, out DSkinGridListCell cell)
        {
            EnsureBound();
            cell = null;
            if (p.Y < ColumnHeight || RowHeight <= 0)
                return -1;
            int visible = (p.Y - ColumnHeight) / RowHeight;
            int index = firstRow + visible;
            if (index < 0 || index >= rows.Count)
                return -1;
            foreach (DSkinGridListCell c in rows[index].Cells)
                if (c.Column != null && c.Column.Visble && CellBounds(visible, c.Column).Contains(p))
                    cell = c;
            return index;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            int index = HitTestRow(e.Location, out _);
            if (index >= 0)
                SelectedItem = rows[index];
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            int index = HitTestRow(e.Location, out DSkinGridListCell cell);
            if (index < 0 || cell?.Template == null)
                return;
            cell.Template.Bounds = CellBounds(index - firstRow, cell.Column);
            DuiBaseControl hit = cell.Template.HitTest(e.Location);
            if (hit != null)
                hit.OnMouseClick(new DuiMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta));
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            int count = Rows.Count;
            firstRow = Math.Max(0, Math.Min(count - 1, firstRow - Math.Sign(e.Delta) * 3));
            Invalidate();
        }
    }
}
