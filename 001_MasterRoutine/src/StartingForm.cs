/*
 * Startup splash window that fills a progress bar on a background worker, then checks for updates,
 * runs license authorization and opens the main window. On load, the worker runs 50 steps of 50 ms
 * each, about 2.5 seconds, and reports each step so the bar advances. When the worker finishes,
 * the completion handler creates an updater and wires message-box handlers for each update
 * outcome, starting the check only if AutoCheckUpdate is set. It then authorizes the license: on
 * failure it closes the splash, and on success it builds and shows MainForm and hides itself.
 * Label text, label colour, splash image and the main window's background all come from
 * Program.AppSettings.
 */
using SmartNet;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DSkin;
using FSLib.App.SimpleUpdater;
using DSkin.Forms;
using DSkin.DirectUI;

namespace MasterRoutine
{
    /// <summary>
    /// 启动窗口，进度条
    /// </summary>
    public class StartingForm : DSkinForm
    {
        /// <summary>
        /// Assigned only after authorization succeeds in the completion handler, so it stays null
        /// if the splash closes on failure.
        /// </summary>
        public MainForm MainForm;

        private System.ComponentModel.IContainer components;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private DSkin.Controls.DSkinBaseControl dSkBaseControl;
        private DSkin.DirectUI.DuiProgressBar dProgressBar;
        private DSkin.DirectUI.DuiLabel dLabel;

        public StartingForm()
        {
            InitializeComponent();

            this.dLabel.ForeColor = Program.AppSettings.StartingFormTextColor;

            // An empty setting keeps the designer's default label text.
            if (Program.AppSettings.StartingFormTextContent.Length > 0)
                this.dLabel.Text = Program.AppSettings.StartingFormTextContent;

            string imagePath = Helpers.GetAbsolutePath(Program.AppSettings.StartingFormImagePath);
            //背景图片不为空且文件存在则设置背景图片
            if (Program.AppSettings.StartingFormImagePath.Length > 0 && File.Exists(imagePath))
            {
                // Read into memory, so the file is not held open while the bitmap lives.
                BackgroundImage = new Bitmap(new MemoryStream(File.ReadAllBytes(imagePath)));
            }


        }
        private void StartingForm_Load(object sender, System.EventArgs e)
        {
            // Runs the timed progress loop off the UI thread; the rest of startup continues in
            // BackgroundWorker_RunWorkerCompleted once the loop ends.
            backgroundWorker.RunWorkerAsync();
        }
        private void BackgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            BackgroundWorker worker = (BackgroundWorker)sender;

