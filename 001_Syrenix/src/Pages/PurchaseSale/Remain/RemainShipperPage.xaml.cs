/*
 * Drives a two-pane stock view: the left list pages through shippers with their remaining stock,
 * and the right grid pages through the products held by the selected shipper. On load, the view
 * model is cleared and the shipper query runs. Once it finishes, the first shipper is selected
 * automatically, and that selection loads the product filter and the product grid. Each remote
 * call runs on a worker queued through FutureUtils, and results are applied to the view model
 * through Dispatcher.Invoke. Both lists load further pages when scrolled to the bottom. The public
 * Show* methods open order dialogs that are created once and then reused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Pages.PurchaseSale.Collect;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.SDK.Future;
using Action = System.Action;
using Syrenix.Skin.Helper;
using Syrenix.ViewModels;
using Syrenix.ViewModels.PurchaseSale;
using Syrenix.ViewModels.PurchaseSale.Remain;

namespace Syrenix.Pages.PurchaseSale.Remain
{
    /// <summary>
    /// RemainShipperPage.xaml 的交互逻辑
    /// </summary>
    public partial class RemainShipperPage
    {
        /// <summary>
        /// 供应商-订单弹窗
        /// </summary>
        private RemainProductExOrderDialog remainProductExOrderDialog;

        /// <summary>
        /// 采购单详情编辑弹窗
        /// </summary>
        private CollectOrderDetailEditDialog collectOrderDetailDialog;

        /// <summary>
        /// 采购单查看弹窗
        /// </summary>
        private CollectOrderInfoDialog collectOrderInfoDialog;

        /// <summary>
        /// 采购单创建成功弹窗
        /// </summary>
        private CollectOrderSuccessDialog collectOrderSuccessDialog;

        /// <summary>
        /// 采购单删除弹窗
        /// </summary>
        private CollectOrderDeleteDialog collectOrderDeleteDialog;

        /// <summary>
        /// 供应商列表
        /// </summary>
        private ScrollViewer dataGridShipperScrollViewer;

        /// <summary>
        /// 货品列表
        /// </summary>
        private ScrollViewer dataGridProductScrollViewer;

        /// <summary>
        /// 供应商票货列表是否能刷新
        /// </summary>
        private bool canShipperRefreshPage = false;

        /// <summary>
        /// 货品列表是否能刷新
        /// </summary>
        private bool canProductRefreshPage = false;

        /// <summary>
        /// 供应商搜索锁
        /// </summary>
        private object _shipperSearchLock = new object();

        /// <summary>
        /// 第一次打开页面
        /// </summary>
        public static bool FirstRendered = false;

        /// <summary>
        /// 供应商列表是否正在搜索
        /// </summary>
        private bool _shipperSearching = false;

        public RemainShipperPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 页面加载完成-初始化数据
        /// </summary>
        private void RemainShipperPage_OnLoaded(object sender, RoutedEventArgs e)
        {
            // DataContext must already be a RemainShipperViewModel here; every refresh method
            // below casts the same way and uses the result without a null check.
            RemainShipperViewModel remainShipperViewModel = this.DataContext as RemainShipperViewModel;
            remainShipperViewModel.Keyword = null;
            remainShipperViewModel.ShipperRemainInfos.Clear();
            remainShipperViewModel.ShipperProducts.Clear();
            // Clearing the selection is what lets the shipper refresh auto-select the first row
            // later, which in turn raises SelectionChanged and loads the products.
            this.ListBoxShipperRemain.SelectedItem = null;
            this.RefreshShipperRemainData();
            // Both scroll viewers are looked up and cached here, after the page is loaded, because
            // the child ScrollViewer inside each list is only found by walking the visual tree.
            this.GetDataGridShipperScrollViewer();
            this.GetDataGridProductScrollViewer();
        }

        /// <summary>
        /// 单击查询供应商库存
        /// </summary>
        private void BtnSearchShipperRemainInfo_Click(object sender, RoutedEventArgs e)
        {
            this.RefreshShipperRemainData();
        }

        /// <summary>
        /// 获取供应商列表的滚动范围
        /// </summary>
        private ScrollViewer GetDataGridShipperScrollViewer()
        {
            // The lookup runs only while the cache is empty; later calls return the same
            // ScrollViewer, so it is used for ScrollToTop after each first-page load.
            if (this.dataGridShipperScrollViewer == null)
            {
                this.dataGridShipperScrollViewer = VisualHelper.GetChild<ScrollViewer>(this.ListBoxShipperRemain);
            }

            return this.dataGridShipperScrollViewer;
        }

        /// <summary>
        /// 获取货品列表的滚动范围
        /// </summary>
        private ScrollViewer GetDataGridProductScrollViewer()
        {
            if (this.dataGridProductScrollViewer == null)
            {
                this.dataGridProductScrollViewer = VisualHelper.GetChild<ScrollViewer>(this.DgProductRemains);
            }

            return this.dataGridProductScrollViewer;
        }

        /// <summary>
        /// 刷新货品数据
        /// </summary>
        public void RefreshProductData()
        {
            // Reloads the product grid from page one for the current shipper and product filter,
            // and reloads the totals shown with it. Called when a shipper is selected and when the
            // product search button is clicked.
            RemainShipperViewModel remainShipperViewModel = this.DataContext as RemainShipperViewModel;

            // The assignment resets the view model's page counter to 1, so later scroll paging
            // continues from page 2.
            int pageIndex = (remainShipperViewModel.ProductPageIndex = 1);
            int pageSize = remainShipperViewModel.ProductPageSize;
            // Re-enables bottom-of-grid paging, which RefreshProductPageData turns off once a page
            // comes back empty.
            this.canProductRefreshPage = true;
            List<string> shipperIdList = this.GetSearchShipperIdList();
            // Only the first selected shipper is sent to the service, even if the list allows
            // several selections; with nothing selected this is null.
            string shipperId = shipperIdList.FirstOrDefault();
            // Selections are read here on the UI thread, before the work is queued, because the
            // worker lambdas must not touch the controls.
            List<String> productIdList = this.GetSearchProductIdList();

            // 查询结果异步(必须)
            IWorkItemResult mainWir = FutureUtils.QueueWorkItem(state =>
            {
                // The list and the summary are requested on two separate work items, so both
                // remote calls can be in flight together.
                BizVo<List<ShipperProductVo>> bizVo = GBiz.ExchangeRemainService.GetProductListByShipperId(shipperId, productIdList, pageIndex, pageSize);
                // On failure nothing is shown here; the error is reported by the summary work item
                // below, which reads this result.
                if (bizVo.Flag)
                {
                    List<ShipperProductVo> shipperProductVoList = bizVo.Data;
                    this.Dispatcher.Invoke(() =>
                    {
                        // The grid is cleared only once a successful page has arrived, so a failed
                        // query leaves the previous rows in place.
                        remainShipperViewModel.ShipperProducts.Clear();
                        foreach (ShipperProductVo shipperProductVo in shipperProductVoList)
                        {
                            ShipperProductViewModel shipperProductViewModel = new ShipperProductViewModel()
                            {
                                ProductId = shipperProductVo.ProductId,
                                ProductName = shipperProductVo.ProductName,
                                CollectVolume = shipperProductVo.CollectVolume,
                                SaleVolume = shipperProductVo.SaleVolume,
                                RemainVolume = shipperProductVo.RemainVolume,
                                RemainTonnage = shipperProductVo.RemainTunnage
                            };
                            remainShipperViewModel.ShipperProducts.Add(shipperProductViewModel);
                        }
                        this.GetDataGridProductScrollViewer().ScrollToTop();
                    });
                }
                return bizVo;
            });

            // 统计数据异步(必须)
            FutureUtils.QueueWorkItem(() =>
            {
                // The summary call passes fixed page arguments, 1 and 50, rather than the view
                // model's page values.
                BizVo<RemainDetailSummaryVo> statBizVo = GBiz.ExchangeRemainService.GetProductListSummaryByShipperId(shipperId, productIdList, 1, 50);
                // GetResult blocks this worker until the list query has returned. Only one error
                // is ever shown: a list failure is reported first and stops the method before the
                // summary result is checked.
                BizVo<List<ShipperProductVo>> listBizVo = mainWir.GetResult() as BizVo<List<ShipperProductVo>>;
                if (!listBizVo.Flag)
                {
                    UIHelper.HandleRemoteResult(listBizVo);
                    return;
                }

                if (!statBizVo.Flag)
                {
                    UIHelper.HandleRemoteResult(statBizVo);
                    return;
                }

                // 统计
                RemainDetailSummaryVo remainDetailSummaryVo = statBizVo.Data ?? new RemainDetailSummaryVo();

                this.Dispatcher.Invoke(() =>
                {
                    // 统计
                    remainShipperViewModel.TotalCollectPrice = remainDetailSummaryVo.TotalCollectPrice;
                    remainShipperViewModel.TotalCollectVolume = remainDetailSummaryVo.TotalCollectVolume;
                    remainShipperViewModel.TotalOrderNumber = remainDetailSummaryVo.TotalOrderNumber;
                    remainShipperViewModel.TotalProductNumber = remainDetailSummaryVo.TotalProductNumber;
                    remainShipperViewModel.TotalShipperNumber = remainDetailSummaryVo.TotalShipperNumber;
                    remainShipperViewModel.TotalSaleVolume = remainDetailSummaryVo.TotalSaleVolume;
                    remainShipperViewModel.TotalSalePrice = remainDetailSummaryVo.TotalSalePrice;
                    remainShipperViewModel.TotalRemainVolume = remainDetailSummaryVo.TotalRemainVolume;
                    remainShipperViewModel.TotalRemainTonnage = remainDetailSummaryVo.TotalRemainTonnage;
                });
            }, priority: WorkItemPriority.Normal);
        }

        /// <summary>
        /// 刷新供应商库存数据
        /// </summary>
        public void RefreshShipperRemainData()
        {
            // Starts a fresh shipper search from page one using the current keyword. Repeated
            // clicks are ignored while a search is still running.
            RemainShipperViewModel remainShipperViewModel = this.DataContext as RemainShipperViewModel;
            string keyword = remainShipperViewModel.Keyword;
            // Resets the shipper page counter so that scroll paging restarts at page 2 after this
            // load.
            int pageIndex = (remainShipperViewModel.ShipperPageIndex = 1);
            int pageSize = remainShipperViewModel.ShipperPageSize;

            // 加双重锁
            if (this._shipperSearching == false)
            {
                lock (this._shipperSearchLock)
                {
                    if (this._shipperSearching == false)
                    {
                        this._shipperSearching = true;
                        this.canShipperRefreshPage = true;
                        IWorkItemResult mainWir = FutureUtils.QueueWorkItem((state) =>
                        {
                            BizVo<List<RemainShipperInfoVo>> bizVo = GBiz.ExchangeRemainService.GetRemainInfoByShipperPage(keyword, pageIndex, pageSize);
                            // The list is emptied before the result is checked, so a failed query
                            // leaves the shipper list empty rather than showing stale rows.
                            this.Dispatcher.Invoke(new Action(() => { remainShipperViewModel.ShipperRemainInfos.Clear(); }));
                            if (bizVo.Flag)
                            {
                                List<RemainShipperInfoVo> shipperRemainInfoVoList = bizVo.Data;
                                this.Dispatcher.Invoke(() =>
                                {
                                    // This second Clear runs in a later dispatcher call and
                                    // removes anything added between the two calls.
                                    remainShipperViewModel.ShipperRemainInfos.Clear();
                                    foreach (RemainShipperInfoVo shipperRemainInfoVo in shipperRemainInfoVoList)
                                    {
                                        ShipperRemainInfoViewModel shipperRemainInfoViewModel = new ShipperRemainInfoViewModel();
                                        shipperRemainInfoViewModel.ShipperId = shipperRemainInfoVo.ShipperId;
                                        shipperRemainInfoViewModel.ShipperName = shipperRemainInfoVo.ShipperName;
                                        shipperRemainInfoViewModel.ImageUrl = shipperRemainInfoVo.ShipperImgUrl;
                                        shipperRemainInfoViewModel.ShipperPhone = shipperRemainInfoVo.ShipperPhone;
                                        shipperRemainInfoViewModel.ProductNumber = shipperRemainInfoVo.ProductNumber;
                                        shipperRemainInfoViewModel.FeatureNumber = shipperRemainInfoVo.FeatureNumber;
                                        shipperRemainInfoViewModel.RemainVolume = shipperRemainInfoVo.RemainVolume;
                                        shipperRemainInfoViewModel.RemainTonnage = shipperRemainInfoVo.RemainTunnage;
                                        remainShipperViewModel.ShipperRemainInfos.Add(shipperRemainInfoViewModel);
                                    }
                                    // Scrolling to the top after a fresh load keeps the new first
                                    // page in view; otherwise the previous offset could sit at the
                                    // bottom and trigger paging straight away.
                                    this.GetDataGridShipperScrollViewer().ScrollToTop();
                                });
                            }
                            return bizVo;
                        });

                        // The busy indicator is shown on the calling UI thread and hidden from the
                        // worker through the dispatcher once both results are in, whichever way
                        // the search ends.
                        BusyIndicator.Show();
                        FutureUtils.QueueWorkItem(() =>
                        {
                            BizVo<RemainShipperInfoSummaryVo> statBizVo = GBiz.ExchangeRemainService.GetRemainInfoSummaryByShipper(keyword);
                            // Waits for the list work item, so the selection check further down
                            // sees the newly filled ShipperRemainInfos.
                            BizVo<List<RemainShipperInfoVo>> listBizVo = mainWir.GetResult() as BizVo<List<RemainShipperInfoVo>>;
                            this.Dispatcher.Invoke(() => { BusyIndicator.Hide(); });
                            if (!listBizVo.Flag)
                            {
                                // The search flag must be cleared on every early return; otherwise
                                // the next call to RefreshShipperRemainData would be skipped.
                                this._shipperSearching = false;
                                UIHelper.HandleRemoteResult(listBizVo);
                                return;
                            }

                            if (!statBizVo.Flag)
                            {
                                this._shipperSearching = false;
                                UIHelper.HandleRemoteResult(statBizVo);
                                return;
                            }

                            // 统计
                            RemainShipperInfoSummaryVo summaryVo = statBizVo.Data ?? new RemainShipperInfoSummaryVo();
                            this.Dispatcher.Invoke(() =>
                            {
                                remainShipperViewModel.TotalShipperProductNumber = summaryVo.TotalProductNumber;
                                remainShipperViewModel.TotalShipperRemainTunnage = summaryVo.TotalRemainTunnage;
                                remainShipperViewModel.TotalShipperShipperNumber = summaryVo.TotalShipperNumber;
                                remainShipperViewModel.TotalShipperRemainVolume = summaryVo.TotalRemainVolume;
                                // The first shipper is selected only when rows exist and nothing
                                // is selected yet. Setting SelectedItem raises
                                // ListBoxShipperRemain_OnSelectionChanged, which loads that
                                // shipper's products and grid.
                                if (remainShipperViewModel.ShipperRemainInfos.Count > 0 && this.ListBoxShipperRemain.SelectedItem == null)
                                {
                                    this.ListBoxShipperRemain.SelectedItem = remainShipperViewModel.ShipperRemainInfos.FirstOrDefault();
                                }
                            });
                            // Cleared after the dispatcher call has finished, so a new search
                            // cannot start until the totals and the auto-selection are applied.
                            this._shipperSearching = false;
                        }, priority: WorkItemPriority.Normal);
                    }
                }
            }
        }

        /// <summary>
        /// 刷新供应商搜索的货品
        /// </summary>
        public void RefreshSearchProducts()
        {
            // Reloads the product filter choices in ChkCboProducts with every product of the first
            // selected shipper. It runs on its own work item, alongside RefreshProductData.
            RemainShipperViewModel remainShipperViewModel = this.DataContext as RemainShipperViewModel;
            List<string> shipperIdList = this.GetSearchShipperIdList();
            string shipperId = shipperIdList.FirstOrDefault();

            FutureUtils.QueueWorkItem(() =>
            {
                // 获取货品
                BizVo<List<ProductVo>> bizVo = GBiz.ExchangeRemainService.GetProductSimpleListByShipperId(shipperId);
                if (!bizVo.Flag)
                {
                    // The dispatcher lambda returns the handler's result only so that Invoke can
                    // take it as a function; the value is discarded.
                    this.Dispatcher.Invoke(() =>
                    {
                        return UIHelper.HandleRemoteResult(bizVo);
                    });
                    return;
                }
                List<ProductVo> productVoList = bizVo.Data;
                this.Dispatcher.Invoke(() =>
                {
                    // The options are cleared even when the call returns no products, so a shipper
                    // without products leaves the filter empty rather than showing the previous
                    // shipper's items.
                    remainShipperViewModel.Products.Clear();
                    if (productVoList != null && productVoList.Count > 0)
                    {
                        foreach (ProductVo productVo in productVoList)
                        {
                            ProductViewModel productViewModel = new ProductViewModel()
                            {
                                Id = productVo.Id,
                                Name = productVo.Name
                            };
                            remainShipperViewModel.Products.Add(productViewModel);
                        }
                    }
                });
            }, priority: WorkItemPriority.Normal);
        }

        /// <summary>
        /// 获取已选择货品的Id列表
        /// </summary>
        private List<String> GetSearchProductIdList()
        {
            // OfType skips any selected entry that is not a ProductViewModel. With no selection
            // this returns an empty list, which is passed to the service as is.
            List<string> productIds = this.ChkCboProducts.SelectedItems.OfType<ProductViewModel>().Select(p => p.Id).ToList();
            return productIds;
        }

        /// <summary>
        /// 获取已选择供应商的Id列表
        /// </summary>
        private List<string> GetSearchShipperIdList()
        {
            // Returns IDs in selection order; callers use only the first one.
            List<string> shipperIds = this.ListBoxShipperRemain.SelectedItems.OfType<ShipperRemainInfoViewModel>().Select(s => s.ShipperId).ToList();
            return shipperIds;
        }

        /// <summary>
        /// 刷新货品
        /// </summary>
        private void BtnSearchProduct_Click(object sender, RoutedEventArgs e)
        {
            this.RefreshProductData();
        }

        /// <summary>
        /// 单击采购单
        /// </summary>
        private void BtnProductExOrder_Click(object sender, RoutedEventArgs e)
        {
            // The row's view model comes from the clicked button's DataContext, which is the grid
            // row it sits in.
            ShipperProductViewModel shipperProductViewModel = (sender as Button).DataContext as ShipperProductViewModel;
            if (this.remainProductExOrderDialog == null)
            {
                // Created once with this page as owner and reused; Load replaces its contents on
                // each click.
                this.remainProductExOrderDialog = new RemainProductExOrderDialog(this);
            }

            // The shipper is taken from the current list selection, because a product row does not
            // hold its shipper's ID or name.
            ShipperRemainInfoViewModel shipperRemainInfoViewModel = this.ListBoxShipperRemain.SelectedItems.OfType<ShipperRemainInfoViewModel>().FirstOrDefault();
            this.remainProductExOrderDialog.Load(shipperRemainInfoViewModel.ShipperId, shipperRemainInfoViewModel.ShipperName, shipperProductViewModel.ProductId, shipperProductViewModel.ProductName);
            DialogHost.Show(this.remainProductExOrderDialog, true);
        }

        /// <summary>
        /// 单击选择供应商
        /// </summary>
        private void ListBoxShipperRemain_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Reacts only when an item was added to the selection, so clearing the selection, as
            // on load or after a refresh, does not start a product query with no shipper.
            if (e.AddedItems != null && e.AddedItems.Count > 0)
            {
                RefreshSearchProducts();
                RefreshProductData();
            }
        }

        /// <summary>
        /// 显示采购单创建成功弹窗
        /// </summary>
        public void ShowSuccessDialog(string orderId, string orderSn)
        {
            // Each dialog is created lazily with this page as owner and reused on later calls; the
            // Load or Prepare call refreshes it for the given order before it is shown.
            if (this.collectOrderSuccessDialog == null)
            {
                this.collectOrderSuccessDialog = new CollectOrderSuccessDialog(this);
            }

            this.collectOrderSuccessDialog.LoadCollectOrder(orderId);
            DialogHost.Show(this.collectOrderSuccessDialog);
        }

        /// <summary>
        /// 显示采购单详情弹窗
        /// </summary>
        public void ShowInfoDialog(string orderId)
        {
            if (this.collectOrderInfoDialog == null)
            {
                this.collectOrderInfoDialog = new CollectOrderInfoDialog(this);
            }

            this.collectOrderInfoDialog.LoadOrder(orderId);
            DialogHost.Show(this.collectOrderInfoDialog);
        }

        /// <summary>
        /// 显示采购单删除弹窗
        /// </summary>
        public void ShowDeleteDialog(string orderId, string orderItemId, Action<string, bool> postDeleteAction = null)
        {
            if (this.collectOrderDeleteDialog == null)
            {
                this.collectOrderDeleteDialog = new CollectOrderDeleteDialog(this);
            }

            // Assigned on every call, so omitting the callback clears one left by an earlier call
            // on the reused dialog.
            this.collectOrderDeleteDialog.OnPostDeleteAction = postDeleteAction;
            this.collectOrderDeleteDialog.LoadOrder(orderId);
            DialogHost.Show(this.collectOrderDeleteDialog);
        }

        /// <summary>
        /// 显示编辑明细弹窗
        /// </summary>
        public void ShowEditDetailDialog(string orderId)
        {
            if (this.collectOrderDetailDialog == null)
            {
                this.collectOrderDetailDialog = new CollectOrderDetailEditDialog(this);
            }

            this.collectOrderDetailDialog.PrepareEditCollectOrder(orderId);
            DialogHost.Show(this.collectOrderDetailDialog);
        }

        /// <summary>
        /// 供应商列表滚动
        /// </summary>
        private void ListBox_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            ScrollViewer scrollViewer = e.OriginalSource as ScrollViewer;
            // Only vertical movement counts. Adding items changes the extent without moving the
            // offset, so appending a page does not retrigger this handler by itself.
            if (e.VerticalChange != 0)
            {
                double offset = e.VerticalOffset;
                double scrollableHeight = scrollViewer.ScrollableHeight;
                // Paging starts only when the offset exactly equals ScrollableHeight, which means
                // the view is at the bottom. For example, with ScrollableHeight 340, stopping at
                // 339.5 does not load, while reaching 340 does.
                if (offset == scrollableHeight && this.canShipperRefreshPage)
                {
                    this.RefreshShipperPageData();
                }
            }
        }

        /// <summary>
        /// 刷新新供应商数据
        /// </summary>
        private void RefreshShipperPageData()
        {
            // Appends the next shipper page to the list without clearing it. Because it is not
            // guarded by the search flag, a bottom scroll during a fresh search can run alongside
            // it.
            RemainShipperViewModel remainShipperViewModel = this.DataContext as RemainShipperViewModel;
            string keyword = remainShipperViewModel.Keyword;
            // The page index is incremented before the request. For example, after a fresh load at
            // page 1, the first bottom scroll asks for page 2, and the next one asks for page 3.
            int pageIndex = (remainShipperViewModel.ShipperPageIndex += 1);
            int pageSize = remainShipperViewModel.ShipperPageSize;

            // 查询结果异步(必须)
            FutureUtils.QueueWorkItem(() =>
            {
                BizVo<List<RemainShipperInfoVo>> bizVo = GBiz.ExchangeRemainService.GetRemainInfoByShipperPage(keyword, pageIndex, pageSize);
                if (!bizVo.Flag)
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        // 处理远程访问结果
                        return UIHelper.HandleRemoteResult(bizVo);
                    });
                    return;
                }

                // A null data list is treated as an empty page, so it ends paging below instead of
                // failing in the loop.
                List<RemainShipperInfoVo> shipperRemainInfoVoList = bizVo.Data ?? new List<RemainShipperInfoVo>();
                this.Dispatcher.Invoke(() =>
                {
                    foreach (RemainShipperInfoVo shipperRemainInfoVo in shipperRemainInfoVoList)
                    {
                        ShipperRemainInfoViewModel shipperRemainInfoViewModel = new ShipperRemainInfoViewModel();
                        shipperRemainInfoViewModel.ShipperId = shipperRemainInfoVo.ShipperId;
                        shipperRemainInfoViewModel.ShipperName = shipperRemainInfoVo.ShipperName;
                        shipperRemainInfoViewModel.ImageUrl = shipperRemainInfoVo.ShipperImgUrl;
                        shipperRemainInfoViewModel.ShipperPhone = shipperRemainInfoVo.ShipperPhone;
                        shipperRemainInfoViewModel.ProductNumber = shipperRemainInfoVo.ProductNumber;
                        shipperRemainInfoViewModel.FeatureNumber = shipperRemainInfoVo.FeatureNumber;
                        shipperRemainInfoViewModel.RemainVolume = shipperRemainInfoVo.RemainVolume;
                        shipperRemainInfoViewModel.RemainTonnage = shipperRemainInfoVo.RemainTunnage;
                        remainShipperViewModel.ShipperRemainInfos.Add(shipperRemainInfoViewModel);
                    }
                });

                // Invoke has already run synchronously, so this check follows the append. An empty
                // page stops further shipper paging until RefreshShipperRemainData turns it back
                // on.
                if (shipperRemainInfoVoList == null || shipperRemainInfoVoList.Count == 0)
                {
                    this.canShipperRefreshPage = false;
                }
            }, priority: WorkItemPriority.Normal);
        }

        /// <summary>
        /// 货品列表滚动
        /// </summary>
        private void DataGrid_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Same bottom-of-view rule as the shipper list, applied to the product grid and its
            // own paging flag.
            ScrollViewer scrollViewer = e.OriginalSource as ScrollViewer;
            if (e.VerticalChange != 0)
            {
                double offset = e.VerticalOffset;
                double scrollableHeight = scrollViewer.ScrollableHeight;
                if (offset == scrollableHeight && this.canProductRefreshPage)
                {
                    this.RefreshProductPageData();
                }
            }
        }

        /// <summary>
        /// 刷新新货品数据
        /// </summary>
        private void RefreshProductPageData()
        {
            // Appends the next product page for the same shipper and product filter, read again
            // from the controls at the time of the scroll.
            RemainShipperViewModel remainShipperViewModel = this.DataContext as RemainShipperViewModel;
            // Incremented before the request. After RefreshProductData resets it to 1, the first
            // bottom scroll fetches page 2.
            int pageIndex = (remainShipperViewModel.ProductPageIndex += 1);
            int pageSize = remainShipperViewModel.ProductPageSize;

            // 查询条件
            List<string> shipperIdList = this.GetSearchShipperIdList();
            string shipperId = shipperIdList.FirstOrDefault();
            List<String> productIdList = this.GetSearchProductIdList();

            FutureUtils.QueueWorkItem(() =>
            {
                // 获取货品
                BizVo<List<ShipperProductVo>> bizVo = GBiz.ExchangeRemainService.GetProductListByShipperId(shipperId, productIdList, pageIndex, pageSize);
                if (!bizVo.Flag)
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        // 处理远程访问结果
                        return UIHelper.HandleRemoteResult(bizVo);
                    });
                    return;
                }

                // Null data becomes an empty list, so the empty check below ends paging.
                List<ShipperProductVo> shipperProductVoList = bizVo.Data ?? new List<ShipperProductVo>();
                this.Dispatcher.Invoke(() =>
                {
                    foreach (ShipperProductVo shipperProductVo in shipperProductVoList)
                    {
                        ShipperProductViewModel shipperProductViewModel = new ShipperProductViewModel()
                        {
                            ProductId = shipperProductVo.ProductId,
                            ProductName = shipperProductVo.ProductName,
                            CollectVolume = shipperProductVo.CollectVolume,
                            SaleVolume = shipperProductVo.SaleVolume,
                            RemainVolume = shipperProductVo.RemainVolume,
                            RemainTonnage = shipperProductVo.RemainTunnage
                        };
                        remainShipperViewModel.ShipperProducts.Add(shipperProductViewModel);
                    }
                });

                // An empty page switches off product paging until the next call to
                // RefreshProductData sets the flag again.
                if (shipperProductVoList == null || shipperProductVoList.Count == 0)
                {
                    this.canProductRefreshPage = false;
                }
            }, priority: WorkItemPriority.Normal);
        }

        /// <summary>
        /// 点击重置
        /// </summary>
        private void BtnReset_OnClick(object sender, RoutedEventArgs e)
        {
            // Only the product filter selection is cleared; the grid keeps its rows until the next
            // search or shipper selection.
            this.ChkCboProducts.SelectedItems.Clear();
        }
    }
}
