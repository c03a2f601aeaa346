// Stand-in for SmartNet.DebugForm (the maker's debug log window): one window showing the log, refreshed every second.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SmartNet
{
    public class DebugForm : Form
    {
        private static DebugForm instance;

        private readonly Logger logger;

        private readonly TextBox textBox = new TextBox();

        private readonly Timer timer = new Timer { Interval = 1000 };

        public delegate void UploadRequestedEventHandler(string text);

        public event UploadRequestedEventHandler UploadRequested;

        public bool HasUploadRequested => UploadRequested != null;

        private DebugForm(Logger logger)
        {
            this.logger = logger;
            Text = "Debug log";
            ClientSize = new Size(800, 500);
            StartPosition = FormStartPosition.CenterScreen;
            textBox.Multiline = true;
            textBox.ReadOnly = true;
            textBox.ScrollBars = ScrollBars.Both;
            textBox.WordWrap = false;
            textBox.Dock = DockStyle.Fill;
            textBox.Font = new Font(FontFamily.GenericMonospace, 9);
            Controls.Add(textBox);
            Button upload = new Button { Text = "Upload", Dock = DockStyle.Bottom };
            upload.Click += (s, e) => UploadRequested?.Invoke(textBox.Text);
            Controls.Add(upload);
            timer.Tick += (s, e) => RefreshLog();
            RefreshLog();
            timer.Start();
        }

        private void RefreshLog()
        {
            string text = logger.ReadText();
            if (text.Length != textBox.TextLength)
            {
                textBox.Text = text;
                textBox.SelectionStart = textBox.TextLength;
                textBox.ScrollToCaret();
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            timer.Dispose();
            instance = null;
            base.OnFormClosed(e);
        }

        /// <summary>
        /// The open window, or a new one.
        /// </summary>
        public static DebugForm GetFormInstance(Logger logger)
        {
            if (instance == null || instance.IsDisposed)
            {
                instance = new DebugForm(logger);
            }
            return instance;
        }
    }
}
