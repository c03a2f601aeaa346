// Stand-in for the DSkin skinned-controls library: a window control that draws DirectUI elements (DUIControls).
using System;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Common;
using DSkin.DirectUI;

namespace DSkin.Controls
{
    public class DSkinBaseControl : Control
    {
        public DSkinBaseControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            BackColor = Color.Transparent;
            DUIControls = new DuiControlCollection(this);
        }

        /// <summary>The DirectUI elements this control draws and routes mouse clicks to.</summary>
        public DuiControlCollection DUIControls { get; }

        public Borders Borders { get; } = new Borders();
        public bool BitmapCache { get; set; }

        /// <summary>Offset added to the elements' locations (scrolling).</summary>
        protected internal virtual Point DuiOffset => Point.Empty;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var state = e.Graphics.Save();
            e.Graphics.TranslateTransform(DuiOffset.X, DuiOffset.Y);
            foreach (DuiBaseControl c in DUIControls.ToArraySafe())
                c.Paint(e.Graphics);
            e.Graphics.Restore(state);
            Borders.Draw(e.Graphics, ClientRectangle);
        }

        /// <summary>The element under a client point, or null.</summary>
        internal DuiBaseControl HitTestDui(Point p)
        {
            p.Offset(-DuiOffset.X, -DuiOffset.Y);
            for (int i = DUIControls.Count - 1; i >= 0; i--)
            {
                DuiBaseControl hit = DUIControls[i].HitTest(p);
                if (hit != null)
                    return hit;
            }
            return null;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            DuiBaseControl hit = HitTestDui(e.Location);
            if (hit != null)
                OnDuiClick(hit, new DuiMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta));
        }

        /// <summary>An element was clicked: raise its events.</summary>
        protected virtual void OnDuiClick(DuiBaseControl element, DuiMouseEventArgs e)
        {
            element.OnMouseClick(e);
        }
    }
}
