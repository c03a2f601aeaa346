using System.Drawing;
using System.Windows.Forms;

namespace MasterRoutine
{
    /// <summary>
    /// 窗口基类
    /// </summary>
    public class FormBase : DSkin.Forms.DSkinForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public FormBase()
        {
            InitializeComponent();
        }

        #endregion

        #region 初始化

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 窗体组件初始化
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Icon = Program.Icon;
            //
            // FormBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            // 设置背景图是根据窗体尺寸而改变
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.CanResize = false;
            // 设置标题文本颜色
            this.CaptionColor = Color.White;
            // 设置标题字体
            this.CaptionFont = new Font("宋体", 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.ClientSize = new Size(627, 461);
            // 设置关闭按钮鼠标悬停时的背景色
            this.CloseBox.HoverBackColor = Color.FromArgb(20, 5, 0, 0);
            // 设置关闭按钮正常时的背景色
            this.CloseBox.NormalColor = Color.White;
            // 设置关闭按钮的圆角度
            this.CloseBox.Radius = 3;
            // 设置关闭按钮的悬停提示文本
            this.CloseBox.ToolTip = "关闭";
            this.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            // 设置阴影量
            this.HaloSize = 1;
            this.Margin = new Padding(4);
            // 设置最大化按钮鼠标悬停时的背景色
            this.MaxBox.HoverBackColor = Color.FromArgb(20, 5, 0, 0);
            // 设置最大化按钮正常时的背景色
            this.MaxBox.NormalColor = Color.White;
            // 设置最大化按钮按下时的背景色
            this.MaxBox.PressBackColor = Color.FromArgb(80, 10, 0, 0);
            // 设置最大化按钮的圆角度
            this.MaxBox.Radius = 3;
            // 设置最大化按钮的悬停提示文本
            this.MaxBox.ToolTip = "最大化";
            // 设置最小化按钮鼠标悬停时的背景色
            this.MinBox.HoverBackColor = Color.FromArgb(20, 5, 0, 0);
            // 设置最小化按钮正常时的背景色
            this.MinBox.NormalColor = Color.White;
            // 设置最小化按钮按下时的背景色
            this.MinBox.PressBackColor = Color.FromArgb(80, 10, 0, 0);
            // 设置最小化按钮的圆角度
            this.MinBox.Radius = 3;
            // 设置最小化按钮的悬停提示文本
            this.MinBox.ToolTip = "最小化";
            this.Name = "FormBase";
            // 设置还原按钮正常时的背景色
            this.NormalBox.NormalColor = Color.White;
            // 设置还原按钮按下时的背景色
            this.NormalBox.PressBackColor = Color.FromArgb(80, 10, 0, 0);
            // 设置还原按钮的圆角度
            this.NormalBox.Radius = 3;
            // 设置还原按钮的悬停提示文本
            this.NormalBox.ToolTip = "还原";
            // 设置边距
            this.Padding = new Padding(0);
            // 是否显示阴影
            this.ShowShadow = true;
            this.Text = "FormBase";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
