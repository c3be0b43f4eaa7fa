/*
 * Adds a placeholder attached property to TextBox. Setting it hooks the box's TextChanged, so each
 * change repaints the background with the placeholder text while the box is empty and restores the
 * normal background once it holds text.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Syrenix.Skin.Windows.Attach
{
    /// <summary>
    /// Attached properties for text boxes.
    /// </summary>
    public static class TextAttach
    {
        /// <summary>
        /// Grey text shown in a TextBox while it is empty.
        /// </summary>
        public static readonly DependencyProperty PlaceholderProperty = DependencyProperty.RegisterAttached(
            "Placeholder", typeof(string), typeof(TextAttach), new PropertyMetadata(null, OnPlaceholderChanged));

        public static string GetPlaceholder(DependencyObject element)
        {
            return (string)element.GetValue(PlaceholderProperty);
        }

        public static void SetPlaceholder(DependencyObject element, string value)
        {
            element.SetValue(PlaceholderProperty, value);
        }

        private static void OnPlaceholderChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // On elements other than TextBox the value is stored but has no effect.
            if (d is TextBox box)
            {
                // Removing first keeps a single handler however often the placeholder changes.
                box.TextChanged -= Refresh;
                box.TextChanged += Refresh;
                // Paints at once instead of waiting for the first text change.
                Refresh(box, null);
            }
        }

        // While the box is empty the placeholder is painted as its background.
        private static void Refresh(object sender, TextChangedEventArgs e)
        {
            TextBox box = (TextBox)sender;
            if (box.Text.Length == 0)
            {
                TextBlock text = new TextBlock { Text = GetPlaceholder(box), Foreground = Brushes.Gray };
                // Stretch None keeps the text at its natural size. A new TextBlock is built each
                // time the box becomes empty.
                box.Background = new VisualBrush(text) { Stretch = Stretch.None, AlignmentX = AlignmentX.Left };
            }
            else
            {
                // Removing the local value lets the style's or the default background apply again.
                box.ClearValue(Control.BackgroundProperty);
            }
        }
    }
}
