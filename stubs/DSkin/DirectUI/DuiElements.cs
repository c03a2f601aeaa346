// Stand-in for the DSkin skinned-controls library: DirectUI label, button and progress bar.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace DSkin.DirectUI
{
    public class DuiLabel : DuiBaseControl
    {
        protected override void OnPaint(Graphics g, Rectangle r)
        {
            base.OnPaint(g, r);
            DrawText(g, r, Text, Font, ForeColor, TextAlign);
        }
    }

    public class DuiButton : DuiBaseControl
    {
        private Image image;

        public DuiButton()
        {
            TextAlign = ContentAlignment.MiddleCenter;
        }

        public DialogResult DialogResult { get; set; }
        public bool AdaptImage { get; set; }
        public Color BaseColor { get; set; } = Color.Empty;
        public Color ButtonBorderColor { get; set; } = Color.Empty;
        public int ButtonBorderWidth { get; set; } = 1;
        public bool ShowButtonBorder { get; set; }
        public ButtonStyles ButtonStyle { get; set; }
        public Color HoverColor { get; set; } = Color.Empty;
        public Color PressColor { get; set; } = Color.Empty;
        public Image NormalImage { get; set; }
        public Image HoverImage { get; set; }
        public Image PressedImage { get; set; }
        public int Radius { get; set; }
        public int TextPadding { get; set; }
        public TextRenderingHint TextRenderMode { get; set; }
        public Image Image { get { return image; } set { image = value; Invalidate(); } }

        protected override void OnPaint(Graphics g, Rectangle r)
        {
            base.OnPaint(g, r);
            if (!BaseColor.IsEmpty && ButtonStyle != ButtonStyles.OnlyTransparentBack)
                using (SolidBrush brush = new SolidBrush(BaseColor))
                    g.FillRectangle(brush, r);
            if (NormalImage != null)
                g.DrawImage(NormalImage, r);
            if (ShowButtonBorder && ButtonBorderWidth > 0 && !ButtonBorderColor.IsEmpty)
                using (Pen pen = new Pen(ButtonBorderColor, ButtonBorderWidth))
                    g.DrawRectangle(pen, 0, 0, r.Width - 1, r.Height - 1);
            DrawContent(g, r);
        }

        protected virtual void DrawContent(Graphics g, Rectangle r)
        {
            if (Image != null)
                g.DrawImage(Image, new Rectangle((r.Width - 16) / 2, 2, 16, 16));
            Rectangle tr = Rectangle.Inflate(r, -TextPadding, -TextPadding);
            DrawText(g, tr, Text, Font, ForeColor, TextAlign);
        }
    }

    public class DuiProgressBar : DuiBaseControl
    {
        private int value;

        public Color[] ForeColors { get; set; } = new Color[] { Color.DodgerBlue };
        public float ForeColorsAngle { get; set; }
        public bool IsDrawText { get; set; }
        public TextEffects TextEffect { get; set; }

        /// <summary>Progress in percent, 0..100.</summary>
        public int Value
        {
            get { return value; }
            set { this.value = Math.Max(0, Math.Min(100, value)); Text = this.value + "%"; }
        }

        protected override void OnPaint(Graphics g, Rectangle r)
        {
            base.OnPaint(g, r);
            int w = r.Width * Value / 100;
            if (w > 0)
            {
                Rectangle bar = new Rectangle(r.X, r.Y, w, r.Height);
                if (ForeColors.Length > 1)
                    using (LinearGradientBrush brush = new LinearGradientBrush(r, ForeColors[0], ForeColors[ForeColors.Length - 1], ForeColorsAngle))
                        g.FillRectangle(brush, bar);
                else
                    using (SolidBrush brush = new SolidBrush(ForeColors.Length > 0 ? ForeColors[0] : Color.DodgerBlue))
                        g.FillRectangle(brush, bar);
            }
            if (IsDrawText)
            {
                if (TextEffect == TextEffects.Emboss)
                {
                    Rectangle shade = r;
                    shade.Offset(1, 1);
                    DrawText(g, shade, Text, Font, Color.FromArgb(120, Color.Black), TextAlign);
                }
                DrawText(g, r, Text, Font, ForeColor, TextAlign);
            }
        }
    }
}
