/*
 * Shows hang sale orders in a grid that loads 50 rows per page from the remote service. On load
 * the grid's ScrollViewer is cached and RefreshData resets to page 1 and replaces the list.
 * Scrolling to the bottom calls RefreshPageData, which advances the page index and appends rows.
 * Fetching a row closes the dialog and hands the row's view model to the main page. Deleting a row
 * removes it remotely, reloads from page 1 and asks the main page to recount hang orders. Service
 * calls run on worker threads and every collection change is marshalled back to the UI thread.
 */
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Biz.Utils;
using Syrenix.SDK.Future;
using Syrenix.Skin.Helper;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels.PurchaseSale.Sale;

namespace Syrenix.Pages.PurchaseSale.Sale {
    public partial class SaleOrderHangListDialog : Border {
        /// <summary>
        /// Main page that receives fetched orders and is told to recount hang orders after a
        /// delete.
        /// </summary>
        private SaleOrderMainPage saleOrderMainPage;
        /// <summary>
        /// ScrollViewer inside DgShipperExOrders, looked up once by GetDataGridScrollViewer and
        /// then reused.
        /// </summary>
        private ScrollViewer dataGridScrollViewer;
        /// <summary>
        /// Gates scroll-triggered paging; RefreshData sets it back to true whenever the list is
        /// reloaded from page 1.
        /// </summary>
        private bool canRefreshPage = true;

        public SaleOrderHangListDialog(SaleOrderMainPage saleOrderMainPage) {
            InitializeComponent();
            this.saleOrderMainPage = saleOrderMainPage;
        }

        /// <summary>
        /// Searches the grid's visual tree only while nothing is cached; it is first called from
        /// the Loaded handler, when the grid is already part of the visual tree.
        /// </summary>
        private ScrollViewer GetDataGridScrollViewer() {
            if (dataGridScrollViewer == null) {
                dataGridScrollViewer = VisualHelper.GetChild<ScrollViewer>(this.DgShipperExOrders);
            }
            return dataGridScrollViewer;
        }

        /// <summary>
        /// Resets paging to page 1 with 50 rows and replaces the whole list with the first page
        /// from the service.
        /// </summary>
        public void RefreshData() {
            var saleOrderHangListViewModel = this.DataContext as SaleOrderHangListViewModel;
            // The chained assignments store the values on the view model and in locals captured by
            // the worker lambda, so the request sends exactly page 1 and size 50.
            var pageIndex = saleOrderHangListViewModel.PageIndex = 1;
            var pageSize = saleOrderHangListViewModel.PageSize = 50;
            canRefreshPage = true;
            BusyIndicator.Show();
            FutureUtils.QueueWorkItem(() => {
                // The busy indicator is hidden as soon as the worker starts, before the remote
                // request has returned.
                this.Dispatcher.Invoke(() => {
                    BusyIndicator.Hide();
                });
                var bizVo = GBiz.ExchangeSaleOrderService.GetHangListByPage(pageIndex, pageSize);
                // On failure the rows already shown stay untouched and only the error is reported.
                if (!bizVo.Flag) {
                    this.Dispatcher.Invoke(() => {
                        UIHelper.HandleRemoteResult(bizVo);
                    });
                    return;
                }
                var saleOrderHangVoList = bizVo.Data;
                this.Dispatcher.Invoke(() => {
                    // Clearing and refilling happen in one dispatched action, so the grid is
                    // rebuilt from the new page in a single UI-thread pass.
                    saleOrderHangListViewModel.SaleOrderHangs.Clear();
                    foreach (var saleOrderHangVo in saleOrderHangVoList) {
                        var saleOrderHangViewModel = new SaleOrderHangViewModel();
                        saleOrderHangViewModel.OrderId = saleOrderHangVo.Id;
                        saleOrderHangViewModel.OrderSn = saleOrderHangVo.Sn;
                        saleOrderHangViewModel.OrderType = saleOrderHangVo.OrderType;
                        // OrderTime is reformatted through DateUtils.YmhHmsToYmh, a missing
                        // TotalVolume becomes 0, and every other field is copied unchanged.
                        saleOrderHangViewModel.OrderTime = DateUtils.YmhHmsToYmh(saleOrderHangVo.OrderTime);
                        saleOrderHangViewModel.ProductId = saleOrderHangVo.ProductId;
                        saleOrderHangViewModel.ProductName = saleOrderHangVo.ProductName;
                        saleOrderHangViewModel.TotalVolume = saleOrderHangVo.TotalVolume ?? 0;
                        saleOrderHangViewModel.TotalPrice = saleOrderHangVo.TotalPrice;
                        saleOrderHangViewModel.BuyerName = saleOrderHangVo.BuyerName;
                        saleOrderHangViewModel.BuyerPhone = saleOrderHangVo.BuyerPhone;
                        saleOrderHangViewModel.TraderType = saleOrderHangVo.TraderType;
                        saleOrderHangViewModel.BuyerId = saleOrderHangVo.BuyerId;
                        saleOrderHangViewModel.PoundBottom = saleOrderHangVo.PoundBottom;
                        saleOrderHangViewModel.UnitPrice = saleOrderHangVo.UnitPrice;
                        saleOrderHangViewModel.RoughVolume = saleOrderHangVo.RoughVolume;
                        saleOrderHangViewModel.TareVolume = saleOrderHangVo.TareVolume;
                        saleOrderHangViewModel.NetVolume = saleOrderHangVo.NetVolume;
                        saleOrderHangViewModel.Remark = saleOrderHangVo.Remark;
                        saleOrderHangViewModel.AccountId = saleOrderHangVo.AccountId;
                        saleOrderHangViewModel.AccountName = saleOrderHangVo.AccountName;
                        saleOrderHangViewModel.ShipperId = saleOrderHangVo.ShipperId;
                        saleOrderHangViewModel.ShipperName = saleOrderHangVo.ShipperName;
                        saleOrderHangListViewModel.SaleOrderHangs.Add(saleOrderHangViewModel);
                    }
                });
            });
        }

