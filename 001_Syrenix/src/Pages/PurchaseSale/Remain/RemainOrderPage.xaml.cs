/*
 * Lists collect and sale orders that match the chosen dates, shippers, products and order types.
 * It appends further pages as the grid is scrolled to the bottom and shows totals for the whole
 * filter. RefreshData reloads page 1 together with the totals. The scroll handler fetches the next
 * page until a page comes back empty. Info, edit and delete open per-type sub-dialogs that are
 * created once and reused with this page as owner. The filter is always read from the controls on
 * the UI thread before work is queued, and results are applied back on the UI thread.
 */
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Biz.Utils;
using Syrenix.Pages.PurchaseSale.Collect;
using Syrenix.Pages.PurchaseSale.Sale;
using Syrenix.SDK.Future;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels;
using Syrenix.ViewModels.PurchaseSale.Remain;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Syrenix.Pages.PurchaseSale.Remain
{
    /// <summary>
    /// 库存流水：采购单和销售单的列表
    /// </summary>
    public partial class RemainOrderPage : Border
    {
        /// <summary>
        /// Sub-dialogs are created on first use and reused; each gets this page as its owner.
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

        public RemainOrderPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The filter lists are filled on the first load only, so the selections survive a reload.
        /// </summary>
        private void RemainOrderPage_OnLoaded(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as RemainOrderViewModel;
            // An empty OrderTypes list marks the first load. The values "1" and "2" are the same
            // order types the dialog methods branch on, and GetFilter parses them with int.Parse.
            if (viewModel.OrderTypes.Count == 0)
            {
                viewModel.OrderTypes.Add(new DataValueViewModel("收购", "1"));
                viewModel.OrderTypes.Add(new DataValueViewModel("出售", "2"));
                // The order types are added at once, while the shipper and product lists arrive
                // later from the worker thread.
                FutureUtils.QueueWorkItem(() =>
                {
                    var shipperBizVo = GBiz.ShipperService.GetSimpleList(-1);
                    var productBizVo = GBiz.ProductService.GetSimpleList(null, -1);
                    Dispatcher.Invoke(() =>
                    {
                        // A failed result is treated as an empty list, so that filter stays empty
                        // without an error message.
                        foreach (var shipperVo in shipperBizVo.Flag ? shipperBizVo.Data : new List<ShipperVo>())
                        {
                            viewModel.Shippers.Add(new ShipperViewModel {Id = shipperVo.Id, Name = shipperVo.Name});
                        }
                        foreach (var productVo in productBizVo.Flag ? productBizVo.Data : new List<ProductVo>())
                        {
                            viewModel.Products.Add(new ProductViewModel {Id = productVo.Id, Name = productVo.Name});
                        }
                    });
                }, WorkItemPriority.AboveNormal);
            }
            // The refresh runs on every load, not only the first, and it may start before the
            // filter lists have arrived; at that point the selections are empty.
            RefreshData();
        }

        private void BtnSearch_Click(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        /// <summary>
        /// Clears the filters; the dates stay.
        /// </summary>
        private void BtnReset_OnClick(object sender, RoutedEventArgs e)
        {
            // Only the selections are cleared; nothing is reloaded until Search is clicked.
            ChkCboShippers.SelectedItems.Clear();
            ChkCboProducts.SelectedItems.Clear();
            ChkCboOrderTypes.SelectedItems.Clear();
        }

        private void BtnInfo_Click(object sender, RoutedEventArgs e)
        {
            // The row button's DataContext is that row's order view model.
            var order = (sender as Button).DataContext as ExchangeOrderInfoViewModel;
            // Order type 1 opens the collect dialog and 2 the sale dialog; any other value does
            // nothing.
            if (order.OrderType == 1)
            {
                if (collectOrderInfoDialog == null)
                {
                    collectOrderInfoDialog = new CollectOrderInfoDialog(this);
                }
                // LoadOrder runs on every click before Show, so a reused dialog shows the order
                // that was clicked.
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
        /// Reloads page 1 and the totals with the current filters.
        /// </summary>
        public void RefreshData()
        {
            var viewModel = DataContext as RemainOrderViewModel;
            // Resetting the page index and canRefreshPage restarts scroll paging, even if an
            // earlier run had stopped at an empty page.
            viewModel.PageIndex = 1;
            canRefreshPage = true;
            // GetFilter reads the combo boxes, so it must run here on the UI thread and not inside
            // the queued work.
            var filter = GetFilter();
            int pageSize = viewModel.PageSize;
            BusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                // The list and the summary are requested one after the other with the same
                // captured filter, and the list always asks for page 1.
                var bizVo = GBiz.ExchangeRemainService.GetTraderListBy(filter.Item1, filter.Item2, filter.Item3, filter.Item4, filter.Item5, 1, pageSize);
                var summaryBizVo = GBiz.ExchangeRemainService.GetTraderSummaryBy(filter.Item1, filter.Item2, filter.Item3, filter.Item4, filter.Item5);
                Dispatcher.Invoke(() =>
                {
                    BusyIndicator.Hide();
                    if (!bizVo.Flag)
                    {
                        // If the list fails, both the old rows and the old totals stay.
                        UIHelper.HandleRemoteResult(bizVo);
                        return;
                    }
                    // The grid is cleared only after the list request succeeds.
                    viewModel.ExchangeOrders.Clear();
                    AddOrders(bizVo.Data);
                    if (!summaryBizVo.Flag)
                    {
                        // If only the summary fails, the rows are already replaced but the totals
                        // keep their earlier values.
                        UIHelper.HandleRemoteResult(summaryBizVo);
                        return;
                    }
                    // A successful result with null data falls back to a new summary object, so
                    // the totals take its default values.
                    var summaryVo = summaryBizVo.Data ?? new ExchangeOrderTraderSummaryVo();
                    viewModel.TotalShipperNumber = summaryVo.TotalShipperNumber;
                    viewModel.TotalProductNumber = summaryVo.TotalProductNumber;
                    viewModel.TotalOrderNumber = summaryVo.TotalOrderNumber;
                    viewModel.TotalCollectOrderNumber = summaryVo.TotalCollectOrderNumber;
                    viewModel.TotalCollectVolume = summaryVo.TotalCollectVolume;
                    viewModel.TotalSaleOrderNumber = summaryVo.TotalSaleOrderNumber;
                    viewModel.TotalSaleVolume = summaryVo.TotalSaleVolume;
                    viewModel.TotalRemainVolume = summaryVo.TotalRemainVolume;
                    viewModel.TotalRemainTunnage = summaryVo.TotalRemainTunnage;
                });
            }, WorkItemPriority.High);
        }

        /// <summary>
        /// Dates (yyyy-MM-dd), shipper ids, product ids and order types, read on the UI thread.
        /// </summary>
        private Tuple<string, string, List<string>, List<string>, List<int>> GetFilter()
        {
            var viewModel = DataContext as RemainOrderViewModel;
            // Item1 to Item5 are start date, end date, shipper ids, product ids and order types,
            // and the services use them by position. A null date becomes a null string, and an
            // empty selection becomes an empty list.
            return Tuple.Create(viewModel.StartDateTime?.ToString("yyyy-MM-dd"), viewModel.EndDateTime?.ToString("yyyy-MM-dd"),
                ChkCboShippers.SelectedItems.OfType<ShipperViewModel>().Select(s => s.Id).ToList(),
                ChkCboProducts.SelectedItems.OfType<ProductViewModel>().Select(p => p.Id).ToList(),
                ChkCboOrderTypes.SelectedItems.OfType<DataValueViewModel>().Select(t => int.Parse(t.DataValue)).ToList());
        }

        private void AddOrders(List<ExchangeOrderTraderVo> orderVos)
        {
            var viewModel = DataContext as RemainOrderViewModel;
            // Appends only; RefreshData clears the grid first, while scroll paging adds onto the
            // rows already there.
            foreach (var orderVo in orderVos)
            {
                viewModel.ExchangeOrders.Add(new ExchangeOrderInfoViewModel
                {
                    Id = orderVo.Id,
                    Sn = orderVo.Sn,
                    OrderType = orderVo.OrderType,
                    Source = orderVo.Source,
                    OrderTime = DateUtils.YmhHmsToYmh(orderVo.OrderTime),
                    ShipperId = orderVo.ShipperId,
                    ShipperName = orderVo.ShipperName,
                    ProductId = orderVo.ProductId,
                    ProductName = orderVo.ProductName,
                    TotalVolume = orderVo.TotalVolume,
                    RemainVolume = orderVo.RemainVolume,
                    RemainTonnage = orderVo.RemainTonnage
                });
            }
        }

        /// <summary>
        /// At the bottom of the grid the next page is appended.
        /// </summary>
        private void DataGrid_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            var scrollViewer = e.OriginalSource as ScrollViewer;
            // Events with no vertical movement are ignored, and so are events where the offset is
            // not exactly at the bottom or paging has stopped.
            if (e.VerticalChange == 0 || e.VerticalOffset != scrollViewer.ScrollableHeight || !canRefreshPage)
            {
                return;
            }
            var viewModel = DataContext as RemainOrderViewModel;
            // The page number is advanced before the request; for example, the first scroll to the
            // bottom after a refresh asks for page 2.
            int pageIndex = ++viewModel.PageIndex;
            int pageSize = viewModel.PageSize;
            // The filter is read again from the current selections, so it can differ from the one
            // used for page 1 if the selections changed without a search.
            var filter = GetFilter();
            FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.ExchangeRemainService.GetTraderListBy(filter.Item1, filter.Item2, filter.Item3, filter.Item4, filter.Item5, pageIndex, pageSize);
                Dispatcher.Invoke(() =>
                {
                    if (!bizVo.Flag)
                    {
                        UIHelper.HandleRemoteResult(bizVo);
                        return;
                    }
                    // With a page size of 20 and 45 matching orders, pages 2 and 3 add 20 and 5
                    // rows. Page 4 is empty and stops paging until RefreshData.
                    canRefreshPage = bizVo.Data.Count > 0;
                    AddOrders(bizVo.Data);
                });
            }, WorkItemPriority.High);
        }
    }
}
