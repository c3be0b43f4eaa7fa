using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace Syrenix.Skin.Windows.Controls
{
    /// <summary>
    /// Shows one page at a time, loaded by its URL from the XAML of the application's assembly,
    /// e.g. "/Pages/Home/HomeMainPage.xaml?id=1".
    /// </summary>
    public class PageFrame : ContentControl
    {
        private Uri source;

        /// <summary>
        /// Raised before the current page is left; setting Cancel stops the navigation.
        /// </summary>
        public event EventHandler<NavigatingCancelEventArgs> Navigating;

        /// <summary>
        /// Raised after a page is shown, also when the frame was sent to the page it shows.
        /// </summary>
        public event EventHandler<NavigationEventArgs> Navigated;

        /// <summary>
        /// Shows the page at url, a new instance unless it is the page shown; the query of url and
        /// parameters (which win) reach the page. Returns false when cancelled or not found.
        /// </summary>
        public bool GoToPage(string url, IDictionary<string, string> parameters = null)
        {
            int hash = url.IndexOf('#');
            string fragment = hash < 0 ? null : url.Substring(hash + 1);
            string[] parts = (hash < 0 ? url : url.Substring(0, hash)).Split(new[] { '?' }, 2);
            if (parts.Length > 1)
            {
                Dictionary<string, string> all = new Dictionary<string, string>();
                foreach (string pair in parts[1].Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] kv = pair.Split(new[] { '=' }, 2);
                    all[Uri.UnescapeDataString(kv[0])] = kv.Length > 1 ? Uri.UnescapeDataString(kv[1]) : "";
                }
                foreach (KeyValuePair<string, string> kv in parameters ?? new Dictionary<string, string>())
                {
                    all[kv.Key] = kv.Value;
                }
                parameters = all;
            }
            Uri target = new Uri("pack://application:,,," + url);
            NavigationEventArgs args = new NavigationEventArgs(target, parameters);
            IPage current = Content as IPage;

            if (source != null && string.Equals(source.AbsolutePath, target.AbsolutePath, StringComparison.OrdinalIgnoreCase))
            {
                source = target;
                current?.OnSelfNavigated(args);
            }
            else
            {
                NavigatingCancelEventArgs leaving = new NavigatingCancelEventArgs(source);
                Navigating?.Invoke(this, leaving);
                if (!leaving.Cancel)
                {
                    current?.OnNavigatingFrom(leaving);
                }
                if (leaving.Cancel)
                {
                    return false;
                }

                object page;
                try
                {
                    page = Application.LoadComponent(new Uri(parts[0], UriKind.Relative));
                }
                catch (IOException)
                {
                    return false;
                }
                current?.OnNavigatedFrom(args);
                source = target;
                Content = page;
                (page as IPage)?.OnNavigatedTo(args);
            }
            if (fragment != null)
            {
                (Content as IPage)?.OnFragmentNavigation(new FragmentNavigationEventArgs(fragment));
            }
            Navigated?.Invoke(this, args);
            return true;
        }
    }
}
