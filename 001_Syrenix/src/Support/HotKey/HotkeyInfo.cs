/*
 * Decodes a WM_HOTKEY message's lParam into a key and a modifier set; GetFromMessage returns null
 * for any other message.
 */
using System;
using System.Windows.Forms;

namespace Syrenix.Support.HotKey
{
    public class HotkeyInfo
    {
        public Keys Key { get; private set; }
        public Modifiers Modifier { get; private set; }

        private HotkeyInfo(IntPtr lParam)
        {
            // The high word is the virtual key and the low word the modifiers: lParam 0x00410002
            // gives Key 0x41 and Modifier 2.
            int i = (int) lParam;
            Key = (Keys) ((i >> 16) & ushort.MaxValue);
            Modifier = (Modifiers) (i & ushort.MaxValue);
        }

        public static HotkeyInfo GetFromMessage(int msg, IntPtr lParam)
        {
            if (IsHotkeyMessage(msg))
            {
                return new HotkeyInfo(lParam);
            }
            return null;
        }

        public static bool IsHotkeyMessage(int m)
        {
            return m == NativeMethods.WM_HOTKEY;
        }
    }
}
