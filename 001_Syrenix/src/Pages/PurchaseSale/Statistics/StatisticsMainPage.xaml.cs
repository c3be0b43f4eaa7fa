/*
 * Code-behind for a statistics page that shows collect and sale totals per product over a date
 * range, filtered by the selected products and shippers. On the first navigation it sets the range
 * to today and loads company contact details and the product list in background work items. It
 * then preselects up to six products and seeds empty rows and total rows for them. The quick-range
 * radio buttons and the date-range picker keep the view model's StartDateTime and EndDateTime in
 * step, and drpLoopBreak stops the picker's change handler from reacting to updates made by code.
 * Searching queues a summary call and rebuilds both tables and their totals on the UI thread,
 * while the print buttons send the rows now shown to the print service.
 */
using System;
using System.Collections.Generic;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Biz.Utils;
using Syrenix.Skin.Windows.Controls;
using Syrenix.SDK.Future;
using Action = System.Action;
using Syrenix.Support;
using Syrenix.ViewModels;
using Syrenix.ViewModels.PurchaseSale.Statistics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Syrenix.ViewModels.PurchaseSale.Remain;

namespace Syrenix.Pages.PurchaseSale.Statistics
{
    /// <summary>
    /// StatisticsMainPage.xaml 的交互逻辑
    /// </summary>
    public partial class StatisticsMainPage : Border, IPage
    {
        /// <summary>
        /// While true, StartDateTimeChanged events from the picker are ignored; RefreshDrpOrderTime
        /// sets it around its own writes so that pushing view-model dates into the picker is not
        /// treated as a user edit that resets the radio buttons.
        /// </summary>
        private bool drpLoopBreak;
        /// <summary>
        /// Static, so it is shared by every instance of the page in the process: once set, later
        /// navigations to any new instance skip the initial loading in OnNavigatedTo.
        /// </summary>
        public static bool FirstRendered;
        /// <summary>
        /// True while a summary request is queued or running; RefreshData checks it so a second
        /// click does not start a parallel request.
        /// </summary>
        private bool search;
        /// <summary>
        /// Guards the check-and-set of search in RefreshData; the work item clears search without
        /// taking this lock.
        /// </summary>
        private object searchLock = new object();

