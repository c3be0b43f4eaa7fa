/*
 * Hosts the track area's side menu and page frame and keeps the two in step both ways. Choosing a
 * menu item navigates the frame to the page named in the item's Tag. Any navigation re-selects the
 * item whose Tag ends the translated page path, and canRedirectPage stops that re-selection from
 * navigating again. The constructor registers a LiveCharts mapping for scan-trend points.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Syrenix.Support;
using Syrenix.Biz.Model.Vo;
using Syrenix.ViewModels.MyApp.Track;
using LiveCharts.Configurations;
using Image = System.Drawing.Image;
using LiveCharts;
using Syrenix.ViewModels;

namespace Syrenix.Pages.MyApp.Track
{
    public partial class TrackMain
    {
        /// <summary>
        /// Cleared only while OnNavigated sets the selection in code, because SelectionChanged
        /// fires synchronously and would otherwise call GoToPage for the page already shown.
        /// </summary>
        private bool canRedirectPage = true;

        public TrackMain()
        {
            InitializeComponent();
            // X is the whole number of days since DateTime.MinValue, since long division
            // truncates: a scan at noon on day 700000 maps to 700000, not 700000.5.
            Charting.For<TrackDataScanTrendViewModel>(Mappers.Xy<TrackDataScanTrendViewModel>().X(dataScanTrend=>(dataScanTrend.ScanTime.Ticks / TimeSpan.FromDays(1).Ticks)).Y(dataScanTrend=>Convert.ToDouble(dataScanTrend.ScanCount)));
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            Support.UI.CurrentTrack = this;
        }

        private void TrackMainPageFrame_OnNavigated(object sender, Skin.Windows.Controls.NavigationEventArgs e)
        {
            var cur = BtnMenuListBox.SelectedItem;
            ListBoxItem transItem = null;
            if (cur != null)
            {
                transItem = cur as ListBoxItem;
            }
            var currentPageUrl = UIPage.TranslateParentPage(e.Source.AbsolutePath);
            // The list is scanned only when the current selection does not already match; every
            // matching item is selected in turn, so the last match wins.
            if (transItem == null || !currentPageUrl.EndsWith(Convert.ToString(transItem.Tag)))
            {
                foreach (var item in BtnMenuListBox.Items)
                {
                    var listBoxItem = item as ListBoxItem;
                    if (listBoxItem != null && listBoxItem.Tag != null)
                    {
                        var itemTag = Convert.ToString(listBoxItem.Tag);
                        if (currentPageUrl.EndsWith(itemTag))
                        {
                            canRedirectPage = false;
                            BtnMenuListBox.SelectedItem = item;
                            canRedirectPage = true;
                        }
                    }
                }
            }
        }

        private void BtnMenuListBox_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (canRedirectPage && e.AddedItems != null && e.AddedItems.Count > 0)
            {
                var listBoxItem = e.AddedItems[0] as ListBoxItem;
                if (listBoxItem != null && listBoxItem.Tag != null)
                {
                    var tag = Convert.ToString(listBoxItem.Tag);
                    if (!string.IsNullOrWhiteSpace(tag))
                        Support.UIPage.GoToPage("TrackMainPageFrame", this, tag);
                }
            }
        }

        private void TrackMain_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Selecting the first item raises SelectionChanged with redirection allowed, which
            // loads that item's page into the frame.
            BtnMenuListBox.SelectedIndex = 0;
        }

        private void TrackMain_OnActivated(object sender, EventArgs e)
        {
            var topmost = Topmost;
            // Switching Topmost on and back brings the activated window above others while keeping
            // its original setting.
            Topmost = true;
            Topmost = topmost;
        }

        public bool HandleRemoteResult(BizRemoteVo bizRemoteVo)
        {
            // Returns true when a failure was shown so callers can stop; success returns false and
            // shows nothing.
            if (!bizRemoteVo.Flag)
            {
                Skin.Windows.Controls.Growl.Error("TrackGrowlPanel", bizRemoteVo.Mistake, 3);
                return true;
            }
            return false;
        }
    }
}
