// Stand-in for the DSkin skinned-controls library: a list box whose items are DirectUI elements.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSkin.DirectUI;

namespace DSkin.Controls
{
    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(DuiBaseControl control)
        {
            Control = control;
        }

        /// <summary>The clicked item.</summary>
        public DuiBaseControl Control { get; }
    }

    public class DSkinListBox : DSkinBaseControl, ISupportInitialize
    {
        private double value;

        public DSkinListBox()
        {
            DUIControls.Changed += (s, e) => LayoutItems();
        }

        /// <summary>The items; stacked from top to bottom, or flowing in rows when Ulmul is set.</summary>
        public DuiControlCollection Items => DUIControls;

        public event EventHandler<ItemClickEventArgs> ItemClick;

        public int ScrollBarWidth { get; set; } = 12;
        public bool EnabledFloat { get; set; }

        /// <summary>Items flow left to right in rows instead of one per line.</summary>
        public bool Ulmul { get; set; }

        /// <summary>Scroll position in pixels from the top.</summary>
        public double Value
        {
            get { return value; }
            set { this.value = Math.Max(0, Math.Min(value, MaxScroll)); Invalidate(); }
        }

        // Height of all items.
        private int contentHeight;

        private double MaxScroll => Math.Max(0, contentHeight - ClientSize.Height);

        protected internal override Point DuiOffset => new Point(0, -(int)value);

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            LayoutItems();
        }

        /// <summary>Places the items.</summary>
        private void LayoutItems()
        {
            int x = 0, y = 0, rowHeight = 0;
            int width = Math.Max(0, ClientSize.Width - ScrollBarWidth);
            foreach (DuiBaseControl item in DUIControls.ToArraySafe())
            {
                if (!item.Visible)
                    continue;
                Padding m = item.Margin;
                if (Ulmul)
                {
                    if (x > 0 && x + m.Horizontal + item.Width > width)
                    {
                        x = 0;
                        y += rowHeight;
                        rowHeight = 0;
                    }
                    item.Location = new Point(x + m.Left, y + m.Top);
                    x += item.Width + m.Horizontal;
                    rowHeight = Math.Max(rowHeight, item.Height + m.Vertical);
                }
                else
                {
                    item.Bounds = new Rectangle(m.Left, y + m.Top, Math.Max(item.Width, width - m.Horizontal), item.Height);
                    y += item.Height + m.Vertical;
                }
            }
            contentHeight = y + rowHeight;
            if (value > MaxScroll)
                value = MaxScroll;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutItems();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            LayoutItems();
            base.OnPaint(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            Value = value - e.Delta / 4;
        }

        protected override void OnDuiClick(DuiBaseControl element, DuiMouseEventArgs e)
        {
            base.OnDuiClick(element, e);
            DuiBaseControl item = element;
            while (item.Parent != null)
                item = item.Parent;
            if (Items.Contains(item))
                OnItemClick(new ItemClickEventArgs(item));
        }

        protected virtual void OnItemClick(ItemClickEventArgs e)
        {
            ItemClick?.Invoke(this, e);
        }
    }
}
