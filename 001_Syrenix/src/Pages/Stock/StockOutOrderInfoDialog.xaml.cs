/*
 * Shows one stock-out order in a dialog, and lets the user cancel it, print it and copy its serial
 * number. Load fetches the order on a worker thread and fills the shared
 * StockOutOrderInfoViewModel in the DataContext on the UI thread, one item row per order line plus
 * a totals row. The print and copy handlers read whatever that view model currently holds, so they
 * reflect the last Load. Cancelling opens a confirm dialog that is given this instance, and a
 * successful CancelStockOutOrder refreshes the window that opened this dialog.
 */
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Biz.Utils;
using Syrenix.Pages.Manage.Account;
using Syrenix.SDK.Future;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels.Stock;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Model.Lite;

namespace Syrenix.Pages.Stock
{
    /// <summary>
    /// StockOutOrderInfoDialog.xaml 的交互逻辑
    /// </summary>
    public partial class StockOutOrderInfoDialog : Border
    {
        /// <summary>
        /// Created on the first cancel click and reused for later clicks.
        /// </summary>
        private StockOutCancelConfirmDialog stockOutCancelConfirmDialog;

        /// <summary>
        /// The window that opened this dialog; after a successful cancel it is refreshed only if it
        /// is a StockOutDetailPage or an AccountOrderRecordDialog.
        /// </summary>
        private object own;

        public StockOutOrderInfoDialog(object own)
        {
            InitializeComponent();

            this.own = own;
        }

        private void BtnExit_Click(object sender, RoutedEventArgs e)
        {
            // Hides the whole main dialog host by its identifier, not only this content.
            DialogHost.Hide("MainDialogHost");
        }

