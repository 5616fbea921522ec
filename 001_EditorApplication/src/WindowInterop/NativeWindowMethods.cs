/*
 * Exposes user32's EnableWindow to enable or disable input to a window handle.
 */
using System;
using System.Runtime.InteropServices;

namespace WindowInterop
{
    internal class NativeWindowMethods
    {
        [DllImport("user32.dll")]
        public static extern bool EnableWindow(IntPtr hWnd, bool enable);
    }
}
