/*
 * Shows the collect and sale orders for one shipper and product pair, with scroll paging and
 * totals. Load stores the pair in the view model and then calls RefreshData. RefreshData and the
 * scroll handler read the pair back from the view model, so Load must run before either. Info,
 * edit and delete open per-type sub-dialogs that are created once and reused with this dialog as
 * owner. Service calls run on a worker thread, and their results are applied inside
 * Dispatcher.Invoke.
 */
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Biz.Utils;
using Syrenix.Pages.PurchaseSale.Collect;
using Syrenix.Pages.PurchaseSale.Sale;
using Syrenix.SDK.Future;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels.PurchaseSale.Remain;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Syrenix.Pages.PurchaseSale.Remain
{
    /// <summary>
    /// 供应商某商品的采购/销售单（RemainShipperPage 打开；RemainShipperExOrderDialog 的对应窗口）
    /// </summary>
    public partial class RemainProductExOrderDialog : Border
    {
        /// <summary>
        /// Sub-dialogs are created on first use and reused; each gets this dialog as its owner.
        /// </summary>
        private CollectOrderInfoDialog collectOrderInfoDialog;
        private CollectOrderDetailEditDialog collectOrderDetailDialog;
        private CollectOrderDeleteDialog collectOrderDeleteDialog;
        private SaleOrderInfoDialog saleOrderInfoDialog;
        private SaleOrderDetailEditDialog saleOrderDetailDialog;
        private SaleOrderDeleteDialog saleOrderDeleteDialog;

        /// <summary>
        /// Scroll paging stops after an empty page until the next RefreshData.
        /// </summary>
        private bool canRefreshPage = true;

        public RemainProductExOrderDialog(RemainShipperPage remainShipperPage)
        {
            InitializeComponent();
        }

        public void Load(string shipperId, string shipperName, string productId, string productName)
        {
            var viewModel = DataContext as RemainProductExOrderViewModel;
            // The ids are used for the requests, and the product id and name are copied into every
            // row by AddOrders, so they are set before RefreshData.
            viewModel.ShipperId = shipperId;
            viewModel.ShipperName = shipperName;
            viewModel.ProductId = productId;
            viewModel.ProductName = productName;
            RefreshData();
        }

        private void BtnInfo_Click(object sender, RoutedEventArgs e)
        {
            // The row button's DataContext is that row's order view model.
            var order = (sender as Button).DataContext as ProductExchangeOrderViewModel;
            // Order type 1 opens the collect dialog and 2 the sale dialog; any other value does
            // nothing.
            if (order.OrderType == 1)
            {
                if (collectOrderInfoDialog == null)
                {
                    collectOrderInfoDialog = new CollectOrderInfoDialog(this);
                }
                // LoadOrder runs on every click, so a reused dialog shows the order that was
                // clicked.
                collectOrderInfoDialog.LoadOrder(order.Id);
                DialogHost.Show(collectOrderInfoDialog);
            }
            else if (order.OrderType == 2)
            {
                if (saleOrderInfoDialog == null)
                {
                    saleOrderInfoDialog = new SaleOrderInfoDialog(this);
                }
                saleOrderInfoDialog.LoadOrder(order.Id);
                DialogHost.Show(saleOrderInfoDialog);
            }
        }

        /// <summary>
        /// orderType 1 edits a collect order, 2 a sale order.
        /// </summary>
        public void ShowEditDetailDialog(string orderId, int orderType)
        {
            if (orderType == 1)
            {
                if (collectOrderDetailDialog == null)
                {
                    collectOrderDetailDialog = new CollectOrderDetailEditDialog(this);
                }
                // The dialog is prepared for the given order before it is shown, so a reused
                // instance never shows the previous order.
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
        /// The callback is set on every call, so null clears an earlier one.
        /// </summary>
        public void ShowDeleteDialog(string orderId, int orderType, Action<string, bool> postDeleteAction = null)
        {
            if (orderType == 1)
            {
                if (collectOrderDeleteDialog == null)
                {
                    collectOrderDeleteDialog = new CollectOrderDeleteDialog(this);
                }
                // The callback is assigned before LoadOrder and Show, so the dialog holds this
                // call's callback when it opens.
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
        /// Reloads page 1 and the totals.
        /// </summary>
        public void RefreshData()
        {
            var viewModel = DataContext as RemainProductExOrderViewModel;
            int pageSize = viewModel.PageSize;
            // Resetting the page index and canRefreshPage restarts scroll paging after an earlier
            // empty page.
            viewModel.PageIndex = 1;
            canRefreshPage = true;
            // The ids are copied into locals on the UI thread, and the worker closure uses those
            // copies.
            string shipperId = viewModel.ShipperId;
            string productId = viewModel.ProductId;
            BusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                // The list and the summary are requested one after the other on the worker thread,
                // and the list always asks for page 1.
                var bizVo = GBiz.ExchangeRemainService.GetTraderListByShipperProduct(shipperId, productId, 1, pageSize);
                var summaryBizVo = GBiz.ExchangeRemainService.GetTraderListSummaryByShipperProduct(shipperId, productId);
                Dispatcher.Invoke(() =>
                {
                    BusyIndicator.Hide();
                    if (!bizVo.Flag)
                    {
                        // If the list fails, the old rows and totals stay.
                        UIHelper.HandleRemoteResult(bizVo);
                        return;
                    }
                    // The rows are cleared only after the list request succeeds.
                    viewModel.ProductExchangeOrders.Clear();
                    AddOrders(bizVo.Data);
                    if (!summaryBizVo.Flag)
                    {
                        // If only the summary fails, the rows are replaced but the totals keep
                        // their earlier values.
                        UIHelper.HandleRemoteResult(summaryBizVo);
                        return;
                    }
                    // Null summary data falls back to a new object, so the totals take its default
                    // values.
                    var summaryVo = summaryBizVo.Data ?? new ProductExchangeOrderSummaryVo();
                    viewModel.TotalCollectVolume = summaryVo.TotalCollectVolume;
                    viewModel.TotalSaleVolume = summaryVo.TotalSaleVolume;
                    // The service's TotalOrderNumber is shown as TotalOrderCount.
                    viewModel.TotalOrderCount = summaryVo.TotalOrderNumber;
                    viewModel.TotalRemainVolume = summaryVo.TotalRemainVolume;
                });
            }, WorkItemPriority.High);
        }

        private void AddOrders(List<ProductExchangeOrderVo> orderVos)
        {
            var viewModel = DataContext as RemainProductExOrderViewModel;
            foreach (var orderVo in orderVos)
            {
                viewModel.ProductExchangeOrders.Add(new ProductExchangeOrderViewModel
                {
                    Id = orderVo.Id,
                    Sn = orderVo.Sn,
                    OrderType = orderVo.OrderType,
                    OrderTime = DateUtils.YmhHmsToYmh(orderVo.OrderTime),
                    ProductId = viewModel.ProductId,
                    ProductName = viewModel.ProductName,
                    TotalVolume = orderVo.TotalVolume,
                    RemainVolume = orderVo.RemainVolume
                });
            }
        }

        /// <summary>
        /// At the bottom of the grid the next page is appended.
        /// </summary>
        private void DataGrid_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            var scrollViewer = e.OriginalSource as ScrollViewer;
            // Events with no vertical movement are skipped, and so are events where the offset is
            // not exactly at the bottom or paging has stopped.
            if (e.VerticalChange == 0 || e.VerticalOffset != scrollViewer.ScrollableHeight || !canRefreshPage)
            {
                return;
            }
            var viewModel = DataContext as RemainProductExOrderViewModel;
            // The page number is advanced before the request, so the first bottom scroll after a
            // refresh asks for page 2.
            int pageIndex = ++viewModel.PageIndex;
            int pageSize = viewModel.PageSize;
            string shipperId = viewModel.ShipperId;
            string productId = viewModel.ProductId;
            FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.ExchangeRemainService.GetTraderListByShipperProduct(shipperId, productId, pageIndex, pageSize);
                Dispatcher.Invoke(() =>
                {
                    if (!bizVo.Flag)
                    {
                        UIHelper.HandleRemoteResult(bizVo);
                        return;
                    }
                    // An empty page stops paging until the next RefreshData; a non-empty one keeps
                    // it open.
                    canRefreshPage = bizVo.Data.Count > 0;
                    AddOrders(bizVo.Data);
                });
            }, WorkItemPriority.High);
        }
    }
}
