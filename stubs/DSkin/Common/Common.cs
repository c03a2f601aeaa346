// Stand-in for the DSkin skinned-controls library: shared enums and the border/background settings.
using System.Drawing;

namespace DSkin
{
    public enum ResizeGridLocation
    {
        BottomRight,
        RightBottom
    }
}

namespace DSkin.Common
{
    public enum RoundStyle
    {
        None,
        All
    }

    /// <summary>Per-side border colours and widths; painted by the controls that own it.</summary>
    public class Borders
    {
        private Color allColor = Color.Empty;
        private int allWidth;

        public Color TopColor { get; set; } = Color.Empty;
        public Color BottomColor { get; set; } = Color.Empty;
        public Color LeftColor { get; set; } = Color.Empty;
        public Color RightColor { get; set; } = Color.Empty;
        public int TopWidth { get; set; } = 1;
        public int BottomWidth { get; set; } = 1;
        public int LeftWidth { get; set; } = 1;
        public int RightWidth { get; set; } = 1;

        public Color AllColor
        {
            get { return allColor; }
            set { allColor = value; TopColor = BottomColor = LeftColor = RightColor = value; }
        }

        public int AllWidth
        {
            get { return allWidth; }
            set { allWidth = value; TopWidth = BottomWidth = LeftWidth = RightWidth = value; }
        }

        public void Draw(Graphics g, Rectangle r)
        {
            DrawSide(g, TopColor, TopWidth, r.Left, r.Top, r.Right - 1, r.Top);
            DrawSide(g, BottomColor, BottomWidth, r.Left, r.Bottom - 1, r.Right - 1, r.Bottom - 1);
            DrawSide(g, LeftColor, LeftWidth, r.Left, r.Top, r.Left, r.Bottom - 1);
            DrawSide(g, RightColor, RightWidth, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);
        }

        private static void DrawSide(Graphics g, Color color, int width, int x1, int y1, int x2, int y2)
        {
            if (width <= 0 || color.IsEmpty || color.A == 0)
                return;
            using (Pen pen = new Pen(color, width))
                g.DrawLine(pen, x1, y1, x2, y2);
        }
    }

    /// <summary>Background border settings of a DirectUI element.</summary>
    public class BackgroundRender
    {
        public Color BorderColor { get; set; } = Color.Transparent;
        public int BorderWidth { get; set; }
    }
}
