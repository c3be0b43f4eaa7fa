/*
 * Error and Success pick a colour and a panel name and pass them to Show. Show hands all its work
 * to VisualHelper.OnUiThread, so the panel lookup and the visual tree changes happen there. Each
 * toast is a Border with its own DispatcherTimer. One close action is shared by the timer and the
 * click handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using Syrenix.Skin.Helper;

namespace Syrenix.Skin.Windows.Controls
{
    /// <summary>
    /// Short messages that close after some seconds or on a click. They go into the named panel,
    /// or by default into the corner panel of the main window's DialogHost. Any thread may call.
    /// </summary>
    public static class Growl
    {
        private static readonly Color ErrorColor = Color.FromRgb(0xD9, 0x53, 0x4F);
        private static readonly Color SuccessColor = Color.FromRgb(0x5C, 0xB8, 0x5C);

        public static void Error(string message, int seconds = 5)
        {
            Show("PART_GrowlPanel", message, seconds, ErrorColor);
        }

        public static void Error(string panelName, string message, int seconds = 5)
        {
            Show(panelName, message, seconds, ErrorColor);
        }

        public static void Success(string message, int seconds = 5)
        {
            Show("PART_GrowlPanel", message, seconds, SuccessColor);
        }

        private static void Show(string panelName, string message, int seconds, Color color)
        {
            VisualHelper.OnUiThread(() =>
            {
                Panel panel = VisualHelper.Find<Panel>(panelName);
                // When no panel has that name, the message is dropped without an error.
                if (panel == null)
                {
                    return;
                }
                Border toast = new Border
                {
                    Background = new SolidColorBrush(color),
                    CornerRadius = new CornerRadius(4),
                    Padding = new Thickness(12, 8, 12, 8),
                    Margin = new Thickness(0, 0, 0, 8),
                    Child = new TextBlock { Text = message, Foreground = Brushes.White, TextWrapping = TextWrapping.Wrap }
                };
                // A negative seconds value makes the Interval setter throw. A DispatcherTimer
                // repeats every Interval until stopped, so close must stop it.
                DispatcherTimer timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(seconds) };
                // Whichever comes first, the tick or the click, runs close. Stopping the timer
                // there ends any further ticks.
                Action close = () =>
                {
                    timer.Stop();
                    panel.Children.Remove(toast);
                };
                timer.Tick += (s, e) => close();
                toast.MouseLeftButtonUp += (s, e) => close();
                // The toast is appended after the toasts already in the panel.
                panel.Children.Add(toast);
                timer.Start();
            });
        }
    }
}
