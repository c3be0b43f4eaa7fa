/*
 * Declares the user32 calls that register and unregister a system-wide hot key for a window, and
 * the WM_HOTKEY message it then receives.
 */
using System;
using System.Runtime.InteropServices;

namespace Syrenix.Support.HotKey
{
    internal static class NativeMethods
    {
        public const int WM_HOTKEY = 0x0312;

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool RegisterHotKey(IntPtr hWnd, int id, uint fsModifiers, uint vk);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool UnregisterHotKey(IntPtr hWnd, int id);
    }
}