            const int max = 50;
            for (int i = 0; i < max; i++)
            {
                if (!worker.CancellationPending)
                {
                    System.Threading.Thread.Sleep(50);
                    //通知进度
                    worker.ReportProgress(i * 100 / max, i);
                    // A cancel request that arrives during the sleep stops the loop at once and
                    // marks the run as cancelled.
                    if (this.backgroundWorker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }
        }

        private void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The BackgroundWorker raises ProgressChanged on the thread that started it, here the
            // UI thread, so the control can be set directly.
            this.dProgressBar.Value = e.ProgressPercentage;
        }

        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs args)
        {
            //结束线程
            backgroundWorker.CancelAsync();





            //在线升级
            var updater = Updater.CreateUpdaterInstance(Program.AppSettings.CheckUpdateURL, "update_c.xml");

            // 更新发生错误
            updater.Error += (s, e) =>
            {
                MessageBoxTips.Show("更新发生了错误：" + updater.Context.Exception.Message, "消 息", MessageBoxButtons.OK, MessageBoxIcon.Information);
            };
            // 发现新版本
            updater.UpdatesFound += (s, e) =>
            {
                MessageBoxTips.Show("发现了新版本：" + updater.Context.UpdateInfo.AppVersion, "消 息", MessageBoxButtons.OK, MessageBoxIcon.Information);

            };
            // 没有发现新版本
            updater.NoUpdatesFound += (s, e) =>
            {
                MessageBoxTips.Show("没有新版本！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Information);
            };
            // 当前版本过低，无法使用自动更新时发生
            updater.MinmumVersionRequired += (s, e) =>
            {
                MessageBoxTips.Show("当前版本过低无法使用自动更新！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Information);
            };

            // 检查更新
            if (Program.AppSettings.AutoCheckUpdate)
                updater.BeginCheckUpdateInProcess();

            //授权认证
            string errMsg;
            // On failure the user gets a message, the detail goes to the debug log, and the splash
            // closes without creating MainForm.
            if (!SmartKey.Authorize.Initialization(out errMsg))
            {
                MessageBoxTips.Show("软件授权认证失败,请联系管理员!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                DebugHelper.WriteLine("授权认证失败,{0}", errMsg);
                Close();
                return;
            }

            //主窗体显示
            MainForm = new MainForm();
            if (Program.AppSettings.UseBackgroundImage)
            {
                MainForm.BackgroundImage = MasterRoutine.Properties.Resources.MainForm_BackgroundImage;
            }
            else
            {
                // Alpha is forced to 255 so the configured colour is fully opaque, and the image
                // is cleared so the colour shows.
                MainForm.BackColor = Color.FromArgb(0xff, Program.AppSettings.BackgroundColor);
                MainForm.BackgroundImage = null;
            }
            MainForm.Show();

            // Hiding rather than closing keeps this form and its MainForm reference alive.
            this.Hide();

        }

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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        /// 
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartingForm));
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.dSkBaseControl = new DSkin.Controls.DSkinBaseControl();
            this.dLabel = new DSkin.DirectUI.DuiLabel();
            this.dProgressBar = new DSkin.DirectUI.DuiProgressBar();
            this.SuspendLayout();

            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorker_DoWork);
            this.backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorker_ProgressChanged);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorker_RunWorkerCompleted);

            this.dSkBaseControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dSkBaseControl.DUIControls.Add(this.dLabel);
            this.dSkBaseControl.DUIControls.Add(this.dProgressBar);
            this.dSkBaseControl.Location = new System.Drawing.Point(4, 34);
            this.dSkBaseControl.Name = "dSkBaseControl";
            this.dSkBaseControl.Size = new System.Drawing.Size(492, 262);
            this.dSkBaseControl.TabIndex = 0;
            this.dSkBaseControl.Text = "dSkinBaseControl1";

            this.dLabel.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dLabel.ForeColor = System.Drawing.Color.White;
            this.dLabel.Location = new System.Drawing.Point(0, 30);
            this.dLabel.Name = "dLabel";
            this.dLabel.Size = new System.Drawing.Size(492, 34);
            this.dLabel.Text = "系统初始化加载中,请稍后";
            this.dLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.dProgressBar.BackColor = System.Drawing.Color.Gainsboro;
            this.dProgressBar.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dProgressBar.ForeColor = System.Drawing.Color.White;
            this.dProgressBar.ForeColors = new System.Drawing.Color[] {
            System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(155)))), ((int)(((byte)(255)))))};
            this.dProgressBar.ForeColorsAngle = 90F;
            this.dProgressBar.IsDrawText = true;
            this.dProgressBar.Location = new System.Drawing.Point(25, 210);
            this.dProgressBar.Name = "dProgressBar";
            this.dProgressBar.Size = new System.Drawing.Size(450, 25);
            this.dProgressBar.Text = "50%";
            this.dProgressBar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dProgressBar.TextEffect = DSkin.DirectUI.TextEffects.Emboss;
            this.dProgressBar.Value = 50;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::MasterRoutine.Properties.Resources.MainForm_BackgroundImage;
            this.ClientSize = new System.Drawing.Size(500, 300);
            this.ControlBox = false;
            this.Controls.Add(this.dSkBaseControl);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = MasterRoutine.Program.Icon;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StartingForm";
            this.ShowInTaskbar = false;
            this.Text = "";
            this.Load += new System.EventHandler(this.StartingForm_Load);
            this.ResumeLayout(false);
        }


        #endregion
    }

}
