// Stand-in for SmartNet.SmartResources (the maker's theme state): the current theme and its use on context menus.
using System.Windows.Forms;

namespace SmartNet
{
    public static class SmartResources
    {
        public static SmartTheme Theme { get; set; } = SmartTheme.GetPresets()[0];

        public static bool UseCustomTheme { get; set; }

        public static void ApplyCustomThemeToContextMenuStrip(ContextMenuStrip cms)
        {
            cms.Renderer = new ToolStripCustomRenderer();
            cms.BackColor = Theme.BackgroundColor;
            cms.ForeColor = Theme.TextColor;
            foreach (ToolStripItem item in cms.Items)
            {
                item.BackColor = Theme.BackgroundColor;
                item.ForeColor = Theme.TextColor;
            }
        }
    }
}
