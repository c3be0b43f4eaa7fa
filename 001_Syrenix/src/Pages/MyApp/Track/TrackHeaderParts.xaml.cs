/*
 * Fills the track header's user name and avatar from the local session: on load the session is
 * read on a background work item, and the view-model properties are then set on the UI thread.
 */
using Syrenix.Biz.Support;
using Syrenix.SDK.Future;
using Syrenix.Support;
using System.Windows;

namespace Syrenix.Pages.MyApp.Track
{
    public partial class TrackHeaderParts
    {
        public TrackHeaderParts()
        {
            InitializeComponent();
        }

        private void TrackHeaderParts_OnLoaded(object sender, RoutedEventArgs e)
        {
            var trackHeaderPartViewModel = DataContext as ViewModels.MyApp.Track.TrackHeaderPartViewModel;
            FutureUtils.QueueWorkItem(() =>
            {
                var authorityLite = LocalSession.Authority;
                // With no signed-in authority the header keeps its current values.
                if (authorityLite == null)
                    return;
                Dispatcher.Invoke(() =>
                {
                    trackHeaderPartViewModel.Username = authorityLite.Username;
                    trackHeaderPartViewModel.Avatar = authorityLite.Avatar;
                });
            }, WorkItemPriority.Normal);
        }
    }
}
