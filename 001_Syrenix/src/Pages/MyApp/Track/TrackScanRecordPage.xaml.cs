/*
 * Lists trace code scan records page by page, filtered by date range and keyword, and appends the
 * next page when the grid is scrolled to its bottom. RefreshData clears the list and loads page 1;
 * LoadPage stores the page index in the view model, blocks further scroll loads through
 * canRefreshPage and fetches in the background. On success the rows are appended and scroll
 * loading resumes only if the page came back full.
 */
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Support;
using Syrenix.SDK.Future;
using Syrenix.Support;
using Syrenix.ViewModels.MyApp.Track;

namespace Syrenix.Pages.MyApp.Track
{
    /// <summary>
    /// 扫描记录：追溯码被扫描的记录，滚到底加载下一页
    /// </summary>
    public partial class TrackScanRecordPage
    {
        /// <summary>
        /// False while a page loads or after the last page, so scrolling requests no more.
        /// </summary>
        private bool canRefreshPage = true;

        public TrackScanRecordPage()
        {
            InitializeComponent();
        }

        private void TrackScanRecordPage_OnLoaded(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        private void BtnSearch_Click(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        private void DataGrid_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            ScrollViewer scroll = e.OriginalSource as ScrollViewer;
            // A non-zero VerticalChange keeps events from extent changes, such as rows being
            // added, from loading; an offset equal to ScrollableHeight means the bottom is
            // reached.
            if (e.VerticalChange != 0 && e.VerticalOffset == scroll.ScrollableHeight && canRefreshPage)
                LoadPage((DataContext as TrackScanRecordViewModel).PageIndex + 1);
        }

        public void RefreshData()
        {
            (DataContext as TrackScanRecordViewModel).TrackScans.Clear();
            LoadPage(1);
        }

        private void LoadPage(int pageIndex)
        {
            var viewModel = DataContext as TrackScanRecordViewModel;
            // PageIndex is stored before the request, so the next scroll asks for pageIndex + 1.
            viewModel.PageIndex = pageIndex;
            var pageSize = viewModel.PageSize;
            var keyword = viewModel.Keyword;
            string sTime = viewModel.StartDateTime?.ToString("yyyy-MM-dd");
            string eTime = viewModel.EndDateTime?.ToString("yyyy-MM-dd");
            canRefreshPage = false;
            TrackBusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.TrackScanService.GetAllByPage(sTime, eTime, keyword, pageIndex, pageSize);
                Dispatcher.Invoke(() =>
                {
                    TrackBusyIndicator.Hide();
                    if (!bizVo.Flag)
                    {
                        UIHelper.HandleTrackRemoteResult(bizVo);
                        return;
                    }
                    foreach (var trackScan in bizVo.Data)
                        viewModel.TrackScans.Add(trackScan);
                    // e.g. pageSize 20 with 13 rows returned leaves canRefreshPage false; after a
                    // failure it also stays false until a search reloads page 1.
                    canRefreshPage = bizVo.Data.Count == pageSize;
                });
            }, WorkItemPriority.Normal);
        }
    }
}
