// Stand-in for SmartNet.MessageBoxTips (the maker's message dialog): a small modal form with the message and its buttons.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SmartNet
{
    public class MessageBoxTips : Form
    {
        private readonly Label labelMessage = new Label();
        private readonly FlowLayoutPanel panelButtons = new FlowLayoutPanel();

        public MessageBoxTips(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            TopMost = true;
            ClientSize = new Size(420, 180);
            labelMessage.Text = text;
            labelMessage.Dock = DockStyle.Fill;
            labelMessage.Padding = new Padding(12);
            labelMessage.TextAlign = ContentAlignment.MiddleLeft;
            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.Height = 40;
            panelButtons.FlowDirection = FlowDirection.RightToLeft;
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel:
                    AddButton("取消", DialogResult.Cancel);
                    AddButton("确定", DialogResult.OK);
                    break;
                case MessageBoxButtons.YesNo:
                    AddButton("否", DialogResult.No);
                    AddButton("是", DialogResult.Yes);
                    break;
                case MessageBoxButtons.YesNoCancel:
                    AddButton("取消", DialogResult.Cancel);
                    AddButton("否", DialogResult.No);
                    AddButton("是", DialogResult.Yes);
                    break;
                case MessageBoxButtons.RetryCancel:
                    AddButton("取消", DialogResult.Cancel);
                    AddButton("重试", DialogResult.Retry);
                    break;
                case MessageBoxButtons.AbortRetryIgnore:
                    AddButton("忽略", DialogResult.Ignore);
                    AddButton("重试", DialogResult.Retry);
                    AddButton("中止", DialogResult.Abort);
                    break;
                default:
                    AddButton("确定", DialogResult.OK);
                    break;
            }
            Controls.Add(labelMessage);
            Controls.Add(panelButtons);
        }

        /// <summary>
        /// The message shown in the dialog.
        /// </summary>
        public string Message => labelMessage.Text;

        private void AddButton(string text, DialogResult result)
        {
            Button button = new Button { Text = text, DialogResult = result, Width = 80 };
            panelButtons.Controls.Add(button);
            if (result == DialogResult.OK || result == DialogResult.Yes)
            {
                AcceptButton = button;
            }
            if (result == DialogResult.Cancel || result == DialogResult.No || panelButtons.Controls.Count == 1)
            {
                CancelButton = button;
            }
        }

        public static DialogResult Show(string text)
        {
            return Show(text, "", MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        public static DialogResult Show(string text, string caption)
        {
            return Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            using (MessageBoxTips box = new MessageBoxTips(text, caption, buttons, icon))
            {
                return box.ShowDialog();
            }
        }

        /// <summary>
        /// Runs the work on a background thread while a modal "processing" window is shown.
        /// </summary>
        public static void Processing(Action action)
        {
            LoadingForm.ShowDialog(action);
        }
    }
}
