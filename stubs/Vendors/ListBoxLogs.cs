// Stand-in for SmartNet.ListBoxLogs (the maker's log list on a DSkin list box); kept in Vendors because it needs the DSkin stand-in.
using DSkin.Controls;
using DSkin.DirectUI;
using System.Drawing;
using System.Windows.Forms;

namespace SmartNet
{
    public class ListBoxLogs
    {
        /// <summary>
        /// The oldest lines are dropped beyond this many.
        /// </summary>
        public const int MaxItems = 500;

        private readonly DSkinListBox listBox;

        public ListBoxLogs(DSkinListBox listBox)
        {
            this.listBox = listBox;
        }

        internal static void OnUiThread(Control control, MethodInvoker action, bool wait = false)
        {
            if (control.IsDisposed)
            {
                return;
            }
            if (control.InvokeRequired && wait)
            {
                control.Invoke(action);
            }
            else if (control.InvokeRequired)
            {
                control.BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        internal static Color LevelColor(int level)
        {
            switch (level)
            {
                case 1:
                    return Color.FromArgb(0, 159, 105);
                case 2:
                    return Color.FromArgb(200, 70, 50);
                default:
                    return Color.Black;
            }
        }

        /// <summary>
        /// Appends "time  description"; level 0 is normal, 1 success, 2 failure.
        /// </summary>
        public void AddSubItems(string time, string description, int level = 0)
        {
            OnUiThread(listBox, () =>
            {
                while (listBox.Items.Count >= MaxItems)
                {
                    listBox.Items.RemoveAt(0);
                }
                string text = time + "  " + description;
                listBox.Items.Add(new DuiLabel
                {
                    Text = text,
                    Tag = description,
                    ForeColor = LevelColor(level),
                    Width = listBox.Width - listBox.ScrollBarWidth,
                    // 22 px for each line of the text, so a multi-line entry shows every line.
                    Height = 22 * text.TrimEnd().Split('\n').Length,
                    TextAlign = ContentAlignment.MiddleLeft
                });
                listBox.Value = double.MaxValue;
            });
        }
    }
}
