// Stand-in for SmartNet.NativeMethods (the maker's Win32 calls): the dark title bar through dwmapi, a no-op where there is none.
using System;
using System.Runtime.InteropServices;

namespace SmartNet
{
    public static class NativeMethods
    {
        private const int DWMWA_USE_IMMERSIVE_DARK_MODE = 20;

        [DllImport("dwmapi.dll")]
        private static extern int DwmSetWindowAttribute(IntPtr hwnd, int attribute, ref int value, int size);

        public static bool UseImmersiveDarkMode(IntPtr handle, bool enabled)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return false;
            }
            try
            {
                int value = enabled ? 1 : 0;
                return DwmSetWindowAttribute(handle, DWMWA_USE_IMMERSIVE_DARK_MODE, ref value, sizeof(int)) == 0;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
