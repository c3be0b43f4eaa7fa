/*
 * Dialog that lists hung collect orders in a data grid, loading them in pages of 50 from
 * ExchangeCollectOrderService. On load it caches the grid's scroll viewer and calls RefreshData,
 * which resets to page 1 and replaces the list. Scrolling to the bottom calls RefreshPageData,
 * which moves to the next page and appends to the list. Every remote call runs through
 * FutureUtils.QueueWorkItem, and every change to the view model is sent back to the UI thread
 * through Dispatcher.Invoke. Fetch hands one row to the owning CollectOrderMainPage; delete
 * removes the order remotely, reloads the list and asks the main page to refresh its hang count.
 */
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Biz.Utils;
using Syrenix.Skin.Helper;
using Syrenix.Skin.Windows.Controls;
using Syrenix.SDK.Future;
using Syrenix.Support;
using Syrenix.ViewModels.PurchaseSale.Collect;

namespace Syrenix.Pages.PurchaseSale.Collect
{
    public partial class CollectOrderHangListDialog : Border
    {
        /// <summary>
        /// Checked before the next page is loaded on scroll; RefreshData sets it back to true.
        /// </summary>
        private bool canRefreshPage = true;
        /// <summary>
        /// Owning page; it receives fetched orders and is told to refresh its hang count after a
        /// delete.
        /// </summary>
        private CollectOrderMainPage collectOrderMainPage;
        /// <summary>
        /// Scroll viewer found in the data grid's visual tree, filled in lazily by
        /// GetDataGridScrollViewer.
        /// </summary>
        private ScrollViewer dataGridScrollViewer;

        public CollectOrderHangListDialog(CollectOrderMainPage collectOrderMainPage)
        {
            InitializeComponent();
            this.collectOrderMainPage = collectOrderMainPage;
        }

        /// <summary>
        /// Searches the visual tree only while the cached value is null, so a successful lookup
        /// happens once; if nothing is found, the next call searches again.
        /// </summary>
        private ScrollViewer GetDataGridScrollViewer()
        {
            if (dataGridScrollViewer == null)
            {
                dataGridScrollViewer = VisualHelper.GetChild<ScrollViewer>(DgShipperExOrders);
            }
            return dataGridScrollViewer;
        }

