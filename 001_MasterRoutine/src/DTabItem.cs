/*
 * Tab item whose colors and image follow its selected state. Six designer-visible properties hold
 * a selected and an unselected back color, fore color and image. Before every paint, OnStartPaint
 * copies the matching set onto the base BackColor, ForeColor and Image, so values assigned to
 * those directly are replaced at the next paint. InitializeComponent only gives each instance its
 * starting look, name, tag and text.
 */
using DSkin.Common;
using DSkin.Controls;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MasterRoutine
{
    /// <summary>
    /// 选项卡
    /// </summary>
    public class DTabItem : DSkinTabItem
    {
        #region 构造函数

        public DTabItem()
        {
            InitializeComponent();
        }

        #endregion

        #region 属性

        /// <summary>
        /// 选中时显示的背景颜色
        /// </summary>
        [System.ComponentModel.Category("Customs")]
        [System.ComponentModel.Description("选项选中时显示的背景颜色。")]
        public Color SelectedBackColor { get; set; } = Color.FromArgb(160, 255, 255, 255);

        /// <summary>
        /// 未选中时显示的背景颜色
        /// </summary>
        [System.ComponentModel.Category("Customs")]
        [System.ComponentModel.Description("选项未选中时显示的背景颜色。")]
        public Color NormaledBackColor { get; set; } = Color.FromArgb(180, 0, 0, 0);

        /// <summary>
        /// 选中时显示的字体颜色
        /// </summary>
        [System.ComponentModel.Category("Customs")]
        [System.ComponentModel.Description("选项选中时显示的字体颜色。")]
        public Color SelectedForeColor { get; set; } = Color.FromArgb(255, 0, 51, 102);

        /// <summary>
        /// 未选中时显示的字体颜色
        /// </summary>
        [System.ComponentModel.Category("Customs")]
        [System.ComponentModel.Description("选项未选中时显示的字体颜色。")]
        public Color NormaledForeColor { get; set; } = Color.FromArgb(160, 255, 255, 255);

        /// <summary>
        /// 选中时显示的图片
        /// </summary>
        [System.ComponentModel.Category("Customs")]
        [System.ComponentModel.Description("选项选中时显示的图片。")]
        public Image SelectedImage { get; set; }

        /// <summary>
        /// 未选中时显示的图片
        /// </summary>
        [System.ComponentModel.Category("Customs")]
        [System.ComponentModel.Description("选项未选中时显示的图片。")]
        public Image NormaledImage { get; set; }

        #endregion

        #region 初始化

        /// <summary>
        /// These values are defaults only. The Image set here is replaced by SelectedImage or
        /// NormaledImage on the first paint, and the BackColor and ForeColor by the matching
        /// Selected or Normaled colors.
        /// </summary>
        private void InitializeComponent()
        {
            this.BackColor = Color.FromArgb(180, 0, 0, 0);
            this.BackgroundImageLayout = ImageLayout.None;
            this.BackgroundRender.BorderColor = Color.Transparent;
            this.BackgroundRender.BorderWidth = 0;
            this.BaseColor = Color.Empty;
            this.Borders.AllWidth = 0;
            this.Borders.BottomWidth = 0;
            this.Borders.LeftWidth = 0;
            this.Borders.RightWidth = 0;
            this.Borders.TopWidth = 0;
            this.ButtonBorderColor = Color.Empty;
            this.ButtonBorderWidth = 0;
            this.EffectColor = Color.Transparent;
            this.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.ForeColor = Color.White;
            this.HoverColor = Color.Empty;
            this.Image = Properties.Resources.MainForm_DisplayNormal;
            this.ImageOffset = new Point(0, 10);
            this.ImageSize = new Size(30, 30);
            this.Location = new Point(0, 0);
            this.Name = "dskTabItemDisplay";
            this.PressColor = Color.Empty;
            this.Radius = 0;
            this.RoundStyle = RoundStyle.None;
            this.ShowBorder = false;
            this.ShowButtonBorder = true;
            this.Size = new Size(80, 80);
            this.Tag = "display";
            this.Text = "显示";
            this.TextAlign = ContentAlignment.MiddleCenter;
            this.TextInnerPadding = new Padding(0, 40, 0, 0);
        }

        /// <summary>
        /// 开始绘制前
        /// </summary>
        protected override void OnStartPaint(EventArgs e)
        {
            // Selected is checked on each paint, so switching tabs changes the look without any
            // handler needing to reassign colors.
            if (this.Selected)
            {
                this.Image = SelectedImage;
                this.BackColor = SelectedBackColor;
                this.ForeColor = SelectedForeColor;
            }
            else
            {
                this.BackColor = NormaledBackColor;
                this.ForeColor = NormaledForeColor;
                this.Image = NormaledImage;
            }
            // The base call comes last so it draws with the colors and image just chosen.
            base.OnStartPaint(e);
        }

        #endregion
    }
}
