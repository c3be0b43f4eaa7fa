/*
 * Shows and prints a remaining-stock summary for one shipper and product. LoadOrder fetches
 * per-feature figures in the background. It fills the view model's feature rows and its single
 * total row, then pads the table to six rows. The print button fetches printer settings and draws
 * the same rows as a landscape receipt. RefreshPurchaser runs on Loaded and copies the company
 * name and contacts from the session into the view model; the receipt title uses that name. Each
 * background result is handled in a continuation scheduled on the captured UI synchronization
 * context, so view-model collections and Growl messages are touched on the UI thread.
 */
using System;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Utils;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.Framework.Stamp;
using Syrenix.ViewModels.PurchaseSale;
using Syrenix.ViewModels.PurchaseSale.Remain;

namespace Syrenix.Pages.PurchaseSale.Remain {
    /// <summary>
    ///     RemainInfoDialog.xaml 的交互逻辑
    /// </summary>
    public partial class RemainInfoDialog : Border {
        public RemainInfoDialog() {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the shipper and product identity on the view model at once, then rebuilds the
        /// feature rows from the remote detail. DataContext must already be a RemainInfoViewModel.
        /// Call this on the UI thread: the continuation's scheduler is taken from the calling
        /// thread's synchronization context when LoadOrder runs.
        /// </summary>
        public void LoadOrder(string shipperId, string productId, string shipperName, string productName) {
            var remainInfoViewModel = DataContext as RemainInfoViewModel;
            remainInfoViewModel.ShipperId = shipperId;
            remainInfoViewModel.ShipperName = shipperName;
            remainInfoViewModel.ProductId = productId;
            remainInfoViewModel.ProductName = productName;
            // The detail query runs on the thread pool. Only the continuation touches the view
            // model, which keeps collection changes off the worker thread.
            Task.Run(() => Syrenix.Biz.Support.GBiz.ExchangeRemainService.GetFeatureDetailBy(
                shipperId, productId)).ContinueWith(task => {
                    // When the task did not succeed, nothing below runs and the previous rows stay
                    // on screen. A reply whose Flag is false goes to HandleRemoteResult and also
                    // leaves the rows as they were.
                    if (task.Succeeded()) {
                        var result = task.Result;
                        if (!result.Flag) {
                            UIHelper.HandleRemoteResult(result);
                        } else {
                            var data = result.Data;
                            // The list is cleared before it is refilled. A second LoadOrder call
                            // therefore replaces the rows, including the blank padding rows from
                            // the earlier call, instead of appending to them.
                            remainInfoViewModel.ShipperProductFeatures.Clear();
                            foreach (var feature in data) {
                                // Each row copies the server figures and derives three averages as
                                // price over volume, using zero when the volume is zero so no
                                // division by zero happens. For example, CollectPrice 1200 over
                                // CollectVolume 300 gives CollectAvgPrice 4. Tonnage values are
                                // copied, not derived.
                                var info = new RemainFeatureInfoViewModel {
                                    ShipperId = shipperId,
                                    ShipperName = shipperName,
                                    ProductId = productId,
                                    ProductName = productName,
                                    FeatureId = feature.ProductFeatureId,
                                    FeatureName = feature.ProductFeatureName,
                                    //收购
                                    CollectAmount = feature.CollectAmount,
                                    CollectVolume = feature.CollectVolume,
                                    CollectPrice = feature.CollectPrice,
                                    CollectTunnage = feature.CollectTunnage,
                                    CollectAvgPrice = feature.CollectVolume != 0
                                        ? CalcUtils.Div(feature.CollectPrice, feature.CollectVolume)
                                        : decimal.Zero,
                                    //销售
                                    SaleAmount = feature.SaleAmount,
                                    SaleVolume = feature.SaleVolume,
                                    SalePrice = feature.SalePrice,
                                    SaleAvgPrice = feature.SaleVolume != 0
                                        ? CalcUtils.Div(feature.SalePrice, feature.SaleVolume)
                                        : decimal.Zero,
                                    SaleTunnage = feature.SaleTunnage,
                                    //余货
                                    RemainAmount = feature.RemainAmount,
                                    RemainVolume = feature.RemainVolume,
                                    RemainPrice = feature.RemainPrice,
                                    RemainAvgPrice = feature.RemainVolume != 0
                                        ? CalcUtils.Div(feature.RemainPrice, feature.RemainVolume)
                                        : decimal.Zero,
                                    RemainTonnage = feature.RemainTunnage
                                };
                                remainInfoViewModel.ShipperProductFeatures.Add(info);
                            }

                            //合计
                            var features = remainInfoViewModel.ShipperProductFeatures.ToList();
                            // The total row is the first existing entry of
                            // SumShipperProductFeatures. It is updated in place rather than
                            // replaced, so that collection must already hold one entry.
                            var sum = remainInfoViewModel.SumShipperProductFeatures.FirstOrDefault();
                            // These sums cover only the fetched feature rows, because the blank
                            // padding rows are added after this block.
                            sum.CollectAmount = features.Sum(x => x.CollectAmount);
                            sum.CollectVolume = features.Sum(x => x.CollectVolume);
                            sum.CollectPrice = features.Sum(x => x.CollectPrice);
                            sum.CollectTunnage = features.Sum(x => x.CollectTunnage);
                            // The total average is recomputed from the summed price and volume,
                            // not averaged from the row averages. For example, rows of 100 over 50
                            // and 300 over 50 give 400 over 100, which is 4. A null or zero summed
                            // volume yields zero.
                            sum.CollectAvgPrice = sum.CollectVolume.HasValue && sum.CollectVolume != 0
                                ? CalcUtils.Div(sum.CollectPrice.Value, sum.CollectVolume.Value)
                                : decimal.Zero;
                            sum.SaleAmount = features.Sum(x => x.SaleAmount);
                            sum.SaleVolume = features.Sum(x => x.SaleVolume);
                            sum.SalePrice = features.Sum(x => x.SalePrice);
                            sum.SaleTunnage = features.Sum(x => x.SaleTunnage);
                            sum.SaleAvgPrice = sum.SaleVolume.HasValue && sum.SaleVolume != 0
                                ? CalcUtils.Div(sum.SalePrice.Value, sum.SaleVolume.Value)
                                : decimal.Zero;
                            sum.RemainAmount = features.Sum(x => x.RemainAmount);
                            sum.RemainVolume = features.Sum(x => x.RemainVolume);
                            sum.RemainPrice = features.Sum(x => x.RemainPrice);
                            sum.RemainAvgPrice = sum.RemainVolume.HasValue && sum.RemainVolume != 0
                                ? CalcUtils.Div(sum.RemainPrice.Value, sum.RemainVolume.Value)
                                : decimal.Zero;

                            // Pads the table with blank rows so a short list still fills six
                            // lines. With two features, i runs from 2 to 5 and adds four blanks;
                            // with six or more features, nothing is added.
                            if (remainInfoViewModel.ShipperProductFeatures.Count < 6) {
                                for (var i = remainInfoViewModel.ShipperProductFeatures.Count; i < 6; i++) {
                                    var info = new RemainFeatureInfoViewModel {FeatureName = "", FeatureId = ""};
                                    remainInfoViewModel.ShipperProductFeatures.Add(info);
                                }
                            }
                        }
                    }
                }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Fetches printer settings in the background, then lays out the receipt on the UI thread
        /// from the rows already in the view model. It prints whatever LoadOrder last produced,
        /// including the blank padding rows.
        /// </summary>
        private void BtnPrinter_OnClick(object sender, RoutedEventArgs e) {
            var remainInfoViewModel = DataContext as RemainInfoViewModel;
            //判断打印类型
            //采购商配置
            Task.Run(() => Syrenix.Biz.Support.GBiz.PurchaserConfigService.GetPrinter()).ContinueWith(task => {
                if (task.Succeeded()) {
                    var result = task.Result;
                    if (!result.Flag) {
                        Syrenix.Support.UIHelper.HandleRemoteResult(result);
                    } else {
                        var vo = result.Data;
                        #region 打印小票

                        // Printing needs both a receipt printer name and a driver type. When
                        // either is blank, an error message is shown and nothing is printed.
                        if (string.IsNullOrWhiteSpace(vo.SmallPrinterName)) {
                            Growl.Error("请在“设置”-“打印设置”中选择打印机。", 3);
                        } else if (string.IsNullOrWhiteSpace(vo.PrinterDriver)) {
                            Growl.Error("还未设置打印机类型，请设置打印机类型", 3);
                        }
                        else {
                            var printName = vo.SmallPrinterName;
                            var printDriver = vo.PrinterDriver;
                            var paperType = vo.SmallPageType;
                            // Missing margins fall back to 0. The stored page type is cast
                            // directly to PaperWidth.
                            var leftMargin = vo.SmallLeftMargin ?? 0;
                            var topMargin = vo.SmallTopMargin ?? 0;
                            // Orientation is set to landscape, the actual paper width to 940 and
                            // the default pen to dashed, all before any row is laid out.
                            var printer = PrinterFactory.GetPrinter(printName, leftMargin, topMargin, (PaperWidth)paperType);
                            printer.PrintDocument.DefaultPageSettings.Landscape = true;
                            printer.PaperActualWidth = 940;
                            printer.DefaultPen.DashStyle = DashStyle.Dash;

                            // Only the SmallPrinter driver takes PageCount from the configured
                            // SmallPrinterCount, narrowed to short. Any other driver value sets it
                            // to 1.
                            if (printDriver == "SmallPrinter") {
                                printer.PageCount = (short)vo.SmallPrinterCount;
                            }
                            else {
                                printer.PageCount = 1;
                            }

                            // One boundary instance is shared by every cell. The first row holds
                            // the shipper, the product, the company title and the date, with width
                            // specs 2*, 2*, auto and 4*.
                            var boundary = new Boundary(0, 3, 0, 3);
                            printer.PrintText("收购商：" + remainInfoViewModel.ShipperName, "2*", boundary, Align.Left);
                            printer.PrintText("商品:" + remainInfoViewModel.ProductName, "2*", boundary);
                            printer.PrintText(remainInfoViewModel.CompanyName + " 余货单", "auto", boundary);
                            printer.PrintText(DateUtils.FormatYmh(DateUtils.ToDay()), "4*", boundary, Align.Right);
                            printer.NewRow();
                            printer.PrintHorizontalLineWidthPen();
                            printer.NewRow();

                            // A vertical rule comes before each cell and one more closes the row,
                            // so ten columns draw eleven rules. The header, data and total rows
                            // all keep this order so their columns line up.
                            printer.PrintVerticalLineWidthPen();
                            printer.PrintText("规格", "*", boundary);

                            printer.PrintVerticalLineWidthPen();
                            printer.PrintText("收购重量", "*", boundary);
                            printer.PrintVerticalLineWidthPen();
                            printer.PrintText("收购金额", "*", boundary);
                            printer.PrintVerticalLineWidthPen();
                            printer.PrintText("收购平均价", "*", boundary);

                            printer.PrintVerticalLineWidthPen();
                            printer.PrintText("出售重量", "*", boundary);
                            printer.PrintVerticalLineWidthPen();
                            printer.PrintText("出售金额", "*", boundary);
                            printer.PrintVerticalLineWidthPen();
                            printer.PrintText("出售平均价", "*", boundary);

                            printer.PrintVerticalLineWidthPen();
                            printer.PrintText("余货重量", "*", boundary);
                            printer.PrintVerticalLineWidthPen();
                            printer.PrintText("余货吨数", "*", boundary);
                            printer.PrintVerticalLineWidthPen();
                            printer.PrintText("余货平均价", "*", boundary);
                            printer.PrintVerticalLineWidthPen();

                            // NewRow, a horizontal rule, then NewRow again separates each table
                            // row with a line. The same sequence ends every row below.
                            printer.NewRow();
                            printer.PrintHorizontalLineWidthPen();
                            printer.NewRow();

                            // Blank padding rows are printed too, and three spaces stand in for
                            // their empty feature name.
                            foreach (var feature in remainInfoViewModel.ShipperProductFeatures) {
                                //table
                                printer.PrintVerticalLineWidthPen();
                                printer.PrintText(CommonUtils.DefaultIfBlank(feature.FeatureName, "   "), "*", boundary);

                                printer.PrintVerticalLineWidthPen();
                                printer.PrintText(Convert.ToString(feature.CollectVolume), "*", boundary);
                                printer.PrintVerticalLineWidthPen();
                                printer.PrintText(Convert.ToString(feature.CollectPrice), "*", boundary);
                                printer.PrintVerticalLineWidthPen();
                                printer.PrintText(Convert.ToString(feature.CollectAvgPrice), "*", boundary);

                                printer.PrintVerticalLineWidthPen();
                                printer.PrintText(Convert.ToString(feature.SaleVolume), "*", boundary);
                                printer.PrintVerticalLineWidthPen();
                                printer.PrintText(Convert.ToString(feature.SalePrice), "*", boundary);
                                printer.PrintVerticalLineWidthPen();
                                printer.PrintText(Convert.ToString(feature.SaleAvgPrice), "*", boundary);

                                printer.PrintVerticalLineWidthPen();
                                printer.PrintText(Convert.ToString(feature.RemainVolume), "*", boundary);
                                printer.PrintVerticalLineWidthPen();
                                printer.PrintText(Convert.ToString(feature.RemainTonnage), "*", boundary);
                                printer.PrintVerticalLineWidthPen();
                                printer.PrintText(Convert.ToString(feature.RemainAvgPrice), "*", boundary);
                                printer.PrintVerticalLineWidthPen();
                                //table

                                printer.NewRow();
                                printer.PrintHorizontalLineWidthPen();
                                printer.NewRow();
                            }

                            // The total row reads the same first SumShipperProductFeatures entry
                            // that LoadOrder fills. It uses the ten-column layout with 总计 as its
                            // label.
                            var sumFeature = remainInfoViewModel.SumShipperProductFeatures.FirstOrDefault();
                            //table
                            printer.PrintVerticalLineWidthPen();
                            printer.PrintText("总计", "*", boundary);

                            printer.PrintVerticalLineWidthPen();
                            printer.PrintText(Convert.ToString(sumFeature.CollectVolume), "*", boundary);
                            printer.PrintVerticalLineWidthPen();
                            printer.PrintText(Convert.ToString(sumFeature.CollectPrice), "*", boundary);
                            printer.PrintVerticalLineWidthPen();
                            printer.PrintText(Convert.ToString(sumFeature.CollectAvgPrice), "*", boundary);

                            printer.PrintVerticalLineWidthPen();
                            printer.PrintText(Convert.ToString(sumFeature.SaleVolume), "*", boundary);
                            printer.PrintVerticalLineWidthPen();
                            printer.PrintText(Convert.ToString(sumFeature.SalePrice), "*", boundary);
                            printer.PrintVerticalLineWidthPen();
                            printer.PrintText(Convert.ToString(sumFeature.SaleAvgPrice), "*", boundary);

                            printer.PrintVerticalLineWidthPen();
                            printer.PrintText(Convert.ToString(sumFeature.RemainVolume), "*", boundary);
                            printer.PrintVerticalLineWidthPen();
                            printer.PrintText(Convert.ToString(sumFeature.RemainTonnage), "*", boundary);
                            printer.PrintVerticalLineWidthPen();
                            printer.PrintText(Convert.ToString(sumFeature.RemainAvgPrice), "*", boundary);
                            printer.PrintVerticalLineWidthPen();
                            //table

                            printer.NewRow();
                            printer.PrintHorizontalLineWidthPen();


                            //print
                            try {
                                // Only Start is inside the try. A failure while sending to the
                                // printer becomes an error message; exceptions raised while laying
                                // out the rows above are not caught here.
                                printer.Start();
                            }
                            catch (Exception ex) {
                                Growl.Error("打印出错了。原因：" + ex.Message, 3);
                            }
                        }

                        #endregion
                    }
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Returns the session fetch task itself, not its continuation, so awaiting it does not
        /// mean the view model has been updated yet. A blank company name is stored as an empty
        /// string; the contact name and phone are copied as they are.
        /// </summary>
        public Task<Syrenix.Biz.Model.Lite.AuthorityLite> RefreshPurchaser() {
            var remainInfoViewModel = DataContext as RemainInfoViewModel;
            var task = Task.Run(() => Syrenix.Biz.Support.LocalSession.Authority); // 获取采购商信息
            task.ContinueWith(task1 => {
                if (task1.Succeeded()) {
                    var result = task1.Result;
                    remainInfoViewModel.CompanyName = string.IsNullOrWhiteSpace(result.CompanyName)
                        ? string.Empty
                        : result.CompanyName;
                    remainInfoViewModel.ContactName = result.CompanyContact;
                    remainInfoViewModel.ContactPhone = result.CompanyContactPhone;
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());
            return task;
        }


        private void RemainInfoDialog_OnLoaded(object sender, RoutedEventArgs e) {
            // The returned task is not awaited. The company fields fill in whenever the
            // continuation runs, which may be after a print has already used the old name.
            RefreshPurchaser();
        }

        private void BtnClose_OnClick(object sender, RoutedEventArgs e) {
            // Closes by hiding the host named MainDialogHost, so the dialog must have been shown
            // in that host.
            DialogHost.Hide("MainDialogHost");
        }
    }
}
