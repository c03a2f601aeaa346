// Stand-in for SmartNet.Helpers (the maker's helpers): the prompt the main window shows; the rest of the class is in Helpers.cs.
using System.Drawing;
using System.Windows.Forms;

namespace SmartNet
{
    public static partial class Helpers
    {
        /// <summary>
        /// Shows a short text in a small window that closes itself after two seconds.
        /// </summary>
        public static void GlobalPromptBox(string text)
        {
            Form prompt = new Form
            {
                FormBorderStyle = FormBorderStyle.None,
                StartPosition = FormStartPosition.CenterScreen,
                ShowInTaskbar = false,
                TopMost = true,
                BackColor = Color.FromArgb(64, 64, 64),
                ClientSize = new Size(260, 48)
            };
            prompt.Controls.Add(new Label { Text = text, Dock = DockStyle.Fill, ForeColor = Color.White, TextAlign = ContentAlignment.MiddleCenter });
            Timer timer = new Timer { Interval = 2000 };
            timer.Tick += (s, e) =>
            {
                timer.Dispose();
                prompt.Close();
            };
            prompt.Shown += (s, e) => timer.Start();
            prompt.Show();
        }
    }
}
