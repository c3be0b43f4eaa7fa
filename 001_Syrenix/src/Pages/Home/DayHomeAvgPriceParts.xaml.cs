/*
 * Draws the home page's line chart of average purchase prices each time the control is loaded. The
 * summary is fetched on a work item. A failed result draws nothing and leaves any earlier series
 * in place. On success, each day's AvgPrice is cast to double in list order, and the whole series
 * collection is replaced on the UI thread.
 */
using System.Collections.Generic;
using System.Windows;
using LiveCharts;
using LiveCharts.Wpf;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.SDK.Future;

namespace Syrenix.Pages.Home
{
    /// <summary>
    /// 首页近期每日收购均价走势
    /// </summary>
    public partial class DayHomeAvgPriceParts
    {
        public DayHomeAvgPriceParts()
        {
            InitializeComponent();
        }

        private void DayHomeAvgPriceParts_OnLoaded(object sender, RoutedEventArgs e)
        {
            FutureUtils.QueueWorkItem(() =>
            {
                BizVo<List<HomeLatelyTrendSummaryVo>> bizVo = GBiz.HomeService.GetLatelyAvgPriceSummary();
                if (!bizVo.Flag)
                {
                    return;
                }
                Dispatcher.Invoke(() =>
                {
                    ChartValues<double> values = new ChartValues<double>();
                    foreach (HomeLatelyTrendSummaryVo day in bizVo.Data)
                    {
                        values.Add((double)day.AvgPrice);
                    }
                    ChartAvgPrice.Series = new SeriesCollection { new LineSeries { Title = "收购均价", Values = values } };
                });
            });
        }
    }
}
