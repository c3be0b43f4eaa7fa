using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Syrenix.Skin.Windows.Controls
{
    /// <summary>
    /// A navigation of a PageFrame to a page.
    /// </summary>
    public class NavigationEventArgs : EventArgs
    {
        public NavigationEventArgs(Uri source, IDictionary<string, string> parameters)
        {
            Source = source;
            Parameters = parameters;
        }

        /// <summary>
        /// The page's absolute pack URI.
        /// </summary>
        public Uri Source { get; }

        /// <summary>
        /// The parameters given with the page and in its URL's query; null when there are none.
        /// </summary>
        public IDictionary<string, string> Parameters { get; }
    }

    /// <summary>
    /// A navigation about to leave the page at OldSource; setting Cancel stops it.
    /// </summary>
    public class NavigatingCancelEventArgs : CancelEventArgs
    {
        public NavigatingCancelEventArgs(Uri oldSource)
        {
            OldSource = oldSource;
        }

        /// <summary>
        /// The absolute pack URI of the page being left; null when the frame is empty.
        /// </summary>
        public Uri OldSource { get; }
    }

    /// <summary>
    /// A navigation to the fragment after '#' in a page's URL.
    /// </summary>
    public class FragmentNavigationEventArgs : EventArgs
    {
        public FragmentNavigationEventArgs(string fragment)
        {
            Fragment = fragment;
        }

        public string Fragment { get; }
    }
}
