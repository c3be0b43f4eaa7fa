/*
 * Loads the summary for the date range of the TrackDataSummaryViewModel in DataContext: header
 * totals, the daily scan trend, and province and county counts. It makes four TrackDataService
 * calls one after another in a single queued work item. Only after all four return does it go back
 * to the UI thread through Dispatcher.Invoke to fill the view model.
 */
using System;
using System.Linq;
using System.Windows;
using LiveCharts;
using LiveCharts.Wpf;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.SDK.Future;
using Syrenix.Support;
using Syrenix.ViewModels.MyApp.Track;

namespace Syrenix.Pages.MyApp.Track
{
    /// <summary>
    /// 码商分析：一段时间的扫描与打印总数、每日扫描趋势，以及各省、各市的扫描数量
    /// </summary>
    public partial class TrackDataSummaryPage
    {
        public TrackDataSummaryPage()
        {
            InitializeComponent();
        }

        private void TrackDataSummaryPage_OnLoaded(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        private void BtnSearch_Click(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        public void RefreshData()
        {
            var viewModel = DataContext as TrackDataSummaryViewModel;
            // An unset date stays null; dates are sent as yyyy-MM-dd.
            string sTime = viewModel.StartDateTime?.ToString("yyyy-MM-dd");
            string eTime = viewModel.EndDateTime?.ToString("yyyy-MM-dd");
            TrackBusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                var header = GBiz.TrackDataService.GetHeaderSummary(sTime, eTime);
                var trend = GBiz.TrackDataService.GetTrendSummary(sTime, eTime);
                var provinces = GBiz.TrackDataService.GetProvinceSummary(sTime, eTime);
                var counties = GBiz.TrackDataService.GetCountySummary(sTime, eTime);
                Dispatcher.Invoke(() =>
                {
                    TrackBusyIndicator.Hide();
                    // Checked in the order header, trend, provinces, counties; the first failure
                    // is handled alone and none of the four results is shown.
                    var failure = new BizRemoteVo[] { header, trend, provinces, counties }.FirstOrDefault(x => !x.Flag);
                    if (failure != null)
                    {
                        UIHelper.HandleTrackRemoteResult(failure);
                        return;
                    }
                    viewModel.Header = header.Data;
                    viewModel.Provinces = provinces.Data;
                    viewModel.Counties = counties.Data;
                    // Plotted through the mapper TrackMain sets for the trend points.
                    var values = new ChartValues<TrackDataScanTrendViewModel>();
                    foreach (var point in trend.Data)
                        values.Add(new TrackDataScanTrendViewModel { ScanTime = DateTime.Parse(point.ScanTime), ScanCount = point.ScanCount.GetValueOrDefault() });
                    // The whole series collection is replaced on each load rather than updated in
                    // place.
                    viewModel.TrendSeries = new SeriesCollection { new LineSeries { Title = "扫描数量", Values = values } };
                });
            }, WorkItemPriority.Normal);
        }
    }
}
