using System;
using System.Windows;
using System.Windows.Controls;

namespace Syrenix.Skin.Windows.Controls
{
    /// <summary>
    /// A combo box that reports each item it selects or deselects, tells when it opens, and shows
    /// a running bar in its list while IsLoading.
    /// </summary>
    public class DropDownBox : ComboBox
    {
        public static readonly DependencyProperty IsLoadingProperty =
            DependencyProperty.Register(nameof(IsLoading), typeof(bool), typeof(DropDownBox));

        static DropDownBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DropDownBox), new FrameworkPropertyMetadata(typeof(DropDownBox)));
        }

        /// <summary>
        /// Raised for each item deselected, then each item selected, by the user or by code.
        /// </summary>
        public event EventHandler<ItemSelectionChangedEventArgs> ItemSelectionChanged;

        /// <summary>
        /// Raised when the list opens.
        /// </summary>
        public event EventHandler Opened;

        public bool IsLoading
        {
            get { return (bool)GetValue(IsLoadingProperty); }
            set { SetValue(IsLoadingProperty, value); }
        }

        protected override void OnDropDownOpened(EventArgs e)
        {
            base.OnDropDownOpened(e);
            Opened?.Invoke(this, e);
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            foreach (object item in e.RemovedItems)
            {
                ItemSelectionChanged?.Invoke(this, new ItemSelectionChangedEventArgs(item, false));
            }
            foreach (object item in e.AddedItems)
            {
                ItemSelectionChanged?.Invoke(this, new ItemSelectionChangedEventArgs(item, true));
            }
        }
    }
}
