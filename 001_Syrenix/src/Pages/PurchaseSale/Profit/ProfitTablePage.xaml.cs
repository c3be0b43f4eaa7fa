/*
 * Runs the profit table page. It fills the shipper and product filter lists once and queries
 * per-product profit rows for the chosen date range and filters. It then hands the rows to the
 * print dialog and the statistics to the owning ProfitMainPage. Each query reads the dates and
 * selected ids on the UI thread and calls the service in a queued work item. Back on the UI thread
 * through Dispatcher.Invoke, it hides the busy indicator and either reports a failed result or
 * updates the view model. The print and description dialogs are created on first use and then
 * reused.
 */
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.SDK.Future;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels;
using Syrenix.ViewModels.Profit;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Syrenix.Pages.PurchaseSale.Profit
{
    /// <summary>
    /// 进销统计表：按商品的收货、销售、剩余和盈亏，由 ProfitMainPage 显示
    /// </summary>
    public partial class ProfitTablePage : Border
    {
        /// <summary>
        /// The owning page, used only by BuildReport to move to the statistics page.
        /// </summary>
        private readonly ProfitMainPage _profitMainPage;
        private ProfitDescDialog _profitDescDialog;
        private ProfitMainPrintDialog _profitMainPrintDialog;

        public ProfitTablePage(ProfitMainPage profitMainPage)
        {
            InitializeComponent();
            _profitMainPage = profitMainPage;
        }

        /// <summary>
        /// The filter lists are filled and the table queried on the first load only.
        /// </summary>
        private void ProfitTablePage_OnLoaded(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as ProfitTableViewModel;
            // A filled product list is the marker of an earlier load, so a later Loaded event
            // keeps the current table and filters. If the product list came back empty, the count
            // stays 0 and every load fetches again.
            if (viewModel.Products.Count > 0)
            {
                return;
            }
            FutureUtils.QueueWorkItem(() =>
            {
                var shipperBizVo = GBiz.ShipperService.GetSimpleList(-1);
                var productBizVo = GBiz.ProductService.GetSimpleList(null, -1);
                Dispatcher.Invoke(() =>
                {
                    // A failed list call leaves that filter list empty and shows no error, unlike
                    // the table queries below.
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
            // This call does not wait for the filter lists above. It uses whatever the combo boxes
            // hold at this moment.
            RefreshData();
        }

        private void BtnSearch_Click(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        private void BtnReset_OnClick(object sender, RoutedEventArgs e)
        {
            (DataContext as ProfitTableViewModel).Reset();
            // The query ids are read from these selections and not from the view model, so they
            // must be cleared here as well. Reset does not run a new query; Search has to be
            // clicked.
            ChkCboShippers.SelectedItems.Clear();
            ChkCboProducts.SelectedItems.Clear();
        }

        private void BtnStatistics_Click(object sender, RoutedEventArgs e)
        {
            BuildReport();
        }

        private void BtnPrint_Click(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as ProfitTableViewModel;
            if (_profitMainPrintDialog == null)
            {
                _profitMainPrintDialog = new ProfitMainPrintDialog();
            }
            // Names are joined with "、", so picking shippers A and B gives "A、B". With nothing
            // picked, "全部" is passed.
            var shipperNames = ChkCboShippers.SelectedItems.OfType<ShipperViewModel>().Select(s => s.Name).ToList();
            // The whole list is passed; Load filters out rows without a ProductId. A date not set
            // becomes null.
            _profitMainPrintDialog.Load(viewModel.ProfitInfoList, viewModel.StartDateTime?.ToString("yyyy-MM-dd"), viewModel.EndDateTime?.ToString("yyyy-MM-dd"),
                                        shipperNames.Count > 0 ? string.Join("、", shipperNames) : "全部");
            DialogHost.Show(_profitMainPrintDialog);
        }

        private void BtnDesc_Click(object sender, RoutedEventArgs e)
        {
            if (_profitDescDialog == null)
            {
                _profitDescDialog = new ProfitDescDialog();
            }
            DialogHost.Show(_profitDescDialog);
        }

        /// <summary>
        /// One row per product from the service, then the totals row.
        /// </summary>
        private void RefreshData()
        {
            var viewModel = DataContext as ProfitTableViewModel;
            string sTime = viewModel.StartDateTime?.ToString("yyyy-MM-dd");
            string eTime = viewModel.EndDateTime?.ToString("yyyy-MM-dd");
            // Controls may only be read on the UI thread, so the ids are taken here before the
            // work item is queued.
            var shipperIdList = GetSearchShipperIdList();
            var productIdList = GetSearchProductIdList();
            BusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.ProfitService.ListProduct(sTime, eTime, shipperIdList, productIdList);
                Dispatcher.Invoke(() =>
                {
                    BusyIndicator.Hide();
                    // On failure the old rows stay, since the list is cleared only after a
                    // successful call.
                    if (!bizVo.Flag)
                    {
                        UIHelper.HandleRemoteResult(bizVo);
                        return;
                    }
                    viewModel.ProfitInfoList.Clear();
                    foreach (var vo in bizVo.Data)
                    {
                        viewModel.ProfitInfoList.Add(new ProfitInfoViewModel
                        {
                            ProductId = vo.ProductId,
                            ProductName = vo.ProductName,
                            ExchangeCollectVolume = vo.ExchangeCollectVolume.GetValueOrDefault(),
                            ExchangeCollectPrice = vo.ExchangeCollectPrice.GetValueOrDefault(),
                            ExchangeCollectAvgPrice = vo.ExchangeCollectAvgPrice.GetValueOrDefault(),
                            ExchangeSaleVolume = vo.ExchangeSaleVolume.GetValueOrDefault(),
                            ExchangeSalePrice = vo.ExchangeSalePrice.GetValueOrDefault(),
                            ExchangeSaleAvgPrice = vo.ExchangeSaleAvgPrice.GetValueOrDefault(),
                            RemainVolume = vo.RemainVolume.GetValueOrDefault(),
                            RemainPrice = vo.RemainPrice.GetValueOrDefault(),
                            RemainAvgPrice = vo.RemainAvgPrice.GetValueOrDefault(),
                            RemainProfitLossCost = vo.RemainProfitLossCost.GetValueOrDefault(),
                            RemainActualCost = vo.RemainActualCost.GetValueOrDefault(),
                            ProfitLossPrice = vo.ProfitLossPrice.GetValueOrDefault(),
                            ProfitLossRate = vo.ProfitLossRate.GetValueOrDefault(),
                            ProfitRate = vo.ProfitRate.GetValueOrDefault(),
                            TotalAssetPrice = vo.TotalAssetPrice.GetValueOrDefault()
                        });
                    }
                    // Runs after every product row is in the list, so it sees the full result.
                    viewModel.RefreshSumData();
                });
            }, WorkItemPriority.High);
        }

        /// <summary>
        /// Queries the statistics of the current range and filters and shows them on the statistics
        /// page.
        /// </summary>
        public void BuildReport()
        {
            var viewModel = DataContext as ProfitTableViewModel;
            string sTime = viewModel.StartDateTime?.ToString("yyyy-MM-dd");
            string eTime = viewModel.EndDateTime?.ToString("yyyy-MM-dd");
            var shipperIdList = GetSearchShipperIdList();
            var productIdList = GetSearchProductIdList();
            BusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                // Uses the same range and filters as RefreshData but asks for the statistics
                // report instead of the rows.
                var bizVo = GBiz.ProfitService.StatisticsReport(sTime, eTime, shipperIdList, productIdList);
                Dispatcher.Invoke(() =>
                {
                    BusyIndicator.Hide();
                    if (!bizVo.Flag)
                    {
                        UIHelper.HandleRemoteResult(bizVo);
                        return;
                    }
                    // The strings passed on are the ones sent to the service, so the statistics
                    // page gets the queried range even if the pickers changed meanwhile.
                    _profitMainPage.GoProfitStatisticsPage(sTime, eTime, bizVo.Data);
                });
            }, WorkItemPriority.High);
        }

        private List<string> GetSearchShipperIdList()
        {
            // OfType skips any selected item that is not a ShipperViewModel. An empty selection
            // gives an empty list, which the service receives as is.
            return ChkCboShippers.SelectedItems.OfType<ShipperViewModel>().Select(s => s.Id).ToList();
        }

        private List<string> GetSearchProductIdList()
        {
            return ChkCboProducts.SelectedItems.OfType<ProductViewModel>().Select(p => p.Id).ToList();
        }
    }
}
