using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Syrenix.Skin.Helper
{
    /// <summary>
    /// Looks up elements in the visual tree.
    /// </summary>
    public static class VisualHelper
    {
        /// <summary>
        /// Returns the first visual descendant of type T, or null.
        /// </summary>
        public static T GetChild<T>(this DependencyObject parent) where T : DependencyObject
        {
            return GetChild<T>(parent, null);
        }

        /// <summary>
        /// Depth-first search for a descendant of type T with the given name (any name when null).
        /// </summary>
        internal static T GetChild<T>(DependencyObject parent, string name) where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                if (child is T found && (name == null || (child as FrameworkElement)?.Name == name))
                {
                    return found;
                }
                found = GetChild<T>(child, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Finds an element of type T by name (any when null) in the window of context, or the main
        /// window when context is null, then in the other windows of the application.
        /// </summary>
        internal static T Find<T>(string name, DependencyObject context = null) where T : DependencyObject
        {
            Window first = (context == null ? null : Window.GetWindow(context)) ?? Application.Current.MainWindow;
            foreach (Window window in new[] { first }.Concat(Application.Current.Windows.Cast<Window>()))
            {
                T found = window == null ? null : GetChild<T>(window, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Runs action on the UI thread: at once when called there, else queued to it.
        /// </summary>
        internal static void OnUiThread(Action action)
        {
            if (Application.Current.Dispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                Application.Current.Dispatcher.BeginInvoke(action);
            }
        }
    }
}
