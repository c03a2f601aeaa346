// Stand-in for SmartNet.CaptureHelpers (the maker's screen helpers): screen bounds only.
using System.Drawing;
using System.Windows.Forms;

namespace SmartNet
{
    public static class CaptureHelpers
    {
        /// <summary>
        /// The bounds of all screens together.
        /// </summary>
        public static Rectangle GetScreenBounds()
        {
            return SystemInformation.VirtualScreen;
        }

        /// <summary>
        /// The bounds of the screen under the mouse pointer.
        /// </summary>
        public static Rectangle GetActiveScreenBounds()
        {
            return Screen.FromPoint(Cursor.Position).Bounds;
        }
    }
}
