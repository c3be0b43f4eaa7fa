/*
 * Edits the single-weight price settings held in a SettingSinglePriceViewModel. On load it fetches
 * the enabled products and the saved configuration, then the chosen product's batches; on save it
 * sends the price mode with those batches. Each remote call runs on a worker thread through
 * FutureUtils.QueueWorkItem, and its result reaches the view model only inside Dispatcher.Invoke,
 * since the bound collections belong to the UI thread. A failed call is passed to
 * UIHelper.HandleRemoteResult and leaves the view model as it was.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.SDK.Future;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels;
using Syrenix.ViewModels.Setting;

namespace Syrenix.Pages.Setting
{
    /// <summary>
    /// 单重价格设置：单价模式（fix 固定单价，rank 等级差价）及所选商品各批次的预设单重、固定单价、等级差价
    /// </summary>
    public partial class SettingSinglePricePage : Border
    {
        public SettingSinglePricePage()
        {
            InitializeComponent();
        }

        private void SettingSinglePricePage_OnLoaded(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        /// <summary>
        /// Loads the enabled products and the saved mode; the first product that has prices set is
        /// selected, which loads its batches.
        /// </summary>
        public void RefreshData()
        {
            // Taken before the worker starts; the callback below fills this same instance.
            SettingSinglePriceViewModel viewModel = this.DataContext as SettingSinglePriceViewModel;
            BusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                // Both queries run one after the other on the worker; the second is made even when
                // the first has failed.
                BizVo<List<ProductVo>> productBizVo = GBiz.ProductService.GetSimpleList(null, 1);
                BizVo<PurchaserConfigSinglePriceVo> bizVo = GBiz.PurchaserConfigService.GetProductSinglePrice();
                Dispatcher.Invoke(() =>
                {
                    // Hidden before either result is checked, so a failure does not leave the
                    // indicator showing.
                    BusyIndicator.Hide();
                    // The product check comes first: when both calls fail only the product error
                    // is shown, and nothing is changed.
                    if (!productBizVo.Flag)
                    {
                        UIHelper.HandleRemoteResult(productBizVo);
                        return;
                    }
                    if (!bizVo.Flag)
                    {
                        UIHelper.HandleRemoteResult(bizVo);
                        return;
                    }
                    // Cleared and rebuilt rather than merged, so reloading does not list a product
                    // twice.
                    viewModel.Products.Clear();
                    foreach (ProductVo productVo in productBizVo.Data)
                    {
                        viewModel.Products.Add(new ProductViewModel { Id = productVo.Id, Name = productVo.Name });
                    }
                    // A configuration with no saved mode starts in fix, the fixed single price.
                    viewModel.ConfigValue = bizVo.Data.ConfigValue ?? "fix";
                    // Null when the saved product list is empty, which leaves no product chosen.
                    viewModel.ProductId = bizVo.Data.ProductList.Select(p => p.Id).FirstOrDefault();
                });
            });
        }

        /// <summary>
        /// The batches of the chosen product, with empty values to fill in.
        /// </summary>
        private void CboProduct_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clearing the selection raises this event with nothing added; there is then no
            // product to load batches for.
            if (e.AddedItems == null || e.AddedItems.Count == 0)
            {
                return;
            }
            SettingSinglePriceViewModel viewModel = this.DataContext as SettingSinglePriceViewModel;
            // The id is read here on the UI thread and captured for the worker.
            string productId = (e.AddedItems[0] as ProductViewModel).Id;
            FutureUtils.QueueWorkItem(() =>
            {
                BizVo<List<StockFeatureAmountVo>> bizVo = GBiz.StockRemainService.GetRemainAmountByProductId(productId);
                Dispatcher.Invoke(() =>
                {
                    if (!bizVo.Flag)
                    {
                        UIHelper.HandleRemoteResult(bizVo);
                        return;
                    }
                    // The previous product's batches are replaced, not merged; on failure they
                    // stay as they were.
                    viewModel.ProductFeatures.Clear();
                    foreach (StockFeatureAmountVo feature in bizVo.Data)
                    {
                        // Each batch becomes a ProductFeatureVo carrying only its id, name and
                        // product, so its weight and prices start empty for the user to enter.
                        viewModel.ProductFeatures.Add(new ProductFeatureVo { Id = feature.FeatureId, Name = feature.FeatureName, ProductId = productId });
                    }
                });
            });
        }

        /// <summary>
        /// Saves the mode with the prices, then the single volumes, of the chosen product's batches.
        /// </summary>
        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            // Mode, product and a new list of the batches are taken on the UI thread; the worker
            // uses these and does not touch the bound collection.
            SettingSinglePriceViewModel viewModel = this.DataContext as SettingSinglePriceViewModel;
            string configValue = viewModel.ConfigValue;
            string productId = viewModel.ProductId;
            List<ProductFeatureVo> features = viewModel.ProductFeatures.ToList();
            // Without a product there is nothing to attach the prices to, so nothing is sent.
            if (string.IsNullOrWhiteSpace(productId))
            {
                Growl.Error("请选择商品", 3);
                return;
            }

            BusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                // Prices go first; the single volumes are saved only if that call succeeds.
                BizVo bizVo = GBiz.PurchaserConfigService.SaveProductSinglePrice(configValue, productId, features);
                if (bizVo.Flag)
                {
                    // bizVo is replaced, so the check below reports whichever of the two calls
                    // failed, and success only when both did.
                    bizVo = GBiz.PurchaserConfigService.SavePurchaserConfigSingleVolume(productId, features);
                }
                Dispatcher.Invoke(() =>
                {
                    BusyIndicator.Hide();
                    if (!bizVo.Flag)
                    {
                        UIHelper.HandleRemoteResult(bizVo);
                        return;
                    }
                    Growl.Success("保存成功");
                });
            });
        }
    }
}
