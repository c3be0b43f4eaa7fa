using System;
using System.Windows.Forms;
using System.Windows.Interop;
using Syrenix.Support.HotKey;

namespace Syrenix.Support
{
    /// <summary>
    /// The main window's hot keys. F1 opens a new order on the page that offers one (the page's
    /// public AddOrder method, as on the purchase page), unless the screen is locked.
    /// </summary>
    public static class UIHotKey
    {
        private static readonly Hotkey F1 = new Hotkey(1, Keys.F1, Modifiers.None);

        private static readonly Hotkey F3 = new Hotkey(3, Keys.F3, Modifiers.None);

        // The main window whose messages are hooked; after signing in again it is a new one.
        private static MainWindow hooked;

        public static void RegisterF1()
        {
            Register(F1);
        }

        public static void UnRegisterF1()
        {
            Unregister(F1);
        }

        public static void UnRegisterF3()
        {
            Unregister(F3);
        }

        private static void Register(Hotkey hotkey)
        {
            if (null == UI.MainForm)
            {
                return;
            }
            IntPtr handle = new WindowInteropHelper(UI.MainForm).Handle;
            if (hooked != UI.MainForm)
            {
                // The keys of a closed window went with it.
                hooked = UI.MainForm;
                F1.Registered = F3.Registered = false;
                HwndSource.FromHwnd(handle)?.AddHook(WndProc);
            }
            if (hotkey.Registered)
            {
                return;
            }
            hotkey.Registered = NativeMethods.RegisterHotKey(handle, hotkey.Id, (uint)hotkey.Modifiers, (uint)hotkey.Key);
        }

        private static void Unregister(Hotkey hotkey)
        {
            if (hotkey.Registered && null != UI.MainForm)
            {
                NativeMethods.UnregisterHotKey(new WindowInteropHelper(UI.MainForm).Handle, hotkey.Id);
                hotkey.Registered = false;
            }
        }

        private static IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            HotkeyInfo info = HotkeyInfo.GetFromMessage(msg, lParam);
            if (null != info && F1.Key == info.Key && !UI.MainForm.IsScreenLocked)
            {
                object page = UI.MainForm.MainPageFrame.Content;
                page?.GetType().GetMethod("AddOrder", Type.EmptyTypes)?.Invoke(page, null);
                handled = true;
            }
            return IntPtr.Zero;
        }
    }
}
