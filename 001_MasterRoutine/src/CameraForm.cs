/*
 * Shows a two-button dialog for choosing which camera settings to edit. Each click stores its
 * choice in SettingIndex and sets DialogResult to OK. A caller that opened it with ShowDialog can
 * read SettingIndex once the call returns. SettingIndex stays -1 if the dialog closes without a
 * click. On load, the form takes its colors from its owner when it has one.
 */
using System;

namespace MasterRoutine
{
    /// <summary>
    /// 相机配置
    /// </summary>
    public partial class CameraForm : FormBase
    {
        /// <summary>
        /// 当前设置的选项 1:相机硬件参数 2:相机算法参数
        /// </summary>
        public int SettingIndex { get; set; } = -1;

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public CameraForm()
        {
            InitializeComponent();
        }

        #endregion

        #region 窗体事件处理

        /// <summary>
        /// 窗体加载事件, 设置窗体样式
        /// </summary>
        private void CameraForm_Load(object sender, EventArgs e)
        {
            if (Owner != null)
            {
                // FromArgb(255, color) keeps the owner's RGB but forces full opacity, so the
                // owner's transparency is not copied.
                BackColor = System.Drawing.Color.FromArgb(255, Owner.BackColor);
                BackgroundImage = Owner.BackgroundImage;
            }
            else
            {
                BackColor = System.Drawing.Color.FromArgb(48, 166, 106);
            }
        }

        /// <summary>
        /// 点击相机硬件参数
        /// </summary>
        private void DButtonCamera_Click(object sender, EventArgs e)
        {
            SettingIndex = 1;
            // Setting DialogResult on a modally shown form closes it.
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// 点击相机算法参数
        /// </summary>
        private void DButtonDecoding_Click(object sender, EventArgs e)
        {
            SettingIndex = 2;
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        #endregion
    }
}