        public void Load(string orderId)
        {
            var viewModel = this.DataContext as StockOutOrderInfoViewModel;
            // Reset comes first because item rows below are appended with Add, so a reused dialog
            // would otherwise keep the previous order's rows.
            viewModel.Reset();
            viewModel.Id = orderId;
            // The continuation runs on the captured synchronization context, so Load must be
            // called from the UI thread. A faulted or cancelled task leaves the view model reset
            // with no message.
            Task.Run(() => GBiz.StockOutOrderService.GetStockOutOrder(orderId)).ContinueWith(task =>
            {
                if (task.Succeeded())
                {
                    var result = task.Result;
                    // A remote failure is handed to the shared handler and nothing is filled in.
                    if (!result.Flag)
                    {
                        UIHelper.HandleRemoteResult(result);
                        return;
                    }
                    var stockOutOrderVo = result.Data;
                    if (stockOutOrderVo == null)
                    {
                        Growl.Error("数据不存在了", 3);
                        return;
                    }
                    viewModel.Id = stockOutOrderVo.Id;
                    viewModel.StockId = stockOutOrderVo.StockId;
                    viewModel.Sn = stockOutOrderVo.Sn;
                    viewModel.StockId = stockOutOrderVo.StockId;
                    viewModel.StockName = stockOutOrderVo.StockName;
                    viewModel.StockCustomerId = stockOutOrderVo.StockCustomerId;
                    viewModel.StockCustomerName = stockOutOrderVo.StockCustomerName;
                    viewModel.StockCustomerPhone = stockOutOrderVo.StockCustomerPhone;
                    viewModel.OrderTime = stockOutOrderVo.OrderTime;
                    viewModel.AccountId = stockOutOrderVo.AccountId;
                    viewModel.AccountName = stockOutOrderVo.AccountName;
                    viewModel.Source = stockOutOrderVo.Source;
                    viewModel.Remark = stockOutOrderVo.Remark;
                    viewModel.OtherPrice = stockOutOrderVo.OtherPrice;
                    viewModel.WorkerId = stockOutOrderVo.WorkerId;
                    viewModel.WorkerName = stockOutOrderVo.WorkerName;

                    var stockOutOrderInfoList = stockOutOrderVo.StockOutOrderItemList;
                    // Sequence numbers are display strings counted from 1, so three lines get "1",
                    // "2" and "3" in server order.
                    var index = 1;
                    foreach (var stockOutOrderItemVo in stockOutOrderInfoList)
                    {
                        var item = new StockOutOrderInfoItemViewModel();
                        item.Sequence = Convert.ToString(index++);
                        item.Id = stockOutOrderItemVo.Id;
                        item.ProductId = stockOutOrderItemVo.ProductId;
                        item.ProductName = stockOutOrderItemVo.ProductName;
                        item.Amount = stockOutOrderItemVo.Amount;
                        item.SingleVolume = stockOutOrderItemVo.SingleVolume;
                        item.Volume = stockOutOrderItemVo.Volume;
                        // Tonnage is derived from the line's volume through CalcUtils.Ton, not
                        // taken from the server.
                        item.Tunnage = CalcUtils.Ton(stockOutOrderItemVo.Volume);
                        viewModel.StockOutOrderInfoItems.Add(item);
                    }
                    // The totals row is the first entry of the sum collection; if that collection
                    // is empty, no totals are written.
                    var productItemViewModel = viewModel.SumStockOutOrderInfoItems.FirstOrDefault();
                    if (productItemViewModel != null)
                    {
                        // Sums cover every row of this order, and Sum skips null volumes or
                        // amounts. For example, volumes of 100 and 250 give "350斤", and tonnage is
                        // CalcUtils.Ton(350) followed by "吨".
                        var volume = viewModel.StockOutOrderInfoItems.Sum(x => x.Volume);
                        productItemViewModel.Amount = viewModel.StockOutOrderInfoItems.Sum(x => x.Amount);
                        productItemViewModel.Volume = Convert.ToString(volume ?? 0) + "斤";
                        productItemViewModel.Tonnage = Convert.ToString(CalcUtils.Ton(volume ?? 0)) + "吨";
                    }
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void BtnOrderCancel_Click(object sender, RoutedEventArgs e)
        {
            // Without the cancel permission the click does nothing further.
            if (!UI.CheckPerms("stock:out:cancel"))
            {
                return;
            }

            if (stockOutCancelConfirmDialog == null)
            {
                stockOutCancelConfirmDialog = new StockOutCancelConfirmDialog(this);
            }
            DialogHost.Show(stockOutCancelConfirmDialog);
        }

        public void CancelStockOutOrder()
        {
            var stockOutOrderInfoViewModel = this.DataContext as StockOutOrderInfoViewModel;
            // The cancel call runs on a queued work item off the UI thread, so every UI action
            // below goes through Dispatcher.Invoke.
            FutureUtils.QueueWorkItem(() =>
            {
                // Uses the Id held in the view model, which is the order id from the last Load.
                var bizVo = GBiz.StockOutOrderService.CancelStockOutOrder(stockOutOrderInfoViewModel.Id);
                if (!bizVo.Flag)
                {
                    this.Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(bizVo));
                    return;
                }
                this.Dispatcher.Invoke(() =>
                {
                    // On success the dialog host is closed before the owner is refreshed.
                    DialogHost.Hide("MainDialogHost");
                    Growl.Success("撤销成功", 3);
                    var stockOutDetailPage = own as StockOutDetailPage;
                    if (stockOutDetailPage != null)
                    {
                        stockOutDetailPage.RefreshData();
                        // Returning here means at most one owner type is refreshed.
                        return;
                    }
                    var accountOrderRecordDialog = own as AccountOrderRecordDialog;
                    if (accountOrderRecordDialog != null)
                    {
                        accountOrderRecordDialog.RefreshData();
                    }
                });
            }, WorkItemPriority.Normal);
        }

        private void BtnPrinter_OnClick(object sender, RoutedEventArgs e)
        {
            // Builds the print payload from the view model as shown, so it depends on Load having
            // finished.
            var viewModel = this.DataContext as StockOutOrderInfoViewModel;
            var printVo = new StockOutOrderPrintVo();
            printVo.StockCustomerName = viewModel.StockCustomerName;
            printVo.StockCustomerPhone = viewModel.StockCustomerPhone;
            printVo.StockName = viewModel.StockName;
            printVo.Sn = viewModel.Sn;
            // OrderTime is converted with Convert.ToDateTime and reformatted to a fixed
            // year-to-second layout.
            printVo.OrderTime = Convert.ToDateTime(viewModel.OrderTime).ToString("yyyy-MM-dd HH:mm:ss");
            printVo.Remark = viewModel.Remark;
            printVo.OtherPrice = viewModel.OtherPrice;
            var itemList = new List<StockOutOrderItemPrintVo>();
            foreach (var item in viewModel.StockOutOrderInfoItems)
            {
                // Rows with a blank ProductId are left out of the printed items and of all three
                // totals.
                if (!string.IsNullOrWhiteSpace(item.ProductId))
                {
                    var itemVo = new StockOutOrderItemPrintVo();
                    itemVo.ProductName = item.ProductName;
                    // Null line values are printed as zero.
                    itemVo.SingleVolume = item.SingleVolume ?? 0.0;
                    itemVo.Amount = item.Amount ?? 0;
                    itemVo.Volume = item.Volume ?? 0.0;
                    itemList.Add(itemVo);
                }
            }
            var sum = new StockOutOrderItemPrintSumVo();
            // FeatureCount counts distinct products, not rows. Two rows for the same product count
            // as 1.
            var kindCount = viewModel.StockOutOrderInfoItems.Where(x => !string.IsNullOrWhiteSpace(x.ProductId)).Select(x => x.ProductId).Distinct().Count();
            // Rows with a null volume or amount are excluded from that sum, which gives the same
            // total as counting them as zero.
            var sumVolume = viewModel.StockOutOrderInfoItems.Where(x => !string.IsNullOrWhiteSpace(x.ProductId) && x.Volume != null).Select(x => x.Volume.Value).Sum();
            var sumAmount = viewModel.StockOutOrderInfoItems.Where(x => !string.IsNullOrWhiteSpace(x.ProductId) && x.Amount != null).Select(x => x.Amount.Value).Sum();
            sum.FeatureCount = kindCount;
            sum.TotalAmount = sumAmount;
            sum.TotalVolume = sumVolume;

            printVo.StockOutOrderItemList = itemList;
            printVo.StockOutOrderItemPrintSum = sum;
            Task.Run(() => GBiz.StockOutOrderService.PrintStockOutOrder(printVo)).ContinueWith(task =>
            {
                if (task.Succeeded())
                {
                    var bizVo = task.Result;
                    // Only a failed print result is reported; success shows no message.
                    if (!bizVo.Flag)
                    {
                        UIHelper.HandleRemoteResult(bizVo);
                    }
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void StockOutOrderInfoDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            var viewModel = this.DataContext as StockOutOrderInfoViewModel;
            // The session authority is read on a worker thread, and the company name, address and
            // phone are copied into the view model on the UI thread each time the dialog loads.
            Task.Run(() => LocalSession.Authority).ContinueWith(task =>
            {
                if (task.Succeeded())
                {
                    var authorityLite = task.Result;
                    viewModel.CompanyName = authorityLite.CompanyName;
                    viewModel.CompanyAddress = authorityLite.CompanyFullAddress;
                    viewModel.CompanyPhone = authorityLite.CompanyContactPhone;
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void BtnCopySn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var viewModel = this.DataContext as StockOutOrderInfoViewModel;
                // The clipboard call can throw, for example if another process holds the
                // clipboard. The catch reports the message and returns, so the success notice
                // appears only when the copy went through.
                Clipboard.SetDataObject(viewModel.Sn);
            }
            catch (Exception exception)
            {
                Growl.Error("复制失败,原因：" + exception.Message);
                return;
            }
            Growl.Success("复制成功");
        }
    }
}
