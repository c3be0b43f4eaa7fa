using System;

namespace Syrenix.Pages.Main
{
    /// <summary>
    /// A menu click about to be acted on; Handled cancels it.
    /// </summary>
    public class LeftMenuEventArgs : EventArgs
    {
        public bool Handled { get; set; }
    }
}