        /// <summary>
        /// Only vertical scrolling counts; the next page loads when the offset equals
        /// ScrollableHeight exactly. For example, with ScrollableHeight 1200 an offset of 1200
        /// triggers a load and 1199.5 does not. If the rows fit without scrolling, VerticalChange
        /// stays 0 and no further page is requested.
        /// </summary>
        private void DataGrid_OnScrollChanged(object sender, ScrollChangedEventArgs e) {
            var scrollViewer = e.OriginalSource as ScrollViewer;
            if (e.VerticalChange != 0) {
                //滚动条高度
                var verticalOffset = e.VerticalOffset;
                //可滚动最大高度
                var scrollableHeight = scrollViewer.ScrollableHeight;
                if (verticalOffset == scrollableHeight) {
                    if (canRefreshPage) {
                        RefreshPageData();
                    }
                }
            }
        }

        private void RefreshPageData() {
            var saleOrderHangListViewModel = this.DataContext as SaleOrderHangListViewModel;
            // The page index advances before the request is sent, so the first bottom hit after
            // RefreshData turns 1 into 2, and the worker sends that local copy.
            var pageIndex = saleOrderHangListViewModel.PageIndex += 1;
            var pageSize = saleOrderHangListViewModel.PageSize = 50;
            FutureUtils.QueueWorkItem(() => {
                var bizVo = GBiz.ExchangeSaleOrderService.GetHangListByPage(pageIndex, pageSize);
                if (!bizVo.Flag) {
                    this.Dispatcher.Invoke(() => {
                        UIHelper.HandleRemoteResult(bizVo);
                    });
                    return;
                }
                var saleOrderHangVoList = bizVo.Data;
                this.Dispatcher.Invoke(() => {
                    // Rows are appended after the existing ones, so earlier pages stay in the list
                    // above the new rows.
                    foreach (var saleOrderHangVo in saleOrderHangVoList) {
                        var saleOrderHangViewModel = new SaleOrderHangViewModel();
                        saleOrderHangViewModel.OrderId = saleOrderHangVo.Id;
                        saleOrderHangViewModel.OrderSn = saleOrderHangVo.Sn;
                        saleOrderHangViewModel.OrderType = saleOrderHangVo.OrderType;
                        saleOrderHangViewModel.OrderTime = DateUtils.YmhHmsToYmh(saleOrderHangVo.OrderTime);
                        saleOrderHangViewModel.ProductId = saleOrderHangVo.ProductId;
                        saleOrderHangViewModel.ProductName = saleOrderHangVo.ProductName;
                        saleOrderHangViewModel.TotalVolume = saleOrderHangVo.TotalVolume ?? 0;
                        saleOrderHangViewModel.TotalPrice = saleOrderHangVo.TotalPrice;
                        saleOrderHangViewModel.BuyerName = saleOrderHangVo.BuyerName;
                        saleOrderHangViewModel.BuyerPhone = saleOrderHangVo.BuyerPhone;
                        saleOrderHangViewModel.TraderType = saleOrderHangVo.TraderType;
                        saleOrderHangViewModel.BuyerId = saleOrderHangVo.BuyerId;
                        saleOrderHangViewModel.PoundBottom = saleOrderHangVo.PoundBottom;
                        saleOrderHangViewModel.UnitPrice = saleOrderHangVo.UnitPrice;
                        saleOrderHangViewModel.RoughVolume = saleOrderHangVo.RoughVolume;
                        saleOrderHangViewModel.TareVolume = saleOrderHangVo.TareVolume;
                        saleOrderHangViewModel.NetVolume = saleOrderHangVo.NetVolume;
                        saleOrderHangViewModel.Remark = saleOrderHangVo.Remark;
                        saleOrderHangViewModel.AccountId = saleOrderHangVo.AccountId;
                        saleOrderHangViewModel.AccountName = saleOrderHangVo.AccountName;
                        saleOrderHangViewModel.ShipperId = saleOrderHangVo.ShipperId;
                        saleOrderHangViewModel.ShipperName = saleOrderHangVo.ShipperName;
                        saleOrderHangListViewModel.SaleOrderHangs.Add(saleOrderHangViewModel);
                    }
                });
            });
        }

