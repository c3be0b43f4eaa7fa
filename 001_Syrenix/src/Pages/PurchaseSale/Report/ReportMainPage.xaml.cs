/*
 * Runs a purchase and sale report page that loads six charts and lists for a chosen date range and
 * optional shipper and product filters. The date radio buttons and the date picker both write
 * StartDateTime and EndDateTime on the shared ReportMainViewModel. RefreshDateTimeButton maps the
 * chosen dates back onto the matching radio button. RefreshData queues one background work item
 * per report, and each item calls its ExchangeReportService method and then fills view-model
 * collections on the UI thread through Dispatcher.Invoke. A final work item collects all six
 * results, hides the busy indicator, clears the scaning flag and reports the first failed call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Biz.Utils;
using Syrenix.Support;
using Syrenix.ViewModels;
using Syrenix.ViewModels.PurchaseSale.Report;
using Syrenix.Skin.Helper;
using Syrenix.Skin.Windows.Controls;
using Syrenix.ViewModels.PurchaseSale;
using LiveCharts;
using LiveCharts.Configurations;
using LiveCharts.Defaults;
using LiveCharts.Definitions.Series;
using LiveCharts.Wpf;
using LiveCharts.Wpf.Charts.Base;
using Syrenix.SDK.Future;

namespace Syrenix.Pages.PurchaseSale.Report
{
    /// <summary>
    /// ReportMainPage.xaml 的交互逻辑
    /// </summary>
    public partial class ReportMainPage : Border, IPage
    {
        /// <summary>
        /// Static, so it is shared by every instance of this page: only the first OnNavigatedTo in
        /// the process applies the default whole-year range, and later pages keep whatever dates
        /// their view model already has.
        /// </summary>
        public static bool FirstRendered = false;

        /// <summary>
        /// Besides loading the XAML, the constructor registers a global LiveCharts mapper for
        /// ReportDayCollectVolumeViewModel. Any series whose values are of that type, such as the
        /// comparison ColumnSeries built in RefreshData, plots each item at its list index on X
        /// with its Tunnage converted to double on Y. This registration must happen before those
        /// series are built, or LiveCharts has no mapper for the type.
        /// </summary>
        public ReportMainPage()
        {
            InitializeComponent();

            Charting.For<ReportDayCollectVolumeViewModel>(
                Mappers.Xy<ReportDayCollectVolumeViewModel>()
                    .X((dayCollectVolume, idx) => idx)
                    .Y(dayCollectVolume => Convert.ToDouble(dayCollectVolume.Tunnage)), SeriesOrientation.All);
        }


        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {
        }

        public void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        public void OnSelfNavigated(NavigationEventArgs e)
        {
        }

        /// <summary>
        /// Sets the default range once: from 1 January 00:00:00 of the current year to 31 December
        /// 23:59:59, because AddYears(1) reaches the next 1 January and AddSeconds(-1) steps back
        /// one second. DataContext must already be a ReportMainViewModel here, or the property
        /// writes fail on a null reference.
        /// </summary>
        public void OnNavigatedTo(NavigationEventArgs e)
        {
            if (!FirstRendered)
            {
                FirstRendered = true;

                var viewModel = DataContext as ReportMainViewModel;

                var now = DateTime.Now;
                viewModel.StartDateTime = new DateTime(now.Year, 01, 1);
                viewModel.EndDateTime = new DateTime(now.Year, 01, 1).AddYears(1).AddSeconds(-1);
            }
        }


        /// <summary>
        /// Only a change of the start date re-syncs the radio buttons, so that the highlighted
        /// shortcut follows dates picked by hand in the range picker.
        /// </summary>
        private void DateRangePicker_OnStartDateTimeChanged(object sender, DateRangeChangeEventArgs e)
        {
            RefreshDateTimeButton();
        }


        /// <summary>
        ///     刷新日期时间选择按钮
        /// </summary>
        public void RefreshDateTimeButton()
        {
            // Finds which shortcut matches the current range by comparing formatted strings. The
            // format keeps only the date part, and the zeros in the pattern are copied literally,
            // so any time of day compares equal. The checks run in the order today, yesterday,
            // this month, this year, and the first match wins and returns. When both dates are set
            // but match none of these, no button state is changed. Only when a date is missing are
            // all four buttons unchecked.
            var viewModel = DataContext as ReportMainViewModel;
            if (viewModel.StartDateTime.HasValue && viewModel.EndDateTime.HasValue)
            {
                var startDateTime = viewModel.StartDateTime.Value.ToString("yyyy-MM-dd 00:00:00");
                // The end date uses the same date-only format, so an end of 15 March 08:00
                // compares equal to 15 March 23:59:59.
                var endDateTime = viewModel.EndDateTime.Value.ToString("yyyy-MM-dd 23:59:59");

                var now = DateTime.Now;
                //今天
                var today_startDateTime = now.ToString("yyyy-MM-dd 00:00:00");
                var today_endDateTime = now.ToString("yyyy-MM-dd 23:59:59");
                // For example, with today as 15 March, a range of 15 March to 15 March checks the
                // today button, whatever times the two values hold.
                if (today_startDateTime == startDateTime && endDateTime == today_endDateTime)
                {
                    RioBtnToDay.IsChecked = true;
                    return;
                }

                //昨天
                var yesterday_startDateTime = now.AddDays(-1).ToString("yyyy-MM-dd 00:00:00");
                // Yesterday is counted from the current clock, so with today as 1 March the
                // expected range is 28 or 29 February on both ends.
                var yesterday_endDateTime = now.AddDays(-1).ToString("yyyy-MM-dd 23:59:59");
                if (yesterday_startDateTime == startDateTime && endDateTime == yesterday_endDateTime)
                {
                    RioBtnYesterday.IsChecked = true;
                    return;
                }

                //本月
                var month_startDateTime = now.AddDays(1 - now.Day).ToString("yyyy-MM-dd 00:00:00");
                // The month end is the first day of this month at midnight, plus one month, minus
                // one second. For now = 15 March this gives 31 March 23:59:59, and the start gives
                // 1 March.
                var month_endDateTime =
                    now.AddDays(1 - DateTime.Now.Day).Date.AddMonths(1).AddSeconds(-1).ToString("yyyy-MM-dd 23:59:59");
                if (month_startDateTime == startDateTime && endDateTime == month_endDateTime)
                {
                    RioBtnMonth.IsChecked = true;
                    return;
                }

                //今年
                var year_startDateTime = new DateTime(now.Year, 01, 1).ToString("yyyy-MM-dd 00:00:00");
                // The year range matches the default set in OnNavigatedTo and by
                // RioBtnYear_OnClick, so that default checks the year button.
                var year_endDateTime =
                    new DateTime(now.Year, 01, 1).AddYears(1).AddSeconds(-1).ToString("yyyy-MM-dd 23:59:59");
                if (year_startDateTime == startDateTime && endDateTime == year_endDateTime)
                {
                    RioBtnYear.IsChecked = true;
                    return;
                }
            }
            else
            {
                RioBtnToDay.IsChecked = false;
                RioBtnMonth.IsChecked = false;
                RioBtnYear.IsChecked = false;
                RioBtnYesterday.IsChecked = false;
            }
        }

        /// <summary>
        /// Both ends take the current time. Only the date part matters later, because RefreshData
        /// formats both as yyyy-MM-dd.
        /// </summary>
        private void RioBtnToDay_OnClick(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as ReportMainViewModel;
            viewModel.StartDateTime = DateTime.Now;
            viewModel.EndDateTime = DateTime.Now;
        }

        /// <summary>
        /// Both ends are set to the same moment one day back, which RefreshDateTimeButton
        /// recognises as yesterday.
        /// </summary>
        private void RioBtnYesterday_OnClick(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as ReportMainViewModel;
            viewModel.StartDateTime = DateTime.Now.AddDays(-1);
            viewModel.EndDateTime = DateTime.Now.AddDays(-1);
        }

        /// <summary>
        /// The start keeps the current time of day on the first of the month, while the end is the
        /// last second of the month. For example, now = 15 March 10:30 gives 1 March 10:30 to 31
        /// March 23:59:59.
        /// </summary>
        private void RioBtnMonth_OnClick(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as ReportMainViewModel;
            var now = DateTime.Now;
            viewModel.StartDateTime = now.AddDays(1 - now.Day);
            viewModel.EndDateTime = now.AddDays(1 - DateTime.Now.Day).Date.AddMonths(1).AddSeconds(-1);
        }

        /// <summary>
        /// Same whole-year range as the first-navigation default in OnNavigatedTo.
        /// </summary>
        private void RioBtnYear_OnClick(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as ReportMainViewModel;
            var now = DateTime.Now;
            viewModel.StartDateTime = new DateTime(now.Year, 01, 1);
            viewModel.EndDateTime = new DateTime(now.Year, 01, 1).AddYears(1).AddSeconds(-1);
        }


        /// <summary>
        /// Searching is the only path in this page that reloads all six report panels.
        /// </summary>
        private void BtnSearch_Click(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        /// <summary>
        /// Set while a full refresh is in progress, so a second Search click during a load does
        /// nothing and shows no message. It is cleared by the final collecting work item and again
        /// whenever the page is loaded.
        /// </summary>
        private bool scaning = false;
        /// <summary>
        /// Lock object for the double-checked test of scaning in RefreshData, so that two threads
        /// entering at once cannot both start a refresh.
        /// </summary>
        private object scanLock = new object();

        /// <summary>
        /// Resetting scaning here lets a reloaded page search again even if an earlier refresh
        /// never cleared the flag. Calling GetDataGridScrollViewer after load fills the cached
        /// ScrollViewer once the grid's visual tree exists.
        /// </summary>
        private void ReportMainPage_OnLoaded(object sender, RoutedEventArgs e)
        {
            scaning = false;
            GetDataGridScrollViewer();
        }


        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }

        /// <summary>
        ///     刷新数据
        /// </summary>
        private void RefreshData()
        {
            // Clears the Tag and Value of both chart scrollbars so that each new result starts at
            // the left edge before the panels are refilled.
            var viewModel = DataContext as ReportMainViewModel;

            SbarCollectVolume.Tag = null;
            SbarCollectVolume.Value = 0;
            SbarComparisonVolume.Tag = null;
            SbarComparisonVolume.Value = 0;


            // The dates go to the service as day strings only (yyyy-MM-dd), so the time parts set
            // by the shortcut buttons are dropped. A missing date gives null here, which the
            // checks below reject.
            var sTime = viewModel.StartDateTime?.ToString("yyyy-MM-dd");
            var eTime = viewModel.EndDateTime?.ToString("yyyy-MM-dd");

            // The product and shipper lists are read on the UI thread before any work item starts,
            // because the background lambdas must not touch the combo boxes. An empty list is
            // passed through unchanged.
            var productIdList = GetSearchProductIdList();

            var shipperIdList = GetSearchShipperIdList();

            //检查数据
            if (string.IsNullOrWhiteSpace(sTime))
            {
                Growl.Error("请择开始时间");
                return;
            }
            if (string.IsNullOrWhiteSpace(eTime))
            {
                Growl.Error("请择结束时间");
                return;
            }

            // Double-checked guard: the outer test skips the lock in the common case, and the
            // inner test inside the lock makes sure only one caller sets scaning and queues the
            // work items.
            if (!scaning)
            {
                lock (scanLock)
                {
                    if (!scaning)
                    {
                        scaning = true;
                        //1.最近30天收车量
                        var dayCollectVolumeWir = FutureUtils.QueueWorkItem(state =>
                        {
                            var dayCollectVolumeTaskBizVo = GBiz.ExchangeReportService.GetLastMonthCollectVolume(sTime,
                                eTime, shipperIdList, productIdList);
                            if (dayCollectVolumeTaskBizVo.Flag)
                            {
                                var dayCollectVolumeVoList = dayCollectVolumeTaskBizVo.Data;
                                Dispatcher.Invoke(() =>
                                {
                                    // Both the bound collection and the static temp list on
                                    // ReportMainViewModel are cleared and refilled in step, so
                                    // that each keeps the same items in the same order.
                                    viewModel.ToLatelyCollectVolumes.Clear();
                                    ReportMainViewModel.ToLatelyCollectVolumeTempList.Clear();
                                    foreach (var reportDayOfMonthTimeCollectVolumeVo in dayCollectVolumeVoList)
                                    {
                                        var dayCollectVolumeViewModel = new ReportDayCollectVolumeViewModel
                                        {
                                            MonthDay = reportDayOfMonthTimeCollectVolumeVo.MonthDay,
                                            Volume = reportDayOfMonthTimeCollectVolumeVo.Volume,
                                            Tunnage = CalcUtils.Ton(reportDayOfMonthTimeCollectVolumeVo.Volume),
                                        };
                                        ReportMainViewModel.ToLatelyCollectVolumeTempList.Add(dayCollectVolumeViewModel);
                                        viewModel.ToLatelyCollectVolumes.Add(dayCollectVolumeViewModel);
                                    }

                                    // Shows a window of 20 points, from index 0 to 20 on the X
                                    // axis. The scrollbar appears only when there are more than 20
                                    // days. For example, 31 days show the first 20 and make the
                                    // bar visible, while 12 days hide it.
                                    viewModel.CollectVolumeXMinValue = 0;
                                    viewModel.CollectVolumeXManValue = 20;
                                    viewModel.CollectVolumeScrollSize = 20;
                                    viewModel.CollectVolumeMaxDay = viewModel.ToLatelyCollectVolumes.Count;

                                    if (viewModel.ToLatelyCollectVolumes.Count > 20)
                                    {
                                        SbarCollectVolume.Visibility = Visibility.Visible;
                                    }
                                    else
                                    {
                                        SbarCollectVolume.Visibility = Visibility.Hidden;
                                    }
                                });
                            }

                            return dayCollectVolumeTaskBizVo;
                        });

                        //2.当前特征吨占比
                        var featureWir = FutureUtils.QueueWorkItem(state =>
                        {
                            var featureTaskBizVo = GBiz.ExchangeReportService.GetProportionVolume(sTime, eTime,
                                shipperIdList, productIdList);
                            if (featureTaskBizVo.Flag)
                            {
                                var reportFeatureVolumeVos = featureTaskBizVo.Data;
                                Dispatcher.Invoke(() =>
                                {
                                    // Sorting by volume, largest first, fixes both the slice order
                                    // and the order in which the six fill colours are assigned.
                                    reportFeatureVolumeVos = reportFeatureVolumeVos.OrderByDescending(x => x.Volume).ToList();
                                    viewModel.FeatureVolumeSeries.Clear();
                                    // When every volume is zero, each is set to -1 so that the
                                    // slices still get a value. The label formatter below and
                                    // PieChartFeatureVolumes_UpdaterTick both show a negative Y as
                                    // 0 with 0 participation. An empty list also passes All, but
                                    // the loop then changes nothing.
                                    if (reportFeatureVolumeVos.All(x => x.Volume == 0))
                                    {
                                        foreach (var x in reportFeatureVolumeVos)
                                        {
                                            x.Volume = -1;
                                        }
                                    }

                                    // The colour index wraps with a modulo over the six entries,
                                    // so the seventh product reuses the first colour.
                                    string[] colors = new[] { "#FAAFAA", "#F1D876", "#A0DCA0", "#91D3ED", "#7996D2", "#A28FAB" };
                                    var colorIdx = 0;

                                    foreach (var x in reportFeatureVolumeVos)
                                    {
                                        var featureSeries = new PieSeries
                                        {
                                            Title = x.ProductName,
                                            Values = new ChartValues<ObservableValue>
                                            {
                                                new ObservableValue(Convert.ToDouble(x.Volume))
                                            },
                                            Fill = new SolidColorBrush((Color)ColorConverter.ConvertFromString(colors[colorIdx])),
                                            DataLabels = true,
                                            LabelPoint = chartPoint => chartPoint.Y < 0
                                                ? $"{0} ({0:P})"
                                                : $"{chartPoint.Y} ({chartPoint.Participation:P})"
                                        };

                                        viewModel.FeatureVolumeSeries.Add(featureSeries);

                                        colorIdx++;
                                        colorIdx %= colors.Length;
                                    }
                                });
                            }

                            return featureTaskBizVo;
                        });

                        //3.当前特征吨价格走势
                        var trendFeaturePriceWir = FutureUtils.QueueWorkItem(state =>
                        {
                            var trendFeaturePriceTaskBizVo = GBiz.ExchangeReportService.GetTrendFeaturePrice(sTime,
                                eTime, shipperIdList, productIdList);
                            if (trendFeaturePriceTaskBizVo.Flag)
                            {
                                var reportTrendFeaturePriceVos = trendFeaturePriceTaskBizVo.Data;
                                Dispatcher.Invoke(() =>
                                {
                                    viewModel.TrendFeatureAvgPrices.Clear();
                                    foreach (var trendFeaturePriceVo in reportTrendFeaturePriceVos)
                                    {
                                        var trendAvgPriceViewModel = new ReportTrendAvgPriceViewModel();
                                        trendAvgPriceViewModel.ProductId = trendFeaturePriceVo.ProductId;
                                        trendAvgPriceViewModel.ProductName = trendFeaturePriceVo.ProductName;
                                        // The average price is today's total price divided by
                                        // today's volume through CalcUtils.Div. How a zero divisor
                                        // is handled depends on that helper.
                                        decimal avgPrice = CalcUtils.Div(trendFeaturePriceVo.ToDayPrice, trendFeaturePriceVo.TodayVolume);

                                        // The day-on-day change is (today minus yesterday) divided
                                        // by yesterday. For example, today 110 and yesterday 100
                                        // give 0.1, and today 90 gives -0.1. The year-on-year
                                        // change is built the same way from LastTodayPrice.
                                        decimal beforeDayPercent = CalcUtils.Div(
                                            trendFeaturePriceVo.ToDayPrice - trendFeaturePriceVo.YesterdayPrice,
                                            trendFeaturePriceVo.YesterdayPrice, 2);
                                        decimal beforeYearPercent = CalcUtils.Div(
                                            trendFeaturePriceVo.ToDayPrice - trendFeaturePriceVo.LastTodayPrice,
                                            trendFeaturePriceVo.LastTodayPrice, 2);
                                        trendAvgPriceViewModel.AvgPrice = avgPrice;
                                        // Only the magnitude of each change is stored. Its sign
                                        // goes into the status fields: 1 for a rise or no change
                                        // (value >= 0) and 0 for a fall. So -0.1 is stored as 0.1
                                        // with status 0.
                                        trendAvgPriceViewModel.BeforeDayPercent = Math.Abs(beforeDayPercent);
                                        trendAvgPriceViewModel.BeforeYearPercent = Math.Abs(beforeYearPercent);
                                        trendAvgPriceViewModel.TodayStatus = beforeDayPercent >= 0 ? 1 : 0;
                                        trendAvgPriceViewModel.LastTodayStatus = beforeYearPercent >= 0 ? 1 : 0;

                                        viewModel.TrendFeatureAvgPrices.Add(trendAvgPriceViewModel);
                                    }
                                });
                            }

                            return trendFeaturePriceTaskBizVo;
                        });

                        //4.吨单价
                        var trendPriceWir = FutureUtils.QueueWorkItem(state =>
                        {
                            var trendPriceTaskBizVo = GBiz.ExchangeReportService.GetTrendThirtyAvgPrice(sTime,
                                eTime, shipperIdList, productIdList);
                            if (trendPriceTaskBizVo.Flag)
                            {
                                var reportTrendSummaryVo = trendPriceTaskBizVo.Data;
                                Dispatcher.Invoke(() =>
                                {
                                    // Builds one line series per year of daily average prices. All
                                    // years share one label axis made of the distinct MM.dd
                                    // values, kept in first-seen order.
                                    var reportYearSummaryVoList = reportTrendSummaryVo.YearSummaryList;

                                    viewModel.TrendYearPriceSeries.Clear();
                                    viewModel.TrendYearPriceLabels.Clear();
                                    viewModel.TrendThirtyDayAvgPrice = reportTrendSummaryVo.TotalAvgPrice;

                                    //年分组列表数据
                                    List<string> days = new List<string>();
                                    foreach (var reportYearSummaryVo in reportYearSummaryVoList)
                                    {
                                        var reportMonthDaySummaryVoList = reportYearSummaryVo.MonthDaySummaryList;
                                        var chartValues = new ChartValues<double>();
                                        //月日列表
                                        foreach (var reportMonthDaySummaryVo in reportMonthDaySummaryVoList)
                                        {
                                            var monthDay = reportMonthDaySummaryVo.MonthDay.ToString("MM.dd");
                                            // Labels are deduplicated across years because the
                                            // same calendar day appears once in each year's list.
                                            // Points are placed by index, so the n-th value of
                                            // every year lines up with the n-th label.
                                            if (!days.Contains(monthDay))
                                            {
                                                days.Add(monthDay);
                                            }
                                            // The average price is computed here as Price divided
                                            // by Volume and written back onto the service object
                                            // before it is plotted.
                                            reportMonthDaySummaryVo.AvgPrice =
                                                CalcUtils.Div(reportMonthDaySummaryVo.Price,
                                                    reportMonthDaySummaryVo.Volume);
                                            chartValues.Add(Convert.ToDouble(reportMonthDaySummaryVo.AvgPrice));
                                        }

                                        var yearSeries = new LineSeries
                                        {
                                            Title = reportYearSummaryVo.Year + "年",
                                            Values = chartValues
                                        };

                                        viewModel.TrendYearPriceSeries.Add(yearSeries);
                                    }

                                    foreach (var day in days)
                                    {
                                        viewModel.TrendYearPriceLabels.Add(day);
                                    }
                                });
                            }

                            return trendPriceTaskBizVo;
                        });

                        //5.收车量对比
                        var comparisonWir = FutureUtils.QueueWorkItem(state =>
                        {
                            var comparisonTaskBizVo = GBiz.ExchangeReportService.GetCollectVolumeComparison(sTime,
                                eTime, shipperIdList, productIdList);
                            if (comparisonTaskBizVo.Flag)
                            {
                                var reportYearCollectVolumeLists = comparisonTaskBizVo.Data;
                                Dispatcher.Invoke(() =>
                                {
                                    // The series collection is replaced rather than cleared, so
                                    // the view-model property itself changes. It is rebuilt only
                                    // when the service returned at least one year.
                                    viewModel.ComparisonLatelyCollectVolumeSeries = new SeriesCollection();
                                    ReportMainViewModel.ComparisonVolumeTempList.Clear();
                                    viewModel.CollectVolumeMaxDay = 0;
                                    SbarComparisonVolume.Visibility = Visibility.Hidden;
                                    if (reportYearCollectVolumeLists != null && reportYearCollectVolumeLists.Count > 0)
                                    {
                                        // The day labels and the scrollbar size come from the
                                        // first year only, which assumes every year lists the same
                                        // number of days. For example, 45 days give 45 labels and
                                        // a visible scrollbar.
                                        var dayOfMonthCollectVolumes = reportYearCollectVolumeLists[0].DayOfMonthCollectVolumes;
                                        foreach (var dayCollectVolumeVo in dayOfMonthCollectVolumes)
                                        {
                                            ReportMainViewModel.ComparisonVolumeTempList.Add(
                                                dayCollectVolumeVo.MonthDay.ToString("yyyy.MM.dd"));
                                        }
                                        viewModel.CollectVolumeMaxDay = dayOfMonthCollectVolumes.Count;
                                        if (dayOfMonthCollectVolumes.Count > 20)
                                        {
                                            SbarComparisonVolume.Visibility = Visibility.Visible;
                                        }

                                        foreach (var reportYearCollectVolumeVo in reportYearCollectVolumeLists)
                                        {
                                            // Each year becomes a column series whose values are
                                            // ReportDayCollectVolumeViewModel items. The mapper
                                            // registered in the constructor therefore plots them
                                            // by index and by tonnage.
                                            var columnSeries = new ColumnSeries
                                            {
                                                Title = reportYearCollectVolumeVo.Year,
                                                Values = new ChartValues<ReportDayCollectVolumeViewModel>()
                                            };
                                            foreach (var dayCollectVolumeVo in reportYearCollectVolumeVo.DayOfMonthCollectVolumes)
                                            {
                                                var dayCollectVolumeViewModel = new ReportDayCollectVolumeViewModel();
                                                dayCollectVolumeViewModel.MonthDay = dayCollectVolumeVo.MonthDay;
                                                dayCollectVolumeViewModel.Volume = dayCollectVolumeVo.Volume;
                                                dayCollectVolumeViewModel.Tunnage = CalcUtils.Ton(dayCollectVolumeVo.Volume);
                                                columnSeries.Values.Add(dayCollectVolumeViewModel);
                                            }

                                            viewModel.ComparisonLatelyCollectVolumeSeries.Add(columnSeries);
                                        }
                                    }
                                    // The comparison window is reset to show the first 20 columns,
                                    // the same as the collect-volume chart.
                                    viewModel.ComparisonVolumeXMinValue = 0;
                                    viewModel.ComparisonVolumeXManValue = 20;
                                    viewModel.ComparisonVolumeScrollSize = 20;

                                });
                            }

                            return comparisonTaskBizVo;
                        });

                        //6.收货商排名
                        var rankWir = FutureUtils.QueueWorkItem(state =>
                        {
                            var rankTaskBizVo = GBiz.ExchangeReportService.GetRankingShipper(sTime,
                                eTime, shipperIdList, productIdList);
                            if (rankTaskBizVo.Flag)
                            {
                                var reportRankingShipperVos = rankTaskBizVo.Data;
                                Dispatcher.Invoke(() =>
                                {
                                    viewModel.RankingShippers.Clear();
                                    foreach (var reportRankingShipperVo in reportRankingShipperVos)
                                    {
                                        // A straight field-by-field copy. The rank and both volume
                                        // and tonnage figures come as returned by the service,
                                        // with no local calculation.
                                        var reportRankingShipperViewModel = new ReportRankingShipperViewModel
                                        {
                                            Rank = reportRankingShipperVo.Rank,
                                            ShipperName = reportRankingShipperVo.ShipperName,
                                            CollectVolume = reportRankingShipperVo.CollectVolume,
                                            CollectTonnage = reportRankingShipperVo.CollectTonnage,
                                            SaleVolume = reportRankingShipperVo.SaleVolume,
                                            SaleTonnage = reportRankingShipperVo.SaleTonnage
                                        };
                                        viewModel.RankingShippers.Add(reportRankingShipperViewModel);
                                    }
                                });
                            }

                            return rankTaskBizVo;
                        });

                        // The busy indicator is shown on the UI thread before the collecting work
                        // item is queued, and it is hidden only after all six results are in.
                        BusyIndicator.Show();
                        FutureUtils.QueueWorkItem(() =>
                        {
                            // The casts must match each lambda's return type. A failed cast yields
                            // null and would fail when Flag is read below.
                            var dayCollectVolumeTaskBizVo =
                                dayCollectVolumeWir.GetResult() as BizVo<List<ReportDayOfMonthCollectVolumeVo>>;
                            var featureTaskBizVo =
                                featureWir.GetResult() as BizVo<List<ReportProportionVolumeVo>>;
                            var trendFeaturePriceTaskBizVo =
                                trendFeaturePriceWir.GetResult() as BizVo<List<ReportTrendPriceVo>>;
                            var trendPriceTaskBizVo =
                                                trendPriceWir.GetResult() as BizVo<ReportTrendSummaryVo>;
                            var comparisonTaskBizVo =
                                comparisonWir.GetResult() as BizVo<List<ReportYearCollectVolumeVo>>;
                            var rankTaskBizVo =
                                rankWir.GetResult() as BizVo<List<ReportRankingShipperVo>>;

                            // The busy indicator is hidden and scaning cleared before the results
                            // are checked, so the page is usable again even when a call has
                            // failed.
                            Dispatcher.Invoke(() => { BusyIndicator.Hide(); });
                            scaning = false;
                            // Errors are reported in a fixed order, and only the first failure is
                            // shown. For example, if both the feature and rank calls fail, only
                            // the feature error reaches HandleRemoteResult.
                            if (!dayCollectVolumeTaskBizVo.Flag)
                            {
                                Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(dayCollectVolumeTaskBizVo));
                                return;
                            }
                            if (!featureTaskBizVo.Flag)
                            {
                                Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(featureTaskBizVo));
                                return;
                            }

                            if (!trendFeaturePriceTaskBizVo.Flag)
                            {
                                Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(trendFeaturePriceTaskBizVo));
                                return;
                            }
                            if (!trendPriceTaskBizVo.Flag)
                            {
                                Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(trendPriceTaskBizVo));
                                return;
                            }
                            if (!comparisonTaskBizVo.Flag)
                            {
                                Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(comparisonTaskBizVo));
                                return;
                            }
                            if (!rankTaskBizVo.Flag)
                            {
                                Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(rankTaskBizVo));
                                return;
                            }
                        }, WorkItemPriority.Highest);
                    }
                }
            }
        }

        /// <summary>
        /// Runs on every pie chart update and rebuilds the custom legend list from all drawn points
        /// of all slices. Geometry, stroke and fill are copied from each point's series so that the
        /// legend matches the chart.
        /// </summary>
        private void PieChartFeatureVolumes_UpdaterTick(object sender)
        {
            var viewModel = DataContext as ReportMainViewModel;
            var featureCharPoints = PieChartFeatureVolumes.ActualSeries.SelectMany(x => x.ActualValues.GetPoints(x))
                .ToList();
            viewModel.FeatureVolumePoints.Clear();
            if (featureCharPoints != null && featureCharPoints.Count > 0)
            {
                foreach (var chartPoint in featureCharPoints)
                {
                    var featureVolumePoint = new DataChartPointViewModel();
                    // A series with no point geometry falls back to a short horizontal line from
                    // (0,0) to (1,0).
                    featureVolumePoint.PointGeometry = ((Series)chartPoint.SeriesView).PointGeometry ??
                                                       Geometry.Parse("M0,0 L1,0");
                    featureVolumePoint.Stroke = ((Series)chartPoint.SeriesView).Stroke;
                    featureVolumePoint.StrokeThickness = ((Series)chartPoint.SeriesView).StrokeThickness;
                    // IFondeable series other than the two stacked area kinds use their
                    // PointForeground brush. All others use the series Fill.
                    featureVolumePoint.Fill =
                        chartPoint.SeriesView is IFondeable && !(chartPoint.SeriesView is IVerticalStackedAreaSeriesView)
                        && !(chartPoint.SeriesView is IStackedAreaSeriesView)
                            ? ((IFondeable)chartPoint.SeriesView).PointForeground
                            : ((Series)chartPoint.SeriesView).Fill;
                    featureVolumePoint.Title = chartPoint.SeriesView.Title;
                    // Negative values are the placeholders written when every product's volume was
                    // zero, so they are listed as 0 value and 0 share.
                    if (chartPoint.Y < 0)
                    {
                        featureVolumePoint.Participation = 0;
                        featureVolumePoint.DataValue = 0;
                    }
                    else
                    {
                        featureVolumePoint.Participation = chartPoint.Participation;
                        featureVolumePoint.DataValue = chartPoint.Y;
                    }

                    viewModel.FeatureVolumePoints.Add(featureVolumePoint);
                }
            }
        }

        /// <summary>
        ///     特征吨价格走势滚动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListBox_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Scrolls by a third of the wheel delta using integer division, so one notch with a
            // delta of 120 moves the offset 40 units. A positive delta means wheel up, which
            // lowers the offset.
            scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset - e.Delta / 3);
        }


        private void DataGrid_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Scrolling is forwarded only when the grid's own ScrollViewer scrolls by content. The
            // movement is then applied to scrollViewer with the same one-third step as the list
            // box.
            if (GetDataGridScrollViewer().CanContentScroll)
            {
                scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset - e.Delta / 3);
            }
        }

        /// <summary>
        /// Cache for the ScrollViewer found inside GdProductProportion.
        /// </summary>
        private ScrollViewer dataGridScrollViewer;
        private ScrollViewer GetDataGridScrollViewer()
        {
            // Searches the visual tree only while the cache is null. A search that finds nothing
            // leaves the cache null, so the next call searches again.
            return dataGridScrollViewer ?? (dataGridScrollViewer = VisualHelper.GetChild<ScrollViewer>(GdProductProportion));
        }

        private void CartesianChartTrend_OnUpdaterTick(object sender)
        {
            var viewModel = DataContext as ReportMainViewModel;

            // ActualSeries is copied into a list so that the count and per-index comparisons below
            // read a fixed snapshot.
            var charts = CartesianChartTrend.ActualSeries.ToList();
            // The trend legend is rebuilt only when the series count, titles or strokes change,
            // because this handler fires on every chart update.
            if (charts.Count != viewModel.TrendYearPoints.Count ||
                charts.Where((c, i) => c.Title != viewModel.TrendYearPoints.ElementAt(i).Title ||
                                       ((Series)c).Stroke != viewModel.TrendYearPoints.ElementAt(i).Stroke).Any())
            {
                // When a rebuild is needed, the legend list is cleared and refilled from every
                // current series in chart order, which keeps index i of TrendYearPoints matched to
                // series i for the next comparison.
                viewModel.TrendYearPoints.Clear();
                if (charts != null && charts.Count > 0)
                {
                    foreach (var chart in charts)
                    {
                        var seriesViewModel = new SeriesViewModel
                        {
                            PointGeometry = ((Series)chart).PointGeometry ?? Geometry.Parse("M0,0 L1,0"),
                            Fill = chart is IFondeable && !(chart is IVerticalStackedAreaSeriesView)
                                   && !(chart is IStackedAreaSeriesView)
                                ? ((IFondeable)chart).PointForeground
                                : ((Series)chart).Fill,
                            Stroke = ((Series)chart).Stroke,
                            StrokeThickness = ((Series)chart).StrokeThickness,
                            Title = chart.Title
                        };

                        viewModel.TrendYearPoints.Add(seriesViewModel);
                    }
                }
            }
        }


        /// <summary>
        /// The scrollbar value marks the right edge of the visible window: the start is
        /// floor(value) minus the window size. For example, a value of 27.6 with size 20 gives X
        /// from 7 to 27.
        /// </summary>
        private void SbarCollectVolume_Scroll(object sender, ScrollEventArgs e)
        {
            var viewModel = DataContext as ReportMainViewModel;
            var newStartValue = Convert.ToInt32(Math.Floor(e.NewValue)) - viewModel.CollectVolumeScrollSize;
            viewModel.CollectVolumeXManValue = newStartValue + viewModel.CollectVolumeScrollSize;
            viewModel.CollectVolumeXMinValue = newStartValue;
        }

        private void SbarComparisonVolume_Scroll(object sender, ScrollEventArgs e)
        {

            var viewModel = DataContext as ReportMainViewModel;
            // Same right-edge mapping as the collect-volume bar. The maximum is computed with
            // CollectVolumeScrollSize, which RefreshData sets to the same 20 as
            // ComparisonVolumeScrollSize.
            var newStartValue = Convert.ToInt32(Math.Floor(e.NewValue)) - viewModel.ComparisonVolumeScrollSize;
            viewModel.ComparisonVolumeXManValue = newStartValue + viewModel.CollectVolumeScrollSize;
            viewModel.ComparisonVolumeXMinValue = newStartValue;
        }


        /// <summary>
        /// Resets the filters to today with no products selected. The today button is checked
        /// directly because changing the dates here does not pass through RefreshDateTimeButton.
        /// The shipper combo box is set to the fixed selected value "000000". Data is not reloaded
        /// until Search is clicked.
        /// </summary>
        private void BtnReset_OnClick(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as ReportMainViewModel;
            viewModel.StartDateTime = DateTime.Now;
            viewModel.EndDateTime = DateTime.Now;
            RioBtnToDay.IsChecked = true;
            ChkCboProducts.SelectedItems.Clear();
            ChkCboShippers.SelectedValue = "000000";
        }

        private List<string> GetSearchShipperIdList()
        {
            // Only selected items of type ShipperViewModel count, and an empty selection gives an
            // empty list rather than null.
            return ChkCboShippers.SelectedItems.OfType<ShipperViewModel>().Select(s => s.Id).ToList();
        }

        private List<string> GetSearchProductIdList()
        {
            // Same as the shipper list, taking product ids from selected ProductViewModel items.
            return ChkCboProducts.SelectedItems.OfType<ProductViewModel>().Select(s => s.Id).ToList();
        }

        /// <summary>
        ///     修改特征吨价格走势
        ///     只修改产品类别下的总观走势数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListBoxTrendFeature_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Reloads only the yearly price trend chart for the clicked row, leaving the other
            // panels unchanged. A row whose product id is blank or "-1" uses the products selected
            // in the combo box. Any other row uses its own id. If that leaves no product, an error
            // is shown and nothing loads.
            if (e.AddedItems != null && e.AddedItems.Count > 0)
            {
                var reportTrendAvgPriceViewModel = e.AddedItems[0] as ReportTrendAvgPriceViewModel;
                var viewModel = DataContext as ReportMainViewModel;

                var sTime = viewModel.StartDateTime?.ToString("yyyy-MM-dd");
                var eTime = viewModel.EndDateTime?.ToString("yyyy-MM-dd");

                List<string> productIdList = new List<string>();
                if (string.IsNullOrWhiteSpace(reportTrendAvgPriceViewModel.ProductId) ||
                    reportTrendAvgPriceViewModel.ProductId == "-1")
                {
                    productIdList.AddRange(GetSearchProductIdList());
                }
                else
                {
                    productIdList.Add(reportTrendAvgPriceViewModel.ProductId);
                }
                var shipperIdList = GetSearchShipperIdList();
                //检查数据
                if (productIdList == null || productIdList.Count == 0)
                {
                    Growl.Error("请选择一个商品", 3);
                    return;
                }
                if (string.IsNullOrWhiteSpace(sTime))
                {
                    Growl.Error("请择开始时间", 3);
                    return;
                }
                if (string.IsNullOrWhiteSpace(eTime))
                {
                    Growl.Error("请择结束时间", 3);
                    return;
                }
                // This reload does not take the scaning lock or show the busy indicator, so it can
                // run at the same time as a full refresh. Whichever finishes last sets the trend
                // series.
                FutureUtils.QueueWorkItem(() =>
                {
                    // A failed call is reported at once through HandleRemoteResult, because no
                    // collecting work item runs for this single request.
                    var trendPriceTaskBizVo =
                        GBiz.ExchangeReportService.GetTrendThirtyAvgPrice(sTime, eTime, shipperIdList, productIdList);
                    if (!trendPriceTaskBizVo.Flag)
                    {
                        Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(trendPriceTaskBizVo));
                        return;
                    }
                    var reportTrendSummaryVo = trendPriceTaskBizVo.Data;
                    Dispatcher.Invoke(() =>
                    {
                        // The rebuild follows the same steps as report 4 in RefreshData: labels
                        // are the distinct MM.dd values, and each year becomes a line of Price
                        // divided by Volume.
                        var reportYearSummaryVoList = reportTrendSummaryVo.YearSummaryList;

                        viewModel.TrendYearPriceSeries.Clear();
                        viewModel.TrendYearPriceLabels.Clear();
                        viewModel.TrendThirtyDayAvgPrice = reportTrendSummaryVo.TotalAvgPrice;

                        //年分组列表数据
                        List<string> days = new List<string>();
                        foreach (var reportYearSummaryVo in reportYearSummaryVoList)
                        {
                            var reportMonthDaySummaryVoList = reportYearSummaryVo.MonthDaySummaryList;
                            var chartValues = new ChartValues<double>();
                            //月日列表
                            foreach (var reportMonthDaySummaryVo in reportMonthDaySummaryVoList)
                            {
                                var monthDay = reportMonthDaySummaryVo.MonthDay.ToString("MM.dd");
                                if (!days.Contains(monthDay))
                                {
                                    days.Add(monthDay);
                                }
                                reportMonthDaySummaryVo.AvgPrice =
                                    CalcUtils.Div(reportMonthDaySummaryVo.Price,
                                        reportMonthDaySummaryVo.Volume);
                                chartValues.Add(Convert.ToDouble(reportMonthDaySummaryVo.AvgPrice));
                            }

                            var yearSeries = new LineSeries
                            {
                                Title = reportYearSummaryVo.Year + "年",
                                Values = chartValues
                            };

                            viewModel.TrendYearPriceSeries.Add(yearSeries);
                        }

                        foreach (var day in days)
                        {
                            viewModel.TrendYearPriceLabels.Add(day);
                        }
                    });
                }, WorkItemPriority.Highest);
            }
        }


        /// <summary>
        /// Reloads the shipper list every time the drop-down opens. IsLoading is set before the
        /// work item is queued and cleared on the UI thread when the answer arrives, whether it
        /// succeeded or not. On failure the existing list is kept without a message.
        /// </summary>
        private void ChkCboShippers_OnDropDownOpened(object sender, EventArgs e)
        {
            var viewModel = DataContext as ReportMainViewModel;
            ChkCboShippers.IsLoading = true;
            FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.ShipperService.GetSimpleList(-1);

                Dispatcher.BeginInvoke(new System.Action(() =>
                {
                    ChkCboShippers.IsLoading = false;
                    if (!bizVo.Flag)
                    {
                        return;
                    }

                    var shippers = bizVo.Data;

                    // The service list is merged into the existing collection instead of replacing
                    // it: new ids are added, changed names are updated in place and ids no longer
                    // returned are removed. Existing view-model objects, and so current
                    // selections, stay intact. A null or empty result leaves the list unchanged.
                    if (shippers != null && shippers.Count > 0)
                    {
                        foreach (var shipperVo in shippers)
                        {
                            var sv = viewModel.Shippers.FirstOrDefault(x => x.Id == shipperVo.Id);
                            if (sv == null)
                            {
                                var model = new ShipperViewModel();
                                model.Id = shipperVo.Id;
                                model.Name = shipperVo.Name;

                                viewModel.Shippers.Add(model);
                            }else if (sv.Name != shipperVo.Name)
                            {
                                sv.Name = shipperVo.Name;
                            }
                        }


                        // The loop runs over a ToList copy because items are removed from
                        // viewModel.Shippers while it runs.
                        foreach (var delSV in viewModel.Shippers.ToList())
                        {
                            if (shippers.All(x => x.Id != delSV.Id))
                            {
                                viewModel.Shippers.Remove(delSV);
                            }
                        }
                    }
                }));
            }, WorkItemPriority.Highest);
        }

        /// <summary>
        /// Works like the shipper drop-down, with one difference: existing products keep their old
        /// names, because only missing ids are added and absent ids removed.
        /// </summary>
        private void ChkCboProducts_OnDropDownOpened(object sender, EventArgs e)
        {
            var viewModel = DataContext as ReportMainViewModel;
            ChkCboProducts.IsLoading = true;
            FutureUtils.QueueWorkItem(() =>
            {
                var productBizVo = GBiz.ProductService.GetSimpleList();

                Dispatcher.BeginInvoke(new System.Action(() =>
                {
                    ChkCboProducts.IsLoading = false;
                    if (!productBizVo.Flag)
                    {
                        return;
                    }

                    var products = productBizVo.Data;

                    if (products != null && products.Count > 0)
                    {
                        foreach (var productVo in products)
                        {
                            if (!viewModel.Products.Any(x => x.Id == productVo.Id))
                            {
                                var model = new ProductViewModel();
                                model.Id = productVo.Id;
                                model.Name = productVo.Name;

                                viewModel.Products.Add(model);
                            }
                        }


                        // As with shippers, a copy is iterated so that removing products does not
                        // change the collection being looped over.
                        foreach (var delProduct in viewModel.Products.ToList())
                        {
                            if (products.All(x => x.Id != delProduct.Id))
                            {
                                viewModel.Products.Remove(delProduct);
                            }
                        }
                    }
                }));
            }, WorkItemPriority.Highest);
        }
    }
}
