using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Syrenix.Skin.Helper;

namespace Syrenix.Skin.Windows.Controls
{
    /// <summary>
    /// Shows its content and, over it, dialogs stacked one above another. Hosts are found by name.
    /// </summary>
    public class DialogHost : ContentControl
    {
        static DialogHost()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DialogHost), new FrameworkPropertyMetadata(typeof(DialogHost)));
        }

        /// <summary>
        /// Shows content in the host of the main window; with closeOnClickAway a click beside the
        /// dialog hides it.
        /// </summary>
        public static void Show(object content, bool closeOnClickAway = false)
        {
            VisualHelper.Find<DialogHost>(null)?.Push(content, closeOnClickAway);
        }

        /// <summary>
        /// Shows content in the host named hostName.
        /// </summary>
        public static void Show(string hostName, object content)
        {
            VisualHelper.Find<DialogHost>(hostName)?.Push(content, false);
        }

        /// <summary>
        /// Hides the top dialog of the host named hostName, showing the one under it.
        /// </summary>
        public static void Hide(string hostName)
        {
            DialogHost host = VisualHelper.Find<DialogHost>(hostName);
            Border top = host?.Layer.Children.OfType<Border>().LastOrDefault();
            if (top != null)
            {
                host.Remove(top);
            }
        }

        private Panel Layer
        {
            get
            {
                ApplyTemplate();
                return (Panel)GetTemplateChild("PART_DialogLayer");
            }
        }

        // Each dialog sits centred on its own shade; a dialog shown again moves to the top.
        private void Push(object content, bool closeOnClickAway)
        {
            foreach (Border open in Layer.Children.OfType<Border>().Where(b => ((ContentPresenter)b.Child).Content == content).ToList())
            {
                Remove(open);
            }
            Border shade = new Border
            {
                Background = new SolidColorBrush(Color.FromArgb(0x80, 0, 0, 0)),
                Child = new ContentPresenter { Content = content, HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center }
            };
            if (closeOnClickAway)
            {
                shade.MouseLeftButtonDown += (s, e) =>
                {
                    if (e.OriginalSource == shade)
                    {
                        Remove(shade);
                    }
                };
            }
            Layer.Children.Add(shade);
        }

        private void Remove(Border shade)
        {
            ((ContentPresenter)shade.Child).Content = null;
            Layer.Children.Remove(shade);
        }
    }
}
