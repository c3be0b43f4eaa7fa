using System.Windows;
using System.Windows.Controls;
using Syrenix.Skin.Helper;

namespace Syrenix.Skin.Windows.Controls
{
    /// <summary>
    /// A shade with a running bar over what is busy; hidden until shown. Every DialogHost holds one.
    /// </summary>
    public class BusyIndicator : Control
    {
        static BusyIndicator()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BusyIndicator), new FrameworkPropertyMetadata(typeof(BusyIndicator)));
        }

        /// <summary>
        /// Shows the indicator named name (the main window's when null), with message under the bar.
        /// Any thread may call.
        /// </summary>
        public static void Show(string name = null, string message = null)
        {
            Set(name, message, Visibility.Visible);
        }

        /// <summary>
        /// Hides the indicator named name (the main window's when null). Any thread may call.
        /// </summary>
        public static void Hide(string name = null)
        {
            Set(name, null, Visibility.Collapsed);
        }

        private static void Set(string name, string message, Visibility visibility)
        {
            VisualHelper.OnUiThread(() =>
            {
                BusyIndicator indicator = VisualHelper.Find<BusyIndicator>(name);
                if (indicator != null)
                {
                    indicator.ApplyTemplate();
                    ((TextBlock)indicator.GetTemplateChild("PART_Message")).Text = message;
                    indicator.Visibility = visibility;
                }
            });
        }
    }
}
