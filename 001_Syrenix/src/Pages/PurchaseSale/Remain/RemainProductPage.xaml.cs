/*
 * Shows a paged list of products with their remaining volume and tonnage and, for the product
 * selected there, a paged per-shipper breakdown with totals, which a shipper multi-select can
 * filter. On load the view model is cleared and RefreshProductRemainData fetches the first product
 * page and its summary on background work items. It then marshals the results to the UI thread
 * through Dispatcher and selects the first product. That selection fires
 * ListBoxProductRemain_OnSelectionChanged, which reloads the shipper choices and the shipper
 * details. Scrolling either list to its bottom requests the next page and appends it, until an
 * empty page clears the matching canXRefreshPage flag. Page indexes live on the view model, while
 * the paging flags and the _productSearching guard are shared state of the page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Skin.Helper;
using Syrenix.Skin.Windows.Controls;
using Syrenix.SDK.Future;
using Syrenix.Support;
using Syrenix.ViewModels;
using Syrenix.ViewModels.PurchaseSale;
using Syrenix.ViewModels.PurchaseSale.Remain;
using NLog;

namespace Syrenix.Pages.PurchaseSale.Remain
{
    /// <summary>
    /// RemainProductPage.xaml 的交互逻辑
    /// </summary>
    public partial class RemainProductPage : Border
    {
        /// <summary>
        /// Created on the first order-button click and reused afterwards; each opening calls Load
        /// with the clicked shipper and the selected product, so no state from an earlier opening
        /// is relied on.
        /// </summary>
        private RemainShipperExOrderDialog remainShipperExOrderDialog;

        /// <summary>
        /// Cached ScrollViewers found inside the shipper grid and the product list on first use;
        /// full reloads call ScrollToTop on them so the new first page is shown from its start.
        /// </summary>
        private ScrollViewer dataGridShipperScrollViewer;
        private ScrollViewer dataGridProductScrollViewer;

        /// <summary>
        /// Paging switches: set to true when a first page is requested, and set to false when a
        /// next-page request returns an empty list. The scroll handlers fetch more pages only while
        /// they are true.
        /// </summary>
        private bool canShipperRefreshPage;
        private bool canProductRefreshPage;
        public static bool FirstRendered;

        public RemainProductPage()
        {
            InitializeComponent();
        }

        #region draw

        /// <summary>
        /// True while a product search and its summary are in flight; set inside the lock and
        /// cleared in the finally block of the summary work item, so overlapping calls to
        /// RefreshProductRemainData return early instead of running twice.
        /// </summary>
        private bool _productSearching;
        private object _productSearchLock = new object();

        /// <summary>
        /// Clearing the keyword, both lists and the selection makes every load start from page one
        /// without a filter. With SelectedItem null, the refresh will then auto-select the first
        /// product it receives.
        /// </summary>
        private void RemainProductPage_OnLoaded(object sender, RoutedEventArgs e)
        {
            var remainProductViewModel = DataContext as RemainProductViewModel;
            remainProductViewModel.Keyword = null;

            remainProductViewModel.ProductRemainInfos.Clear();
            remainProductViewModel.ShipperProducts.Clear();
            ListBoxProductRemain.SelectedItem = null;

            RefreshProductRemainData();
        }

        /// <summary>
        /// Looks up the ScrollViewer inside DgShipperRemain only while the cache is null, so the
        /// visual tree is searched once and the same instance is returned later.
        /// </summary>
        private ScrollViewer GetDataGridShipperScrollViewer()
        {
            if (dataGridShipperScrollViewer == null)
            {
                dataGridShipperScrollViewer = DgShipperRemain.GetChild<ScrollViewer>();
            }

            return dataGridShipperScrollViewer;
        }

        /// <summary>
        /// Same lazy lookup as the shipper grid, for the product list box.
        /// </summary>
        private ScrollViewer GetDataGridProductScrollViewer()
        {
            if (dataGridProductScrollViewer == null)
            {
                dataGridProductScrollViewer = ListBoxProductRemain.GetChild<ScrollViewer>();
            }

            return dataGridProductScrollViewer;
        }

        /// <summary>
        /// Reloads the first page of shipper details for the selected product, applying the checked
        /// shippers as a filter. Two work items run side by side, one for the page rows and one for
        /// the totals, and each updates the view model only when its Flag is true. A third item
        /// reports failures afterwards.
        /// </summary>
        public void RefreshShipperData()
        {
            var remainProductViewModel = DataContext as RemainProductViewModel;
            var pageSize = remainProductViewModel.ShipperPageSize;
            // Resetting to page 1 and re-enabling paging makes scrolling continue from page 2
            // after this reload.
            remainProductViewModel.ShipperPageIndex = 1;
            var pageIndex = remainProductViewModel.ShipperPageIndex;
            this.canShipperRefreshPage = true;

            var productIdList = this.GetSearchProductIdList();
            var shipperIdList = this.GetSearchShipperIdList();
            // Only the first selected product is queried; with nothing selected this is null and
            // is passed to the service as is.
            var productId = productIdList.FirstOrDefault();

            //配货明细
            var mainWir = FutureUtils.QueueWorkItem(state =>
            {
                // pageIndex, pageSize, productId and shipperIdList are captured before queueing,
                // so later view model changes do not alter this request.
                var mainBizVo = GBiz.ExchangeRemainService.GetDetailByProduct(productId, shipperIdList, pageIndex, pageSize);
                if (mainBizVo.Flag)
                {
                    var shipperProductVoList = mainBizVo.Data;
                    Dispatcher.Invoke(new System.Action(() =>
                    {
                        // The rows are replaced here, while RefreshShipperPageData appends to the
                        // same collection.
                        remainProductViewModel.ShipperProducts.Clear();
                        foreach (var shipperProductVo in shipperProductVoList)
                        {
                            var shipperProductViewModel = new ShipperProductViewModel()
                            {
                                ShipperId = shipperProductVo.ShipperId,
                                ShipperName = shipperProductVo.ShipperName,
                                CollectVolume = shipperProductVo.CollectVolume,
                                SaleVolume = shipperProductVo.SaleVolume,
                                RemainVolume = shipperProductVo.RemainVolume,
                                RemainTonnage = shipperProductVo.RemainTunnage,
                            };
                            remainProductViewModel.ShipperProducts.Add(shipperProductViewModel);
                        }
                        GetDataGridShipperScrollViewer().ScrollToTop();
                    }));
                }
                return mainBizVo;
            });

            var summaryWir = FutureUtils.QueueWorkItem(state =>
            {
                var remainDetailSummaryBizVo = GBiz.ExchangeRemainService.GetDetailSummaryByProduct(productId, shipperIdList);
                if (remainDetailSummaryBizVo.Flag)
                {
                    var remainDetailSummaryVo = remainDetailSummaryBizVo.Data;
                    // A null summary is swapped for an empty RemainDetailSummaryVo, so the totals
                    // take that object's default values instead of keeping the previous product's
                    // numbers.
                    if (remainDetailSummaryVo == null)
                    {
                        remainDetailSummaryVo = new RemainDetailSummaryVo();
                    }

                    Dispatcher.Invoke(new System.Action(() =>
                    {
                        remainProductViewModel.TotalCollectVolume = remainDetailSummaryVo.TotalCollectVolume;
                        remainProductViewModel.TotalOrderNumber = remainDetailSummaryVo.TotalOrderNumber;
                        remainProductViewModel.TotalShipperNumber = remainDetailSummaryVo.TotalShipperNumber;
                        remainProductViewModel.TotalSaleVolume = remainDetailSummaryVo.TotalSaleVolume;
                        remainProductViewModel.TotalRemainVolume = remainDetailSummaryVo.TotalRemainVolume;
                        remainProductViewModel.TotalRemainTunnage = remainDetailSummaryVo.TotalRemainTonnage;
                    }));
                }
                return remainDetailSummaryBizVo;
            });

            // Queued at AboveNormal priority; it takes the results of the two items above and
            // shows at most one error message.
            FutureUtils.QueueWorkItem(ReportErrors, WorkItemPriority.AboveNormal);

            void ReportErrors()
            {
                var mainBizVo = mainWir.GetResult() as BizVo<List<ShipperProductVo>>;
                var remainDetailSummaryBizVo = summaryWir.GetResult() as BizVo<RemainDetailSummaryVo>;
                // A failed detail page takes precedence, so the summary error is shown only when
                // the page request succeeded.
                if (!mainBizVo.Flag)
                {
                    Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(mainBizVo));
                    return;
                }

                if (!remainDetailSummaryBizVo.Flag)
                {
                    Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(remainDetailSummaryBizVo));
                    return;
                }
            }
        }

        /// <summary>
        /// Loads the shippers of the first selected product into the view model's Shippers list.
        /// The continuation runs on the synchronization context captured at the call, which is the
        /// UI thread when called from UI events. The returned task is the service call itself, not
        /// the continuation, so awaiting it does not wait for Shippers to be filled.
        /// </summary>
        public Task<BizVo<List<ShipperVo>>> RefreshSearchShippers()
        {
            var remainProductViewModel = DataContext as RemainProductViewModel;

            var productIdList = this.GetSearchProductIdList();
            var productId = productIdList.FirstOrDefault();
            var shipperListByProductTask = Task.Run(() => GBiz.ExchangeRemainService.GetShipperListByProduct(productId));

            shipperListByProductTask.ContinueWith(task =>
            {
                // When task.Succeeded() is false the continuation does nothing, so no message is
                // shown and the old shipper list stays in place.
                if (task.Succeeded())
                {
                    var bizVo = task.Result;
                    if (!bizVo.Flag)
                    {
                        UIHelper.HandleRemoteResult(bizVo);
                        return;
                    }

                    var shipperVos = bizVo.Data;
                    // The list is cleared before the null check, so a null or empty Data leaves no
                    // shipper choices at all.
                    remainProductViewModel.Shippers.Clear();
                    if (shipperVos != null && shipperVos.Count > 0)
                    {
                        foreach (var vo in shipperVos)
                        {
                            var shipperViewModel = new ShipperViewModel();
                            shipperViewModel.Id = vo.Id;
                            shipperViewModel.Name = vo.Name;
                            remainProductViewModel.Shippers.Add(shipperViewModel);
                        }
                    }
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());
            return shipperListByProductTask;
        }

        /// <summary>
        /// Takes the ids of all selected items, in the list box's SelectedItems order; the callers
        /// use only the first one.
        /// </summary>
        private List<string> GetSearchProductIdList()
        {
            return ListBoxProductRemain.SelectedItems.OfType<ProductRemainInfoViewModel>().Select(p => p.ProductId).ToList();
        }

        /// <summary>
        /// Returns an empty list when no shipper is checked, and that empty list is passed on to
        /// the detail queries.
        /// </summary>
        private List<string> GetSearchShipperIdList()
        {
            return ChkCboShippers.SelectedItems.OfType<ShipperViewModel>().Select(s => s.Id).ToList();
        }

        private void BtnSearchShipper_Click(object sender, RoutedEventArgs e)
        {
            RefreshShipperData();
        }

        private void BtnSearchProductRemainInfo_Click(object sender, RoutedEventArgs e)
        {
            this.RefreshProductRemainData();
        }

        /// <summary>
        /// The button sits inside a shipper row, so its DataContext is that row's
        /// ShipperProductViewModel. First() requires at least one selected product in
        /// ListBoxProductRemain and throws when there is none.
        /// </summary>
        private void BtnShipperExOrder_Click(object sender, RoutedEventArgs e)
        {
            var shipperProductViewModel = (sender as Button).DataContext as ShipperProductViewModel;

            if (this.remainShipperExOrderDialog == null)
            {
                this.remainShipperExOrderDialog = new RemainShipperExOrderDialog(this);
            }

            var producetRemainViewModel = ListBoxProductRemain.SelectedItems.OfType<ProductRemainInfoViewModel>().First();
            this.remainShipperExOrderDialog.Load(shipperProductViewModel.ShipperId, shipperProductViewModel.ShipperName, producetRemainViewModel.ProductId, producetRemainViewModel.ProductName);
            DialogHost.Show(this.remainShipperExOrderDialog, true);
        }

        /// <summary>
        /// Only additions trigger a refresh, so removing a selection leaves the shipper panel as it
        /// was. Both calls start at once, and the detail query uses whatever shippers are checked
        /// at that moment, before the shipper list reloads.
        /// </summary>
        private void ListBoxProductRemain_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems != null && e.AddedItems.Count > 0)
            {
                //刷新查询门店下拉框
                this.RefreshSearchShippers();
                this.RefreshShipperData();
            }
        }

        /// <summary>
        /// Fires for any scroll in the product list. A next page is requested only for a vertical
        /// move that lands exactly on ScrollableHeight, i.e. the bottom. For example, with
        /// ScrollableHeight 400 a scroll to offset 400 loads more, but offset 399.5 does not.
        /// </summary>
        private void ListBox_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            var scrollViewer = e.OriginalSource as ScrollViewer;
            if (e.VerticalChange != 0)
            {
                var verticalOffset = e.VerticalOffset;
                var scrollableHeight = scrollViewer.ScrollableHeight;
                if (verticalOffset == scrollableHeight)
                {
                    if (this.canProductRefreshPage)
                    {
                        this.RefreshProductPageData();
                    }
                }
            }
        }

        /// <summary>
        /// Increments ProductPageIndex before the request, so after page 1 the first bottom-scroll
        /// asks for page 2. The rows are appended to ProductRemainInfos, and the busy indicator is
        /// hidden in the continuation, whichever way the task ends.
        /// </summary>
        private void RefreshProductPageData()
        {
            var remainProductViewModel = DataContext as RemainProductViewModel;
            var keyword = remainProductViewModel.Keyword;
            // The index stays incremented even when the request fails, so the next bottom-scroll
            // asks for the page after it.
            remainProductViewModel.ProductPageIndex += 1;
            var pageIndex = remainProductViewModel.ProductPageIndex;
            var pageSize = remainProductViewModel.ProductPageSize;
            var remainProductTask = Task.Run(() => GBiz.ExchangeRemainService.GetRemainProductByPage(keyword, pageIndex, pageSize));
            BusyIndicator.Show();
            remainProductTask
                .ContinueWith(task =>
                {
                    BusyIndicator.Hide();
                    if (task.Succeeded())
                    {
                        var bizVo = task.Result;
                        if (!bizVo.Flag)
                        {
                            UIHelper.HandleRemoteResult(bizVo);
                            return;
                        }

                        var remainProductInfoVoList = bizVo.Data;
                        foreach (var remainProductInfoVo in remainProductInfoVoList)
                        {
                            var productRemainInfoViewModel = new ProductRemainInfoViewModel();
                            productRemainInfoViewModel.ProductId = remainProductInfoVo.ProductId;
                            productRemainInfoViewModel.ProductName = remainProductInfoVo.ProductName;
                            productRemainInfoViewModel.ProductImageUrl = remainProductInfoVo.ProductImageUrl;
                            productRemainInfoViewModel.ProductNumber = remainProductInfoVo.ProductNumber;
                            productRemainInfoViewModel.ShipperNumber = remainProductInfoVo.ShipperNumber;
                            productRemainInfoViewModel.RemainVolume = remainProductInfoVo.RemainVolume;
                            productRemainInfoViewModel.RemainTonnage = remainProductInfoVo.RemainTunnage;
                            remainProductViewModel.ProductRemainInfos.Add(productRemainInfoViewModel);
                        }
                        // An empty page turns paging off until RefreshProductRemainData sets the
                        // flag again.
                        if (remainProductInfoVoList == null || remainProductInfoVoList.Count == 0)
                        {
                            this.canProductRefreshPage = false;
                        }
                    }
                }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        #endregion

        #region data operation

        /// <summary>
        /// Reloads the first page of products for the current keyword plus the product totals. The
        /// page is fetched on one work item, and a second item fetches the summary and then takes
        /// the page result. That second item hides the busy indicator, reports the first failure,
        /// writes the totals and auto-selects a product, which in turn loads the shipper details.
        /// </summary>
        public void RefreshProductRemainData()
        {
            var remainProductViewModel = DataContext as RemainProductViewModel;
            var keyword = remainProductViewModel.Keyword;
            remainProductViewModel.ProductPageIndex = 1;
            var pageIndex = remainProductViewModel.ProductPageIndex;
            var pageSize = remainProductViewModel.ProductPageSize;

            // Checking the flag once without the lock avoids locking while a search runs. It is
            // checked again inside the lock because another caller may set it between the two
            // checks.
            if (_productSearching)
            {
                return;
            }

            lock (_productSearchLock)
            {
                if (_productSearching)
                {
                    return;
                }

                _productSearching = true;
                this.canProductRefreshPage = true;
                // Like the shipper page, it replaces ProductRemainInfos on the UI thread only when
                // Flag is true and then scrolls the list to its top.
                var mainWir = FutureUtils.QueueWorkItem(state =>
                {
                    var mainBizVo = GBiz.ExchangeRemainService.GetRemainProductByPage(keyword, pageIndex, pageSize);
                    if (mainBizVo.Flag)
                    {
                        var remainProductInfoVoList = mainBizVo.Data;
                        Dispatcher.Invoke(new System.Action(() =>
                        {
                            remainProductViewModel.ProductRemainInfos.Clear();
                            foreach (var remainProductInfoVo in remainProductInfoVoList)
                            {
                                var productRemainInfoViewModel = new ProductRemainInfoViewModel();
                                productRemainInfoViewModel.ProductId = remainProductInfoVo.ProductId;
                                productRemainInfoViewModel.ProductName = remainProductInfoVo.ProductName;
                                productRemainInfoViewModel.ProductImageUrl = remainProductInfoVo.ProductImageUrl;
                                productRemainInfoViewModel.ProductNumber = remainProductInfoVo.ProductNumber;
                                productRemainInfoViewModel.ShipperNumber = remainProductInfoVo.ShipperNumber;
                                productRemainInfoViewModel.RemainVolume = remainProductInfoVo.RemainVolume;
                                productRemainInfoViewModel.RemainTonnage = remainProductInfoVo.RemainTunnage;
                                remainProductViewModel.ProductRemainInfos.Add(productRemainInfoViewModel);
                            }
                            GetDataGridProductScrollViewer().ScrollToTop();
                        }));
                    }
                    return mainBizVo;
                });

                BusyIndicator.Show();
                // This item owns resetting _productSearching in its finally block, so the guard is
                // released even when a service call or the UI update throws.
                FutureUtils.QueueWorkItem(() =>
                {
                    try
                    {
                        var summaryBizVo = GBiz.ExchangeRemainService.GetRemainProductSummaryBy(keyword);
                        // The summary call runs on this item while the page call runs on its own
                        // item, and the page result is taken only after the summary has returned.
                        var mainBizVo = mainWir.GetResult() as BizVo<List<RemainProductInfoVo>>;

                        // The busy indicator is hidden before the error checks, so it is also
                        // hidden on both early returns below.
                        Dispatcher.Invoke(() => { BusyIndicator.Hide(); });

                        if (!mainBizVo.Flag)
                        {
                            Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(mainBizVo));
                            return;
                        }

                        if (!summaryBizVo.Flag)
                        {
                            Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(summaryBizVo));
                            return;
                        }

                        var summaryVo = summaryBizVo.Data;
                        // A null summary is replaced with an empty RemainProductInfoSummaryVo so
                        // the totals are always reassigned.
                        summaryVo = summaryVo ?? new RemainProductInfoSummaryVo();

                        Dispatcher.Invoke(() =>
                        {
                            remainProductViewModel.TotalShipperProductNumber = summaryVo.TotalProductNumber;
                            remainProductViewModel.TotalProductRemainTunnage = summaryVo.TotalRemainTunnage;
                            remainProductViewModel.TotalProductShipperNumber = summaryVo.TotalShipperNumber;
                            remainProductViewModel.TotalProductRemainVolume = summaryVo.TotalRemainVolume;
                            // The first product is selected only when nothing is selected, so a
                            // keyword search keeps the user's selection when it is still set.
                            // Setting SelectedItem fires ListBoxProductRemain_OnSelectionChanged,
                            // which then loads that product's shippers and details.
                            if (remainProductViewModel.ProductRemainInfos.Count > 0 && ListBoxProductRemain.SelectedItem == null)
                            {
                                ListBoxProductRemain.SelectedItem = remainProductViewModel.ProductRemainInfos.FirstOrDefault();
                            }
                        });
                    }
                    finally
                    {
                        _productSearching = false;
                    }
                }, WorkItemPriority.AboveNormal);
            }
        }


        /// <summary>
        /// Same bottom-of-list check as ListBox_OnScrollChanged, applied to the shipper grid and
        /// gated by canShipperRefreshPage.
        /// </summary>
        private void DataGrid_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            var scrollViewer = e.OriginalSource as ScrollViewer;
            if (e.VerticalChange != 0)
            {
                var verticalOffset = e.VerticalOffset;
                var scrollableHeight = scrollViewer.ScrollableHeight;
                if (verticalOffset == scrollableHeight)
                {
                    if (this.canShipperRefreshPage)
                    {
                        this.RefreshShipperPageData();
                    }
                }
            }
        }

        /// <summary>
        /// Requests the next shipper page, using the currently selected product and checked
        /// shippers, and appends the rows. A result with Flag false returns without calling
        /// HandleRemoteResult, so the failed page is skipped without a message while the page index
        /// stays incremented.
        /// </summary>
        private void RefreshShipperPageData()
        {
            var remainProductViewModel = DataContext as RemainProductViewModel;

            remainProductViewModel.ShipperPageIndex += 1;
            var pageIndex = remainProductViewModel.ShipperPageIndex;
            var pageSize = remainProductViewModel.ShipperPageSize;
            var productIdList = GetSearchProductIdList();
            var shipperIdList = GetSearchShipperIdList();
            var productId = productIdList.FirstOrDefault();
            Task.Run(() => GBiz.ExchangeRemainService.GetDetailByProduct(productId, shipperIdList, pageIndex, pageSize))
                .ContinueWith(task =>
                {
                    if (task.Succeeded())
                    {
                        var bizVo = task.Result;
                        if (!bizVo.Flag)
                        {
                            return;
                        }

                        var shipperProductVoList = bizVo.Data;
                        foreach (var shipperProductVo in shipperProductVoList)
                        {
                            var shipperProductViewModel = new ShipperProductViewModel
                            {
                                ShipperId = shipperProductVo.ShipperId,
                                ShipperName = shipperProductVo.ShipperName,
                                CollectVolume = shipperProductVo.CollectVolume,
                                SaleVolume = shipperProductVo.SaleVolume,
                                RemainVolume = shipperProductVo.RemainVolume,
                                RemainTonnage = shipperProductVo.RemainTunnage
                            };
                            remainProductViewModel.ShipperProducts.Add(shipperProductViewModel);
                        }
                        // An empty page stops scroll paging until RefreshShipperData resets the
                        // flag.
                        if (shipperProductVoList == null || shipperProductVoList.Count == 0)
                        {
                            this.canShipperRefreshPage = false;
                        }
                    }
                }, TaskScheduler.FromCurrentSynchronizationContext());
        }


        /// <summary>
        /// Only unchecks the shippers; the details on screen stay until the next search or product
        /// selection queries without the filter.
        /// </summary>
        private void BtnReset_OnClick(object sender, RoutedEventArgs e)
        {
            this.ChkCboShippers.SelectedItems.Clear();
        }

        #endregion
    }
}
