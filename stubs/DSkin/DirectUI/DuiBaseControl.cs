// Stand-in for the DSkin skinned-controls library: the DirectUI element (drawn by its host control, not a window).
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace DSkin.DirectUI
{
    public class DuiBaseControl
    {
        private Rectangle bounds = new Rectangle(0, 0, 100, 23);
        private string text = "";
        private bool visible = true;
        private Color backColor = Color.Transparent;
        private Color foreColor = Color.Black;
        private Image backgroundImage;

        public DuiBaseControl()
        {
            Controls = new DuiControlCollection(this);
        }

        public string Name { get; set; } = "";
        public object Tag { get; set; }
        public int TabIndex { get; set; }
        public Padding Margin { get; set; }
        public Cursor Cursor { get; set; } = Cursors.Default;
        public ImageLayout BackgroundImageLayout { get; set; } = ImageLayout.Tile;
        public ContentAlignment TextAlign { get; set; } = ContentAlignment.TopLeft;
        public Font Font { get; set; } = Control.DefaultFont;

        /// <summary>Child elements, positioned relative to this element.</summary>
        public DuiControlCollection Controls { get; }

        /// <summary>The element this one is a child of, or null.</summary>
        internal DuiBaseControl Parent { get; set; }

        private Control host;

        // Set while an element prepares its look for painting, so the property changes made then
        // don't ask for another paint.
        [ThreadStatic]
        private static bool painting;

        /// <summary>The window control that draws this element.</summary>
        internal Control Host
        {
            get { return Parent != null ? Parent.Host : host; }
            set { host = value; }
        }

        public event EventHandler<DuiMouseEventArgs> MouseClick;
        public event EventHandler Click;

        public string Text { get { return text; } set { text = value ?? ""; Invalidate(); } }
        public bool Visible { get { return visible; } set { visible = value; Invalidate(); } }
        public Color BackColor { get { return backColor; } set { backColor = value; Invalidate(); } }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; Invalidate(); } }
        public Image BackgroundImage { get { return backgroundImage; } set { backgroundImage = value; Invalidate(); } }

        public Rectangle Bounds { get { return bounds; } set { if (bounds == value) return; bounds = value; Invalidate(); } }
        public Point Location { get { return bounds.Location; } set { Bounds = new Rectangle(value, bounds.Size); } }
        public Size Size { get { return bounds.Size; } set { Bounds = new Rectangle(bounds.Location, value); } }
        public int Width { get { return bounds.Width; } set { Size = new Size(value, bounds.Height); } }
        public int Height { get { return bounds.Height; } set { Size = new Size(bounds.Width, value); } }

        /// <summary>Asks the host control to redraw (from any thread).</summary>
        public void Invalidate()
        {
            if (painting)
                return;
            Control h = Host;
            if (h == null || h.IsDisposed || !h.IsHandleCreated)
                return;
            if (h.InvokeRequired)
                h.BeginInvoke((MethodInvoker)h.Invalidate);
            else
                h.Invalidate();
        }

        /// <summary>Called before every paint; an element may update its look here.</summary>
        protected virtual void OnStartPaint(EventArgs e)
        {
        }

        /// <summary>Draws this element and its children; g is translated to this element's top-left corner.</summary>
        public void Paint(Graphics g)
        {
            if (!Visible)
                return;
            bool outer = !painting;
            painting = true;
            try
            {
                OnStartPaint(EventArgs.Empty);
            }
            finally
            {
                painting = !outer;
            }
            var state = g.Save();
            g.TranslateTransform(bounds.X, bounds.Y);
            g.IntersectClip(new Rectangle(Point.Empty, bounds.Size));
            OnPaint(g, new Rectangle(Point.Empty, bounds.Size));
            foreach (DuiBaseControl child in Controls.ToArraySafe())
                child.Paint(g);
            g.Restore(state);
        }

        protected virtual void OnPaint(Graphics g, Rectangle r)
        {
            if (BackColor.A > 0)
                using (SolidBrush brush = new SolidBrush(BackColor))
                    g.FillRectangle(brush, r);
            if (BackgroundImage != null)
                g.DrawImage(BackgroundImage, r);
            if (Text.Length > 0 && this.GetType() == typeof(DuiBaseControl))
                DrawText(g, r, Text, Font, ForeColor, TextAlign);
        }

        internal static void DrawText(Graphics g, Rectangle r, string s, Font font, Color color, ContentAlignment align)
        {
            TextFormatFlags flags = TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis;
            string a = align.ToString();
            if (a.StartsWith("Middle")) flags |= TextFormatFlags.VerticalCenter;
            else if (a.StartsWith("Bottom")) flags |= TextFormatFlags.Bottom;
            if (a.EndsWith("Center")) flags |= TextFormatFlags.HorizontalCenter;
            else if (a.EndsWith("Right")) flags |= TextFormatFlags.Right;
            TextRenderer.DrawText(g, s, font, r, color.IsEmpty ? Color.Black : color, flags);
        }

        /// <summary>The innermost visible element under point p (p relative to this element's parent).</summary>
        internal DuiBaseControl HitTest(Point p)
        {
            if (!Visible || !bounds.Contains(p))
                return null;
            Point local = new Point(p.X - bounds.X, p.Y - bounds.Y);
            for (int i = Controls.Count - 1; i >= 0; i--)
            {
                DuiBaseControl hit = Controls[i].HitTest(local);
                if (hit != null)
                    return hit;
            }
            return this;
        }

        /// <summary>Raises the click events as a mouse click of the host does.</summary>
        public void PerformClick(MouseButtons button = MouseButtons.Left)
        {
            OnMouseClick(new DuiMouseEventArgs(button, 1, 0, 0, 0));
        }

        protected internal virtual void OnMouseClick(DuiMouseEventArgs e)
        {
            Click?.Invoke(this, e);
            MouseClick?.Invoke(this, e);
        }
    }

    /// <summary>Child elements of an element or a control; keeps the parent links.</summary>
    public class DuiControlCollection : Collection<DuiBaseControl>
    {
        private readonly DuiBaseControl owner;
        private readonly Control hostOwner;

        public DuiControlCollection(DuiBaseControl owner) { this.owner = owner; }

        public DuiControlCollection(Control host) { hostOwner = host; }

        /// <summary>Raised after every change of the collection.</summary>
        internal event EventHandler Changed;

        public DuiBaseControl Find(Predicate<DuiBaseControl> match)
        {
            foreach (DuiBaseControl c in this)
                if (match(c))
                    return c;
            return null;
        }

        private readonly object sync = new object();

        /// <summary>A copy of the items, safe to walk while another thread changes the collection.</summary>
        internal DuiBaseControl[] ToArraySafe()
        {
            lock (sync)
            {
                DuiBaseControl[] items = new DuiBaseControl[Count];
                CopyTo(items, 0);
                return items;
            }
        }

        protected override void InsertItem(int index, DuiBaseControl item)
        {
            lock (sync)
                base.InsertItem(index, item);
            Attach(item);
            OnChanged();
        }

        protected override void SetItem(int index, DuiBaseControl item)
        {
            Detach(this[index]);
            lock (sync)
                base.SetItem(index, item);
            Attach(item);
            OnChanged();
        }

        protected override void RemoveItem(int index)
        {
            Detach(this[index]);
            lock (sync)
                base.RemoveItem(index);
            OnChanged();
        }

        protected override void ClearItems()
        {
            foreach (DuiBaseControl c in this)
                Detach(c);
            lock (sync)
                base.ClearItems();
            OnChanged();
        }

        private void Attach(DuiBaseControl item)
        {
            item.Parent = owner;
            item.Host = hostOwner;
        }

        private static void Detach(DuiBaseControl item)
        {
            item.Parent = null;
            item.Host = null;
        }

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
            if (owner != null)
                owner.Invalidate();
            else if (hostOwner != null && hostOwner.IsHandleCreated && !hostOwner.IsDisposed)
            {
                if (hostOwner.InvokeRequired)
                    hostOwner.BeginInvoke((MethodInvoker)hostOwner.Invalidate);
                else
                    hostOwner.Invalidate();
            }
        }
    }

    public class DuiMouseEventArgs : MouseEventArgs
    {
        public DuiMouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta)
            : base(button, clicks, x, y, delta)
        {
        }
    }

    /// <summary>A task sent by a grid cell template to its grid.</summary>
    public class AcceptTaskEventArgs : EventArgs
    {
        public AcceptTaskEventArgs(string taskName, object data)
        {
            TaskName = taskName;
            Data = data;
        }

        public string TaskName { get; }
        public object Data { get; }
    }

    public enum TextEffects
    {
        None,
        Emboss
    }

    public enum ButtonStyles
    {
        Normal,
        OnlyTransparentBack
    }
}
