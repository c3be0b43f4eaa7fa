using System.Windows.Forms;

namespace Syrenix.Support.HotKey
{
    /// <summary>
    /// A system-wide key the main window registers with Windows.
    /// </summary>
    public class Hotkey
    {
        public Hotkey(int id, Keys key, Modifiers modifiers)
        {
            Id = id;
            Key = key;
            Modifiers = modifiers;
        }

        public int Id { get; private set; }

        public Keys Key { get; private set; }

        public Modifiers Modifiers { get; private set; }

        public bool Registered { get; set; }
    }
}
