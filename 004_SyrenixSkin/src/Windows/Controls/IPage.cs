namespace Syrenix.Skin.Windows.Controls
{
    /// <summary>
    /// A page that a PageFrame tells when it is entered and left.
    /// </summary>
    public interface IPage
    {
        /// <summary>
        /// The page's URL has a fragment; called after OnNavigatedTo.
        /// </summary>
        void OnFragmentNavigation(FragmentNavigationEventArgs e);

        /// <summary>
        /// The frame has left this page for another.
        /// </summary>
        void OnNavigatedFrom(NavigationEventArgs e);

        /// <summary>
        /// The frame was sent to this page while showing it; the page is kept.
        /// </summary>
        void OnSelfNavigated(NavigationEventArgs e);

        /// <summary>
        /// The frame now shows this page.
        /// </summary>
        void OnNavigatedTo(NavigationEventArgs e);

        /// <summary>
        /// The frame is about to leave this page; setting e.Cancel keeps it.
        /// </summary>
        void OnNavigatingFrom(NavigatingCancelEventArgs e);
    }
}
