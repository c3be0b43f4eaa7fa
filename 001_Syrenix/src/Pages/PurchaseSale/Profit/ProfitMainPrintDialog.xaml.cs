/*
 * Lets the user pick rows of the profit table and sends the picked rows, with the table's date
 * range and shipper text, to the profit service for printing. Load fills the view model held in
 * DataContext. Each check-box click calls back into that view model. The print handler copies the
 * checked rows into a ProfitPrintVO, calls the service on a queued work item, and handles the
 * result back on the UI thread, where the dialog closes only on success.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.SDK.Future;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels.Profit;

namespace Syrenix.Pages.PurchaseSale.Profit
{
    /// <summary>
    /// 打印利润表: the product rows of the profit table, each with a print check; the checked ones
    /// print on the receipt printer of 打印设置.
    /// </summary>
    public partial class ProfitMainPrintDialog : Border
    {
        public ProfitMainPrintDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Takes the table's product rows (not its totals row), all checked, with the table's
        /// range and shippers.
        /// </summary>
        public void Load(IEnumerable<ProfitInfoViewModel> rows, string startTime, string endTime, string shipperName)
        {
            var viewModel = DataContext as ProfitMainPrintViewModel;
            viewModel.StartTime = startTime;
            viewModel.EndTime = endTime;
            viewModel.ShipperName = shipperName;
            // ProfitTablePage keeps one instance of this dialog and calls Load before each show,
            // so clearing first stops rows of an earlier load from staying in the list.
            viewModel.ProfitInfoList.Clear();
            // Every row whose ProductId is null is dropped here, whatever else it holds.
            foreach (var row in rows.Where(x => x.ProductId != null))
            {
                viewModel.ProfitInfoList.Add(row);
            }
            // Setting IsAllChecked and then calling RefreshDataCheck is the same call ChkAll_Click
            // makes, so a fresh load acts like a click on the all-check box.
            viewModel.IsAllChecked = true;
            viewModel.RefreshDataCheck();
        }

        private void ChkAll_Click(object sender, RoutedEventArgs e)
        {
            (DataContext as ProfitMainPrintViewModel).RefreshDataCheck();
        }

        private void ChkRow_Click(object sender, RoutedEventArgs e)
        {
            (DataContext as ProfitMainPrintViewModel).RefreshAllCheck();
        }

        private void BtnPrint_Click(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as ProfitMainPrintViewModel;
            // With nothing checked the user gets an error message and no service call is made.
            if (viewModel.CheckProductCount == 0)
            {
                Growl.Error("请选择要打印的商品");
                return;
            }
            // ToList runs here on the UI thread while the object is built, so the worker gets a
            // finished list and never enumerates ProfitInfoList itself.
            var profitPrintVo = new ProfitPrintVO
            {
                StartTime = viewModel.StartTime,
                EndTime = viewModel.EndTime,
                ShipperName = viewModel.ShipperName,
                ProfitProductList = viewModel.ProfitInfoList.Where(x => x.CheckPrinted).Select(x => new ProfitProductPrintVO
                {
                    ProductId = x.ProductId,
                    ProductName = x.ProductName,
                    ExchangeCollectVolume = x.ExchangeCollectVolume,
                    ExchangeCollectPrice = x.ExchangeCollectPrice,
                    ExchangeCollectAvgPrice = x.ExchangeCollectAvgPrice,
                    ExchangeSaleVolume = x.ExchangeSaleVolume,
                    ExchangeSalePrice = x.ExchangeSalePrice,
                    ExchangeSaleAvgPrice = x.ExchangeSaleAvgPrice,
                    RemainVolume = x.RemainVolume,
                    RemainPrice = x.RemainPrice,
                    RemainAvgPrice = x.RemainAvgPrice,
                    RemainProfitLossCost = x.RemainProfitLossCost,
                    RemainActualCost = x.RemainActualCost,
                    ProfitLossPrice = x.ProfitLossPrice,
                    ProfitLossRate = x.ProfitLossRate,
                    ProfitRate = x.ProfitRate,
                    TotalAssetPrice = x.TotalAssetPrice
                }).ToList()
            };
            // This stops a second click from queueing another print while one is running. The
            // button is enabled again in the dispatcher callback whether the call fails or
            // succeeds.
            BtnPrint.IsEnabled = false;
            FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.ProfitService.PrintProduct(profitPrintVo);
                Dispatcher.Invoke(() =>
                {
                    BtnPrint.IsEnabled = true;
                    // On failure the dialog stays open with its checks as they were, so the user
                    // can retry.
                    if (!bizVo.Flag)
                    {
                        UIHelper.HandleRemoteResult(bizVo);
                        return;
                    }
                    DialogHost.Hide("MainDialogHost");
                });
            }, WorkItemPriority.BelowNormal);
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancel closes without printing. The loaded rows stay in the view model until the
            // next Load clears them.
            DialogHost.Hide("MainDialogHost");
        }
    }
}
