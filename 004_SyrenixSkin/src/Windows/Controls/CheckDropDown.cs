using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Syrenix.Skin.Windows.Controls
{
    /// <summary>
    /// A drop-down list of check boxes; the checked items are SelectedItems, and the box shows
    /// their DisplayMemberPath values. Shows a running bar in its list while IsLoading.
    /// </summary>
    public class CheckDropDown : ItemsControl
    {
        public static readonly DependencyProperty IsLoadingProperty =
            DependencyProperty.Register(nameof(IsLoading), typeof(bool), typeof(CheckDropDown));

        private readonly SelectionList selectedItems = new SelectionList();

        static CheckDropDown()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CheckDropDown), new FrameworkPropertyMetadata(typeof(CheckDropDown)));
        }

        public CheckDropDown()
        {
            selectedItems.CollectionChanged += OnSelectedItemsChanged;
            AddHandler(ToggleButton.CheckedEvent, new RoutedEventHandler(OnItemChecked));
            AddHandler(ToggleButton.UncheckedEvent, new RoutedEventHandler(OnItemChecked));
        }

        /// <summary>
        /// Raised after each item is added to or removed from SelectedItems, by the user or by code.
        /// </summary>
        public event EventHandler<ItemSelectionChangedEventArgs> ItemSelectionChanged;

        /// <summary>
        /// Raised when the list opens.
        /// </summary>
        public event EventHandler Opened;

        /// <summary>
        /// The checked items; changing it checks and unchecks them.
        /// </summary>
        public IList SelectedItems
        {
            get { return selectedItems; }
        }

        public bool IsLoading
        {
            get { return (bool)GetValue(IsLoadingProperty); }
            set { SetValue(IsLoadingProperty, value); }
        }

        /// <summary>
        /// The property of an item that SelectedValue lists (the item itself when empty).
        /// </summary>
        public string SelectedValuePath { get; set; }

        /// <summary>
        /// The SelectedValuePath values of the checked items, comma-separated; setting it checks
        /// exactly the items whose value it lists.
        /// </summary>
        public string SelectedValue
        {
            get { return string.Join(",", selectedItems.Select(i => ValueOf(i, SelectedValuePath))); }
            set
            {
                string[] values = (value ?? "").Split(',');
                selectedItems.Clear();
                foreach (object item in Items.Cast<object>().Where(i => values.Contains(Convert.ToString(ValueOf(i, SelectedValuePath)))))
                {
                    selectedItems.Add(item);
                }
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            ((Popup)GetTemplateChild("PART_Popup")).Opened += (s, e) => Opened?.Invoke(this, EventArgs.Empty);
            ShowText();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is CheckBox;
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new CheckBox();
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            ((CheckBox)element).IsChecked = selectedItems.Contains(item);
        }

        private void OnItemChecked(object sender, RoutedEventArgs e)
        {
            object item = ItemContainerGenerator.ItemFromContainer((DependencyObject)e.OriginalSource);
            if (item == DependencyProperty.UnsetValue)
            {
                return;
            }
            if (((CheckBox)e.OriginalSource).IsChecked == true)
            {
                if (!selectedItems.Contains(item))
                {
                    selectedItems.Add(item);
                }
            }
            else
            {
                selectedItems.Remove(item);
            }
        }

        private void OnSelectedItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            foreach (object item in e.OldItems ?? new object[0])
            {
                Mark(item, false);
            }
            foreach (object item in e.NewItems ?? new object[0])
            {
                Mark(item, true);
            }
            ShowText();
        }

        private void Mark(object item, bool selected)
        {
            if (ItemContainerGenerator.ContainerFromItem(item) is CheckBox box)
            {
                box.IsChecked = selected;
            }
            ItemSelectionChanged?.Invoke(this, new ItemSelectionChangedEventArgs(item, selected));
        }

        private void ShowText()
        {
            if (GetTemplateChild("PART_Text") is TextBlock text)
            {
                text.Text = string.Join(", ", selectedItems.Select(i => ValueOf(i, DisplayMemberPath)));
            }
        }

        private static object ValueOf(object item, string path)
        {
            return string.IsNullOrEmpty(path) ? item : item?.GetType().GetProperty(path)?.GetValue(item);
        }

        // Clear removes the items one by one, so that each removal is reported with its item.
        private class SelectionList : ObservableCollection<object>
        {
            protected override void ClearItems()
            {
                while (Count > 0)
                {
                    RemoveAt(Count - 1);
                }
            }
        }
    }
}
