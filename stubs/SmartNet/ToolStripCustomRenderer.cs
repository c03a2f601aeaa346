// Stand-in for SmartNet.ToolStripCustomRenderer (the maker's menu renderer): a professional renderer in the current theme's colours.
using System.Drawing;
using System.Windows.Forms;

namespace SmartNet
{
    public class ToolStripCustomRenderer : ToolStripProfessionalRenderer
    {
        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            if (SmartResources.UseCustomTheme && e.Item.Selected)
            {
                using (SolidBrush brush = new SolidBrush(SmartResources.Theme.MenuHighlightColor))
                {
                    e.Graphics.FillRectangle(brush, new Rectangle(Point.Empty, e.Item.Size));
                }
                return;
            }
            base.OnRenderMenuItemBackground(e);
        }
    }
}
