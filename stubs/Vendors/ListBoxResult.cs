// Stand-in for SmartNet.ListBoxResult (the maker's code check list on a DSkin list box); kept in Vendors because it needs the DSkin stand-in.
using DSkin.Controls;
using DSkin.DirectUI;
using System.Drawing;

namespace SmartNet
{
    public class ListBoxResult
    {
        private readonly DSkinListBox listBox;

        public ListBoxResult(DSkinListBox listBox)
        {
            this.listBox = listBox;
        }

        /// <summary>
        /// Appends one entry per code, tagged with the code.
        /// </summary>
        public void AddSubItems(string[] codes)
        {
            ListBoxLogs.OnUiThread(listBox, () =>
            {
                foreach (string code in codes)
                {
                    DuiBaseControl item = new DuiBaseControl
                    {
                        Tag = code,
                        Width = listBox.Width - listBox.ScrollBarWidth,
                        Height = 24
                    };
                    item.Controls.Add(new DuiLabel { Text = code, Tag = "", Location = new Point(24, 0), Width = item.Width - 24, Height = 24, TextAlign = ContentAlignment.MiddleLeft });
                    listBox.Items.Add(item);
                }
            });
        }

        /// <summary>
        /// Marks the entry of a scanned code as found: a check mark tagged with the code and green text.
        /// A code the list does not hold is added in red without the mark (the caller alarms on such an entry).
        /// </summary>
        public void FindSubItems(string code)
        {
            ListBoxLogs.OnUiThread(listBox, () =>
            {
                DuiBaseControl item = listBox.Items.Find(x => code.Equals(x.Tag));
                if (item == null)
                {
                    AddSubItems(new[] { code });
                    listBox.Items.Find(x => code.Equals(x.Tag)).Controls[0].ForeColor = Color.Red;
                }
                else if (item.Controls.Find(y => code.Equals(y.Tag)) == null)
                {
                    item.Controls.Add(new DuiLabel { Text = "✔", Tag = code, ForeColor = Color.FromArgb(0, 159, 105), Width = 24, Height = 24, TextAlign = ContentAlignment.MiddleCenter });
                    foreach (DuiBaseControl child in item.Controls)
                    {
                        child.ForeColor = Color.FromArgb(0, 159, 105);
                    }
                }
            }, true);
        }
    }
}
