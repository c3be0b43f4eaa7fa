/*
 * Code-behind for a WPF page that lists collect orders and lets the user filter them, page through
 * them, export them to an Excel file and open add, edit, delete, info, success and hang-list
 * dialogs. The filters are spread over the CollectOrderMainViewModel in DataContext (dates and
 * keyword) and the three check combo boxes (products, shippers, accounts), and the TagParts strip
 * mirrors the combo selections in both directions. RefreshData resets to page 1 and runs a list
 * query and a summary query as parallel work items, with a third work item waiting on both.
 * DataGrid_OnScrollChanged and RefreshPageData then append later pages until one comes back empty.
 * The date range is kept in step among the view model, the DrpOrderTime picker and four quick-pick
 * radio buttons, and _drpLoopBreak stops the picker's change event from feeding back into itself.
 */
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.SDK.Future;
using Syrenix.Skin.Helper;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels;
using Syrenix.ViewModels.PurchaseSale.Collect;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace Syrenix.Pages.PurchaseSale.Collect
{
    public partial class CollectOrderMainPage : Border, IPage
    {
        /// <summary>
        /// Each dialog field starts null, is created with this page on first use and is reused for
        /// every later opening, so a dialog keeps its instance state between showings.
        /// </summary>
        private CollectExportExcelCancelConfirmDialog _collectExportExcelCancelConfirmDialog;
        private CollectOrderDetailAddDialog _collectOrderDetailAddDialog;
        private CollectOrderDetailEditDialog _collectOrderDetailEditDialog;
        private CollectOrderInfoDialog _collectOrderInfoDialog;
        private CollectOrderSuccessDialog _collectOrderSuccessDialog;
        private CollectOrderDeleteDialog _collectOrderDeleteDialog;
        private CollectOrderHangListDialog _collectOrderHangListDialog;
        /// <summary>
        /// RefreshData sets this to true and RefreshPageData sets it to false once a page comes
        /// back empty. The scroll handler only loads more while it is true, so scrolling to the
        /// bottom does nothing more after the last page until the next full search.
        /// </summary>
        private bool _canRefreshPage = true;
        /// <summary>
        /// Cached by GetDataGridScrollViewer so the visual tree is searched only once.
        /// </summary>
        private ScrollViewer _dataGridScrollViewer;
        /// <summary>
        /// Together with searchLock this forms a double-checked guard in RefreshData so only one
        /// full search runs at a time. The waiting work item clears it once both queries finish.
        /// </summary>
        private bool _searching = false;
        /// <summary>
        /// True only while RefreshDrpOrderTime is writing into the picker, so
        /// DateRangePicker_OnStartDateTimeChanged ignores changes it raises during that write.
        /// </summary>
        private bool _drpLoopBreak = false;
        private object searchLock = new object();
        /// <summary>
        /// Static, so it is shared by every instance of the page: only the first OnNavigatedTo
        /// across all instances sets today's range and loads data.
        /// </summary>
        public static bool FirstRendered = false;
        /// <summary>
        /// Handle of the running export work item, kept so CancelExcelDownloading can cancel it.
        /// Each new export replaces it.
        /// </summary>
        private IWorkItemResult _downloadExcelWir = null;

        public CollectOrderMainPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Called when tags are removed from the tag strip. Each tag's Parameter is the same view
        /// model object that was selected, so its type picks the combo box to deselect it from.
        /// Parameters of any other type are ignored.
        /// </summary>
        private void TagParts_OnRemoveTags(List<Syrenix.ViewModels.Common.TagDataViewModel> tagDataViewModels)
        {
            foreach (var tagDataViewModel in tagDataViewModels)
            {
                if (tagDataViewModel.Parameter is ProductViewModel)
                {
                    ChkCboProducts.SelectedItems.Remove(tagDataViewModel.Parameter);
                }
                else if (tagDataViewModel.Parameter is ShipperViewModel)
                {
                    ChkCboShippers.SelectedItems.Remove(tagDataViewModel.Parameter);
                }
                else if (tagDataViewModel.Parameter is AccountViewModel)
                {
                    ChkCboAccounts.SelectedItems.Remove(tagDataViewModel.Parameter);
                }
            }
        }

        private void BtnCreateCollectOrder_Click(object sender, RoutedEventArgs e)
        {
            AddOrder();
        }

        /// <summary>
        /// 快速添加订单程序从这边触发
        /// </summary>
        public void AddOrder()
        {
            // Returns without opening anything unless UI.CheckPerms accepts the add key.
            if (!UI.CheckPerms("purchaserSale:collect:add")) return;

            if (_collectOrderDetailAddDialog == null)
            {
                _collectOrderDetailAddDialog = new CollectOrderDetailAddDialog(this);
            }
            // Passing null prepares an empty order. FetchCollectOrder passes a hang model here
            // instead and otherwise follows the same path.
            _collectOrderDetailAddDialog.PrepareAddCollectOrder(null);
            DialogHost.Show(_collectOrderDetailAddDialog);
        }

        /// <summary>
        /// 点击暂存列表获取；快速添加订单程序触发
        /// </summary>
        public void FetchCollectOrder(CollectOrderHangViewModel collectOrderHangViewModel)
        {
            // Unlike AddOrder, no permission check runs before the dialog opens.
            if (_collectOrderDetailAddDialog == null)
            {
                _collectOrderDetailAddDialog = new CollectOrderDetailAddDialog(this);
            }
            _collectOrderDetailAddDialog.PrepareAddCollectOrder(collectOrderHangViewModel);
            DialogHost.Show(_collectOrderDetailAddDialog);
        }

        private void CollectOrderMain_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Runs on every Loaded event, so the hang count is fetched again each time the page is
            // loaded.
            RefreshHangOrderCount();
            UIHotKey.RegisterF1();
        }

        public void RefreshHangOrderCount()
        {
            // The count is fetched on a worker thread and written to the view model through
            // Dispatcher.Invoke. When Flag is false the old count stays and no message is shown.
            FutureUtils.QueueWorkItem(() =>
            {
                BizVo<int> bizVo = GBiz.ExchangeCollectOrderService.GetHangOrderCount();

                if (bizVo.Flag)
                {
                    Dispatcher.Invoke(() =>
                    {
                        (DataContext as CollectOrderMainViewModel).HangOrderCount = bizVo.Data;
                    });
                }
            });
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
            // FirstRendered is static, so this block runs once per process and not once per page
            // instance. Later navigations keep the filters and rows already present.
            if (!FirstRendered)
            {
                FirstRendered = true;

                var collectOrderMainViewModel = DataContext as CollectOrderMainViewModel;
                // Start and end are both set to now, which the page treats as today once the date
                // part is taken. RefreshDrpOrderTime then pushes the range into the picker with
                // _drpLoopBreak set.
                collectOrderMainViewModel.StartDateTime = DateTime.Now;
                collectOrderMainViewModel.EndDateTime = DateTime.Now;
                RefreshDrpOrderTime();

                RefreshData();
            }
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }

        private ScrollViewer GetDataGridScrollViewer()
        {
            // GetChild finds the ScrollViewer inside DgCollectOrders. It is looked up on first use
            // rather than in the constructor, and the result is cached.
            if (_dataGridScrollViewer == null)
            {
                _dataGridScrollViewer = DgCollectOrders.GetChild<ScrollViewer>();
            }
            return _dataGridScrollViewer;
        }

        public void RefreshData()
        {
            // Starts a fresh search on page 1 with the current filters. Calls made while a search
            // is still running are dropped, not queued.
            var collectOrderMainViewModel = DataContext as CollectOrderMainViewModel;

            // Resets both the local copy and the view model to page 1. RefreshPageData later
            // counts up from this value.
            int pageIndex = collectOrderMainViewModel.PageIndex = 1;
            int pageSize = collectOrderMainViewModel.PageSize;

            // Only the date part is sent, as yyyy-MM-dd. The string is null when no date is set,
            // and the time of day is dropped, so a month end of 23:59:59 is sent as that day's
            // date alone.
            string sTime = collectOrderMainViewModel.StartDateTime?.ToString("yyyy-MM-dd");
            string eTime = collectOrderMainViewModel.EndDateTime?.ToString("yyyy-MM-dd");
            string keyword = collectOrderMainViewModel.Keyword;
            // The selected Ids are read here on the UI thread, because the worker lambdas below
            // must not touch the combo boxes.
            var productIdList = GetSearchProductIdList();
            var shipperIdList = GetSearchShipperIdList();
            var accountIdList = GetSearchAccountIdList();

            // The first check skips taking the lock when a search is running. The second check
            // inside the lock stops two callers that both passed the first check from each
            // starting a search.
            if (!_searching)
            {
                lock (searchLock)
                {
                    if (!_searching)
                    {
                        _searching = true;
                        // A new search makes paging possible again, even if an earlier search had
                        // reached its last page.
                        _canRefreshPage = true;

                        // This work item fetches page 1. On success it replaces CollectOrders on
                        // the UI thread and scrolls to the top. It returns bizVo so the waiting
                        // work item can check Flag.
                        IWorkItemResult mainWir = FutureUtils.QueueWorkItem((state) =>
                        {
                            BizVo<List<ExchangeCollectOrderVo>> bizVo = GBiz.ExchangeCollectOrderService.GetAllByPage(sTime, eTime, keyword, shipperIdList, productIdList, accountIdList, pageIndex, pageSize);

                            if (bizVo.Flag)
                            {
                                var exchangeCollectOrderVoList = bizVo.Data;

                                Dispatcher.Invoke(() =>
                                {
                                    collectOrderMainViewModel.CollectOrders.Clear();

                                    foreach (var exchangeCollectOrderVo in exchangeCollectOrderVoList)
                                    {
                                        // Same mapping as in RefreshPageData, so a change to one
                                        // should go into both. Null Source and TotalVolume become
                                        // their defaults, and OrderTime is parsed and shown as
                                        // yyyy-MM-dd. DateTime.Parse throws if the text cannot be
                                        // parsed as a date.
                                        var collectOrderDescViewModel = new CollectOrderDescViewModel
                                        {
                                            Id = exchangeCollectOrderVo.Id,
                                            Sn = exchangeCollectOrderVo.Sn,
                                            FarmerId = exchangeCollectOrderVo.FarmerId,
                                            FarmerName = exchangeCollectOrderVo.FarmerName,
                                            FarmerPhone = exchangeCollectOrderVo.FarmerPhone,
                                            ShipperId = exchangeCollectOrderVo.ShipperId,
                                            ShipperName = exchangeCollectOrderVo.ShipperName,
                                            AccountId = exchangeCollectOrderVo.AccountId,
                                            AccountName = exchangeCollectOrderVo.AccountName,
                                            ProductId = exchangeCollectOrderVo.ProductId,
                                            ProductName = exchangeCollectOrderVo.ProductName,
                                            Source = exchangeCollectOrderVo.Source.GetValueOrDefault(),
                                            OrderTime = DateTime.Parse(exchangeCollectOrderVo.OrderTime).ToString("yyyy-MM-dd"),
                                            PoundBottom = exchangeCollectOrderVo.PoundBottom,
                                            TotalVolume = exchangeCollectOrderVo.TotalVolume.GetValueOrDefault(),
                                            TotalPrice = exchangeCollectOrderVo.TotalPrice,
                                            UnitPrice = exchangeCollectOrderVo.UnitPrice
                                        };
                                        collectOrderMainViewModel.CollectOrders.Add(collectOrderDescViewModel);
                                    }
                                    // The rows were just replaced, so the grid is moved back to
                                    // the first row.
                                    GetDataGridScrollViewer().ScrollToTop();
                                });
                            }

                            return bizVo;
                        });

                        // The summary uses the same filters without paging and runs in parallel
                        // with the list query. A successful result with null Data is replaced by
                        // an empty summary, so the totals show that type's default values.
                        IWorkItemResult summaryWir = FutureUtils.QueueWorkItem((state) =>
                        {
                            BizVo<ExchangeCollectOrderListSummaryVo> bizVo = GBiz.ExchangeCollectOrderService.GetSummary(sTime,
                                eTime, keyword, shipperIdList, productIdList, accountIdList);

                            if (bizVo.Flag)
                            {
                                var exchangeCollectOrderListSummaryVo = bizVo.Data ??
                                                                        new ExchangeCollectOrderListSummaryVo();

                                Dispatcher.Invoke(() =>
                                {
                                    collectOrderMainViewModel.TotalPrice = exchangeCollectOrderListSummaryVo.TotalPrice;
                                    collectOrderMainViewModel.TotalAvgPrice = exchangeCollectOrderListSummaryVo.TotalAvgPrice;
                                    collectOrderMainViewModel.TotalVolume = exchangeCollectOrderListSummaryVo.TotalVolume;
                                    collectOrderMainViewModel.TotalOrderCount = exchangeCollectOrderListSummaryVo.OrderCount;
                                    collectOrderMainViewModel.TotalTunnage = exchangeCollectOrderListSummaryVo.TotalTonnage;
                                });
                            }
                            return bizVo;
                        });

                        // Shown on the UI thread before the waiter is queued. The waiter hides it
                        // again.
                        BusyIndicator.Show();

                        // This third work item blocks on both results. The finally block hides the
                        // busy indicator and clears _searching even if GetResult throws, so the
                        // guard opens again after a failure.
                        FutureUtils.QueueWorkItem(() =>
                        {
                            BizVo<List<ExchangeCollectOrderVo>> mainBizVo;
                            BizVo<ExchangeCollectOrderListSummaryVo> summaryBizVo;
                            try
                            {
                                mainBizVo = (BizVo<List<ExchangeCollectOrderVo>>)(mainWir.GetResult());
                                summaryBizVo = (BizVo<ExchangeCollectOrderListSummaryVo>)(summaryWir.GetResult());
                            }
                            finally
                            {
                                Dispatcher.Invoke(() =>
                                {
                                    BusyIndicator.Hide();
                                });

                                _searching = false;
                            }

                            // The list result is checked first. When it fails, only its error is
                            // reported and the summary result is not looked at.
                            if (!mainBizVo.Flag)
                            {
                                // HandleRemoteResult is called through Dispatcher.Invoke because
                                // this code runs on a worker thread.
                                Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(mainBizVo));
                                return;
                            }
                            if (!summaryBizVo.Flag)
                            {
                                Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(summaryBizVo));
                                return;
                            }
                        });
                    }
                }
            }
        }

        private void BtnSearch_Click(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        private void ChkCboProducts_OnDropDownOpened(object sender, EventArgs e)
        {
            // Rebuilds the product choices each time the drop-down opens, passing enabled: -1. New
            // Ids are added and Ids the server no longer returns are removed along with their
            // tags. Names of existing entries are not updated. A null or empty list leaves the
            // choices untouched.
            var collectOrderMainViewModel = DataContext as CollectOrderMainViewModel;
            ChkCboProducts.IsLoading = true;

            FutureUtils.QueueWorkItem(() =>
            {
                BizVo<List<ProductVo>> bizVo = GBiz.ProductService.GetSimpleList(enabled: -1);

                // BeginInvoke queues the update without making the worker wait for the UI thread.
                Dispatcher.BeginInvoke(new System.Action(() =>
                {
                    ChkCboProducts.IsLoading = false;

                    if (!bizVo.Flag)
                    {
                        return;
                    }
                    List<ProductVo> productVoList = bizVo.Data;

                    if ((productVoList != null) && (productVoList.Count > 0))
                    {
                        foreach (var productVo in productVoList)
                        {
                            // Example: local {A, B} and server {B, C} adds C here, and the loop
                            // below removes A and its tag, leaving {B, C}.
                            if (!collectOrderMainViewModel.Products.Any(x => x.Id == productVo.Id))
                            {
                                var productViewModel = new ProductViewModel();
                                productViewModel.Id = productVo.Id;
                                productViewModel.Name = productVo.Name;

                                collectOrderMainViewModel.Products.Add(productViewModel);
                            }
                        }

                        // ToList takes a snapshot, because removing items from Products while
                        // looping over it directly would invalidate the enumerator.
                        foreach (var delProduct in collectOrderMainViewModel.Products.ToList())
                        {
                            if (productVoList.All(x => x.Id != delProduct.Id))
                            {
                                collectOrderMainViewModel.Products.Remove(delProduct);
                                RemoveSearchTags(delProduct);
                            }
                        }
                    }
                }));
            });
        }

        private void ChkCboProducts_OnSelectionChanged(object sender, ItemSelectionChangedEventArgs e)
        {
            // Selecting an item adds a tag named after it, and deselecting removes it. The tag is
            // keyed by the item object itself, so TagParts_OnRemoveTags can later map the tag back
            // to this item.
            if (e.Item != null)
            {
                if (e.IsSelected)
                {
                    AddSearchTags(((ProductViewModel)e.Item).Name, e.Item);
                }
                else
                {
                    RemoveSearchTags(e.Item);
                }
            }
        }

        public void AddSearchTags(string tagName, object mv)
        {
            // Tags are matched by the parameter object, so removal needs the same instance that
            // was passed when the tag was added.
            TagParts.AddTagByParameter(tagName, mv);
        }

        public void RemoveSearchTags(object mv)
        {
            TagParts.RemoveTagByParameter(mv);
        }

        private void ChkCboShippers_OnDropDownOpened(object sender, EventArgs e)
        {
            // Same merge as for products, except that a shipper already in the list also takes the
            // server's current name when it differs.
            var collectOrderMainViewModel = DataContext as CollectOrderMainViewModel;

            ChkCboShippers.IsLoading = true;
            FutureUtils.QueueWorkItem(() =>
            {
                BizVo<List<ShipperVo>> bizVo = GBiz.ShipperService.GetSimpleList(enabled: -1);

                Dispatcher.BeginInvoke(new System.Action(() =>
                {
                    ChkCboShippers.IsLoading = false;
                    if (!bizVo.Flag)
                    {
                        return;
                    }
                    List<ShipperVo> shipperVoList = bizVo.Data;

                    if ((shipperVoList != null) && (shipperVoList.Count > 0))
                    {
                        foreach (var tShipperVo in shipperVoList)
                        {
                            ShipperViewModel localShipperViewModel = collectOrderMainViewModel.Shippers.FirstOrDefault(x => x.Id == tShipperVo.Id);
                            if (localShipperViewModel == null)
                            {
                                var shipperViewModel = new ShipperViewModel();
                                shipperViewModel.Id = tShipperVo.Id;
                                shipperViewModel.Name = tShipperVo.Name;

                                collectOrderMainViewModel.Shippers.Add(shipperViewModel);
                            }
                            else if (localShipperViewModel.Name != tShipperVo.Name)
                            {
                                // A rename on the server shows up in the existing view model, so
                                // it keeps its selection and tag object.
                                localShipperViewModel.Name = tShipperVo.Name;
                            }
                        }

                        foreach (var delSV in collectOrderMainViewModel.Shippers.ToList())
                        {
                            if (shipperVoList.All(x => x.Id != delSV.Id))
                            {
                                collectOrderMainViewModel.Shippers.Remove(delSV);
                                RemoveSearchTags(delSV);
                            }
                        }
                    }
                }));
            });
        }

        private void ChkCboShippers_OnSelectionChanged(object sender, ItemSelectionChangedEventArgs e)
        {
            // Same tag mirroring as for products. The cast assumes every item is a
            // ShipperViewModel.
            if (e.Item != null)
            {
                if (e.IsSelected)
                {
                    AddSearchTags(((ShipperViewModel)e.Item).Name, e.Item);
                }
                else
                {
                    RemoveSearchTags(e.Item);
                }
            }
        }

        private void ChkCboAccounts_OnDropDownOpened(object sender, EventArgs e)
        {
            // Same merge as for products: new accounts are added and missing ones are removed with
            // their tags, but existing names are not refreshed.
            var collectOrderMainViewModel = DataContext as CollectOrderMainViewModel;
            ChkCboAccounts.IsLoading = true;

            FutureUtils.QueueWorkItem(() =>
            {
                BizVo<List<AccountVo>> bizVo = GBiz.AccountService.GetSimpleList(enabled: -1);

                Dispatcher.BeginInvoke(new System.Action(() =>
                {
                    ChkCboAccounts.IsLoading = false;

                    if (!bizVo.Flag)
                    {
                        return;
                    }
                    List<AccountVo> accountVoList = bizVo.Data;

                    if ((accountVoList != null) && (accountVoList.Count > 0))
                    {
                        foreach (var accountVo in accountVoList)
                        {
                            if (!collectOrderMainViewModel.Accounts.Any(x => x.Id == accountVo.Id))
                            {
                                var accountViewModel = new AccountViewModel();
                                accountViewModel.Id = accountVo.Id;
                                accountViewModel.Name = accountVo.Name;

                                collectOrderMainViewModel.Accounts.Add(accountViewModel);
                            }
                        }

                        // Snapshot for the same reason as with products: Accounts is changed
                        // inside the loop.
                        foreach (var delAV in collectOrderMainViewModel.Accounts.ToList())
                        {
                            if (accountVoList.All(x => x.Id != delAV.Id))
                            {
                                collectOrderMainViewModel.Accounts.Remove(delAV);
                                RemoveSearchTags(delAV);
                            }
                        }
                    }
                }));
            });
        }

        private void ChkCboAccounts_OnSelectionChanged(object sender, ItemSelectionChangedEventArgs e)
        {
            // Same tag mirroring as for products, for AccountViewModel items.
            if (e.Item != null)
            {
                if (e.IsSelected)
                {
                    AddSearchTags(((AccountViewModel)e.Item).Name, e.Item);
                }
                else
                {
                    RemoveSearchTags(e.Item);
                }
            }
        }

        private void DateRangePicker_OnStartDateTimeChanged(object sender, DateRangeChangeEventArgs e)
        {
            // Skipped while RefreshDrpOrderTime is writing into the picker. Otherwise the user's
            // range is copied into the view model and the quick buttons are matched again. No
            // search runs here.
            if (!_drpLoopBreak)
            {
                var collectOrderMainViewModel = DataContext as CollectOrderMainViewModel;
                collectOrderMainViewModel.StartDateTime = e.NewStartDateTime;
                collectOrderMainViewModel.EndDateTime = e.NewEndDateTime;

                RefreshDateTimeButton();
            }
        }

        /// <summary>
        /// 更新页面时间选择条件
        /// </summary>
        public void RefreshDateTimeButton()
        {
            // Unchecks all four quick buttons, then checks the first one whose range matches the
            // view model: today, yesterday, this month, then this year. A custom range or a
            // missing date leaves all four unchecked.
            var collectOrderMainViewModel = DataContext as CollectOrderMainViewModel;

            RioBtnToDay.IsChecked = false;
            RioBtnMonth.IsChecked = false;
            RioBtnYear.IsChecked = false;
            RioBtnYesterday.IsChecked = false;

            if (collectOrderMainViewModel.StartDateTime.HasValue && collectOrderMainViewModel.EndDateTime.HasValue)
            {
                // Fixed times are written into the format, so only the calendar days are compared
                // and the real time of day has no effect.
                var comStart = collectOrderMainViewModel.StartDateTime.Value.ToString("yyyy-MM-dd 00:00:00");
                var comEnd = collectOrderMainViewModel.EndDateTime.Value.ToString("yyyy-MM-dd 23:59:59");

                var now = DateTime.Now;

                var todayStart = now.ToString("yyyy-MM-dd 00:00:00");
                var todayEnd = now.ToString("yyyy-MM-dd 23:59:59");

                if (todayStart == comStart && comEnd == todayEnd)
                {
                    RioBtnToDay.IsChecked = true;
                    return;
                }

                var yesterdayStart = now.AddDays(-1).ToString("yyyy-MM-dd 00:00:00");
                var yesterdayEnd = now.AddDays(-1).ToString("yyyy-MM-dd 23:59:59");

                if (yesterdayStart == comStart && comEnd == yesterdayEnd)
                {
                    RioBtnYesterday.IsChecked = true;
                    return;
                }

                // AddDays(1 - Day) moves to the first of the month: on day 17 it adds -16. The end
                // is that first day plus one month minus one second, which is the last day at
                // 23:59:59.
                var monthStart = now.AddDays(1 - now.Day).ToString("yyyy-MM-dd 00:00:00");
                var monthEnd = now.AddDays(1 - DateTime.Now.Day).Date.AddMonths(1).AddSeconds(-1).ToString("yyyy-MM-dd 23:59:59");

                if (monthStart == comStart && comEnd == monthEnd)
                {
                    RioBtnMonth.IsChecked = true;
                    return;
                }

                // The year runs from January 1 to one second before the next January 1, which is
                // the last day of December.
                var yearStart = new DateTime(now.Year, 1, 1).ToString("yyyy-MM-dd 00:00:00");
                var yearEnd = new DateTime(now.Year, 1, 1).AddYears(1).AddSeconds(-1).ToString("yyyy-MM-dd 23:59:59");

                if (yearStart == comStart && comEnd == yearEnd)
                {
                    RioBtnYear.IsChecked = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Each quick button only sets the view model range and pushes it into the picker.
        /// RefreshDrpOrderTime suppresses the picker's event, so the click itself leaves this
        /// button checked. No search runs until one is started.
        /// </summary>
        private void RioBtnToDay_OnClick(object sender, RoutedEventArgs e)
        {
            var collectOrderMainViewModel = DataContext as CollectOrderMainViewModel;
            collectOrderMainViewModel.StartDateTime = DateTime.Now;
            collectOrderMainViewModel.EndDateTime = DateTime.Now;

            RefreshDrpOrderTime();
        }

        private void RioBtnYesterday_OnClick(object sender, RoutedEventArgs e)
        {
            var collectOrderMainViewModel = DataContext as CollectOrderMainViewModel;
            // Both ends are set to the same moment one day back, so the date part selects all of
            // yesterday.
            collectOrderMainViewModel.StartDateTime = (DateTime.Now.AddDays(-1));
            collectOrderMainViewModel.EndDateTime = (DateTime.Now.AddDays(-1));

            RefreshDrpOrderTime();
        }

        private void RioBtnMonth_OnClick(object sender, RoutedEventArgs e)
        {
            var collectOrderMainViewModel = DataContext as CollectOrderMainViewModel;
            var now = DateTime.Now;
            // Example: on day 17, AddDays(-16) gives the first of the month. The end is the
            // month's last day at 23:59:59.
            collectOrderMainViewModel.StartDateTime = now.AddDays(1 - now.Day);
            collectOrderMainViewModel.EndDateTime = now.AddDays(1 - DateTime.Now.Day).Date.AddMonths(1).AddSeconds(-1);

            RefreshDrpOrderTime();
        }

        private void RioBtnYear_OnClick(object sender, RoutedEventArgs e)
        {
            var collectOrderMainViewModel = DataContext as CollectOrderMainViewModel;
            var now = DateTime.Now;
            // Midnight on January 1 through 23:59:59 on December 31 of the current year.
            collectOrderMainViewModel.StartDateTime = new DateTime(now.Year, 1, 1);
            collectOrderMainViewModel.EndDateTime = new DateTime(now.Year, 1, 1).AddYears(1).AddSeconds(-1);

            RefreshDrpOrderTime();
        }

        /// <summary>
        /// 更新下来框
        /// </summary>
        private void RefreshDrpOrderTime()
        {
            var collectOrderMainViewModel = DataContext as CollectOrderMainViewModel;

            // The flag only covers events raised while the two setters below run. It is cleared
            // again right after. With no view model, the picker keeps its current dates.
            _drpLoopBreak = true;
            if (collectOrderMainViewModel != null)
            {
                DrpOrderTime.StartSelectedDate = collectOrderMainViewModel.StartDateTime;
                DrpOrderTime.EndSelectedDate = collectOrderMainViewModel.EndDateTime;
            }
            _drpLoopBreak = false;
        }

        private List<string> GetSearchAccountIdList()
        {
            // OfType skips any selected item of another type. With nothing selected the result is
            // an empty list, not null. The two methods below work the same way for products and
            // shippers.
            return (ChkCboAccounts.SelectedItems.OfType<AccountViewModel>().Select(a => a.Id)).ToList();
        }

        private List<string> GetSearchProductIdList()
        {
            return (ChkCboProducts.SelectedItems.OfType<ProductViewModel>().Select(p => p.Id)).ToList();
        }

        private List<string> GetSearchShipperIdList()
        {
            return (ChkCboShippers.SelectedItems.OfType<ShipperViewModel>().Select(s => s.Id)).ToList();
        }

        private void BtnEdit_Click(object sender, RoutedEventArgs e)
        {
            if (!UI.CheckPerms("purchaserSale:collect:update")) return;

            // The clicked button belongs to a grid row, so its DataContext is that row's
            // CollectOrderDescViewModel.
            var button = (Button)sender;
            var collectOrderDescViewModel = (CollectOrderDescViewModel)button.DataContext;

            ShowEditDetailDialog(collectOrderDescViewModel.Id);
        }

        private void BtnDelete_Click(object sender, RoutedEventArgs e)
        {
            if (!UI.CheckPerms("purchaserSale:collect:delete")) return;

            var button = (Button)sender;
            var collectOrderDescViewModel = (CollectOrderDescViewModel)button.DataContext;

            // Deletes the whole order from the list row, so no order item Id and no post-delete
            // callback are passed.
            ShowDeleteDialog(collectOrderDescViewModel.Id, null);
        }

        private void BtnInfo_Click(object sender, RoutedEventArgs e)
        {
            // No permission check runs before the info dialog opens, unlike edit and delete.
            var button = (Button)sender;
            var collectOrderDescViewModel = (CollectOrderDescViewModel)button.DataContext;

            ShowInfoDialog(collectOrderDescViewModel.Id);
        }

        /// <summary>
        /// 显示编辑详情
        /// </summary>
        public void ShowEditDetailDialog(string orderId)
        {
            if (_collectOrderDetailEditDialog == null)
            {
                _collectOrderDetailEditDialog = new CollectOrderDetailEditDialog(this);
            }
            // The dialog is prepared with the order Id before DialogHost shows it, so it has that
            // order loaded when it opens.
            _collectOrderDetailEditDialog.PrepareEditCollectOrder(orderId);
            DialogHost.Show(_collectOrderDetailEditDialog);
        }

        /// <summary>
        /// 显示新增订单Dialog
        /// </summary>
        public void ShowSuccessDialog(string orderId)
        {
            if (_collectOrderSuccessDialog == null)
            {
                _collectOrderSuccessDialog = new CollectOrderSuccessDialog(this);
            }
            // The order is loaded into the reused dialog before it is shown.
            _collectOrderSuccessDialog.LoadCollectOrder(orderId);
            DialogHost.Show(_collectOrderSuccessDialog);
        }

        public void ShowInfoDialog(string orderId)
        {
            if (_collectOrderInfoDialog == null)
            {
                _collectOrderInfoDialog = new CollectOrderInfoDialog(this);
            }
            // The order is loaded into the reused dialog before it is shown.
            _collectOrderInfoDialog.LoadOrder(orderId);
            DialogHost.Show(_collectOrderInfoDialog);
        }

        /// <summary>
        /// 显示删除订单/删除订单明细Dialog
        /// </summary>
        public void ShowDeleteDialog(string orderId, string orderItemId, System.Action<string, bool> postDeleteAction = null)
        {
            if (_collectOrderDeleteDialog == null)
            {
                _collectOrderDeleteDialog = new CollectOrderDeleteDialog(this);
            }

            // Set on every call, so a callback from an earlier opening never carries over. Passing
            // null clears it.
            _collectOrderDeleteDialog.OnPostDeleteAction = postDeleteAction;
            _collectOrderDeleteDialog.LoadOrder(orderId);
            DialogHost.Show(_collectOrderDeleteDialog);
        }

        private void BtnExportExcel_Click(object sender, RoutedEventArgs e)
        {
            if (!UI.CheckPerms("purchaserSale:collect:export")) return;

            // The suggested file name is a fixed prefix plus the current time as yyyyMMddHHmmss.
            // Closing the save dialog without confirming exits without exporting.
            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "files(*.xlsx)|*.xlsx";
            saveFileDialog.FileName = "利农无忧收购单" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xlsx";
            if (saveFileDialog.ShowDialog() == true)
            {
                var collectOrderMainViewModel = DataContext as CollectOrderMainViewModel;

                // The same filters as the list search are captured on the UI thread. No page
                // arguments are passed to ExportLocal.
                string sTime = collectOrderMainViewModel.StartDateTime?.ToString("yyyy-MM-dd");
                string eTime = collectOrderMainViewModel.EndDateTime?.ToString("yyyy-MM-dd");
                string keyword = collectOrderMainViewModel.Keyword;
                string saveFileName = saveFileDialog.FileName;
                var productIdList = GetSearchProductIdList();
                var shipperIdList = GetSearchShipperIdList();
                var accountIdList = GetSearchAccountIdList();

                // Kept so that BtnExcelDownloaded_OnClick can select this file in Explorer
                // afterwards.
                collectOrderMainViewModel.SaveFilePath = saveFileName;

                //异步导出Excel数据
                _downloadExcelWir = FutureUtils.QueueWorkItem((state) =>
                {
                    var bizVo = GBiz.ExchangeCollectOrderService.ExportLocal(sTime, eTime, keyword,
                        shipperIdList, productIdList, accountIdList, saveFileName,
                        (downloadSize, downloadMaxSize, step) =>
                        {
                            // The progress callback runs off the UI thread and forwards each
                            // report through Dispatcher.Invoke. Step 1 also sets the maximum and
                            // switches to the downloading view, while later steps only move the
                            // size.
                            Dispatcher.Invoke(() =>
                            {
                                if (step == 1)
                                {
                                    collectOrderMainViewModel.ExcelDownLoadSize = downloadSize;
                                    collectOrderMainViewModel.ExcelDownLoadMaxSize = downloadMaxSize;
                                    BtnExportExcel.Visibility = Visibility.Hidden;
                                    GrdExcelDownload.Visibility = Visibility.Visible;
                                    GridExcelDownLoading.Visibility = Visibility.Visible;
                                    BtnExcelDownloaded.Visibility = Visibility.Hidden;
                                }
                                else
                                {
                                    collectOrderMainViewModel.ExcelDownLoadSize = downloadSize;
                                }
                            });
                        });

                    if (!bizVo.Flag)
                    {
                        Dispatcher.Invoke(() =>
                        {
                            Dispatcher.Invoke(() =>
                            {
                                // On failure the progress is zeroed and the export button comes
                                // back, the same reset done by BtnExcelDownloaded_OnClick and
                                // CancelExcelDownloading.
                                collectOrderMainViewModel.ExcelDownLoadSize = 0;
                                collectOrderMainViewModel.ExcelDownLoadMaxSize = 0;
                                BtnExportExcel.Visibility = Visibility.Visible;
                                GrdExcelDownload.Visibility = Visibility.Hidden;
                                GridExcelDownLoading.Visibility = Visibility.Hidden;
                                BtnExcelDownloaded.Visibility = Visibility.Visible;
                                UIHelper.HandleRemoteResult(bizVo);
                            });
                            UIHelper.HandleRemoteResult(bizVo);
                        });
                        return bizVo;
                    }

                    Dispatcher.Invoke(() =>
                    {
                        // On success the download grid stays visible with the loading part hidden
                        // and BtnExcelDownloaded shown, so the user can open the folder from
                        // there.
                        Growl.Success("导出成功");
                        BtnExportExcel.Visibility = Visibility.Hidden;
                        GrdExcelDownload.Visibility = Visibility.Visible;
                        GridExcelDownLoading.Visibility = Visibility.Hidden;
                        BtnExcelDownloaded.Visibility = Visibility.Visible;
                    });
                    return bizVo;
                });
            }
        }

        private void BtnReset_OnClick(object sender, RoutedEventArgs e)
        {
            // Only the filters are reset. The list keeps its current rows until a search is run.
            ResetSearch();
        }

        public void ResetSearch()
        {
            var collectOrderMainViewModel = DataContext as CollectOrderMainViewModel;

            collectOrderMainViewModel.Keyword = null;

            // Sets today as the range. RioBtnToDay is checked directly because RefreshDrpOrderTime
            // suppresses the picker event that would otherwise run RefreshDateTimeButton.
            collectOrderMainViewModel.StartDateTime = DateTime.Now;
            collectOrderMainViewModel.EndDateTime = DateTime.Now;
            RioBtnToDay.IsChecked = true;

            // Clears the three multi-select filters, so the Id lists sent with the next search are
            // empty.
            ChkCboProducts.SelectedItems.Clear();
            ChkCboShippers.SelectedItems.Clear();
            ChkCboAccounts.SelectedItems.Clear();

            RefreshDrpOrderTime();
        }

        private void DataGrid_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Only vertical scrolling counts. Reaching the bottom, where VerticalOffset equals
            // ScrollableHeight, loads the next page while paging is still enabled.
            var scrollViewer = e.OriginalSource as ScrollViewer;
            if (e.VerticalChange != 0)
            {
                var offset = e.VerticalOffset;
                var height = scrollViewer.ScrollableHeight;
                if (offset == height && _canRefreshPage)
                {
                    RefreshPageData();
                }
            }
        }

        private void RefreshPageData()
        {
            var collectOrderMainViewModel = DataContext as CollectOrderMainViewModel;

            // PageIndex is raised before the request. After RefreshData sets it to 1, the first
            // bottom hit requests page 2.
            int pageIndex = collectOrderMainViewModel.PageIndex = collectOrderMainViewModel.PageIndex + 1;
            int pageSize = collectOrderMainViewModel.PageSize;

            // The filters are read again from the current controls, so a filter changed since the
            // last search applies to this page too.
            string sTime = collectOrderMainViewModel.StartDateTime?.ToString("yyyy-MM-dd");
            string eTime = collectOrderMainViewModel.EndDateTime?.ToString("yyyy-MM-dd");
            string keyword = collectOrderMainViewModel.Keyword;
            var productIdList = GetSearchProductIdList();
            var shipperIdList = GetSearchShipperIdList();
            var accountIdList = GetSearchAccountIdList();

            // The query runs on the thread pool. The continuation uses the synchronization context
            // captured here on the UI thread, so it adds to CollectOrders without going through
            // Dispatcher.
            Task.Run(() =>
            {
                return GBiz.ExchangeCollectOrderService.GetAllByPage(sTime, eTime, keyword, shipperIdList,
                    productIdList, accountIdList, pageIndex, pageSize);
            }).ContinueWith(task =>
            {
                // When task.Succeeded() is false, nothing is added and no message is shown.
                if (task.Succeeded())
                {
                    var bizVo = task.Result;

                    if (!bizVo.Flag)
                    {
                        // On a failed result the error is reported. PageIndex stays raised and
                        // _canRefreshPage stays true.
                        UIHelper.HandleRemoteResult(bizVo);
                        return;
                    }
                    var exchangeCollectOrderVoList = bizVo.Data;

                    foreach (var exchangeCollectOrderVo in exchangeCollectOrderVoList)
                    {
                        var collectOrderDescViewModel = new CollectOrderDescViewModel
                        {
                            Id = exchangeCollectOrderVo.Id,
                            Sn = exchangeCollectOrderVo.Sn,
                            FarmerId = exchangeCollectOrderVo.FarmerId,
                            FarmerName = exchangeCollectOrderVo.FarmerName,
                            FarmerPhone = exchangeCollectOrderVo.FarmerPhone,
                            ShipperId = exchangeCollectOrderVo.ShipperId,
                            ShipperName = exchangeCollectOrderVo.ShipperName,
                            AccountId = exchangeCollectOrderVo.AccountId,
                            AccountName = exchangeCollectOrderVo.AccountName,
                            ProductId = exchangeCollectOrderVo.ProductId,
                            ProductName = exchangeCollectOrderVo.ProductName,
                            Source = exchangeCollectOrderVo.Source.GetValueOrDefault(),
                            OrderTime = DateTime.Parse(exchangeCollectOrderVo.OrderTime).ToString("yyyy-MM-dd"),
                            PoundBottom = exchangeCollectOrderVo.PoundBottom,
                            TotalVolume = exchangeCollectOrderVo.TotalVolume.GetValueOrDefault(),
                            TotalPrice = exchangeCollectOrderVo.TotalPrice,
                            UnitPrice = exchangeCollectOrderVo.UnitPrice
                        };
                        collectOrderMainViewModel.CollectOrders.Add(collectOrderDescViewModel);
                    }

                    //最后一页。
                    if (exchangeCollectOrderVoList == null || exchangeCollectOrderVoList.Count == 0)
                    {
                        _canRefreshPage = false;
                    }
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void BtnHangListOrder_Click(object sender, RoutedEventArgs e)
        {
            // The hang-list dialog is created once and reused. No permission check runs before it
            // is shown.
            if (_collectOrderHangListDialog == null)
            {
                _collectOrderHangListDialog = new CollectOrderHangListDialog(this);
            }
            DialogHost.Show(_collectOrderHangListDialog, true);
        }

        private void BtnExcelDownloaded_OnClick(object sender, RoutedEventArgs e)
        {
            var collectOrderMainViewModel = DataContext as CollectOrderMainViewModel;

            // Resets the progress view back to the export button before opening Explorer.
            collectOrderMainViewModel.ExcelDownLoadSize = 0;
            collectOrderMainViewModel.ExcelDownLoadMaxSize = 0;
            BtnExportExcel.Visibility = Visibility.Visible;
            GrdExcelDownload.Visibility = Visibility.Hidden;
            GridExcelDownLoading.Visibility = Visibility.Hidden;
            BtnExcelDownloaded.Visibility = Visibility.Visible;

            try
            {
                Process openFileExplorerProcess = new Process();
                ProcessStartInfo info = new ProcessStartInfo
                {
                    FileName = "explorer",
                    Arguments = "/select,\"" + collectOrderMainViewModel.SaveFilePath + "\""
                };
                openFileExplorerProcess.StartInfo = info;
                openFileExplorerProcess.Start();
            }
            catch (Exception exception)
            {
                // A failure to start Explorer is shown to the user with the exception's message,
                // and the page keeps running.
                Growl.Error("打不开目标文件夹。原因:"+exception.Message);
            }
        }

        private void BtnDownloadCancel_OnClick(object sender, RoutedEventArgs e)
        {
            // Only asks for confirmation. The actual cancel happens in CancelExcelDownloading.
            if (_collectExportExcelCancelConfirmDialog == null)
            {
                _collectExportExcelCancelConfirmDialog = new CollectExportExcelCancelConfirmDialog(this);
            }
            DialogHost.Show(_collectExportExcelCancelConfirmDialog);
        }

        public void CancelExcelDownloading()
        {
            // Cancel is only called on a work item that exists and has neither completed nor
            // already been canceled.
            if (_downloadExcelWir != null)
            {
                if (!_downloadExcelWir.IsCompleted && !_downloadExcelWir.IsCanceled)
                {
                    _downloadExcelWir.Cancel();
                }
            }

            var collectOrderMainViewModel = DataContext as CollectOrderMainViewModel;

            // The progress UI is reset even when there was nothing left to cancel, so the export
            // button always comes back.
            collectOrderMainViewModel.ExcelDownLoadSize = 0;
            collectOrderMainViewModel.ExcelDownLoadMaxSize = 0;
            BtnExportExcel.Visibility = Visibility.Visible;
            GrdExcelDownload.Visibility = Visibility.Hidden;
            GridExcelDownLoading.Visibility = Visibility.Hidden;
            BtnExcelDownloaded.Visibility = Visibility.Visible;
        }
    }
}
