// Stand-in for the DSkin skinned-controls library: a bar of DirectUI tab items, each selecting a tab page.
using System;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Common;
using DSkin.DirectUI;

namespace DSkin.Controls
{
    public class DSkinTabItem : DuiButton
    {
        private bool selected;

        public BackgroundRender BackgroundRender { get; } = new BackgroundRender();
        public Borders Borders { get; } = new Borders();
        public Color EffectColor { get; set; }
        public Point ImageOffset { get; set; }
        public Size ImageSize { get; set; }
        public RoundStyle RoundStyle { get; set; }
        public bool ShowBorder { get; set; }
        public Padding TextInnerPadding { get; set; }

        /// <summary>The page this item shows; its DSkinTabControl is the page's parent.</summary>
        public TabPage TabPage { get; set; }

        /// <summary>True while this item's page is the selected page of its tab control.</summary>
        public bool Selected
        {
            get
            {
                if (TabPage != null && TabPage.Parent is TabControl tc)
                    return tc.SelectedTab == TabPage;
                return selected;
            }
            set
            {
                selected = value;
                if (value && TabPage != null && TabPage.Parent is TabControl tc)
                    tc.SelectedTab = TabPage;
                Invalidate();
            }
        }

        protected override void DrawContent(Graphics g, Rectangle r)
        {
            if (Image != null)
            {
                Size size = ImageSize.IsEmpty ? Image.Size : ImageSize;
                g.DrawImage(Image, new Rectangle((r.Width - size.Width) / 2 + ImageOffset.X, ImageOffset.Y, size.Width, size.Height));
            }
            Rectangle tr = new Rectangle(TextInnerPadding.Left, TextInnerPadding.Top,
                r.Width - TextInnerPadding.Horizontal, r.Height - TextInnerPadding.Vertical);
            DrawText(g, tr, Text, Font, ForeColor, TextAlign);
            if (ShowBorder)
                Borders.Draw(g, r);
        }
    }

    public class DSkinTabBar : DSkinBaseControl
    {
        /// <summary>The tab items (the same collection as DUIControls).</summary>
        public DuiControlCollection Items => DUIControls;

        protected override void OnDuiClick(DuiBaseControl element, DuiMouseEventArgs e)
        {
            base.OnDuiClick(element, e);
            DuiBaseControl top = element;
            while (top.Parent != null)
                top = top.Parent;
            if (top is DSkinTabItem item)
            {
                foreach (DuiBaseControl other in DUIControls)
                    if (other is DSkinTabItem tab && tab != item)
                        tab.Selected = false;
                item.Selected = true;
                Invalidate();
            }
        }
    }
}
