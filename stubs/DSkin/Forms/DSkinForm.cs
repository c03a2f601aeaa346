// Stand-in for the DSkin skinned-controls library: the skinned form with its own caption bar and system buttons.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace DSkin.Forms
{
    public enum AnimationTypes
    {
        None,
        ZoomIn
    }

    /// <summary>Look of a caption-bar button.</summary>
    public class ControlBoxSettings
    {
        public Color HoverBackColor { get; set; }
        public Color PressBackColor { get; set; }
        public Color NormalColor { get; set; } = Color.White;
        public int Radius { get; set; }
        public string ToolTip { get; set; }
    }

    /// <summary>An extra button on the caption bar; a click raises the form's SystemButtonMouseClick.</summary>
    public class SystemButton : ControlBoxSettings
    {
        public string Name { get; set; } = "";
        public Image Image { get; set; }

        /// <summary>Place on the form, in client coordinates.</summary>
        public Rectangle Bounds { get; internal set; }

        internal DSkinForm Form { get; set; }

        /// <summary>Clicks the button as the mouse does.</summary>
        public void PerformClick()
        {
            Form?.OnSystemButtonMouseClick(new SystemButtonMouseClickEventArgs(this));
        }
    }

    public class SystemButtonMouseClickEventArgs : EventArgs
    {
        public SystemButtonMouseClickEventArgs(SystemButton button)
        {
            Button = button;
        }

        public SystemButton Button { get; }
    }

    public class SystemButtonCollection : Collection<SystemButton>
    {
        private readonly DSkinForm form;

        internal SystemButtonCollection(DSkinForm form) { this.form = form; }

        protected override void InsertItem(int index, SystemButton item)
        {
            base.InsertItem(index, item);
            item.Form = form;
            form.Invalidate();
        }
    }

    public class DSkinForm : Form
    {
        private const int CaptionHeight = 30;
        private const int BoxWidth = 32;
        private const int BoxHeight = 24;

        private Color captionColor = Color.Black;
        private Font captionFont = Control.DefaultFont;
        private bool captionCenter;

        public DSkinForm()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            SystemButtons = new SystemButtonCollection(this);
        }

        public AnimationTypes AnimationType { get; set; }
        public bool CanResize { get; set; } = true;
        public bool DrawIcon { get; set; } = true;
        public Color HaloColor { get; set; }
        public int HaloSize { get; set; }
        public bool IsLayeredWindowForm { get; set; }
        public bool ShowShadow { get; set; }
        public ControlBoxSettings CloseBox { get; } = new ControlBoxSettings();
        public ControlBoxSettings MaxBox { get; } = new ControlBoxSettings();
        public ControlBoxSettings MinBox { get; } = new ControlBoxSettings();
        public ControlBoxSettings NormalBox { get; } = new ControlBoxSettings();
        public SystemButtonCollection SystemButtons { get; }

        public Color CaptionColor { get { return captionColor; } set { captionColor = value; Invalidate(); } }
        public Font CaptionFont { get { return captionFont; } set { captionFont = value; Invalidate(); } }
        public bool CaptionCenter { get { return captionCenter; } set { captionCenter = value; Invalidate(); } }

        public event EventHandler<SystemButtonMouseClickEventArgs> SystemButtonMouseClick;

        /// <summary>The client area below the caption bar; docked controls are laid out in it.</summary>
        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle r = base.DisplayRectangle;
                r.Y += CaptionHeight;
                r.Height = Math.Max(0, r.Height - CaptionHeight);
                return r;
            }
        }

        /// <summary>Runs an animation step about every 15 ms on the UI thread while it returns true.</summary>
        public void DoEffect(Func<bool> step)
        {
            Timer timer = new Timer { Interval = 15 };
            timer.Tick += (s, e) =>
            {
                if (IsDisposed || !step())
                {
                    timer.Stop();
                    timer.Dispose();
                }
            };
            timer.Start();
        }

        protected internal virtual void OnSystemButtonMouseClick(SystemButtonMouseClickEventArgs e)
        {
            SystemButtonMouseClick?.Invoke(this, e);
        }

        /// <summary>Places the caption buttons from the right: close, maximise, minimise, then the system buttons.</summary>
        private void LayoutCaption(out Rectangle close, out Rectangle max, out Rectangle min)
        {
            int x = ClientSize.Width;
            close = max = min = Rectangle.Empty;
            if (ControlBox)
            {
                x -= BoxWidth;
                close = new Rectangle(x, 0, BoxWidth, BoxHeight);
                if (MaximizeBox)
                {
                    x -= BoxWidth;
                    max = new Rectangle(x, 0, BoxWidth, BoxHeight);
                }
                if (MinimizeBox)
                {
                    x -= BoxWidth;
                    min = new Rectangle(x, 0, BoxWidth, BoxHeight);
                }
            }
            foreach (SystemButton b in SystemButtons)
            {
                x -= BoxWidth;
                b.Bounds = new Rectangle(x, 0, BoxWidth, BoxHeight);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            LayoutCaption(out Rectangle close, out Rectangle max, out Rectangle min);
            int textLeft = 6;
            if (DrawIcon && ShowIcon && Icon != null)
            {
                g.DrawIcon(Icon, new Rectangle(6, (CaptionHeight - 16) / 2, 16, 16));
                textLeft = 26;
            }
            Rectangle captionRect = new Rectangle(textLeft, 0, ClientSize.Width - textLeft, CaptionHeight);
            TextRenderer.DrawText(g, Text, CaptionFont, captionRect, CaptionColor,
                TextFormatFlags.VerticalCenter | (CaptionCenter ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left) | TextFormatFlags.EndEllipsis);
            DrawBox(g, close, "×", CloseBox.NormalColor);
            DrawBox(g, max, WindowState == FormWindowState.Maximized ? "❐" : "□", (WindowState == FormWindowState.Maximized ? NormalBox : MaxBox).NormalColor);
            DrawBox(g, min, "_", MinBox.NormalColor);
            foreach (SystemButton b in SystemButtons)
            {
                if (b.Image != null)
                    g.DrawImage(b.Image, new Rectangle(b.Bounds.X + (BoxWidth - 16) / 2, (BoxHeight - 16) / 2, 16, 16));
                else
                    DrawBox(g, b.Bounds, b.Name.Length > 0 ? b.Name.Substring(0, 1) : "?", b.NormalColor);
            }
        }

        private void DrawBox(Graphics g, Rectangle r, string glyph, Color color)
        {
            if (r.IsEmpty)
                return;
            TextRenderer.DrawText(g, glyph, Font, r, color.IsEmpty ? Color.White : color,
                TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button != MouseButtons.Left)
                return;
            LayoutCaption(out Rectangle close, out Rectangle max, out Rectangle min);
            if (close.Contains(e.Location))
                Close();
            else if (max.Contains(e.Location))
                WindowState = WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
            else if (min.Contains(e.Location))
                WindowState = FormWindowState.Minimized;
            else
            {
                foreach (SystemButton b in SystemButtons)
                    if (b.Bounds.Contains(e.Location))
                    {
                        OnSystemButtonMouseClick(new SystemButtonMouseClickEventArgs(b));
                        break;
                    }
            }
        }
    }
}
