/*
 * Shows a per-grade stock table for one chosen product and shipper. On load it fetches the product
 * and shipper lists on a worker thread, then adds them on the UI thread. A search fetches the
 * per-grade detail for the pair in the same way and rebuilds the rows. It then writes totals into
 * the first entry of SumRemainFormInfos. Every change to the bound lists happens inside
 * Dispatcher.Invoke, because the service results arrive on a worker thread.
 */
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Biz.Utils;
using Syrenix.SDK.Future;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels;
using Syrenix.ViewModels.PurchaseSale.Remain;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Syrenix.Pages.PurchaseSale.Remain
{
    /// <summary>
    /// 库存表：某供货商某商品按规格的采购、销售和库存
    /// </summary>
    public partial class RemainFormPage : Border
    {
        public RemainFormPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The product and shipper lists are filled on the first load only.
        /// </summary>
        private void RemainFormPage_OnLoaded(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as RemainFormViewModel;
            // Loaded can fire again when the page is shown again, and a non-empty product list
            // means the lists are already filled, so adding again would duplicate every entry.
            if (viewModel.Products.Count > 0)
            {
                return;
            }
            FutureUtils.QueueWorkItem(() =>
            {
                // Both service calls run one after the other on the worker thread, and the -1
                // argument is passed as is.
                var productBizVo = GBiz.ProductService.GetSimpleList(null, -1);
                var shipperBizVo = GBiz.ShipperService.GetSimpleList(-1);
                Dispatcher.Invoke(() =>
                {
                    // A failed result (Flag false) is replaced by an empty list, so the combo box
                    // simply stays empty and no error is shown.
                    foreach (var productVo in productBizVo.Flag ? productBizVo.Data : new List<ProductVo>())
                    {
                        viewModel.Products.Add(new ProductViewModel {Id = productVo.Id, Name = productVo.Name});
                    }
                    foreach (var shipperVo in shipperBizVo.Flag ? shipperBizVo.Data : new List<ShipperVo>())
                    {
                        viewModel.Shippers.Add(new ShipperViewModel {Id = shipperVo.Id, Name = shipperVo.Name});
                    }
                });
            }, WorkItemPriority.AboveNormal);
        }

        /// <summary>
        /// Fills one row per grade, pads to six rows, and totals the grades; averages come from the
        /// totals.
        /// </summary>
        private void BtnSearch_Click(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as RemainFormViewModel;
            // The ids are read on the UI thread, so the worker closure captures plain strings
            // rather than touching the view model.
            string productId = viewModel.SearchProductId;
            string shipperId = viewModel.SearchShipperId;
            // Both a product and a shipper must be chosen, and a whitespace-only id counts as not
            // chosen.
            if (string.IsNullOrWhiteSpace(productId) || string.IsNullOrWhiteSpace(shipperId))
            {
                Growl.Error("请选择商品和供货商", 3);
                return;
            }
            BusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.ExchangeRemainService.GetFeatureDetailBy(shipperId, productId);
                Dispatcher.Invoke(() =>
                {
                    // The indicator is hidden before the Flag check, so it goes away on failure as
                    // well as on success.
                    BusyIndicator.Hide();
                    if (!bizVo.Flag)
                    {
                        // On failure the rows and totals from the previous search stay as they
                        // were.
                        UIHelper.HandleRemoteResult(bizVo);
                        return;
                    }
                    var features = bizVo.Data;
                    viewModel.RemainFormInfos.Clear();
                    foreach (var feature in features)
                    {
                        viewModel.RemainFormInfos.Add(new RemainFormInfoViewModel
                        {
                            FeatureId = feature.ProductFeatureId,
                            FeatureName = feature.ProductFeatureName,
                            CollectVolume = feature.CollectVolume,
                            CollectPrice = feature.CollectPrice,
                            CollectAvgPrice = feature.CollectAvgPrice,
                            SaleVolume = feature.SaleVolume,
                            SalePrice = feature.SalePrice,
                            SaleAvgPrice = feature.SaleAvgPrice,
                            RemainVolume = feature.RemainVolume,
                            RemainTonnage = feature.RemainTunnage,
                            RemainPrice = feature.RemainPrice,
                            RemainAvgPrice = feature.RemainAvgPrice
                        });
                    }
                    // Pads the grid to at least six rows; for example, 2 grades get 4 blank rows
                    // and 8 grades get none.
                    while (viewModel.RemainFormInfos.Count < 6)
                    {
                        viewModel.RemainFormInfos.Add(new RemainFormInfoViewModel());
                    }
                    // SumRemainFormInfos must already hold a row, because First throws on an empty
                    // sequence.
                    var sum = viewModel.SumRemainFormInfos.First();
                    // The sums run over the service features, not the padded rows, so blank rows
                    // add nothing, and with no features every total is zero.
                    sum.CollectVolume = features.Sum(x => x.CollectVolume);
                    sum.CollectPrice = features.Sum(x => x.CollectPrice);
                    // Value reads the totals assigned just above, so each average is built from
                    // the same figures the sum row shows.
                    sum.CollectAvgPrice = CalcUtils.Avg(sum.CollectPrice.Value, sum.CollectVolume.Value);
                    sum.SaleVolume = features.Sum(x => x.SaleVolume);
                    sum.SalePrice = features.Sum(x => x.SalePrice);
                    sum.SaleAvgPrice = CalcUtils.Avg(sum.SalePrice.Value, sum.SaleVolume.Value);
                    sum.RemainVolume = features.Sum(x => x.RemainVolume);
                    sum.RemainTonnage = features.Sum(x => x.RemainTunnage);
                    sum.RemainPrice = features.Sum(x => x.RemainPrice);
                    sum.RemainAvgPrice = CalcUtils.Avg(sum.RemainPrice.Value, sum.RemainVolume.Value);
                });
            }, WorkItemPriority.High);
        }
    }
}
