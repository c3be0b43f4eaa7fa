using System;

namespace Syrenix.Support.HotKey
{
    /// <summary>
    /// The modifier flags of a hot key (Win32 MOD_*).
    /// </summary>
    [Flags]
    public enum Modifiers
    {
        None = 0,
        Alt = 1,
        Control = 2,
        Shift = 4,
        Win = 8
    }
}
