// Stand-in for SmartNet.ListBoxGroup (the maker's grouped counter list on a DSkin list box); kept in Vendors because it needs the DSkin stand-in.
using DSkin.Controls;
using DSkin.DirectUI;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SmartNet
{
    public class ListBoxGroup
    {
        private readonly DSkinListBox listBox;

        private readonly Dictionary<string, DuiLabel> subItems = new Dictionary<string, DuiLabel>();

        private readonly Dictionary<string, string> captions = new Dictionary<string, string>();

        public ListBoxGroup(DSkinListBox listBox)
        {
            this.listBox = listBox;
        }

        /// <summary>
        /// Adds a group heading; the items added next belong to it. state "open" shows them,
        /// anything else starts collapsed; a click on the heading toggles them.
        /// </summary>
        public void AddChatGroup(string title, string state, int groupId, int imageIndex)
        {
            List<DuiBaseControl> members = new List<DuiBaseControl>();
            DuiLabel heading = new DuiLabel
            {
                Text = (state == "open" ? "▼ " : "▶ ") + title,
                Tag = members,
                Width = listBox.Width - listBox.ScrollBarWidth,
                Height = 26,
                Font = new Font(Control.DefaultFont, FontStyle.Bold),
                TextAlign = ContentAlignment.MiddleLeft
            };
            bool open = state == "open";
            heading.Click += (s, e) =>
            {
                open = !open;
                heading.Text = (open ? "▼ " : "▶ ") + title;
                foreach (DuiBaseControl item in members)
                {
                    item.Visible = open;
                }
            };
            listBox.Items.Add(heading);
            currentMembers = members;
            currentOpen = open;
        }

        private List<DuiBaseControl> currentMembers = new List<DuiBaseControl>();

        private bool currentOpen = true;

        /// <summary>
        /// Adds "text：value" under the last group; level colours it (0 normal, 1 success, 2 failure).
        /// </summary>
        public void AddSubItems(string key, int value, string text, int level)
        {
            DuiLabel item = new DuiLabel
            {
                Text = $"    {text}：{value}",
                Tag = key,
                ForeColor = ListBoxLogs.LevelColor(level),
                Width = listBox.Width - listBox.ScrollBarWidth,
                Height = 24,
                Visible = currentOpen,
                TextAlign = ContentAlignment.MiddleLeft
            };
            subItems[key] = item;
            captions[key] = text;
            currentMembers.Add(item);
            listBox.Items.Add(item);
        }

        /// <summary>
        /// Shows a new value for the item added under key.
        /// </summary>
        public void SetSubItems(string key, int value)
        {
            if (subItems.TryGetValue(key, out DuiLabel item))
            {
                ListBoxLogs.OnUiThread(listBox, () => item.Text = $"    {captions[key]}：{value}");
            }
        }
    }
}