        public StatisticsMainPage()
        {
            InitializeComponent();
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


        public void OnNavigatedTo(NavigationEventArgs e)
        {
            // Initial setup runs only on the first navigation; later navigations keep whatever
            // range, selection and results the view model already holds.
            if (!FirstRendered)
            {
                FirstRendered = true;
                var dataContext = DataContext as StatisticsMainViewModel;
                dataContext.StartDateTime = DateTime.Now;
                dataContext.EndDateTime = DateTime.Now;
                // The today button is checked directly here because RefreshDrpOrderTime suppresses
                // the picker event that would otherwise call RefreshDateTimeButton.
                RioBtnToDay.IsChecked = true;
                RefreshDrpOrderTime();
                //加载单位信息
                FutureUtils.QueueWorkItem(() =>
                {
                    var authority = LocalSession.Authority;
                    Dispatcher.Invoke(() =>
                    {
                        dataContext.CompanyName = string.IsNullOrWhiteSpace(authority.CompanyName)
                            ? string.Empty
                            : authority.CompanyName;
                        dataContext.ContactName = authority.CompanyContact;
                        dataContext.ContactPhone = authority.CompanyContactPhone;
                    });
                }, WorkItemPriority.Low);

                // Shown for the product load below; the work item hides it as soon as the service
                // returns, before the result is checked.
                BusyIndicator.Show();

                //软件加载时初始化商品列表 用CheckDropDown控件无法绑定Products集合 所以只能写Click，SelectionChanged事件
                FutureUtils.QueueWorkItem(() =>
                {
                    var productListResult = GBiz.ProductService.GetSimpleList(null, -1);
                    Dispatcher.Invoke(() =>
                    {
                        BusyIndicator.Hide();
                    });
                    // On failure the result goes to UIHelper on the UI thread and nothing is
                    // seeded, so the product list, default selection and tables stay as they were.
                    if (!productListResult.Flag)
                    {
                        Dispatcher.Invoke(() =>
                        {
                            UIHelper.HandleRemoteResult(productListResult);
                        });
                        return;
                    }

                    var productVoList = productListResult.Data;
                    Dispatcher.Invoke(() =>
                    {
                        // Products are rebuilt from scratch here, and the Id check skips any
                        // duplicate Id in the returned list so each product appears once.
                        dataContext.Products.Clear();
                        if (productVoList != null && productVoList.Count > 0)
                        {
                            foreach (var productVo in productVoList)
                            {
                                if (!dataContext.Products.Any(x => x.Id == productVo.Id))
                                {
                                    var product = new ProductViewModel
                                    {
                                        Id = productVo.Id,
                                        Name = productVo.Name
                                       
                                    };
                                    dataContext.Products.Add(product);
                                }
                            }

                            // At most the first six products become the default selection, which
                            // keeps the selection within the six-item cap enforced by
                            // ChkCboProducts_OnSelectionChanged; for example 10 products give 6
                            // defaults and 4 give all 4.
                            var tempDefaultList = new List<ProductViewModel>();
                            if (dataContext.Products.Count > 6)
                            {
                                tempDefaultList.AddRange(dataContext.Products.Take(6).ToList());
                            }
                            else
                            {
                                tempDefaultList.AddRange(dataContext.Products.ToList());
                            }

                            // Each default product gets an empty row in both tables so the grids
                            // show its name before any search has run.
                            dataContext.CollectStatisticsInfos.Clear();
                            dataContext.SaleStatisticsInfos.Clear();

                            foreach (var product in tempDefaultList)
                            {
                                ChkCboProducts.SelectedItems.Add(product);
                                var collectSum = new StatisticsInfoViewModel
                                {
                                    ProductName = product.Name
                                };
                                dataContext.CollectStatisticsInfos.Add(collectSum);
                                var saleSum = new StatisticsInfoViewModel
                                {
                                    ProductName = product.Name
                                };
                                dataContext.SaleStatisticsInfos.Add(saleSum);
                            }

                            // The total row uses an empty ProductId and the fixed label 总计;
                            // RefreshData reuses this same object and only resets and refills its
                            // numbers.
                            var sumCollectStatisticsInfo = new StatisticsInfoViewModel
                            {
                                ProductId = "",
                                ProductName = "总计"
                            };
                            dataContext.SumCollectStatisticsInfos.Clear();
                            dataContext.SumCollectStatisticsInfos.Add(sumCollectStatisticsInfo);

                            var sumSaleStatisticsInfo = new StatisticsInfoViewModel
                            {
                                ProductId = "",
                                ProductName = "总计"
                            };
                            dataContext.SumSaleStatisticsInfos.Clear();
                            dataContext.SumSaleStatisticsInfos.Add(sumSaleStatisticsInfo);
                        }
                    });
                }, WorkItemPriority.Low);
            }
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }

        /// <summary>
        /// Copies the picker's new range into the view model and then re-evaluates which
        /// quick-range button matches it; both steps are skipped while drpLoopBreak is set.
        /// </summary>
        private void DateRangePicker_OnStartDateTimeChanged(object sender, DateRangeChangeEventArgs e)
        {
            if (!drpLoopBreak)
            {
                var statisticsMainViewModel = DataContext as StatisticsMainViewModel;
                if (statisticsMainViewModel != null)
                {
                    statisticsMainViewModel.StartDateTime = e.NewStartDateTime;
                    statisticsMainViewModel.EndDateTime = e.NewEndDateTime;
                }
                RefreshDateTimeButton();
            }
        }


        /// <summary>
        /// Pushes the view model's range into the picker with drpLoopBreak held true, so any change
        /// event raised by these assignments is ignored. Callers that change the range in code set
        /// the radio buttons themselves.
        /// </summary>
        private void RefreshDrpOrderTime()
        {
            var statisticsMainViewModel = DataContext as StatisticsMainViewModel;
            drpLoopBreak = true;
            if (statisticsMainViewModel != null)
            {
                DrpOrderTime.StartSelectedDate = statisticsMainViewModel.StartDateTime;
                DrpOrderTime.EndSelectedDate = statisticsMainViewModel.EndDateTime;
            }

            drpLoopBreak = false;
        }


        /// <summary>
        /// Unchecks all four quick-range buttons and then checks the first one whose range matches
        /// the current start and end days; if neither date is set or none matches, all stay
        /// unchecked.
        /// </summary>
        public void RefreshDateTimeButton()
        {
            var dataContext = DataContext as StatisticsMainViewModel;

            RioBtnToDay.IsChecked = false;
            RioBtnMonth.IsChecked = false;
            RioBtnYear.IsChecked = false;
            RioBtnYesterday.IsChecked = false;
            if (dataContext.StartDateTime.HasValue)
            {
                if (dataContext.EndDateTime.HasValue)
                {
                    // In these formats only the date parts are real specifiers; the trailing
                    // digits are copied as literal text, so the comparisons below look at calendar
                    // days only and ignore the time of day.
                    var start = dataContext.StartDateTime.Value.ToString("yyyy-MM-dd 00:00:00");
                    var end = dataContext.EndDateTime.Value.ToString("yyyy-MM-dd 23:59:59");

                    var now = DateTime.Now;
                    var today = now.ToString("yyyy-MM-dd 00:00:00");
                    var todayEnd = now.ToString("yyyy-MM-dd 23:59:59");

                    if (today == start && end == todayEnd)
                    {
                        RioBtnToDay.IsChecked = true;
                        return;
                    }

                    var yesterday = now.AddDays(-1).ToString("yyyy-MM-dd 00:00:00");
                    var yesterdayEnd = now.AddDays(-1).ToString("yyyy-MM-dd 23:59:59");

                    if (yesterday == start && end == yesterdayEnd)
                    {
                        RioBtnYesterday.IsChecked = true;
                        return;
                    }

                    // Month start is today moved back to day 1. Month end is day 1 at midnight
                    // plus one month minus one second: on day 15 of a 31-day month that gives day
                    // 31 at 23:59:59, formatted as that day with the literal suffix.
                    var month = now.AddDays(1 - now.Day).ToString("yyyy-MM-dd 00:00:00");
                    var monthEnd = now.AddDays(1 - DateTime.Now.Day)
                        .Date.AddMonths(1)
                        .AddSeconds(-1)
                        .ToString("yyyy-MM-dd 23:59:59")
                        ;
                    if (month == start && end == monthEnd)
                    {
                        RioBtnMonth.IsChecked = true;
                        return;
                    }
                    // Year end is 1 January of the next year minus one second, which is 31
                    // December of the current year.
                    var year = new DateTime(now.Year, 1, 1).ToString("yyyy-MM-dd 00:00:00");
                    var yearEnd = new DateTime(now.Year, 1, 1)
                        .AddYears(1)
                        .AddSeconds(-1)
                        .ToString("yyyy-MM-dd 23:59:59")
                        ;
                    if (year == start && end == yearEnd)
                    {
                        RioBtnYear.IsChecked = true;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Both ends are set to now with its time of day; RefreshData and the print handlers keep
        /// only the date part, so the query still covers the whole day.
        /// </summary>
        private void RioBtnToDay_OnClick(object sender, RoutedEventArgs e)
        {
            var dataContext = DataContext as StatisticsMainViewModel;
            dataContext.StartDateTime = DateTime.Now;
            dataContext.EndDateTime = DateTime.Now;
            RefreshDrpOrderTime();
        }

        private void RioBtnYesterday_OnClick(object sender, RoutedEventArgs e)
        {
            var dataContext = DataContext as StatisticsMainViewModel;
            // Yesterday as a single day, one day back from now on both ends.
            dataContext.StartDateTime = DateTime.Now.AddDays(-1); ;
            dataContext.EndDateTime = DateTime.Now.AddDays(-1);
            RefreshDrpOrderTime();
        }

        private void RioBtnMonth_OnClick(object sender, RoutedEventArgs e)
        {
            var dataContext = DataContext as StatisticsMainViewModel;
            // Start is day 1 of the current month; end is the last second of that month, computed
            // as in RefreshDateTimeButton so the month button matches again when the picker
            // reports this range.
            dataContext.StartDateTime = DateTime.Now.AddDays(1 - DateTime.Now.Day);
            dataContext.EndDateTime = DateTime.Now.AddDays(1 - DateTime.Now.Day)
                .Date.AddMonths(1)
                .AddSeconds(-1);
            RefreshDrpOrderTime();
        }

        private void RioBtnYear_OnClick(object sender, RoutedEventArgs e)
        {
            var dataContext = DataContext as StatisticsMainViewModel;
            // Start is 1 January of the current year at midnight; end is one second before the
            // next year begins.
            dataContext.StartDateTime = new DateTime(DateTime.Now.Year, 1, 1);
            dataContext.EndDateTime = new DateTime(DateTime.Now.Year, 1, 1)
                .AddYears(1)
                .AddSeconds(-1);
            RefreshDrpOrderTime();
        }


        /// <summary>
        /// Validates the product selection, then starts at most one summary request at a time. The
        /// results replace both detail tables, and the total rows are reset and recomputed from the
        /// returned lists.
        /// </summary>
        public void RefreshData()
        {
            var dataContext = DataContext as StatisticsMainViewModel;
            // Dates are reduced to yyyy-MM-dd strings and captured together with the id lists on
            // the UI thread before the work item starts; a missing date becomes null.
            var sTime = dataContext.StartDateTime?.ToString("yyyy-MM-dd");
            var eTime = dataContext.EndDateTime?.ToString("yyyy-MM-dd");
            var productIdList = GetSearchProductIdList();
            var shipperIdList = GetSearchShipperIdList();


            // A search needs at least one selected product; the shipper list may be empty and is
            // passed through as is.
            if (productIdList == null || productIdList.Count == 0)
            {
                Growl.Error("请选择一个商品");
                return;
            }
            if (productIdList.Count > 7)
            {
                Growl.Error("最多只能选择六个商品");
                return;
            }

            // Double-checked: the outer test avoids taking the lock in the common case, and the
            // inner test inside the lock stops two calls that both passed the outer test from each
            // queuing a request.
            if (!search)
            {
                lock (searchLock)
                {
                    if (!search)
                    {
                        search = true;
                        BusyIndicator.Show();
                        FutureUtils.QueueWorkItem(() =>
                        {
                            var statisticsOrderVoListResult = GBiz.ExchangeStatisticsService.Summary(sTime, eTime,
                                productIdList, shipperIdList);
                            Dispatcher.Invoke(() =>
                            {
                                BusyIndicator.Hide();
                            });
                            // Cleared right after the service returns, whether it succeeded or
                            // failed, so the next search can start while the results below are
                            // still being applied.
                            search = false;
                            if (!statisticsOrderVoListResult.Flag)
                            {
                                Dispatcher.Invoke(() =>
                                {
                                    UIHelper.HandleRemoteResult(statisticsOrderVoListResult);
                                });
                                return;
                            }
                            var statisticsOrderVo = statisticsOrderVoListResult.Data;
                            List<StatisticsCollectOrderVo> statisticsCollectOrderVoList = statisticsOrderVo.CollectOrderList;
                            List<StatisticsSaleOrderVo> statisticsSaleOrderVoList = statisticsOrderVo.SaleOrderList;
                            Dispatcher.Invoke(() =>
                            {
                                // Rows from the response replace the seeded or previous rows
                                // entirely, so products without data in the response disappear
                                // from the table.
                                dataContext.CollectStatisticsInfos.Clear();
                                dataContext.SaleStatisticsInfos.Clear();
                                foreach (var collectOrder in statisticsCollectOrderVoList)
                                {
                                    var collectStatisticsInfo =
                                        new StatisticsInfoViewModel
                                        {
                                            ProductId = collectOrder.ProductId,
                                            ProductName = collectOrder.ProductName,
                                            TotalVolume = collectOrder.TotalVolume,
                                            TotalPrice = collectOrder.TotalPrice,
                                            AvgPrice = collectOrder.AvgPrice,
                                            Tunnage = collectOrder.Tonnage
                                        };
                                    dataContext.CollectStatisticsInfos.Add(collectStatisticsInfo);
                                }
                                if (statisticsCollectOrderVoList != null && statisticsCollectOrderVoList.Count > 0)
                                {
                                    // The existing total row object is reused and zeroed when
                                    // present; a new 总计 row is created only if the collection was
                                    // empty, for example after an earlier search that returned no
                                    // rows.
                                    var sumCollectStatisticsInfo =
                                        dataContext.SumCollectStatisticsInfos.FirstOrDefault();
                                    if (sumCollectStatisticsInfo != null)
                                    {
                                        sumCollectStatisticsInfo.AvgPrice = decimal.Zero;
                                        sumCollectStatisticsInfo.TotalPrice = decimal.Zero;
                                        sumCollectStatisticsInfo.TotalVolume = 0;
                                        sumCollectStatisticsInfo.Tunnage = 0;
                                    }
                                    else
                                    {
                                        sumCollectStatisticsInfo =
                                            new StatisticsInfoViewModel
                                            {
                                                ProductId = "",
                                                ProductName = "总计"
                                            };
                                        dataContext.SumCollectStatisticsInfos.Clear();
                                        dataContext.SumCollectStatisticsInfos.Add(sumCollectStatisticsInfo);
                                    }

                                    if (statisticsCollectOrderVoList != null && statisticsCollectOrderVoList.Count > 0)
                                    {
                                        // Totals are sums over the returned rows, and the total
                                        // average price is computed by CalcUtils.Avg from the
                                        // summed price and volume rather than from the per-product
                                        // averages.
                                        sumCollectStatisticsInfo.TotalVolume =
                                            statisticsCollectOrderVoList.Sum(m => m.TotalVolume);
                                        sumCollectStatisticsInfo.TotalPrice =
                                            statisticsCollectOrderVoList.Sum(m => m.TotalPrice);
                                        sumCollectStatisticsInfo.AvgPrice = CalcUtils.Avg(
                                            sumCollectStatisticsInfo.TotalPrice,
                                            sumCollectStatisticsInfo.TotalVolume);
                                        sumCollectStatisticsInfo.Tunnage =
                                            statisticsCollectOrderVoList.Sum(m => m.Tonnage);
                                    }
                                }
                                else
                                {
                                    // With no collect rows the total row is removed altogether, so
                                    // the grid shows neither detail nor total.
                                    dataContext.SumCollectStatisticsInfos.Clear();
                                }

                                // Sale rows are added only when the list has items; the table was
                                // already cleared above, so an empty or null list leaves it empty.
                                if (statisticsSaleOrderVoList != null && statisticsSaleOrderVoList.Count > 0)
                                {
                                    foreach (var saleOrder in statisticsSaleOrderVoList)
                                    {
                                        var saleStatisticsInfo =
                                            new StatisticsInfoViewModel
                                            {
                                                ProductId = saleOrder.ProductId,
                                                ProductName = saleOrder.ProductName,
                                                TotalVolume = saleOrder.TotalVolume,
                                                TotalPrice = saleOrder.TotalPrice,
                                                AvgPrice = saleOrder.AvgPrice,
                                                Tunnage = saleOrder.Tonnage
                                            };
                                        dataContext.SaleStatisticsInfos.Add(saleStatisticsInfo);

                                    }
                                }

                                if (statisticsSaleOrderVoList != null && statisticsSaleOrderVoList.Count > 0)
                                {
                                    // Same reuse-or-create handling as the collect total: zero the
                                    // existing row, or create and insert a fresh 总计 row.
                                    var sumSaleStatisticsInfo = dataContext.SumSaleStatisticsInfos.FirstOrDefault();
                                    if (sumSaleStatisticsInfo != null)
                                    {
                                        sumSaleStatisticsInfo.AvgPrice = decimal.Zero;
                                        sumSaleStatisticsInfo.TotalPrice = decimal.Zero;
                                        sumSaleStatisticsInfo.TotalVolume = 0;
                                        sumSaleStatisticsInfo.Tunnage = 0;
                                    }
                                    else
                                    {
                                        sumSaleStatisticsInfo =
                                            new StatisticsInfoViewModel
                                            {
                                                ProductId = "",
                                                ProductName = "总计"
                                            };
                                        dataContext.SumSaleStatisticsInfos.Clear();
                                        dataContext.SumSaleStatisticsInfos.Add(sumSaleStatisticsInfo);
                                    }
                                    if (statisticsSaleOrderVoList != null && statisticsSaleOrderVoList.Count > 0)
                                    {
                                        sumSaleStatisticsInfo.TotalVolume = statisticsSaleOrderVoList.Sum(m => m.TotalVolume);
                                        sumSaleStatisticsInfo.TotalPrice = statisticsSaleOrderVoList.Sum(m => m.TotalPrice);
                                        sumSaleStatisticsInfo.AvgPrice = CalcUtils.Avg(
                                            sumSaleStatisticsInfo.TotalPrice,
                                            sumSaleStatisticsInfo.TotalVolume);
                                        sumSaleStatisticsInfo.Tunnage = statisticsSaleOrderVoList.Sum(m => m.Tonnage);
                                    }
                                }
                                else
                                {
                                    // No sale rows means no total row, mirroring the collect side.
                                    dataContext.SumSaleStatisticsInfos.Clear();
                                }
                            });
                        }, WorkItemPriority.Low);

                    }
                }
            }
        }

        /// <summary>
        /// Refreshes the shipper choices each time the dropdown opens, merging into the existing
        /// collection so current selections keep their objects. New ids are added, changed names
        /// are updated in place, and ids no longer returned are removed.
        /// </summary>
        private void ChkCboShippers_OnDropDownOpened(object sender, EventArgs e)
        {
            var dataContext = DataContext as StatisticsMainViewModel;
            ChkCboShippers.IsLoading = true;
            FutureUtils.QueueWorkItem(() =>
            {
                var listResult = GBiz.ShipperService.GetSimpleList(-1);
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    ChkCboShippers.IsLoading = false;
                    // A failed call only clears the loading state and shows no message; an empty
                    // or null list also leaves the current shippers untouched.
                    if (!listResult.Flag)
                    {
                        return;
                    }
                    var shippers = listResult.Data;
                    if (shippers != null && shippers.Count > 0)
                    {
                        foreach (var shipperVo in shippers)
                        {
                            var shipperViewModel =
                                dataContext.Shippers.FirstOrDefault(x => x.Id == shipperVo.Id);
                            if (shipperViewModel == null)
                            {
                                var shipper = new ShipperViewModel
                                {
                                    Id = shipperVo.Id,
                                    Name = shipperVo.Name
                                };
                                dataContext.Shippers.Add(shipper);
                            }
                            else if (shipperViewModel.Name != shipperVo.Name)
                            {
                                shipperViewModel.Name = shipperVo.Name;
                            }
                        }

                        // Iterates over a ToList copy because entries are removed from the
                        // collection inside the loop.
                        foreach (var delSV in dataContext.Shippers.ToList())
                        {
                            if (shippers.All(x => x.Id != delSV.Id))
                            {
                                dataContext.Shippers.Remove(delSV);
                            }
                        }
                    }
                }));
            }, WorkItemPriority.Low);
        }

        /// <summary>
        /// Same merge as the shipper dropdown for products: new ids are added and ids no longer
        /// returned are removed, while existing entries are kept as they are. On failure or an
        /// empty list nothing changes.
        /// </summary>
        private void ChkCboProducts_OnDropDownOpened(object sender, EventArgs e)
        {
            var dataContext = DataContext as StatisticsMainViewModel;
            ChkCboProducts.IsLoading = true;
            FutureUtils.QueueWorkItem(() =>
            {
                var productListResult = GBiz.ProductService.GetSimpleList(null, -1);
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    ChkCboProducts.IsLoading = false;
                    if (!productListResult.Flag)
                    {
                        return;
                    }
                    var productVoList = productListResult.Data;

                    if (productVoList != null && productVoList.Count > 0)
                    {
                        foreach (var productVo in productVoList)
                        {
                            if (!dataContext.Products.Any(x => x.Id == productVo.Id))
                            {
                                var product = new ProductViewModel
                                {
                                    Id = productVo.Id,
                                    Name = productVo.Name,
                                    
                                };
                                dataContext.Products.Add(product);
                            }
                        }

                        foreach (var delProduct in dataContext.Products.ToList())
                        {
                            if (productVoList.All(x => x.Id != delProduct.Id))
                            {
                                dataContext.Products.Remove(delProduct);
                            }
                        }
                    }
                }));
            }, WorkItemPriority.Low);
        }

