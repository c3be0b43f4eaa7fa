using System;

namespace Syrenix.Skin.Windows.Controls
{
    /// <summary>
    /// An item of a drop-down was selected or deselected.
    /// </summary>
    public class ItemSelectionChangedEventArgs : EventArgs
    {
        public ItemSelectionChangedEventArgs(object item, bool isSelected)
        {
            Item = item;
            IsSelected = isSelected;
        }

        public object Item { get; }

        public bool IsSelected { get; }
    }
}
