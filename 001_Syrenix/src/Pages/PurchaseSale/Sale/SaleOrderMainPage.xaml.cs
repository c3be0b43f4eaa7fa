/*
 * Drives the sale-order list page: it holds the date-range, keyword and multi-select filters,
 * turns them into paged queries against the sale-order service, and hosts the dialogs for adding,
 * editing, viewing, deleting and resuming held orders. RefreshData resets to page one and runs the
 * list query and the summary query in parallel on background work items; a third item waits for
 * both, hides the busy indicator and reports the first failure. Scrolling to the bottom of the
 * grid appends further pages until an empty page comes back. The date buttons, the range picker
 * and RefreshDateTimeButton keep the view model's dates, the picker and the checked button in
 * step, and drpLoopBreak stops programmatic picker updates from feeding back. Export writes an
 * Excel file with progress updates, and the stored work item lets CancelExcelDownloading stop it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Pages.Common;
using Syrenix.SDK.Future;
using Syrenix.Skin.Helper;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels;
using Syrenix.ViewModels.Common;
using Syrenix.ViewModels.PurchaseSale.Sale;
using Microsoft.Win32;

namespace Syrenix.Pages.PurchaseSale.Sale
{
    public partial class SaleOrderMainPage : IPage
    {
        /// <summary>
        /// Each dialog below is created on first use with this page as its owner and then reused,
        /// so any state a dialog keeps between showings carries over unless its Prepare or Load
        /// method resets it.
        /// </summary>
        private SaleExportExcelCancelConfirmDialog _saleExportExcelCancelConfirmDialog;
        private SaleOrderHangListDialog saleOrderHangListDialog;
        private SaleOrderDetailAddDialog saleOrderDetailAddDialog;
        private SaleOrderDetailEditDialog saleOrderDetailEditDialog;
        private SaleOrderInfoDialog saleOrderInfoDialog;
        private SaleOrderSuccessDialog saleOrderSuccessDialog;
        private SaleOrderDeleteDialog saleOrderDeleteDialog;

        /// <summary>
        /// 搜索锁
        /// </summary>
        private object searchLock = new object();

        /// <summary>
        /// 搜索状态
        /// </summary>
        private bool searching = false;

        /// <summary>
        /// 能否刷新页面（分页查询）
        /// </summary>
        private bool canRefreshPage = true;

        /// <summary>
        /// Cached by GetDataGridScrollViewer so the visual tree of DgSaleOrders is searched once
        /// rather than on every scroll-to-top.
        /// </summary>
        private ScrollViewer dataGridScrollViewer;

        /// <summary>
        /// Set only while RefreshDrpOrderTime writes the picker's dates, so
        /// DateRangePicker_OnStartDateTimeChanged can ignore the change events caused by those
        /// writes instead of writing the same values back into the view model.
        /// </summary>
        private bool drpLoopBreak = false;

        /// <summary>
        /// 页面是否已首次显示
        /// </summary>
        public static bool FirstRendered = false;

        /// <summary>
        /// 文件下载的工作Item
        /// </summary>
        private IWorkItemResult _downloadExcelWir;

        // 构造函数
        public SaleOrderMainPage()
        {
            // Builds the XAML-defined controls; the DataContext is expected to be a
            // SaleOrderMainViewModel, which most handlers cast to and use without a null check.
            InitializeComponent();
        }
        
        #region 通用处理
        /// <summary>
        /// Returns the ScrollViewer inside the sale-order grid, looking it up lazily because the
        /// template parts exist only after the grid has been laid out.
        /// </summary>
        private ScrollViewer GetDataGridScrollViewer()
        {
            // A null result from the lookup is not cached as found, so a call made before the grid
            // is templated is retried on the next call.
            if (dataGridScrollViewer == null)
            {
                dataGridScrollViewer = VisualHelper.GetChild<ScrollViewer>(DgSaleOrders);
            }
            return dataGridScrollViewer;
        }
        #endregion

        #region 订单日期选择

        /// <summary>
        /// Sets today as both ends of the range; only the dates matter for queries because
        /// RefreshData and export format them as yyyy-MM-dd. The list is not reloaded here; the
        /// user still has to search.
        /// </summary>
        private void RioBtnToDay_OnClick(object sender, RoutedEventArgs e)
        {
            var mv = DataContext as SaleOrderMainViewModel;
            mv.StartDateTime = DateTime.Now;
            mv.EndDateTime = DateTime.Now;
            RefreshDrpOrderTime();
        }

        private void RioBtnYesterday_OnClick(object sender, RoutedEventArgs e)
        {
            var mv = DataContext as SaleOrderMainViewModel;
            mv.StartDateTime = DateTime.Now.AddDays(-1);
            mv.EndDateTime = DateTime.Now.AddDays(-1);
            RefreshDrpOrderTime();
        }

        private void RioBtnMonth_OnClick(object sender, RoutedEventArgs e)
        {
            var mv = DataContext as SaleOrderMainViewModel;
            var now = DateTime.Now;
            // AddDays(1 - Day) moves back to the first of the month while keeping the current time
            // of day; for day 15 that is AddDays(-14).
            mv.StartDateTime = now.AddDays(1 - now.Day);
            // Taking Date first drops the time, so adding one month gives midnight on the first of
            // next month and subtracting one second lands on the last second of this month,
            // whether the month has 28, 30 or 31 days.
            mv.EndDateTime = now.AddDays(1 - now.Day).Date.AddMonths(1).AddSeconds(-1); // 本月的最后一天23点59分59秒
            RefreshDrpOrderTime();
        }

        private void RioBtnYear_OnClick(object sender, RoutedEventArgs e)
        {
            var mv = DataContext as SaleOrderMainViewModel;
            var now = DateTime.Now;
            // The year range runs from midnight on the first day of the year to one second before
            // the next year starts.
            mv.StartDateTime = new DateTime(now.Year, 1, 1);
            mv.EndDateTime = new DateTime(now.Year, 1, 1).AddYears(1).AddSeconds(-1);
            RefreshDrpOrderTime();
        }
        
        /// <summary>
        /// 刷新时间控件的时间状态
        /// </summary>
        private void RefreshDrpOrderTime()
        {
            // Pushes the view model's dates into the range picker; the handlers above call it
            // after changing the dates because the picker is not otherwise updated from the view
            // model here.
            var saleOrderMainViewModel = DataContext as SaleOrderMainViewModel;
            // The guard is raised before the two assignments and lowered after them, so any change
            // event the picker raises while they run is skipped by the picker's change handler.
            this.drpLoopBreak = true;
            if (saleOrderMainViewModel != null)
            {
                this.DrpOrderTime.StartSelectedDate = saleOrderMainViewModel.StartDateTime;
                this.DrpOrderTime.EndSelectedDate = saleOrderMainViewModel.EndDateTime;
            }
            this.drpLoopBreak = false;
        }
        #endregion

        #region 筛选标签

        private List<string> GetSearchAccountIdList()
        {
            // Collects the Ids of the ticked accounts; an empty list is passed through unchanged
            // to the service when nothing is ticked.
            return ChkCboAccounts.SelectedItems.OfType<AccountViewModel>().Select(a => a.Id).ToList();
        }

        private List<string> GetSearchProductIdList()
        {
            return ChkCboProducts.SelectedItems.OfType<ProductViewModel>().Select(p => p.Id).ToList();
        }

        private List<string> GetSearchShipperIdList()
        {
            return ChkCboShippers.SelectedItems.OfType<ShipperViewModel>().Select(s => s.Id).ToList();
        }
        #endregion

        #region 数据刷新

        /// <summary>
        /// 刷新页面数据列表
        /// </summary>
        public void RefreshData()
        {
            // Starts a fresh search from page one and reads every filter on the UI thread, so the
            // background work items below only use these captured copies and never touch controls.
            var saleOrderMainViewModel = DataContext as SaleOrderMainViewModel;
            // Both the view model's PageIndex and the local copy become 1, which is also the base
            // RefreshPageData increments from when more rows are fetched by scrolling.
            var pageIndex = saleOrderMainViewModel.PageIndex = 1;
            var pageSize = saleOrderMainViewModel.PageSize;
            // Only the calendar date is sent, so times kept by the month button or the picker do
            // not narrow the range.
            var sTime = saleOrderMainViewModel.StartDateTime?.ToString("yyyy-MM-dd");
            var eTime = saleOrderMainViewModel.EndDateTime?.ToString("yyyy-MM-dd");
            var keyword = saleOrderMainViewModel.Keyword;

            var productIdList = GetSearchProductIdList();
            var shipperIdList = GetSearchShipperIdList();
            var accountIdList = GetSearchAccountIdList();
            
            // Double-checked test of searching: the outer check skips the lock in the common case,
            // the inner one stops a second caller that was waiting on the lock from starting a
            // duplicate search.
            if (!searching)
            {
                lock (searchLock)
                {
                    if (!searching)
                    {
                        searching = true;       // 禁止当前把筛选数据的业务处理再执行一次
                        // Re-enables scroll paging, which RefreshPageData turns off after an empty
                        // page; without this a new search could never load a second page.
                        canRefreshPage = true;  // 允许重新刷新页面数据

                        // 获取交易市统计数据列表
                        var mainWir = FutureUtils.QueueWorkItem(state =>
                        {
                            // Runs on a work-item thread; the returned BizVo is the work item's
                            // result, read later by the waiting item through GetResult.
                            var mainBizVo = GBiz.ExchangeSaleOrderService.GetAllByPage(sTime, eTime, keyword, shipperIdList,productIdList,accountIdList, pageIndex, pageSize);
                            if (mainBizVo.Flag)
                            {
                                var exchangeSaleOrderVoList = mainBizVo.Data;
                                // The collection is bound to the grid, so clearing and filling it
                                // happens on the UI thread via Invoke; the work item does not
                                // finish until this update has run.
                                this.Dispatcher.Invoke(() =>
                                {
                                    saleOrderMainViewModel.SaleOrders.Clear();
                                    foreach (var item in exchangeSaleOrderVoList)
                                    {
                                        // Copies each returned order into a row view model; a null
                                        // Source becomes the type's default, and OrderTime is
                                        // parsed and reformatted to a bare date, so an unparsable
                                        // OrderTime string throws here.
                                        var orderDescViewModel = new SaleOrderDescViewModel
                                        {
                                            Id = item.Id,
                                            Sn = item.Sn,
                                            BuyerId = item.BuyerId,
                                            BuyerName = item.BuyerName,
                                            BuyerPhone =  item.BuyerPhone,
                                            ShipperId = item.ShipperId,
                                            ShipperName = item.ShipperName,
                                            AccountId = item.AccountId,
                                            AccountName = item.AccountName,
                                            ProductId = item.ProductId,
                                            ProductName = item.ProductName,
                                            Source = item.Source.GetValueOrDefault(),
                                            OrderTime = DateTime.Parse(item.OrderTime).ToString("yyyy-MM-dd"),
                                            PoundBottom = item.PoundBottom,
                                            TotalVolume= item.TotalVolume,
                                            TotalPrice = item.TotalPrice,
                                            UnitPrice = item.UnitPrice,
                                        };
                                        saleOrderMainViewModel.SaleOrders.Add(orderDescViewModel);
                                    }
                                    // Scrolls back to the first row so the new result set is shown
                                    // from the top rather than at the previous scroll position.
                                    this.GetDataGridScrollViewer().ScrollToTop(); 
                                });
                            }
                            return mainBizVo;

                        });

                        // Queued right after the list query with the same filters but no paging,
                        // so the totals cover the whole filtered set while the list holds only the
                        // first page.
                        var summaryWir = FutureUtils.QueueWorkItem(state =>
                        {
                            var summaryBizVo = GBiz.ExchangeSaleOrderService.GetSummary(sTime, eTime, keyword, shipperIdList, productIdList, accountIdList);
                            if (summaryBizVo.Flag)
                            {
                                var summaryVo = summaryBizVo.Data;
                                // A successful reply with no data is treated as an empty summary,
                                // so the totals are overwritten with a new
                                // ExchangeSaleOrderListSummaryVo's default values instead of
                                // keeping the previous search's numbers.
                                if (null == summaryVo)
                                {
                                    summaryVo = new ExchangeSaleOrderListSummaryVo();
                                }
                                
                                this.Dispatcher.Invoke(() =>
                                {
                                    saleOrderMainViewModel.TotalPrice = summaryVo.TotalPrice;
                                    saleOrderMainViewModel.TotalAvgPrice = summaryVo.TotalAvgPrice;
                                    saleOrderMainViewModel.TotalVolume = summaryVo.TotalVolume;
                                    saleOrderMainViewModel.TotalOrderCount = summaryVo.OrderCount;
                                    saleOrderMainViewModel.TotalTunnage = summaryVo.TotalTonnage;
                                }); 
                            }
                            return summaryBizVo;
                        });

                        // The busy indicator is shown on the UI thread before the waiting item is
                        // queued, and is hidden only after both queries have returned.
                        BusyIndicator.Show();
                        // Waits on both work items, so it finishes after the slower of the two
                        // queries, then clears the busy state and searching flag.
                        FutureUtils.QueueWorkItem(() =>
                        {
                            
                            // GetResult blocks this work-item thread, not the UI thread, until
                            // each query item has produced its BizVo.
                            var mainBizVo = mainWir.GetResult() as BizVo<List<ExchangeSaleOrderVo>>;
                            var summaryBizVo = summaryWir.GetResult() as BizVo<ExchangeSaleOrderListSummaryVo>;
                            this.Dispatcher.Invoke(() =>
                            {
                                BusyIndicator.Hide();
                            });
                            // Cleared here rather than inside the lock, so a new search can start
                            // only after both queries have finished.
                            searching = false;

                            // When both queries failed, only the list query's failure is shown;
                            // the summary failure is reported only if the list query succeeded.
                            if (!mainBizVo.Flag)
                            {
                                this.Dispatcher.Invoke(() =>
                                {
                                    return UIHelper.HandleRemoteResult(mainBizVo);
                                });
                            }
                            else if (!summaryBizVo.Flag)
                            {
                                this.Dispatcher.Invoke(() =>
                                {
                                    return UIHelper.HandleRemoteResult(summaryBizVo);
                                });
                            }
                        });
                    }
                }
            }
        }
        
        /// <summary>
        /// 刷新日期范围按钮状态
        /// </summary>
        public void RefreshDateTimeButton()
        {
            // Works out which quick-range button matches the current dates after the user picks a
            // range in the picker, clearing all four first so at most one ends up checked.
            var mv = DataContext as SaleOrderMainViewModel;
            RioBtnToDay.IsChecked = false;
            RioBtnMonth.IsChecked = false;
            RioBtnYear.IsChecked = false;
            RioBtnYesterday.IsChecked = false;
            // If either end is unset no button stays checked.
            if (mv.StartDateTime != null && mv.EndDateTime != null)
            {
                // The time parts in these formats contain no time specifiers, only fixed text, so
                // every string compared below differs only by date, and the check is effectively
                // date-only on both ends.
                var startStr = mv.StartDateTime.Value.ToString("yyyy-MM-dd 00:00:00");
                var endStr = mv.EndDateTime.Value.ToString("yyyy-MM-dd 23:59:59");

                var now = DateTime.Now;
                var startNow = now.ToString("yyyy-MM-dd 00:00:00");
                var endNow = now.ToString("yyyy-MM-dd 23:59:59");
                // Today is tested first and returns on a match, so a one-day range checks only the
                // Today button; the order also means yesterday, month and year are each tried only
                // when the earlier ones failed.
                if (startNow == startStr && endStr == endNow)
                {
                    RioBtnToDay.IsChecked = true;
                    return;
                }

                // Yesterday matches only when both ends fall on the previous calendar day.
                var startYes = now.AddDays(-1).ToString("yyyy-MM-dd 00:00:00");
                var endYes = now.AddDays(-1).ToString("yyyy-MM-dd 23:59:59");
                if (startYes == startStr && endStr == endYes)
                {
                    RioBtnYesterday.IsChecked = true;
                    return;
                }

                var startMonth = now.AddDays(1 - now.Day).ToString("yyyy-MM-dd 00:00:00"); // 这个月的第一天0点0分0秒
                var endMonth = now.AddDays(1 - now.Day).Date.AddMonths(1).AddSeconds(-1).ToString("yyyy-MM-dd 23:59:59"); // 这个月的最后一天23点59分59秒
                if (startMonth == startStr && endStr == endMonth)
                {
                    RioBtnMonth.IsChecked = true;
                    return;
                }

                // The year range matches only when the start is the first day of the current year
                // and the end is its last day; other multi-day ranges leave every button
                // unchecked.
                var startYear = new DateTime(now.Year, 1, 1).ToString("yyyy-MM-dd 00:00:00"); // 今年的第一天0点0分0秒
                var endYear = new DateTime(now.Year, 1, 1).AddYears(1).AddSeconds(-1).ToString("yyyy-MM-dd 23:59:59"); // 今年的最后一天23点59分59秒
                if (startYear == startStr && endStr == endYear)
                {
                    RioBtnYear.IsChecked = true;
                }
            }
        }
        #endregion

        #region 时间范围选择事件	
        private void DateRangePicker_OnStartDateTimeChanged(object sender, DateRangeChangeEventArgs e)
        {
            // Only user-driven picker changes reach the view model; changes made by
            // RefreshDrpOrderTime are skipped because drpLoopBreak is set during them.
            if (!drpLoopBreak)
            {
                var mv = DataContext as SaleOrderMainViewModel;
                if (mv != null)
                {
                    mv.StartDateTime = e.NewStartDateTime;
                    mv.EndDateTime = e.NewEndDateTime;
                }
                // Recomputes the checked button so a range picked by hand that equals today,
                // yesterday, this month or this year still lights the matching button.
                RefreshDateTimeButton();
            }
        }

        #endregion

        #region 筛选产品特征
        
        private void ChkCboProductFeatures_OnSelectionChanged(object sender, ItemSelectionChangedEventArgs e)
        {
            // Each selected item becomes a tag whose parameter is the item itself, which is how
            // RemoveSearchTags and TagParts_OnRemoveTags find it again.
            if (e.Item != null)
            {
                if (e.IsSelected)
                {
                    AddSearchTags((e.Item as ProductFeatureViewModel).FeatureName, e.Item);
                }
                else
                {
                    RemoveSearchTags(e.Item);
                }
            }
        }
        #endregion

        #region 筛选配送员
        
        private void ChkCboShippers_OnDropDownOpened(object sender, EventArgs e)
        {
            // Reloads the shipper list every time the drop-down opens and merges it into
            // mv.Shippers by Id, so selected items that still exist remain the same objects and
            // keep their selection.
            var mv = DataContext as SaleOrderMainViewModel;

            // The loading state is cleared on the UI thread once the reply arrives, including when
            // the reply reports failure.
            ChkCboShippers.IsLoading = true;
            FutureUtils.QueueWorkItem(() =>
            {
                // The service call runs on a work-item thread; the result is applied through
                // BeginInvoke, so the merge happens later on the UI thread without blocking this
                // work item.
                var bizVo = GBiz.ShipperService.GetSimpleList();
                Dispatcher.BeginInvoke(new System.Action(() =>
                {
                    ChkCboShippers.IsLoading = false;
                    // On failure the current list is left as it is and no error is shown.
                    if (!bizVo.Flag) return;
                
                    var svs = bizVo.Data;
                    // A null or empty reply leaves the list untouched; nothing is removed in that
                    // case.
                    if (svs != null && svs.Count > 0)
                    {
                        // 添加不存在的
                        foreach (var shipperVo in svs)
                        {
                            // Existing shippers are matched by Id; a match with a different name
                            // is renamed in place rather than replaced, so its selection survives.
                            var shipper = mv.Shippers.FirstOrDefault(x => x.Id == shipperVo.Id);
                            if (shipper == null)
                            {
                                var newSv = new ShipperViewModel();
                                newSv.Id = shipperVo.Id;
                                newSv.Name = shipperVo.Name;
                                mv.Shippers.Add(newSv);
                            }
                            else if (shipper.Name != shipperVo.Name)
                            {
                                shipper.Name = shipperVo.Name;
                            }
                        }
                        
                        // 删除多余的
                        foreach (var delSv in mv.Shippers.ToList())
                        {
                            // Iterates over a ToList copy because items are removed from
                            // mv.Shippers inside the loop. Shippers absent from the reply are
                            // dropped along with their search tag.
                            if (svs.All(x => x.Id != delSv.Id))
                            {
                                mv.Shippers.Remove(delSv);
                                RemoveSearchTags(delSv);
                            }
                        }
                    }
                }));
            });
        }

        private void ChkCboShippers_OnSelectionChanged(object sender, ItemSelectionChangedEventArgs e)
        {
            if (e.Item != null)
            {
                if (e.IsSelected)
                {
                    AddSearchTags((e.Item as ShipperViewModel).Name, e.Item);
                }
                else
                {
                    RemoveSearchTags(e.Item);
                }
            }
        }
        #endregion

        #region 筛选账户
        
        private void ChkCboAccounts_OnDropDownOpened(object sender, EventArgs e)
        {
            var mv = DataContext as SaleOrderMainViewModel;

            ChkCboAccounts.IsLoading = true;
            FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.AccountService.GetSimpleList();
                Dispatcher.BeginInvoke(new System.Action(() =>
                {
                    ChkCboAccounts.IsLoading = false;
                    if (!bizVo.Flag) return;

                    var sas = bizVo.Data;
                    if (sas != null && sas.Count > 0)
                    {
                        // 添加不存在的
                        foreach (var accountVo in sas)
                        {
                            // Unlike shippers, accounts that already exist are not renamed; only
                            // missing ones are added.
                            if (mv.Accounts.All(x => x.Id != accountVo.Id))
                            {
                                var newAccount = new AccountViewModel();
                                newAccount.Id = accountVo.Id;
                                newAccount.Name = accountVo.Name;
                                mv.Accounts.Add(newAccount);
                            }
                        }

                        // 删除多余的
                        foreach (var delAv in mv.Accounts.ToList())
                        {
                            // Accounts no longer returned are removed together with their tag; the
                            // copy made by ToList allows removal while iterating.
                            if (sas.All(x => x.Id != delAv.Id))
                            {
                                mv.Accounts.Remove(delAv);
                                RemoveSearchTags(delAv);
                            }
                        }
                    }
                }));
            });
        }

        private void ChkCboAccounts_OnSelectionChanged(object sender, ItemSelectionChangedEventArgs e)
        {
            if (e.Item != null)
            {
                if (e.IsSelected)
                {
                    AddSearchTags((e.Item as AccountViewModel).Name, e.Item);
                }
                else
                {
                    RemoveSearchTags(e.Item);
                }
            }
        }
        #endregion

        #region 筛选产品品种
        
        private void ChkCboProducts_OnDropDownOpened(object sender, EventArgs e)
        {
            var mv = DataContext as SaleOrderMainViewModel;

            ChkCboProducts.IsLoading = true;
            FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.ProductService.GetSimpleList();
                Dispatcher.BeginInvoke(new System.Action(() =>
                {
                    ChkCboProducts.IsLoading = false;
                    if (!bizVo.Flag) return;

                    var pvs = bizVo.Data;
                    if (pvs != null && pvs.Count > 0)
                    {
                        // 添加不存在的
                        foreach (var productVo in pvs)
                        {
                            // As with accounts, products are added by Id only and existing names
                            // are not refreshed.
                            if (mv.Products.All(x => x.Id != productVo.Id))
                            {
                                var newProduct = new ProductViewModel();
                                newProduct.Id = productVo.Id;
                                newProduct.Name = productVo.Name;
                                mv.Products.Add(newProduct);
                            }
                        }

                        // 删除多余的
                        foreach (var delProduct in mv.Products.ToList())
                        {
                            // Products no longer returned lose both their list entry and their
                            // tag.
                            if (pvs.All(x => x.Id != delProduct.Id))
                            {
                                mv.Products.Remove(delProduct);
                                RemoveSearchTags(delProduct);
                            }
                        }
                    }
                }));
            });
        }

        private void ChkCboProducts_OnSelectionChanged(object sender, ItemSelectionChangedEventArgs e)
        {
            if (e.Item != null)
            {
                if (e.IsSelected)
                {
                    AddSearchTags((e.Item as ProductViewModel).Name, e.Item);
                }
                else
                {
                    RemoveSearchTags(e.Item);
                }
            }
        }
        #endregion

        #region 标签处理

        /// <summary>
        /// 标签移除事件
        /// </summary>
        private void TagParts_OnRemoveTags(List<TagDataViewModel> tagDataViewModels)
        {
            // Called when tags are removed from the tag bar; each tag's parameter is the combo-box
            // item it was created from, so removing it from that combo box's SelectedItems
            // deselects the filter.
            foreach (var item in tagDataViewModels)
            {
                // The parameter's runtime type decides which combo box is updated: product,
                // shipper or account; parameters of any other type are left alone.
                if (item.Parameter is ProductViewModel)
                {
                    ChkCboProducts.SelectedItems.Remove(item.Parameter);
                }
                else if (item.Parameter is ShipperViewModel)
                {
                    ChkCboShippers.SelectedItems.Remove(item.Parameter);
                }
                else if (item.Parameter is AccountViewModel)  
                {
                    ChkCboAccounts.SelectedItems.Remove(item.Parameter);
                }

            }
        }

        public void AddSearchTags(string tagName, object mv)
        {
            // The item object is passed as the tag parameter so the same object can later remove
            // exactly this tag.
            TagParts.AddTagByParameter(tagName, mv);
        }

        public void RemoveSearchTags(object mv)
        {
            // Removes the tag whose parameter is this object; it is also called when a drop-down
            // refresh drops an item.
            TagParts.RemoveTagByParameter(mv);
        }

        #endregion

        #region 业务处理

        private void SaleOrderMainPage_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Runs on every Loaded event, so the held-order count is refetched each time the page
            // is loaded into the visual tree.
            this.RefreshHangOrderCount();
            // Hotkey registration happens on load as well; UIHotKey.RegisterF1 is called each time
            // Loaded fires.
            UIHotKey.RegisterF1();
        }

        /// <summary>
        /// 刷新挂单数量
        /// </summary>
        public void RefreshHangOrderCount()
        {
            // Fetches the held-order count in the background; it is public so dialogs holding this
            // page can call it after changing held orders.
            FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.ExchangeSaleOrderService.GetHangOrderCount();
                // A failed request leaves the previous count shown without any message.
                if (bizVo.Flag)
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        var mv = this.DataContext as SaleOrderMainViewModel;
                        mv.HangOrderCount = bizVo.Data;
                    });
                }
            });
        }

        #endregion


        #region 框架事件
        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {
        }

        /// <summary>
        /// 被切换出去后触发
        /// </summary>
        /// <param name="e"></param>
        public void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        /// <summary>
        /// 被切换掉时触发
        /// </summary>
        /// <param name="e"></param>
        public void OnSelfNavigated(NavigationEventArgs e)
        {
        }


        /// <summary>
        /// 切换到页面时执行
        /// </summary>
        /// <param name="e"></param>
        public void OnNavigatedTo(NavigationEventArgs e)
        {
            // 程序启动后第一次显示才设置
            if (!FirstRendered)
            {
                // FirstRendered is static, so it is shared by every instance of this page: only
                // the first navigation in the process sets today's range and loads data, and later
                // navigations keep whatever filters and rows are already shown.
                FirstRendered = true;
                var mv = DataContext as SaleOrderMainViewModel;
                mv.StartDateTime = DateTime.Now;
                mv.EndDateTime = DateTime.Now;
                // The Today button is checked directly here because RefreshDrpOrderTime's guard
                // stops the picker handler from running RefreshDateTimeButton.
                this.RioBtnToDay.IsChecked = true;
                RefreshDrpOrderTime();
                // Loads the first page and totals for today's range.
                this.RefreshData();
            }
            
        }

        /// <summary>
        /// 切换页面前执行
        /// </summary>
        /// <param name="e"></param>
        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }

        private void BtnHangListOrder_Click(object sender, RoutedEventArgs e)
        {
            // The held-order list dialog is created once and reused, and receives this page so it
            // can call back into it.
            if (saleOrderHangListDialog == null)
            {
                saleOrderHangListDialog = new SaleOrderHangListDialog(this);
                
            }
            DialogHost.Show(saleOrderHangListDialog, true);
        }
        
        /// <summary>
        /// 加载挂单订单到新增界面
        /// </summary>
        /// <param name="saleOrderHangViewModel"></param>
        public void FetchSaleOrder(SaleOrderHangViewModel saleOrderHangViewModel)
        {
            if (saleOrderDetailAddDialog == null)
            {
                saleOrderDetailAddDialog = new SaleOrderDetailAddDialog(this);
            }
            // The held order is loaded into the add dialog before showing it; AddOrder uses the
            // same dialog instance with null for a blank order.
            saleOrderDetailAddDialog.PrepareAddSaleOrder(saleOrderHangViewModel);
            DialogHost.Show(saleOrderDetailAddDialog);
        }

        /// <summary>
        /// 显示编辑订单服务
        /// </summary>
        /// <param name="orderId"></param>
        public void ShowEditDetailDialog(string orderId)
        {
            if (saleOrderDetailEditDialog == null)
            {
                saleOrderDetailEditDialog = new SaleOrderDetailEditDialog(this);
            }
            // The order is prepared by Id before the dialog is shown, each time, so the reused
            // dialog shows the requested order.
            saleOrderDetailEditDialog.PrepareEditSaleOrder(orderId);
            DialogHost.Show(saleOrderDetailEditDialog);
        }

        public void ShowSuccessDialog(string orderId)
        {
            if (saleOrderSuccessDialog == null)
            {
                saleOrderSuccessDialog = new SaleOrderSuccessDialog(this);
            }
            // The success dialog is loaded with the saved order's Id every time it is shown.
            saleOrderSuccessDialog.LoadSaleOrder(orderId);
            DialogHost.Show(saleOrderSuccessDialog);
        }

        public void ShowInfoDialog(string orderId)
        {
            if (saleOrderInfoDialog == null)
            {
                saleOrderInfoDialog = new SaleOrderInfoDialog(this);
            }
            // Loads the read-only view of the given order into the reused info dialog.
            saleOrderInfoDialog.LoadOrder(orderId);
            DialogHost.Show(saleOrderInfoDialog);
        }

        public void ShowDeleteDialog(string orderId, Action<string,bool> postDeleteAction = null)
        {
            if (saleOrderDeleteDialog == null)
            {
                saleOrderDeleteDialog = new SaleOrderDeleteDialog(this);
            }
            // The callback is assigned on every call, so passing null clears a callback left from
            // an earlier deletion.
            saleOrderDeleteDialog.OnPostDeleteAction = postDeleteAction;
            saleOrderDeleteDialog.LoadOrder(orderId);
            DialogHost.Show(saleOrderDeleteDialog);
        }

        private void BtnCreateSaleOrder_Click(object sender, RoutedEventArgs e)
        {
            AddOrder();
        }

        /// <summary>
        /// 新增订单
        /// </summary>
        public void AddOrder()
        {
            // Returns without any further action when the add permission check fails; the edit,
            // delete and export buttons use the same pattern with their own permission keys.
            if (!UI.CheckPerms("purchaserSale:sale:add")) return;

            if (this.saleOrderDetailAddDialog == null)
            {
                this.saleOrderDetailAddDialog = new SaleOrderDetailAddDialog(this);
            }
            // Passing null prepares a blank order, as opposed to FetchSaleOrder, which fills the
            // form from a held order.
            this.saleOrderDetailAddDialog.PrepareAddSaleOrder(null);
            DialogHost.Show(this.saleOrderDetailAddDialog);
        }
        #endregion

        #region 页面操作
        private void BtnSearch_Click(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }
        
        private void BtnInfo_Click(object sender, RoutedEventArgs e)
        {
            // The row's DataContext is its SaleOrderDescViewModel, so the button finds its order
            // without reading the grid's selection.
            var orderViewModel = (sender as Button).DataContext as SaleOrderDescViewModel;
            ShowInfoDialog(orderViewModel.Id);
        }

        private void BtnEdit_Click(object sender, RoutedEventArgs e)
        {
            // Editing needs the update permission; viewing details needs none.
            if (!UI.CheckPerms("purchaserSale:sale:update")) return;

            var orderViewModel = (sender as Button).DataContext as SaleOrderDescViewModel;
            ShowEditDetailDialog(orderViewModel.Id);
        }

        private void BtnDelete_Click(object sender, RoutedEventArgs e)
        {
            // Delete opens the confirm dialog without a post-delete callback.
            if (!UI.CheckPerms("purchaserSale:sale:delete")) return;

            var orderViewModel = (sender as Button).DataContext as SaleOrderDescViewModel;
            ShowDeleteDialog(orderViewModel.Id);
        }

        private void BtnReset_OnClick(object sender, RoutedEventArgs e)
        {
            ResetSearch();
        }
        
        public void ResetSearch()
        {
            var mv = this.DataContext as SaleOrderMainViewModel;
            // Resets the filters to their defaults but does not reload; the list keeps its rows
            // until the next search.
            mv.Keyword = null;
            // 刷新日期
            mv.StartDateTime = DateTime.Now;
            mv.EndDateTime = DateTime.Now;
            // The Today button is checked explicitly because RefreshDrpOrderTime blocks the picker
            // handler that would otherwise recompute it.
            this.RioBtnToDay.IsChecked = true;
            // Clearing the combo boxes' selections removes every ticked product, shipper and
            // account from the next query.
            this.ChkCboProducts.SelectedItems.Clear();
            this.ChkCboShippers.SelectedItems.Clear();
            this.ChkCboAccounts.SelectedItems.Clear();
            // Called last so the picker shows the reset dates.
            this.RefreshDrpOrderTime();
        }
        
        private void BtnExport_OnClick(object sender, RoutedEventArgs e)
        {
            // Export needs its own permission; without it nothing happens.
            if (!UI.CheckPerms("purchaserSale:sale:export")) return;

            // Only .xlsx is offered, and the suggested file name ends with the current time to the
            // second so repeated exports get distinct names.
            var fileDialog = new SaveFileDialog();
            fileDialog.Filter = "files(*.xlsx)|*.xlsx";
            fileDialog.FileName = "利农无忧出售单" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xlsx";

            if (fileDialog.ShowDialog() == true)
            {
                var svm = DataContext as SaleOrderMainViewModel;
                // Filters are captured on the UI thread after the user confirms, so the export
                // uses the values current at that moment.
                var sTime = svm.StartDateTime?.ToString("yyyy-MM-dd");
                var eTime = svm.EndDateTime?.ToString("yyyy-MM-dd");
                var keyword = svm.Keyword;
                // The chosen path is passed to the service, which writes the file there.
                var saveFileName = fileDialog.FileName;

                var productIdList = GetSearchProductIdList();
                var shipperIdList = GetSearchShipperIdList();
                var accountIdList = GetSearchAccountIdList();

                // 指定保存文件路径，在下载进度条中打开，才可以直接打开文件而不要重新选择文件上级文件夹
                svm.SaveFilePath = saveFileName;
                
                // Kept in a field so CancelExcelDownloading can cancel this exact work item; a new
                // export replaces the reference to an older one.
                this._downloadExcelWir = FutureUtils.QueueWorkItem(state =>
                {
                    // The service reports progress through the callback as downloaded size, total
                    // size and a step number; every callback marshals to the UI thread with
                    // Invoke.
                    var bizVo = GBiz.ExchangeSaleOrderService.ExportLocal(sTime, eTime, keyword, shipperIdList, productIdList,accountIdList, saveFileName,
                        new Action<long, long, int>((downloadSize, downloadMaxSize, step) =>
                        {
                            this.Dispatcher.Invoke(() =>
                            {
                                // Step 1 is the first report: it sets the total for the progress
                                // bar and switches the toolbar from the export button to the
                                // progress view. Any other step only moves the downloaded size
                                // forward.
                                if (step == 1)
                                {
                                    svm.ExcelDownLoadSize = downloadSize;
                                    svm.ExcelDownLoadMaxSize = downloadMaxSize;
                                    this.BtnExportExcel.Visibility = Visibility.Hidden;
                                    this.GrdExcelDownload.Visibility = Visibility.Visible;
                                    this.GridExcelDownLoading.Visibility = Visibility.Visible;
                                    this.BtnExcelDownloaded.Visibility = Visibility.Hidden;
                                }
                                else
                                {
                                    svm.ExcelDownLoadSize = downloadSize;
                                }
                                
                            });
                        })
                    );

                    // On failure the progress state is zeroed and the toolbar goes back to the
                    // export button before the remote error is shown.
                    if (!bizVo.Flag)
                    {
                        this.Dispatcher.Invoke(() =>
                        {
                            this.Dispatcher.Invoke(() =>
                            {
                                svm.ExcelDownLoadSize = 0;
                                svm.ExcelDownLoadMaxSize = 0;
                                this.BtnExportExcel.Visibility = Visibility.Visible;
                                this.GrdExcelDownload.Visibility = Visibility.Hidden;
                                this.GridExcelDownLoading.Visibility = Visibility.Hidden;
                                this.BtnExcelDownloaded.Visibility = Visibility.Visible;
                                UIHelper.HandleRemoteResult(bizVo);
                            });
                        });
                        return bizVo;
                    }
                    
                    // On success the progress view stays visible in its finished state: the
                    // progress area hides and the downloaded button appears, which opens the
                    // folder.
                    this.Dispatcher.Invoke(() =>
                    {
                        Growl.Success("导出成功");
                        this.BtnExportExcel.Visibility = Visibility.Hidden;
                        this.GrdExcelDownload.Visibility = Visibility.Visible;
                        this.GridExcelDownLoading.Visibility = Visibility.Hidden;
                        this.BtnExcelDownloaded.Visibility = Visibility.Visible;
                    });
                
                    return bizVo;
                });
            }
        }

        /// <summary>
        /// 滚动下加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataGrid_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Scroll events bubble from the grid's inner ScrollViewer, so OriginalSource is the
            // viewer whose offsets are compared.
            ScrollViewer scroll = e.OriginalSource as ScrollViewer;
            // Only vertical scrolling can trigger paging; horizontal scrolls and size-only changes
            // report a zero vertical change.
            if (e.VerticalChange != 0)
            {
                // Loads the next page when the viewer reaches its bottom, unless an empty page has
                // already turned paging off.
                if (e.VerticalOffset == scroll.ScrollableHeight && canRefreshPage)
                {
                    RefreshPageData();
                }
            }
        }

        /// <summary>
        /// 刷新页面数据
        /// </summary>
        private void RefreshPageData()
        {
            // Appends the next page for the current filters, which are read again here, so filters
            // edited since the last search apply to this page even though the earlier rows came
            // from the old ones.
            var mv = DataContext as SaleOrderMainViewModel;
            var productIdList = GetSearchProductIdList();
            var shipperIdList = GetSearchShipperIdList();
            var accountIdList = GetSearchAccountIdList();
            // PageIndex is incremented before the request; after a search, the first scroll to the
            // bottom fetches page 2.
            var pageIndex = mv.PageIndex += 1;
            var pageSize = mv.PageSize;
            var sTime = mv.StartDateTime?.ToString("yyyy-MM-dd");
            var eTime = mv.EndDateTime?.ToString("yyyy-MM-dd");
            var keyword = mv.Keyword;
            
            // The query runs on the thread pool and the continuation runs on the captured UI
            // synchronization context, so the rows can be added to the bound collection directly.
            System.Threading.Tasks.Task.Run(() =>
            {
                return GBiz.ExchangeSaleOrderService.GetAllByPage(sTime, eTime, keyword, shipperIdList, productIdList,accountIdList, pageIndex, pageSize);
            }).ContinueWith(task =>
            {
                // A faulted or cancelled task is skipped without any message; only a completed
                // request with a failed reply is reported.
                if (task.Succeeded())
                {
                    var bizRemoteVo = task.Result;
                    if (bizRemoteVo.Flag)
                    {
                        var orderVos = bizRemoteVo.Data;
                        // New rows are appended after the existing ones, built the same way as in
                        // RefreshData.
                        foreach (var item in orderVos)
                        {
                            var orderDescViewModel = new SaleOrderDescViewModel
                            {
                                Id = item.Id,
                                Sn = item.Sn,
                                BuyerId = item.BuyerId,
                                BuyerName = item.BuyerName,
                                BuyerPhone = item.BuyerPhone,
                                ShipperId = item.ShipperId,
                                ShipperName = item.ShipperName,
                                AccountId = item.AccountId,
                                AccountName = item.AccountName,
                                ProductId = item.ProductId,
                                ProductName = item.ProductName,
                                Source = item.Source.GetValueOrDefault(),
                                OrderTime = DateTime.Parse(item.OrderTime).ToString("yyyy-MM-dd"),
                                PoundBottom = item.PoundBottom,
                                TotalVolume = item.TotalVolume,
                                TotalPrice = item.TotalPrice,
                                UnitPrice = item.UnitPrice,
                            };
                            mv.SaleOrders.Add(orderDescViewModel);
                        }

                        // An empty page means there is nothing more to load, so paging stops until
                        // RefreshData sets canRefreshPage again.
                        if (orderVos == null || orderVos.Count == 0)
                        {
                            canRefreshPage = false;
                        }
                    }
                    else
                    {
                        UIHelper.HandleRemoteResult(bizRemoteVo);
                    }
                }
            }, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
        }
        private void BtnExcelDownloaded_OnClick(object sender, RoutedEventArgs e)
        {
            var svm = DataContext as SaleOrderMainViewModel;
            // Resets the progress state and toolbar, then opens the folder of the exported file.
            svm.ExcelDownLoadSize = 0;
            svm.ExcelDownLoadMaxSize = 0;
            this.BtnExportExcel.Visibility = Visibility.Visible;
            this.GrdExcelDownload.Visibility = Visibility.Hidden;
            this.GridExcelDownLoading.Visibility = Visibility.Hidden;
            this.BtnExcelDownloaded.Visibility = Visibility.Visible;
            try
            {
                // Explorer with "/select," opens the folder containing SaveFilePath and highlights
                // the file.
                System.Diagnostics.Process openFile = new System.Diagnostics.Process();
                openFile.StartInfo.FileName = "explorer";
                openFile.StartInfo.Arguments = "/select, " + svm.SaveFilePath;
                openFile.Start();
            }
            catch (Exception ex)
            {
                // If the process cannot start, the reason is shown in an error message and the
                // toolbar stays reset.
                Growl.Error("打不开目标文件夹。原因:" + ex.Message);
            }
        }

        /// <summary>
        /// 点击取消下载，显示 取消确认对话框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnDownloadCancel_OnClick(object sender, RoutedEventArgs e)
        {
            // Cancelling only opens the confirmation dialog; the download continues until the
            // dialog calls CancelExcelDownloading.
            if (this._saleExportExcelCancelConfirmDialog == null)
            {
                this._saleExportExcelCancelConfirmDialog = new SaleExportExcelCancelConfirmDialog(this);
            }
            DialogHost.Show(this._saleExportExcelCancelConfirmDialog);
        }

        /// <summary>
        /// 取消正在下载的任务
        /// </summary>
        public void CancelExcelDownloading()
        {
            // Cancels the work item only when it exists and has neither finished nor already been
            // cancelled.
            if (this._downloadExcelWir != null && !this._downloadExcelWir.IsCompleted && !this._downloadExcelWir.IsCanceled)
            {
                this._downloadExcelWir.Cancel();
            }

            // The toolbar and progress values are reset whether or not a running item was found.
            var svm = DataContext as SaleOrderMainViewModel;
            svm.ExcelDownLoadSize = 0;
            svm.ExcelDownLoadMaxSize = 0;
            this.BtnExportExcel.Visibility = Visibility.Visible;
            this.GrdExcelDownload.Visibility = Visibility.Hidden;
            this.GridExcelDownLoading.Visibility = Visibility.Hidden;
            this.BtnExcelDownloaded.Visibility = Visibility.Visible;
        }
        #endregion

    }
}
