// Stand-in for the DSkin skinned-controls library: skinned versions of the standard WinForms controls.
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using DSkin.Common;

namespace DSkin.Controls
{
    public class DSkinPanel : Panel
    {
        public DSkinPanel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public Borders Borders { get; } = new Borders();
        public Image RightBottom { get; set; }
        public bool BitmapCache { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Borders.Draw(e.Graphics, ClientRectangle);
        }
    }

    public class DSkinLabel : Label
    {
        public DSkinLabel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            AutoSize = true;
            BackColor = Color.Transparent;
        }
    }

    public class DSkinButton : Button
    {
        private Color baseColor = Color.Empty;
        private Color buttonBorderColor = Color.Empty;
        private int buttonBorderWidth = 1;

        public bool AdaptImage { get; set; }
        public Color HoverColor { get; set; } = Color.Empty;
        public Color PressColor { get; set; } = Color.Empty;
        public Image NormalImage { get; set; }
        public Image HoverImage { get; set; }
        public Image PressedImage { get; set; }
        public int Radius { get; set; }
        public bool ShowButtonBorder { get; set; }
        public int TextPadding { get; set; }

        /// <summary>Fill colour of the button.</summary>
        public Color BaseColor
        {
            get { return baseColor; }
            set
            {
                baseColor = value;
                if (!value.IsEmpty)
                {
                    FlatStyle = FlatStyle.Flat;
                    BackColor = value;
                }
            }
        }

        public Color ButtonBorderColor
        {
            get { return buttonBorderColor; }
            set { buttonBorderColor = value; if (!value.IsEmpty) FlatAppearance.BorderColor = value; }
        }

        public int ButtonBorderWidth
        {
            get { return buttonBorderWidth; }
            set { buttonBorderWidth = value; FlatAppearance.BorderSize = value; }
        }
    }

    public class DSkinTextBox : TextBox
    {
        public bool BitmapCache { get; set; }
        public Color TransparencyKey { get; set; }
        public Font WaterFont { get; set; }
        public string WaterText { get; set; } = "";
        public Point WaterTextOffset { get; set; }
    }

    /// <summary>Drop-down settings of a DSkinComboBox.</summary>
    public class DSkinToolStripDropDown
    {
        public Color BorderColor { get; set; }
        public ToolStripLayoutStyle LayoutStyle { get; set; }
        public Size MinimumSize { get; set; }
        public string Name { get; set; }
        public Padding Padding { get; set; }
        public bool Resizable { get; set; }
        public Color ResizeGridColor { get; set; }
        public Size ResizeGridSize { get; set; }
        public Size Size { get; set; }
        public ResizeGridLocation WhereIsResizeGrid { get; set; }
    }

    public class DSkinComboBox : ComboBox
    {
        public DSkinComboBox()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public bool AutoDrawSelecedItem { get; set; }
        public int ButtonBorderWidth { get; set; }
        public DialogResult DialogResult { get; set; }
        public Color HoverColor { get; set; }
        public Image HoverImage { get; set; }
        public Image NormalImage { get; set; }
        public Image PressedImage { get; set; }
        public Color PressColor { get; set; }
        public bool IsDrawText { get; set; }
        public Color ItemHoverBackColor { get; set; }
        public int PaddingLeft { get; set; }
        public int Radius { get; set; }
        public bool ShowArrow { get; set; }
        public bool ShowButtonBorder { get; set; }
        public ContentAlignment TextAlign { get; set; }
        public int TextPadding { get; set; }

        /// <summary>The list shown in the drop-down.</summary>
        public DSkinListBox InnerListBox { get; } = new DSkinListBox();

        public DSkinToolStripDropDown ToolStripDropDown { get; } = new DSkinToolStripDropDown();

        public new string DisplayMember
        {
            get { return base.DisplayMember; }
            set { base.DisplayMember = value ?? ""; }
        }

        public new string ValueMember
        {
            get { return base.ValueMember; }
            set { base.ValueMember = value ?? ""; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                InnerListBox.Dispose();
            base.Dispose(disposing);
        }
    }

    public class DCSkinComboBox : ComboBox
    {
        public string WaterText { get; set; } = "";

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            if (e.Index < 0)
                return;
            e.DrawBackground();
            TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font ?? Font, e.Bounds, e.ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            e.DrawFocusRectangle();
        }
    }

    public class DSkinCheckBox : CheckBox
    {
        public Color CheckFlagColor { get; set; }
        public Color CheckFlagColorDisabled { get; set; }
        public Color CheckRectBackColorDisabled { get; set; }
        public Color CheckRectBackColorHighLight { get; set; }
        public Color CheckRectBackColorNormal { get; set; }
        public Color CheckRectBackColorPressed { get; set; }
        public Color CheckRectColor { get; set; }
        public Color CheckRectColorDisabled { get; set; }
        public int CheckRectWidth { get; set; }
        public int InnerPaddingWidth { get; set; }
        public int InnerRectInflate { get; set; }
        public int SpaceBetweenCheckMarkAndText { get; set; }
        public Color TextColorDisabled { get; set; }
        public TextRenderingHint TextRenderingHint { get; set; }
    }

    public class DSkinNumericUpDown : NumericUpDown
    {
        public bool BitmapCache { get; set; }
        public Borders Borders { get; } = new Borders();
        public Image RightBottom { get; set; }
    }

    public class DSkinDateTimePicker : DateTimePicker
    {
    }

    public class DSkinTabControl : TabControl
    {
    }

    public class DSkinTabPage : TabPage
    {
        public DSkinTabPage()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        public Image TabItemImage { get; set; }
    }
}