        /// <summary>
        /// The clicked row's view model comes from the button's DataContext; the dialog is hidden
        /// before the main page takes over the order.
        /// </summary>
        private void BtnFetch_OnClick(object sender, RoutedEventArgs e) {
            var saleOrderHangViewModel = ((Button) sender).DataContext as SaleOrderHangViewModel;
            DialogHost.Hide("MainDialogHost");
            this.saleOrderMainPage.FetchSaleOrder(saleOrderHangViewModel);
        }

        private void SaleOrderHangListDialog_OnLoaded(object sender, RoutedEventArgs e) {
            GetDataGridScrollViewer();
            RefreshData();
        }

        /// <summary>
        /// Removes the hang order on a worker thread; on success the list reloads from page 1
        /// instead of dropping only that row.
        /// </summary>
        private void BtnDelete_Click(object sender, RoutedEventArgs e) {
            var button = sender as Button;
            var saleOrderHangViewModel = button.DataContext as SaleOrderHangViewModel;
            BusyIndicator.Show();
            FutureUtils.QueueWorkItem(() => {
                var bizVo = GBiz.ExchangeSaleOrderService.RemoveHangOrder(saleOrderHangViewModel.OrderId);
                this.Dispatcher.Invoke(() => {
                    BusyIndicator.Hide();
                });
                if (!bizVo.Flag) {
                    // The lambda returns HandleRemoteResult's value, which selects the Func
                    // overload of Dispatcher.Invoke; the returned value is not used.
                    this.Dispatcher.Invoke(()=> {
                        return UIHelper.HandleRemoteResult(bizVo);
                    });
                    return;
                }
                this.Dispatcher.Invoke(() => {
                    Growl.Success("删除成功");
                    // RefreshData is called on the UI thread here, so it can show the busy
                    // indicator before queueing its own worker, and the main page's hang-order
                    // count is refreshed afterwards.
                    RefreshData();
                    this.saleOrderMainPage.RefreshHangOrderCount();
                });
            });
        }
    }
}