        /// <summary>
        /// Requires DataContext to be a CollectOrderHangListViewModel. The chained assignments
        /// store page 1 and size 50 on the view model and in locals at the same time, so the worker
        /// uses the values fixed at call time.
        /// </summary>
        public void RefreshData()
        {
            var collectOrderHangListViewModel = this.DataContext as CollectOrderHangListViewModel;
            int pageIndex = collectOrderHangListViewModel.PageIndex = 1;
            int pageSize = collectOrderHangListViewModel.PageSize = 50;
            canRefreshPage = true;
            BusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                // The indicator is hidden as soon as the work item starts, before
                // GetHangListByPage returns.
                Dispatcher.Invoke(() => { BusyIndicator.Hide(); });
                var bizVo = GBiz.ExchangeCollectOrderService.GetHangListByPage(pageIndex, pageSize);
                // On failure the result is passed to UIHelper.HandleRemoteResult on the UI thread,
                // and the current list stays as it was.
                if (!bizVo.Flag)
                {
                    Dispatcher.Invoke(() =>
                    {
                        UIHelper.HandleRemoteResult(bizVo);
                    });
                    return;
                }

                var collectOrderHangVoList = bizVo.Data;
                Dispatcher.Invoke(() =>
                {
                    // Clearing before adding means this method replaces the whole list with page
                    // 1, unlike RefreshPageData, which appends.
                    collectOrderHangListViewModel.CollectOrderHangs.Clear();
                    foreach (var item in collectOrderHangVoList)
                    {
                        var collectOrderHangViewModel = new CollectOrderHangViewModel();
                        collectOrderHangViewModel.OrderId = item.Id;
                        collectOrderHangViewModel.OrderSn = item.Sn;
                        collectOrderHangViewModel.OrderType = item.OrderType;
                        // OrderTime is converted by DateUtils.YmhHmsToYmh before display.
                        collectOrderHangViewModel.OrderTime = DateUtils.YmhHmsToYmh(item.OrderTime);
                        collectOrderHangViewModel.ProductId = item.ProductId;
                        collectOrderHangViewModel.ProductName = item.ProductName;
                        // TotalVolume is nullable here, and a null value becomes its type's
                        // default.
                        collectOrderHangViewModel.TotalVolume = item.TotalVolume.GetValueOrDefault();
                        collectOrderHangViewModel.TotalPrice = item.TotalPrice;
                        collectOrderHangViewModel.FarmerName = item.FarmerName;
                        collectOrderHangViewModel.FarmerPhone = item.FarmerPhone;
                        collectOrderHangViewModel.TraderType = item.TraderType;
                        collectOrderHangViewModel.FarmerId = item.FarmerId;
                        collectOrderHangViewModel.PoundBottom = item.PoundBottom;
                        collectOrderHangViewModel.UnitPrice = item.UnitPrice;
                        collectOrderHangViewModel.RoughVolume = item.RoughVolume;
                        collectOrderHangViewModel.TareVolume = item.TareVolume;
                        collectOrderHangViewModel.NetVolume = item.NetVolume;
                        collectOrderHangViewModel.Remark = item.Remark;
                        collectOrderHangViewModel.AccountId = item.AccountId;
                        collectOrderHangViewModel.AccountName = item.AccountName;
                        collectOrderHangViewModel.ShipperId = item.ShipperId;
                        collectOrderHangViewModel.ShipperName = item.ShipperName;
                        collectOrderHangListViewModel.CollectOrderHangs.Add(collectOrderHangViewModel);
                    }
                });
            });
        }

        /// <summary>
        /// Only vertical movement counts. The bottom is detected by exact equality: with
        /// ScrollableHeight 800, an offset of 800 loads the next page, but an offset of 799.5 does
        /// not.
        /// </summary>
        private void DataGrid_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            var dataGridScrollViewer = e.OriginalSource as ScrollViewer;
            if (e.VerticalChange != 0)
            {
                var offsetVertical = e.VerticalOffset;
                var scrollableHeight = dataGridScrollViewer.ScrollableHeight;
                if (offsetVertical == scrollableHeight)
                {
                    if (canRefreshPage)
                    {
                        RefreshPageData();
                    }
                }
            }
        }

        /// <summary>
        /// Increments PageIndex instead of resetting it, so after RefreshData the first bottom hit
        /// requests page 2 and the next requests page 3. Rows are appended without clearing, and no
        /// busy indicator is shown.
        /// </summary>
        private void RefreshPageData()
        {
            var collectOrderHangListViewModel = this.DataContext as CollectOrderHangListViewModel;
            int pageIndex = collectOrderHangListViewModel.PageIndex += 1;
            int pageSize = collectOrderHangListViewModel.PageSize = 50;
            FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.ExchangeCollectOrderService.GetHangListByPage(pageIndex, pageSize);
                if (!bizVo.Flag)
                {
                    Dispatcher.Invoke(() =>
                    {
                        UIHelper.HandleRemoteResult(bizVo);
                    });
                    return;
                }

                var collectOrderHangVoList = bizVo.Data;
                Dispatcher.Invoke(() =>
                {
                    foreach (var item in collectOrderHangVoList)
                    {
                        var collectOrderHangViewModel = new CollectOrderHangViewModel();
                        collectOrderHangViewModel.OrderId = item.Id;
                        collectOrderHangViewModel.OrderSn = item.Sn;
                        collectOrderHangViewModel.OrderType = item.OrderType;
                        collectOrderHangViewModel.OrderTime = DateUtils.YmhHmsToYmh(item.OrderTime);
                        collectOrderHangViewModel.ProductId = item.ProductId;
                        collectOrderHangViewModel.ProductName = item.ProductName;
                        collectOrderHangViewModel.TotalVolume = item.TotalVolume.GetValueOrDefault();
                        collectOrderHangViewModel.TotalPrice = item.TotalPrice;
                        collectOrderHangViewModel.FarmerName = item.FarmerName;
                        collectOrderHangViewModel.FarmerPhone = item.FarmerPhone;
                        collectOrderHangViewModel.TraderType = item.TraderType;
                        collectOrderHangViewModel.FarmerId = item.FarmerId;
                        collectOrderHangViewModel.PoundBottom = item.PoundBottom;
                        collectOrderHangViewModel.UnitPrice = item.UnitPrice;
                        collectOrderHangViewModel.RoughVolume = item.RoughVolume;
                        collectOrderHangViewModel.TareVolume = item.TareVolume;
                        collectOrderHangViewModel.NetVolume = item.NetVolume;
                        collectOrderHangViewModel.Remark = item.Remark;
                        collectOrderHangViewModel.AccountId = item.AccountId;
                        collectOrderHangViewModel.AccountName = item.AccountName;
                        collectOrderHangViewModel.ShipperId = item.ShipperId;
                        collectOrderHangViewModel.ShipperName = item.ShipperName;
                        collectOrderHangListViewModel.CollectOrderHangs.Add(collectOrderHangViewModel);
                    }
                });
            });
        }

        /// <summary>
        /// Each row's button carries that row's CollectOrderHangViewModel as its DataContext. The
        /// dialog is hidden before the order is handed to the main page.
        /// </summary>
        private void BtnFetch_OnClick(object sender, RoutedEventArgs e)
        {
            var collectOrderHangViewModel = (sender as Button).DataContext as CollectOrderHangViewModel;
            DialogHost.Hide("MainDialogHost");
            collectOrderMainPage.FetchCollectOrder(collectOrderHangViewModel);
        }

        /// <summary>
        /// The scroll viewer is cached first, and then the first page is loaded.
        /// </summary>
        private void CollectOrderHangListDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            GetDataGridScrollViewer();
            RefreshData();
        }

        /// <summary>
        /// Removes the row's order by OrderId on a worker thread, then reloads the list from page
        /// 1.
        /// </summary>
        private void BtnDelete_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var collectOrderHangViewModel = button.DataContext as CollectOrderHangViewModel;
            BusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.ExchangeCollectOrderService.RemoveHangOrder(collectOrderHangViewModel.OrderId);
                // The busy indicator is hidden after the remote call returns, whether it succeeded
                // or failed.
                Dispatcher.Invoke(() =>
                {
                    BusyIndicator.Hide();
                });
                if (!bizVo.Flag)
                {
                    // The generic Invoke returns HandleRemoteResult's value, which is not used.
                    Dispatcher.Invoke<BizRemoteVo>(() =>
                    {
                        return UIHelper.HandleRemoteResult(bizVo);
                    });
                    return;
                }
                // On success this shows a growl with 3 as its second argument, reloads page 1, and
                // then has the main page refresh its hang count.
                Dispatcher.Invoke(() =>
                {
                    Growl.Success("删除成功", 3);
                    RefreshData();
                    collectOrderMainPage.RefreshHangOrderCount();
                });
            });
        }
    }
}
