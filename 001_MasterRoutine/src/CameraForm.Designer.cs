using DSkin.Controls;
using System.Drawing;
using System.Windows.Forms;

namespace MasterRoutine
{
    partial class CameraForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 组件

        private DSkinPanel dSkPanel;
        private DSkinButton dButtonDecoding;
        private DSkinButton dButtonCamera;

        #endregion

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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 窗体组件初始化
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CameraForm));
            this.dSkPanel = new DSkinPanel();
            this.dButtonDecoding = new DSkinButton();
            this.dButtonCamera = new DSkinButton();
            this.dSkPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // dSkPanel
            // 
            this.dSkPanel.BackColor = Color.FromArgb(150, 255, 255, 255);
            this.dSkPanel.Controls.Add(this.dButtonDecoding);
            this.dSkPanel.Controls.Add(this.dButtonCamera);
            this.dSkPanel.Dock = DockStyle.Fill;
            this.dSkPanel.Location = new Point(4, 30);
            this.dSkPanel.Name = "dSkPanel";
            this.dSkPanel.RightBottom = (Image)resources.GetObject("dSkPanel.RightBottom");
            this.dSkPanel.Size = new Size(392, 416);
            this.dSkPanel.TabIndex = 1;
            this.dSkPanel.Text = "dSkinPanel1";
            // 
            // dButtonDecoding
            // 
            this.dButtonDecoding.AdaptImage = true;
            this.dButtonDecoding.BaseColor = Color.FromArgb(254, 156, 35);
            this.dButtonDecoding.ButtonBorderColor = Color.FromArgb(254, 156, 35);
            this.dButtonDecoding.ButtonBorderWidth = 1;
            this.dButtonDecoding.DialogResult = DialogResult.None;
            this.dButtonDecoding.Font = new Font("微软雅黑", 12F);
            this.dButtonDecoding.ForeColor = Color.White;
            this.dButtonDecoding.HoverColor = Color.Empty;
            this.dButtonDecoding.HoverImage = null;
            this.dButtonDecoding.Location = new Point(112, 120);
            this.dButtonDecoding.Name = "dButtonDecoding";
            this.dButtonDecoding.NormalImage = null;
            this.dButtonDecoding.PressColor = Color.Empty;
            this.dButtonDecoding.PressedImage = null;
            this.dButtonDecoding.Radius = 15;
            this.dButtonDecoding.ShowButtonBorder = true;
            this.dButtonDecoding.Size = new Size(150, 60);
            this.dButtonDecoding.TabIndex = 25;
            this.dButtonDecoding.Text = "相机算法参数";
            this.dButtonDecoding.TextAlign = ContentAlignment.MiddleCenter;
            this.dButtonDecoding.TextPadding = 0;
            this.dButtonDecoding.Click += new System.EventHandler(this.DButtonDecoding_Click);
            // 
            // dButtonCamera
            // 
            this.dButtonCamera.AdaptImage = true;
            this.dButtonCamera.BaseColor = Color.FromArgb(35, 159, 253);
            this.dButtonCamera.ButtonBorderColor = Color.FromArgb(35, 159, 253);
            this.dButtonCamera.ButtonBorderWidth = 1;
            this.dButtonCamera.DialogResult = DialogResult.None;
            this.dButtonCamera.Font = new Font("微软雅黑", 12F);
            this.dButtonCamera.ForeColor = Color.White;
            this.dButtonCamera.HoverColor = Color.Empty;
            this.dButtonCamera.HoverImage = null;
            this.dButtonCamera.Location = new Point(112, 30);
            this.dButtonCamera.Name = "dButtonCamera";
            this.dButtonCamera.NormalImage = null;
            this.dButtonCamera.PressColor = Color.Empty;
            this.dButtonCamera.PressedImage = null;
            this.dButtonCamera.Radius = 15;
            this.dButtonCamera.ShowButtonBorder = true;
            this.dButtonCamera.Size = new Size(150, 60);
            this.dButtonCamera.TabIndex = 24;
            this.dButtonCamera.Text = "相机硬件参数";
            this.dButtonCamera.TextAlign = ContentAlignment.MiddleCenter;
            this.dButtonCamera.TextPadding = 0;
            this.dButtonCamera.Click += new System.EventHandler(this.DButtonCamera_Click);
            // 
            // CameraForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(400, 450);
            this.CloseBox.HoverBackColor = Color.FromArgb(20, 5, 0, 0);
            this.CloseBox.NormalColor = Color.White;
            this.CloseBox.Radius = 3;
            this.CloseBox.ToolTip = "关闭";
            this.Controls.Add(this.dSkPanel);
            this.IsLayeredWindowForm = false;
            this.MaxBox.HoverBackColor = Color.FromArgb(20, 5, 0, 0);
            this.MaxBox.NormalColor = Color.White;
            this.MaxBox.PressBackColor = Color.FromArgb(80, 10, 0, 0);
            this.MaxBox.Radius = 3;
            this.MaxBox.ToolTip = "最大化";
            this.MaximizeBox = false;
            this.MinBox.HoverBackColor = Color.FromArgb(20, 5, 0, 0);
            this.MinBox.NormalColor = Color.White;
            this.MinBox.PressBackColor = Color.FromArgb(80, 10, 0, 0);
            this.MinBox.Radius = 3;
            this.MinBox.ToolTip = "最小化";
            this.MinimizeBox = false;
            this.Name = "CameraForm";
            this.NormalBox.NormalColor = Color.White;
            this.NormalBox.PressBackColor = Color.FromArgb(80, 10, 0, 0);
            this.NormalBox.Radius = 3;
            this.NormalBox.ToolTip = "还原";
            this.Text = "相机配置";
            this.Load += new System.EventHandler(this.CameraForm_Load);
            this.dSkPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