        private void StatisticsMainPage_OnLoaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Reads the selection from the control rather than the view model; OfType skips any
        /// selected item that is not a ProductViewModel.
        /// </summary>
        private List<string> GetSearchProductIdList()
        {
            return ChkCboProducts.SelectedItems.OfType<ProductViewModel>().Select(s => s.Id).ToList();
        }

        private List<string> GetSearchShipperIdList()
        {
            return ChkCboShippers.SelectedItems.OfType<ShipperViewModel>().Select(s => s.Id).ToList();
        }

        /// <summary>
        /// Used only to build the shipper label on printed reports.
        /// </summary>
        private List<string> GetSearchShipperNameList()
        {
            return ChkCboShippers.SelectedItems.OfType<ShipperViewModel>().Select(s => s.Name).ToList();
        }

        private void BtnSearch_Click(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        /// <summary>
        /// Scrolls the outer scrollViewer by a third of the wheel delta using integer division, so
        /// a standard 120-unit notch moves 40 units; an upward wheel turn has a positive delta and
        /// lowers the offset.
        /// </summary>
        private void DataGrid_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset - e.Delta / 3);
        }

        /// <summary>
        /// Resets the range to today and clears the shipper filter; the product selection and the
        /// shown results are left unchanged and no search is started.
        /// </summary>
        private void BtnReset_OnClick(object sender, RoutedEventArgs e)
        {
            var dataContext = DataContext as StatisticsMainViewModel;
            dataContext.StartDateTime = DateTime.Now;
            dataContext.EndDateTime = DateTime.Now;
            RioBtnToDay.IsChecked = true;
            RefreshDrpOrderTime();
            ChkCboShippers.SelectedItems.Clear();
        }

        /// <summary>
        /// Prints the collect rows currently shown, not a fresh query, so the output reflects the
        /// last successful search. If there is no total row, a 总计 row with default numbers is
        /// printed instead.
        /// </summary>
        private void BtnCollectPrint_Click(object sender, RoutedEventArgs e)
        {
            var dataContext = DataContext as StatisticsMainViewModel;

            var collectStatisticsInfoPrinterList = new List<StatisticsInfoPrinterVo>();
            foreach (var statisticsInfo in dataContext.CollectStatisticsInfos)
            {
                var statisticsInfoPrinterVo = new StatisticsInfoPrinterVo();
                statisticsInfoPrinterVo.ProductName = statisticsInfo.ProductName;
                statisticsInfoPrinterVo.AvgPrice = statisticsInfo.AvgPrice;
                statisticsInfoPrinterVo.TotalVolume = statisticsInfo.TotalVolume;
                statisticsInfoPrinterVo.TotalPrice = statisticsInfo.TotalPrice;
                statisticsInfoPrinterVo.Tunnage = statisticsInfo.Tunnage;
                collectStatisticsInfoPrinterList.Add(statisticsInfoPrinterVo);
            }

            var sumStatisticsInfo =
                dataContext.SumCollectStatisticsInfos.FirstOrDefault()
                ?? new StatisticsInfoViewModel { ProductId = "", ProductName = "总计" };
            var sumStatisticsInfoPrinterVo = new StatisticsInfoPrinterVo();
            sumStatisticsInfoPrinterVo.ProductName = sumStatisticsInfo.ProductName;
            sumStatisticsInfoPrinterVo.AvgPrice = sumStatisticsInfo.AvgPrice;
            sumStatisticsInfoPrinterVo.TotalVolume = sumStatisticsInfo.TotalVolume;
            sumStatisticsInfoPrinterVo.TotalPrice = sumStatisticsInfo.TotalPrice;
            sumStatisticsInfoPrinterVo.Tunnage = sumStatisticsInfo.Tunnage;

            // Shipper label: no selection or every shipper selected gives 全部, a single shipper
            // gives its name, otherwise the count with 个 is used. For example, 3 of 10 shippers
            // give "3 个".
            var shiperNameList = GetSearchShipperNameList();
            string shiperName = "";
            if (shiperNameList.Count > 0)
            {
                if (shiperNameList.Count == 1)
                {
                    shiperName = string.Join(",", shiperNameList);
                }
                else if (shiperNameList.Count == dataContext.Shippers.Count)
                {
                    shiperName = "全部";
                }
                else
                {
                    shiperName = shiperNameList.Count + " 个";
                }
            }
            else
            {
                shiperName = "全部";
            }
            // Labels are cut to their first six characters, so a single long shipper name is
            // printed shortened.
            shiperName = shiperName.Length > 6 ? shiperName.Substring(0, 6) : shiperName;


            // Value assumes both dates are set, and the strings are built on the UI thread before
            // the work item runs.
            var sTime = dataContext.StartDateTime.Value.ToString("yyyy-MM-dd");
            var eTime = dataContext.EndDateTime.Value.ToString("yyyy-MM-dd");
            // Only a failed print result is reported, through UIHelper on the UI thread; success
            // produces no feedback here.
            FutureUtils.QueueWorkItem(() =>
            {
                var collectPrintResult = GBiz.ExchangeStatisticsService.PrintStatistic("收购统计表", sTime, eTime, shiperName,
                    collectStatisticsInfoPrinterList, sumStatisticsInfoPrinterVo);
                if (!collectPrintResult.Flag)
                {
                    Dispatcher.Invoke(() =>
                    {
                        UIHelper.HandleRemoteResult(collectPrintResult);
                    });
                    return;
                }
            }, WorkItemPriority.Low);
        }

        /// <summary>
        /// Same as BtnCollectPrint_Click but reads the sale rows and sale total row and uses the
        /// 出售统计表 title.
        /// </summary>
        private void BtnSalePrint_Click(object sender, RoutedEventArgs e)
        {
            var dataContext = DataContext as StatisticsMainViewModel;

            var saleStatisticsInfoPrinterList = new List<StatisticsInfoPrinterVo>();
            foreach (var statisticsInfo in dataContext.SaleStatisticsInfos)
            {
                var statisticsInfoPrinterVo = new StatisticsInfoPrinterVo();
                statisticsInfoPrinterVo.ProductName = statisticsInfo.ProductName;
                statisticsInfoPrinterVo.AvgPrice = statisticsInfo.AvgPrice;
                statisticsInfoPrinterVo.TotalVolume = statisticsInfo.TotalVolume;
                statisticsInfoPrinterVo.TotalPrice = statisticsInfo.TotalPrice;
                statisticsInfoPrinterVo.Tunnage = statisticsInfo.Tunnage;
                saleStatisticsInfoPrinterList.Add(statisticsInfoPrinterVo);
            }

            var sumStatisticsInfo =
                dataContext.SumSaleStatisticsInfos.FirstOrDefault()
                ?? new StatisticsInfoViewModel { ProductId = "", ProductName = "总计" };
            var sumStatisticsInfoPrinterVo = new StatisticsInfoPrinterVo();
            sumStatisticsInfoPrinterVo.ProductName = sumStatisticsInfo.ProductName;
            sumStatisticsInfoPrinterVo.AvgPrice = sumStatisticsInfo.AvgPrice;
            sumStatisticsInfoPrinterVo.TotalVolume = sumStatisticsInfo.TotalVolume;
            sumStatisticsInfoPrinterVo.TotalPrice = sumStatisticsInfo.TotalPrice;
            sumStatisticsInfoPrinterVo.Tunnage = sumStatisticsInfo.Tunnage;

            // Same shipper-label rules as the collect print: 全部 for none or all, the name for one,
            // otherwise the count with 个, cut to six characters.
            var shiperNameList = GetSearchShipperNameList();
            string shiperName = "";
            if (shiperNameList.Count > 0)
            {
                if (shiperNameList.Count == 1)
                {
                    shiperName = string.Join(",", shiperNameList);
                }
                else if (shiperNameList.Count == dataContext.Shippers.Count)
                {
                    shiperName = "全部";
                }
                else
                {
                    shiperName = shiperNameList.Count + " 个";
                }
            }
            else
            {
                shiperName = "全部";
            }

            shiperName = shiperName.Length > 6 ? shiperName.Substring(0, 6) : shiperName;
            var sTime = dataContext.StartDateTime.Value.ToString("yyyy-MM-dd");
            var eTime = dataContext.EndDateTime.Value.ToString("yyyy-MM-dd");
            FutureUtils.QueueWorkItem(() =>
            {
                var saleResult = GBiz.ExchangeStatisticsService.PrintStatistic("出售统计表", sTime, eTime,
                   shiperName, saleStatisticsInfoPrinterList, sumStatisticsInfoPrinterVo);
                if (!saleResult.Flag)
                {
                    Dispatcher.Invoke(() =>
                    {
                        UIHelper.HandleRemoteResult(saleResult);
                    });
                    return;
                }
            }, WorkItemPriority.Low);
        }

        /// <summary>
        /// Enforces the six-product cap: when the selection grows past six, the item that triggered
        /// the change is deselected again, so the selection returns to six.
        /// </summary>
        private void ChkCboProducts_OnSelectionChanged(object sender, ItemSelectionChangedEventArgs e)
        {
            CheckDropDown chkCboS = sender as CheckDropDown;
            if (chkCboS.SelectedItems.Count > 6)
            {
                Growl.Error("最多只能选中六种商品");
                if (e.Item != null)
                {
                    chkCboS.SelectedItems.Remove(e.Item);
                }
                return;
            }
        }
    }
}
