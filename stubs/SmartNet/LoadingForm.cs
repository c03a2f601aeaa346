// Stand-in for SmartNet.LoadingForm (the maker's busy dialog): shows a modal window while an action runs on a worker thread.
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SmartNet
{
    public class LoadingForm : Form
    {
        private readonly Action work;

        private Exception error;

        private LoadingForm(Action work)
        {
            this.work = work;
            Text = "";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            ClientSize = new Size(260, 80);
            Controls.Add(new Label { Text = "正在处理，请稍候...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            Shown += LoadingForm_Shown;
        }

        private void LoadingForm_Shown(object sender, EventArgs e)
        {
            Task.Run(work).ContinueWith(t =>
            {
                error = t.Exception?.GetBaseException();
                BeginInvoke((Action)Close);
            });
        }

        /// <summary>
        /// Blocks until the action has finished; an exception of the action is thrown again here.
        /// </summary>
        public static void ShowDialog(Action action)
        {
            using (LoadingForm form = new LoadingForm(action))
            {
                form.ShowDialog();
                if (form.error != null)
                {
                    throw form.error;
                }
            }
        }
    }
}
