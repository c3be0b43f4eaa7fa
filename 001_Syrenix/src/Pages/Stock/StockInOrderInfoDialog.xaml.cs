/*
 * Shows one stock-in order in a dialog, lets the user cancel or print it, and lets them copy its
 * serial number. Load resets the view model, fetches the order through a queued work item, and
 * copies the header, item rows and a summary row onto the view model through Dispatcher.Invoke.
 * Cancel, print and the company-info fill on Loaded follow the same pattern: remote or session
 * work in a queued item, and UI changes marshalled back through the dispatcher. Cancelling uses
 * the Id that Load stored, so Load must run first. Afterwards it refreshes whichever opener was
 * passed to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LiveCharts;
using LiveCharts.Wpf;
using Syrenix.Biz.Model.Lite;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Biz.Utils;
using Syrenix.Pages.Manage.Account;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels.Stock;
using static Syrenix.SDK.Future.FutureUtils;

namespace Syrenix.Pages.Stock
{
    /// <summary>
    ///     商品入库详情窗口
    /// </summary>
    public partial class StockInOrderInfoDialog
    {
        /// <summary>
        /// Created on the first cancel click and reused for later clicks, so each dialog instance
        /// builds at most one confirm dialog.
        /// </summary>
        private StockInCancelConfirmDialog stockInCancelConfirmDialog;
        /// <summary>
        /// The object that opened this dialog; it is used only to pick which view to refresh after
        /// a successful cancel.
        /// </summary>
        private object own;

        public StockInOrderInfoDialog(object own)
        {
            InitializeComponent();
            this.own = own;
        }
        


        // 退出本窗口
        private void BtnExit_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Closes whatever is shown in the host named MainDialogHost, which is where this
            // dialog is expected to live.
            DialogHost.Hide("MainDialogHost");
        }

        // 给本窗口加载数据
        public void Load(string orderId)
        {
            // The Id is set before the fetch so the dialog already knows its order while the
            // remote call runs; it is set again from the returned data.
            var viewModel = DataContext as StockInOrderInfoViewModel;
            viewModel.Reset();
            viewModel.Id = orderId;

            QueueWorkItem(() =>
            {
                var resultVo = GBiz.StockInOrderService.GetStockInOrder(orderId);
                // A failed call is reported on the UI thread and leaves the view model in its
                // reset state.
                if (!resultVo.Flag)
                {
                    Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(resultVo));
                    return;
                }

                var stockInOrderVo = resultVo.Data;
                Dispatcher.Invoke(() =>
                {
                    // A successful call can still carry no data, so this case gets its own error
                    // toast shown for 3 seconds.
                    if (stockInOrderVo == null)
                    {
                        Growl.Error("数据不存在了", 3);
                        return;
                    }
                
                    viewModel.Id = stockInOrderVo.Id;
                    viewModel.StockId = stockInOrderVo.StockId;
                    viewModel.Sn = stockInOrderVo.Sn;
                    viewModel.StockId = stockInOrderVo.StockId;
                    viewModel.StockName = stockInOrderVo.StockName;
                    viewModel.StockCustomerId = stockInOrderVo.StockCustomerId;
                    viewModel.StockCustomerName = stockInOrderVo.StockCustomerName;
                    viewModel.StockCustomerPhone = stockInOrderVo.StockCustomerPhone;
                    viewModel.OrderTime = stockInOrderVo.OrderTime;
                    viewModel.AccountId = stockInOrderVo.AccountId;
                    viewModel.AccountName = stockInOrderVo.AccountName;
                    viewModel.Source = stockInOrderVo.Source;
                    viewModel.Remark = stockInOrderVo.Remark;
                    viewModel.OtherPrice = stockInOrderVo.OtherPrice;
                    viewModel.WorkerId = stockInOrderVo.WorkerId;
                    viewModel.WorkerName = stockInOrderVo.WorkerName;

                    List<StockInOrderItemVo> stockInOrderItemVos = stockInOrderVo.StockInOrderItemList;
                    // Sequence numbers are display strings starting at 1, so the third row shows
                    // "3".
                    int i = 1;
                    foreach (StockInOrderItemVo stockInOrderItemVo in stockInOrderItemVos)
                    {
                        var viewModelObject = new StockInOrderInfoItemViewModel();
                        viewModelObject.Sequence = Convert.ToString(i++);
                        viewModelObject.Id = stockInOrderItemVo.Id;
                        viewModelObject.ProductId = stockInOrderItemVo.ProductId;
                        viewModelObject.ProductName = stockInOrderItemVo.ProductName;
                        viewModelObject.Amount = stockInOrderItemVo.Amount;
                        viewModelObject.SingleVolume = stockInOrderItemVo.SingleVolume;
                        viewModelObject.Volume = stockInOrderItemVo.Volume;
                        viewModelObject.Tunnage = CalcUtils.Ton(stockInOrderItemVo.Volume);
                        // Rows are appended to the existing collection rather than replacing it.
                        viewModel.StockInOrderInfoItems.Add(viewModelObject);
                    }

                    // The summary row is only filled if the collection already holds one;
                    // otherwise no totals are shown.
                    var summaryProductItemViewModel = viewModel.SumStockInOrderInfoItems.FirstOrDefault();
                    if (summaryProductItemViewModel != null)
                    {
                        // Sum over nullable values skips nulls, so rows with Volume 100, null and
                        // 50 give "150斤", and the same total goes through CalcUtils.Ton for the
                        // "吨" text.
                        var volumeTotal = viewModel.StockInOrderInfoItems.Sum(x => x.Volume);
                        summaryProductItemViewModel.Amount = viewModel.StockInOrderInfoItems.Sum(x => x.Amount);
                        summaryProductItemViewModel.Volume = Convert.ToString(volumeTotal ?? 0) + "斤";
                        summaryProductItemViewModel.Tonnage = Convert.ToString(CalcUtils.Ton(volumeTotal ?? 0)) + "吨";
                    }
                });
            });
        }

        // 单机撤销商品入库清单事件方法
        private void BtnOrderCancel_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Without the stock:in:cancel permission the click does nothing further.
            if (!UI.CheckPerms("stock:in:cancel")) return;

            // The confirm dialog receives this dialog as its owner.
            if (stockInCancelConfirmDialog == null)
                stockInCancelConfirmDialog = new StockInCancelConfirmDialog(this);

            DialogHost.Show(stockInCancelConfirmDialog);
        }

        // 撤销商品入库清单
        public void CancelStockInOrder()
        {
            var viewModel = DataContext as StockInOrderInfoViewModel;

            // The captured view model supplies the Id loaded earlier; nothing here reloads it.
            QueueWorkItem(() =>
            {
                var vo = GBiz.StockInOrderService.CancelStockInOrder(viewModel.Id);
                if (!vo.Flag)
                {
                    Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(vo));
                    return;
                }

                Dispatcher.Invoke(() =>
                {
                    // The info dialog is closed before the success toast so the refreshed opener
                    // is what the user sees.
                    DialogHost.Hide("MainDialogHost");
                    Growl.Success("撤销成功", 3);

                    // Only these two opener types get refreshed, and StockInDetailPage is checked
                    // first; any other owner is left as it is.
                    var stockInDetailPage = own as StockInDetailPage;
                    if (stockInDetailPage != null)
                    {
                        stockInDetailPage.RefreshData();
                    }
                    else
                    {
                        var accountOrderRecordDialog = own as AccountOrderRecordDialog;
                        if (accountOrderRecordDialog != null)
                        {
                            accountOrderRecordDialog.RefreshData();
                        }
                    }
                });
            });
        }

        // 打印入库详细数据
        private void BtnPrinter_OnClick(object sender, System.Windows.RoutedEventArgs e)
        {
            var viewModel = DataContext as StockInOrderInfoViewModel;
            var stockInOrderPrintVo = new StockInOrderPrintVo();
            // 顶部区块
            stockInOrderPrintVo.StockCustomerName = viewModel.StockCustomerName;
            stockInOrderPrintVo.StockCustomerPhone = viewModel.StockCustomerPhone;
            stockInOrderPrintVo.StockName = viewModel.StockName;
            stockInOrderPrintVo.Sn = viewModel.Sn;
            // The order time is reformatted into a fixed text layout for the printout.
            stockInOrderPrintVo.OrderTime = Convert.ToDateTime(viewModel.OrderTime).ToString("yyyy-MM-dd HH:mm:ss");
            // 底部区块
            stockInOrderPrintVo.Remark = viewModel.Remark;
            stockInOrderPrintVo.OtherPrice = viewModel.OtherPrice;
            // 中块-菜品项目
            var stockInOrderItemPrintVos = new List<StockInOrderItemPrintVo>();
            foreach (var inOrderInfoItemViewModel in viewModel.StockInOrderInfoItems)
            {
                // Rows without a ProductId are left out of the printout, and the totals below
                // apply the same filter so they match the printed rows.
                if (string.IsNullOrWhiteSpace(inOrderInfoItemViewModel.ProductId)) continue;
                var stockInOrderItemPrintVo = new StockInOrderItemPrintVo();

                stockInOrderItemPrintVo.ProductName = inOrderInfoItemViewModel.ProductName;
                // Missing numbers print as 0 rather than failing.
                stockInOrderItemPrintVo.SingleVolume = inOrderInfoItemViewModel.SingleVolume ?? 0;
                stockInOrderItemPrintVo.Amount = inOrderInfoItemViewModel.Amount ?? 0;
                stockInOrderItemPrintVo.Volume = inOrderInfoItemViewModel.Volume ?? 0;

                stockInOrderItemPrintVos.Add(stockInOrderItemPrintVo);
            }

            // 中块-菜品统计
            var itemPrintSum = new StockInOrderItemPrintSumVo();
            
            // Products are counted by distinct Id, so two rows for the same product count once.
            itemPrintSum.ProductCount = viewModel.StockInOrderInfoItems
                .Where(x => !string.IsNullOrWhiteSpace(x.ProductId)).Select(x => x.ProductId).Distinct().Count();
            
            // Rows with a null Volume or Amount are dropped from the totals rather than counted as
            // zero, which gives the same sum.
            itemPrintSum.TotalVolume = viewModel.StockInOrderInfoItems
                .Where(x => !string.IsNullOrWhiteSpace(x.ProductId) && x.Volume != null)
                .Select(x => x.Volume.Value).Sum();
            
            itemPrintSum.TotalAmount = viewModel.StockInOrderInfoItems
                .Where(x => !string.IsNullOrWhiteSpace(x.ProductId) && x.Amount != null)
                .Select(x => x.Amount.Value).Sum();

            stockInOrderPrintVo.StockInOrderItemList = stockInOrderItemPrintVos;
            stockInOrderPrintVo.StockInOrderItemPrintSum = itemPrintSum;

            QueueWorkItem(() =>
            {
                // The print request runs off the UI thread; only a failure is reported, and
                // success gives no feedback.
                var resultVo = GBiz.StockInOrderService.PrintStockInOrder(stockInOrderPrintVo);
                if (!resultVo.Flag)
                {
                    Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(resultVo));
                }
            });
        }
        
        // 商品入库-详细-弹窗-数据显示
        private void StockInOrderInfoDialog_OnLoaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // The company details for the header come from the local session; if no authority is
            // stored, the fields keep their current values.
            var viewModel = DataContext as StockInOrderInfoViewModel;
            QueueWorkItem(() =>
            {
                var authority = LocalSession.Authority;
                if (authority != null)
                {
                    Dispatcher.Invoke(() =>
                    {
                        viewModel.CompanyName = authority.CompanyName;
                        viewModel.CompanyAddress = authority.CompanyFullAddress;
                        viewModel.CompanyPhone = authority.CompanyContactPhone;
                    });
                }
            });
        }

        // 商品入库-详细-弹窗-复制入库单
        private void BtnCopySn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // Writing to the system clipboard can throw, for example while another process
                // holds it, so the failure is caught and shown with its message.
                System.Windows.Clipboard.SetDataObject((this.DataContext as StockInOrderInfoViewModel).Sn);
            }
            catch (Exception ex)
            {
                Growl.Error("复制失败,原因：" + ex.Message);
                // Returning here keeps the success toast from appearing after a failed copy.
                return;
            }

            Growl.Success("复制成功");
        }
    }
}
