/*
 * Shows how many scans each region got in a date range. The report is fetched on load and on each
 * search by RefreshData, which formats the optional dates as yyyy-MM-dd and calls the scan service
 * in the background. Back on the UI thread it hides the busy indicator and either reports the
 * failure or replaces Reports.
 */
using System.Windows;
using Syrenix.Biz.Support;
using Syrenix.SDK.Future;
using Syrenix.Support;
using Syrenix.ViewModels.MyApp.Track;

namespace Syrenix.Pages.MyApp.Track
{
    /// <summary>
    /// 产地追溯：一段时间内各地区的扫描数量与占比
    /// </summary>
    public partial class TrackScanRegionPage
    {
        public TrackScanRegionPage()
        {
            InitializeComponent();
        }

        private void TrackScanRegionPage_OnLoaded(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        private void BtnSearch_Click(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        public void RefreshData()
        {
            var viewModel = DataContext as TrackScanReportViewModel;
            // An unset date stays null rather than becoming an empty string, and only the day part
            // is sent.
            string sTime = viewModel.StartDateTime?.ToString("yyyy-MM-dd");
            string eTime = viewModel.EndDateTime?.ToString("yyyy-MM-dd");
            TrackBusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.TrackScanService.GetRegionReport(sTime, eTime);
                Dispatcher.Invoke(() =>
                {
                    TrackBusyIndicator.Hide();
                    if (!bizVo.Flag)
                    {
                        UIHelper.HandleTrackRemoteResult(bizVo);
                        return;
                    }
                    // Reports is replaced as a whole, so a failed search leaves the previous
                    // report on screen.
                    viewModel.Reports = bizVo.Data;
                });
            }, WorkItemPriority.Normal);
        }
    }
}
