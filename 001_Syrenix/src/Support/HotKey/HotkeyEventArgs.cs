/*
 * Bundles a Hotkey with the HotkeyInfo decoded for it, both set once in the constructor.
 */
namespace Syrenix.Support.HotKey
{
    public class HotkeyEventArgs
    {
        public HotkeyInfo HotkeyInfo { get; private set; }
        public Hotkey Hotkey { get; private set; }
        public HotkeyEventArgs(Hotkey hotkey, HotkeyInfo info)
        {
            HotkeyInfo = info;
            Hotkey = hotkey;
        }
    }
}
