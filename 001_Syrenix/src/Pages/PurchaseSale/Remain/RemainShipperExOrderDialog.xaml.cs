/*
 * Shows the collect and sale orders for one shipper and product in a grid, with summary totals,
 * and loads more rows as the user scrolls. Load writes the shipper and product onto the view model
 * and calls RefreshData, which resets to page 1 and queues two background queries, one for the
 * list and one for the summary, plus a third work item that waits for both, hides the busy
 * indicator and reports a failure. Reaching the bottom of the grid calls RefreshPageData, which
 * appends the next page until a page comes back empty. Order type 1 routes to the collect dialogs
 * and type 2 to the sale dialogs; each dialog is created on first use with this control as its
 * argument and is then reused.
 */
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Biz.Utils;
using Syrenix.Pages.PurchaseSale.Collect;
using Syrenix.Pages.PurchaseSale.Sale;
using Syrenix.Support;
using Syrenix.ViewModels;
using Syrenix.ViewModels.PurchaseSale.Remain;
using Syrenix.SDK.Future;
using Syrenix.Skin.Helper;
using Syrenix.Skin.Windows.Controls;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Syrenix.Pages.PurchaseSale.Remain
{
    /// <summary>
    /// RemainShipperExOrderDialog.xaml 的交互逻辑
    /// </summary>
    public partial class RemainShipperExOrderDialog : Border
    {
        /// <summary>
        /// Page passed in at construction and held for the dialog's lifetime.
        /// </summary>
        private RemainProductPage remainProductPage;

        /// <summary>
        /// Sale order dialogs, created on first use by the Show methods and reused for later
        /// orders.
        /// </summary>
        private SaleOrderInfoDialog saleOrderInfoDialog;
        private SaleOrderDetailEditDialog saleOrderDetailDialog;
        private SaleOrderSuccessDialog saleOrderSuccessDialog;
        private SaleOrderDeleteDialog saleOrderDeleteDialog;

        /// <summary>
        /// Collect order dialogs, created lazily and reused in the same way as the sale ones.
        /// </summary>
        private CollectOrderDetailEditDialog collectOrderDetailDialog;
        private CollectOrderInfoDialog collectOrderInfoDialog;
        private CollectOrderSuccessDialog collectOrderSuccessDialog;
        private CollectOrderDeleteDialog collectOrderDeleteDialog;

        /// <summary>
        /// Cache for the ScrollViewer inside DgShipperExOrders, filled by GetDataGridScrollViewer.
        /// </summary>
        private ScrollViewer dataGridScrollViewer;

        /// <summary>
        /// Gates scroll-triggered loading: RefreshData sets it back to true, and RefreshPageData
        /// clears it when a page returns no rows.
        /// </summary>
        private bool canRefreshPage = true;

        public RemainShipperExOrderDialog(RemainProductPage remainProductPage)
        {
            this.InitializeComponent();
            this.remainProductPage = remainProductPage;
        }

        /// <summary>
        /// Walks the grid's visual tree once for its ScrollViewer and caches it; if the lookup
        /// yields null, the next call searches again.
        /// </summary>
        private ScrollViewer GetDataGridScrollViewer()
        {
            if (dataGridScrollViewer == null)
            {
                dataGridScrollViewer = VisualHelper.GetChild<ScrollViewer>(this.DgShipperExOrders);
            }

            return dataGridScrollViewer;
        }

        /// <summary>
        /// DataContext must be a RemainShipperExOrderViewModel, otherwise the as-cast yields null
        /// and the first property assignment throws.
        /// </summary>
        public void Load(string shipperId, string shipperName, string productId, string productName)
        {
            RemainShipperExOrderViewModel remainShipperExOrderViewModel = this.DataContext as RemainShipperExOrderViewModel;
            remainShipperExOrderViewModel.ShipperId = shipperId;
            remainShipperExOrderViewModel.ShipperName = shipperName;

            remainShipperExOrderViewModel.ProductId = productId;
            remainShipperExOrderViewModel.ProductName = productName;

            // Only primes the ScrollViewer cache; the returned value is not used here.
            GetDataGridScrollViewer();

            // Ids are stored on the view model first because RefreshData reads them from there.
            RefreshData();
        }

        private void BtnInfo_Click(object sender, RoutedEventArgs e)
        {
            // The clicked button's DataContext is the row's view model, which carries the order id
            // and type the info dialog needs.
            ProductExchangeOrderViewModel productExchangeOrderViewModel = (sender as Button).DataContext as ProductExchangeOrderViewModel;
            ShowInfoDialog(productExchangeOrderViewModel);
        }

        /// <summary>
        /// Opens the collect or sale edit dialog by orderType; any value other than 1 or 2 opens
        /// nothing.
        /// </summary>
        public void ShowEditDetailDialog(string orderId, int orderType)
        {
            if (orderType == 1)
            {
                if (collectOrderDetailDialog == null)
                {
                    collectOrderDetailDialog = new CollectOrderDetailEditDialog(this);
                }

                // The order is prepared before the dialog is shown, so a reused dialog never shows
                // the previous order.
                collectOrderDetailDialog.PrepareEditCollectOrder(orderId);
                DialogHost.Show(collectOrderDetailDialog);
            }
            else if (orderType == 2)
            {
                if (saleOrderDetailDialog == null)
                {
                    saleOrderDetailDialog = new SaleOrderDetailEditDialog(this);
                }

                saleOrderDetailDialog.PrepareEditSaleOrder(orderId);
                DialogHost.Show(saleOrderDetailDialog);
            }
        }

        /// <summary>
        /// Same routing as ShowEditDetailDialog; orderSn is accepted but the shown branches load by
        /// orderId only.
        /// </summary>
        public void ShowSuccessDialog(string orderId, int orderType, string orderSn)
        {
            if (orderType == 1)
            {
                if (collectOrderSuccessDialog == null)
                {
                    collectOrderSuccessDialog = new CollectOrderSuccessDialog(this);
                }

                collectOrderSuccessDialog.LoadCollectOrder(orderId);
                DialogHost.Show(collectOrderSuccessDialog);
            }
            else if (orderType == 2)
            {
                if (saleOrderSuccessDialog == null)
                {
                    saleOrderSuccessDialog = new SaleOrderSuccessDialog(this);
                }

                saleOrderSuccessDialog.LoadSaleOrder(orderId);
                DialogHost.Show(saleOrderSuccessDialog);
            }
        }

        /// <summary>
        /// Reads id and type from the row view model and opens the matching info dialog; types
        /// other than 1 and 2 are ignored.
        /// </summary>
        public void ShowInfoDialog(ProductExchangeOrderViewModel productExchangeOrderViewModel)
        {
            string orderId = productExchangeOrderViewModel.Id;
            if (productExchangeOrderViewModel.OrderType == 1)
            {
                if (collectOrderInfoDialog == null)
                {
                    collectOrderInfoDialog = new CollectOrderInfoDialog(this);
                }

                collectOrderInfoDialog.LoadOrder(orderId);
                DialogHost.Show(collectOrderInfoDialog);
            }
            else if (productExchangeOrderViewModel.OrderType == 2)
            {
                if (saleOrderInfoDialog == null)
                {
                    saleOrderInfoDialog = new SaleOrderInfoDialog(this);
                }

                saleOrderInfoDialog.LoadOrder(orderId);
                DialogHost.Show(saleOrderInfoDialog);
            }
        }

        /// <summary>
        /// Opens the delete dialog for the order type and hands it the callback to run after a
        /// delete.
        /// </summary>
        public void ShowDeleteDialog(string orderId, int orderType, Action<string, bool> postDeleteAction = null)
        {
            if (orderType == 1)
            {
                if (collectOrderDeleteDialog == null)
                {
                    collectOrderDeleteDialog = new CollectOrderDeleteDialog(this);
                }

                // Assigned on every call, so passing null clears a callback left on the reused
                // dialog by an earlier call.
                collectOrderDeleteDialog.OnPostDeleteAction = postDeleteAction;
                collectOrderDeleteDialog.LoadOrder(orderId);
                DialogHost.Show(collectOrderDeleteDialog);
            }
            else if (orderType == 2)
            {
                if (saleOrderDeleteDialog == null)
                {
                    saleOrderDeleteDialog = new SaleOrderDeleteDialog(this);
                }

                saleOrderDeleteDialog.OnPostDeleteAction = postDeleteAction;
                saleOrderDeleteDialog.LoadOrder(orderId);
                DialogHost.Show(saleOrderDeleteDialog);
            }
        }

        /// <summary>
        /// Reloads from page 1: replaces the rows and summary totals, reporting the first failure
        /// after both queries finish.
        /// </summary>
        public void RefreshData()
        {
            RemainShipperExOrderViewModel remainShipperExOrderViewModel = this.DataContext as RemainShipperExOrderViewModel;

            // The chained assignment writes page 1 and size 50 back to the view model and copies
            // them into locals that the worker closures capture.
            int pageIndex = remainShipperExOrderViewModel.PageIndex = 1;
            int pageSize = remainShipperExOrderViewModel.PageSize = 50;

            // A fresh first page is coming, so scroll loading is enabled again even if an earlier
            // empty page had disabled it.
            canRefreshPage = true;

            // Ids are copied out on the UI thread so the worker lambdas do not read the view
            // model's properties themselves.
            string shipperId = remainShipperExOrderViewModel.ShipperId;
            string productId = remainShipperExOrderViewModel.ProductId;

            // Runs on a worker thread; the result is returned so the waiting work item below can
            // inspect its Flag.
            IWorkItemResult mainWir = FutureUtils.QueueWorkItem((state) =>
            {
                BizVo<List<ShipperExchangeOrderVo>> bizVo = GBiz.ExchangeRemainService.GetTraderListByProductShipper(shipperId, productId, pageIndex, pageSize);

                if (bizVo.Flag)
                {
                    List<ShipperExchangeOrderVo> shipperExchangeOrderVoList = bizVo.Data;

                    // Rows are rebuilt through the Dispatcher because ShipperExchangeOrders is
                    // changed on the UI thread; the old rows are cleared only when the query
                    // succeeds.
                    Dispatcher.Invoke(() =>
                    {
                        remainShipperExOrderViewModel.ShipperExchangeOrders.Clear();

                        foreach (ShipperExchangeOrderVo shipperExchangeOrderVo in shipperExchangeOrderVoList)
                        {
                            ProductExchangeOrderViewModel productExchangeOrderViewModel = new ProductExchangeOrderViewModel
                            {
                                Id = shipperExchangeOrderVo.Id,
                                Sn = shipperExchangeOrderVo.Sn,

                                OrderType = shipperExchangeOrderVo.OrderType,
                                OrderTime = DateUtils.YmhHmsToYmh(shipperExchangeOrderVo.OrderTime),

                                ProductId = shipperExchangeOrderVo.ProductId,
                                ProductName = shipperExchangeOrderVo.ProductName,
                                TotalVolume = shipperExchangeOrderVo.TotalVolume,
                                TotalPrice = shipperExchangeOrderVo.TotalPrice,
                                RemainVolume = shipperExchangeOrderVo.RemainVolume
                            };

                            remainShipperExOrderViewModel.ShipperExchangeOrders.Add(productExchangeOrderViewModel);
                        }
                    });
                }

                return bizVo;
            });

            // Summary totals are fetched in parallel with the list.
            IWorkItemResult summaryWir = FutureUtils.QueueWorkItem((state) =>
            {
                BizVo<ShipperExchangeOrderSummaryVo> bizVo = GBiz.ExchangeRemainService.GetTraderListSummaryByProductShipper(shipperId, productId);

                if (bizVo.Flag)
                {
                    ShipperExchangeOrderSummaryVo shipperExchangeOrderSummaryVo = bizVo.Data;

                    // A successful call with no data is replaced by a default summary object, so
                    // the totals take that object's default values.
                    if (shipperExchangeOrderSummaryVo == null)
                    {
                        shipperExchangeOrderSummaryVo = new ShipperExchangeOrderSummaryVo();
                    }

                    Dispatcher.Invoke(() =>
                    {
                        remainShipperExOrderViewModel.TotalCollectVolume = shipperExchangeOrderSummaryVo.TotalCollectVolume;
                        remainShipperExOrderViewModel.TotalSaleVolume = shipperExchangeOrderSummaryVo.TotalSaleVolume;
                        remainShipperExOrderViewModel.TotalOrderCount = shipperExchangeOrderSummaryVo.TotalOrderNumber;
                        remainShipperExOrderViewModel.TotalRemainVolume = shipperExchangeOrderSummaryVo.TotalRemainVolume;
                    });
                }

                return bizVo;
            });

            // Shown after both queries are queued and hidden by the waiting work item below once
            // both have completed.
            BusyIndicator.Show();

            // Blocks on both results, so the indicator is hidden only after both queries end; the
            // list error is checked first, and if both fail only the list error is shown.
            FutureUtils.QueueWorkItem(() =>
            {
                BizVo<List<ShipperExchangeOrderVo>> mainBizVo = mainWir.GetResult() as BizVo<List<ShipperExchangeOrderVo>>;
                BizVo<ShipperExchangeOrderSummaryVo> summaryBizVo = summaryWir.GetResult() as BizVo<ShipperExchangeOrderSummaryVo>;

                Dispatcher.Invoke(() =>
                {
                    BusyIndicator.Hide();
                });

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
            }, WorkItemPriority.High);
        }

        /// <summary>
        /// Fetches the next page and appends it to the existing rows without clearing them or
        /// touching the summary.
        /// </summary>
        private void RefreshPageData()
        {
            RemainShipperExOrderViewModel remainShipperExOrderViewModel = this.DataContext as RemainShipperExOrderViewModel;
            // Increments the page before the request: after RefreshData leaves page 1, the first
            // bottom-of-grid scroll asks for page 2 with size 50.
            int pageIndex = remainShipperExOrderViewModel.PageIndex = remainShipperExOrderViewModel.PageIndex + 1;
            int pageSize = remainShipperExOrderViewModel.PageSize = 50;

            string shipperId = remainShipperExOrderViewModel.ShipperId;
            string productId = remainShipperExOrderViewModel.ProductId;

            FutureUtils.QueueWorkItem(() =>
            {
                BizVo<List<ShipperExchangeOrderVo>> bizVo = GBiz.ExchangeRemainService.GetTraderListByProductShipper(shipperId, productId, pageIndex, pageSize);

                // On failure the error is shown and no rows are added.
                if (!bizVo.Flag)
                {
                    this.Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(bizVo));
                    return;
                }

                List<ShipperExchangeOrderVo> shipperExchangeOrderVoList = bizVo.Data;

                this.Dispatcher.Invoke(() =>
                {
                    // A null Data list is treated as empty, so nothing is appended.
                    foreach (ShipperExchangeOrderVo shipperExchangeOrderVo in shipperExchangeOrderVoList ?? new List<ShipperExchangeOrderVo>())
                    {
                        ProductExchangeOrderViewModel productExchangeOrderViewModel = new ProductExchangeOrderViewModel
                        {
                            Id = shipperExchangeOrderVo.Id,
                            Sn = shipperExchangeOrderVo.Sn,

                            OrderType = shipperExchangeOrderVo.OrderType,
                            OrderTime = DateUtils.YmhHmsToYmh(shipperExchangeOrderVo.OrderTime),

                            ProductId = shipperExchangeOrderVo.ProductId,
                            ProductName = shipperExchangeOrderVo.ProductName,
                            TotalVolume = shipperExchangeOrderVo.TotalVolume,
                            TotalPrice = shipperExchangeOrderVo.TotalPrice,
                            RemainVolume = shipperExchangeOrderVo.RemainVolume
                        };

                        remainShipperExOrderViewModel.ShipperExchangeOrders.Add(productExchangeOrderViewModel);
                    }
                });

                // An empty or null page turns off scroll loading until RefreshData runs again.
                if (shipperExchangeOrderVoList == null || shipperExchangeOrderVoList.Count == 0)
                {
                    canRefreshPage = false;
                }
            }, WorkItemPriority.High);
        }

        /// <summary>
        /// Handles scroll changes from the grid and loads the next page when the view reaches the
        /// bottom.
        /// </summary>
        private void DataGrid_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Uses the ScrollViewer that raised the event rather than the cached one.
            ScrollViewer scrollViewer = e.OriginalSource as ScrollViewer;

            //滚动距离不为0时更新
            if (e.VerticalChange != 0)
            {
                //滚动到底部时
                double verticalOffset = e.VerticalOffset;
                // ScrollableHeight is the largest vertical offset possible, so the offset equals
                // it only at the very bottom.
                double scrollableHeight = scrollViewer.ScrollableHeight;

                // Requires exact equality with the bottom and a still-enabled canRefreshPage;
                // changes with zero vertical movement were already skipped above.
                if (verticalOffset == scrollableHeight && canRefreshPage)
                {
                    RefreshPageData();
                }
            }
        }
    }
}
