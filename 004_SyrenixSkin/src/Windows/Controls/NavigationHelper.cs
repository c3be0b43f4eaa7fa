using System.Collections.Generic;
using System.Windows;
using Syrenix.Skin.Helper;

namespace Syrenix.Skin.Windows.Controls
{
    /// <summary>
    /// Navigates page frames found by name.
    /// </summary>
    public static class NavigationHelper
    {
        /// <summary>
        /// Sends the PageFrame named frameName, looked up in the window of context first, to url.
        /// Returns false when there is no such frame or it did not navigate.
        /// </summary>
        public static bool GoToPageByFrameName(string frameName, FrameworkElement context, string url, IDictionary<string, string> parameters = null)
        {
            PageFrame frame = VisualHelper.Find<PageFrame>(frameName, context);
            return frame != null && frame.GoToPage(url, parameters);
        }
    }
}
