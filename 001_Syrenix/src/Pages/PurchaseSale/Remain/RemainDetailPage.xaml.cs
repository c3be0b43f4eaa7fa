/*
 * Shows a paged grid of stock detail rows, one row per shipper and product, plus summary totals,
 * filtered by an optional date range and by shippers and products picked in two check-combo boxes.
 * Each picked item also appears as a tag, and removing a tag unpicks the item. RefreshData resets
 * to page 1, starts the page query and the summary query on worker threads, and pushes their
 * results onto the UI thread through the Dispatcher. Scrolling to the very bottom calls
 * RefreshPageData, which appends the next page until an empty page turns paging off. The searching
 * and canNextRefreshPage fields and the view model's PageIndex are the state these paths share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Syrenix.Biz.Support;
using Syrenix.Skin.Helper;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Utils;
using Syrenix.Pages.Common;
using Syrenix.SDK.Future;
using Syrenix.ViewModels;
using Syrenix.ViewModels.Common;
using Syrenix.ViewModels.PurchaseSale;
using Syrenix.ViewModels.PurchaseSale.Remain;

namespace Syrenix.Pages.PurchaseSale.Remain
{
    /// <summary>
    /// 库存明细
    /// </summary>
    public partial class RemainDetailPage : Border
    {
        /// <summary>
        /// Filled lazily by GetDataGridScrollViewer from the DataGrid's visual tree, then reused
        /// for scrolling.
        /// </summary>
        private ScrollViewer dataGridScrollViewer;
        /// <summary>
        /// Created on the first double-click and reused by later ones, each of which reloads it
        /// with the clicked row.
        /// </summary>
        private RemainInfoDialog remainInfoDialog;
        /// <summary>
        /// Set inside the lock by RefreshData and cleared by its summary work item after the page
        /// query has finished, so a search or load arriving meanwhile is dropped.
        /// </summary>
        private bool searching = false;
        /// <summary>
        /// Re-enabled by each RefreshData and cleared when a page comes back null or empty, so
        /// bottom scrolling stops asking for pages past the end.
        /// </summary>
        private bool canNextRefreshPage = true;
        private object searchLock = new object();
        /// <summary>
        /// Static, so it is shared by every instance: only the first Loaded in the process triggers
        /// the automatic refresh, and later instances start empty until searched.
        /// </summary>
        public static bool FirstRendered = false;

        public RemainDetailPage()
        {
            InitializeComponent();
        }

        private void RemainDetailPage_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire more than once, and the flag limits the automatic load to one.
            if (!FirstRendered)
            {
                FirstRendered = true;
                RefreshData();
            }
        }

        private ScrollViewer GetDataGridScrollViewer()
        {
            // A null result is not cached, so the lookup runs again on the next call.
            if (dataGridScrollViewer == null)
            {
                dataGridScrollViewer = VisualHelper.GetChild<ScrollViewer>(DgRemainDetails);
            }
            return dataGridScrollViewer;
        }

        /// <summary>
        /// A double-click on a row opens its 余货单 (grades, and printing).
        /// </summary>
        private void DgRemainDetails_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Nothing happens when no row is selected or the selection is not a
            // ShipperProductViewModel.
            if (!(DgRemainDetails.SelectedItem is ShipperProductViewModel row))
            {
                return;
            }
            if (remainInfoDialog == null)
            {
                remainInfoDialog = new RemainInfoDialog();
            }
            // The row's shipper and product are loaded into the reused dialog before it is shown,
            // so it never shows the previous row.
            remainInfoDialog.LoadOrder(row.ShipperId, row.ProductId, row.ShipperName, row.ProductName);
            DialogHost.Show(remainInfoDialog);
        }

        #region 查询条件搜索

        /// <summary>
        /// The shipper list is fetched afresh each time the drop-down opens. It is merged into the
        /// existing Shippers collection in place instead of replacing it, so instances already held
        /// in SelectedItems and used as tag parameters keep their identity.
        /// </summary>
        private void ChkCboShippers_OnDropDownOpened(object sender, EventArgs e)
        {
            var pageViewModel = DataContext as RemainDetailViewModel;
            ChkCboShippers.IsLoading = true;
            FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.ShipperService.GetSimpleList(-1);
                // The bound collection has to be changed on the UI thread. IsLoading is cleared
                // before the result is checked, so the spinner also stops on failure.
                Dispatcher.BeginInvoke(new System.Action(() =>
                {
                    ChkCboShippers.IsLoading = false;
                    if (!bizVo.Flag) return;
                    var shipperVos = bizVo.Data;
                    // A failed or empty result leaves the current entries untouched, with no
                    // additions and no removals.
                    if (shipperVos == null || shipperVos.Count <= 0) return;
                    foreach (var shipperVo in shipperVos)
                    {
                        var sv = pageViewModel.Shippers.FirstOrDefault(x => x.Id == shipperVo.Id);
                        if (sv == null)
                        {
                            sv = new ShipperViewModel {Id = shipperVo.Id, Name = shipperVo.Name};
                            pageViewModel.Shippers.Add(sv);
                        }
                        else if (sv.Name != shipperVo.Name)
                        {
                            // Known shippers keep their instance and only pick up a renamed Name.
                            sv.Name = shipperVo.Name;
                        }
                    }

                    // A snapshot is iterated because removing from the collection while
                    // enumerating it would throw.
                    var delSvs = pageViewModel.Shippers.ToList();
                    foreach (var delSv in delSvs)
                    {
                        // With Shippers {A, B} and a server result {B, C}, C was added above, B is
                        // kept and A is removed here.
                        if (shipperVos.All(x => x.Id != delSv.Id))
                        {
                            pageViewModel.Shippers.Remove(delSv);
                        }
                    }
                }));
            }, WorkItemPriority.AboveNormal);
        }

        /// <summary>
        /// Checking an item adds a tag labelled with its Name, and unchecking removes the tag keyed
        /// by that same object.
        /// </summary>
        private void ChkCboShippers_OnSelectionChanged(object sender, ItemSelectionChangedEventArgs e)
        {
            if (e.Item != null)
            {
                if (e.IsSelected)
                {
                    AddSearchTags((e.Item as ShipperViewModel).Name, e.Item);
                }
                else
                {
                    RemoveSearchTags(e.Item);
                }
            }
        }

        /// <summary>
        /// Works like the shipper drop-down, except that products already present keep their old
        /// Name, since only missing ids are added.
        /// </summary>
        private void ChkCboProducts_OnDropDownOpened(object sender, EventArgs e)
        {
            var pageViewModel = DataContext as RemainDetailViewModel;
            ChkCboProducts.IsLoading = true;
            FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.ProductService.GetSimpleList(null, -1);
                Dispatcher.BeginInvoke(new System.Action(() =>
                {
                    ChkCboProducts.IsLoading = false;
                    if (!bizVo.Flag) return;
                    var productVos = bizVo.Data;
                    if (productVos != null && productVos.Count > 0)
                    {
                        foreach (var productVo in productVos)
                        {
                            var p = pageViewModel.Products.Any(x => x.Id == productVo.Id);
                            if (!p)
                            {
                                var pv = new ProductViewModel {Id = productVo.Id, Name = productVo.Name};
                                pageViewModel.Products.Add(pv);
                            }
                        }

                        var delProducts = pageViewModel.Products.ToList();
                        foreach (var delProduct in delProducts)
                        {
                            if (productVos.All(x => x.Id != delProduct.Id))
                            {
                                pageViewModel.Products.Remove(delProduct);
                            }
                        }
                    }
                }));
            }, WorkItemPriority.AboveNormal);
        }

        /// <summary>
        /// Same tag mirroring as the shipper box, keyed by the ProductViewModel instance.
        /// </summary>
        private void ChkCboProducts_OnSelectionChanged(object sender, ItemSelectionChangedEventArgs e)
        {
            if (e.Item != null)
            {
                if (e.IsSelected)
                {
                    AddSearchTags((e.Item as ProductViewModel).Name, e.Item);
                }
                else
                {
                    RemoveSearchTags(e.Item);
                }
            }
        }

        /// <summary>
        /// Removing a tag unpicks the matching item in whichever combo box its Parameter type
        /// belongs to. Parameters of other types are ignored.
        /// </summary>
        private void TagParts_OnRemoveTags(List<TagDataViewModel> tagDataViewModels)
        {
            foreach (var tagDataViewModel in tagDataViewModels)
            {
                if (tagDataViewModel.Parameter is ProductViewModel)
                {
                    ChkCboProducts.SelectedItems.Remove(tagDataViewModel.Parameter);
                }
                else if (tagDataViewModel.Parameter is ShipperViewModel)
                {
                    ChkCboShippers.SelectedItems.Remove(tagDataViewModel.Parameter);
                }
            }
        }
        #endregion

        #region 搜索这个页面的函数
        public void RefreshData()
        {
            // The first check is a cheap early exit. The check repeated inside the lock stops two
            // callers that both passed it from starting two searches.
            if (searching) return;
            lock (searchLock)
            {
                if (searching) return;
                searching = true;
                var pageViewModel = DataContext as RemainDetailViewModel;
                var startDateTime = pageViewModel.StartDateTime;
                // A missing date is sent as null, and a present one is formatted as yyyy-MM-dd
                // without the time.
                string sTime = startDateTime == null ? null : startDateTime.Value.ToString("yyyy-MM-dd");
                var endDateTime = pageViewModel.EndDateTime;
                string eTime = endDateTime == null ? null : endDateTime.Value.ToString("yyyy-MM-dd");
                // A new search always restarts at page 1 and re-enables bottom-scroll paging.
                int pageIndex = pageViewModel.PageIndex = 1;
                int pageSize = pageViewModel.PageSize;
                canNextRefreshPage = true;
                // Filters are read here on the UI thread, because the worker threads must not read
                // the controls' SelectedItems.
                var productIdList = GetSearchProductIdList();
                var shipperIdList = GetSearchShipperIdList();
                // The returned bizVo becomes this work item's result, which the summary work item
                // below waits on with GetResult.
                var mainWir = FutureUtils.QueueWorkItem(state =>
                {
                    var bizVo = GBiz.ExchangeRemainService.GetDetailByPage(sTime, eTime, shipperIdList, productIdList, pageIndex, pageSize);
                    Dispatcher.Invoke(new System.Action(() =>
                    {
                        // The grid is cleared before the result is checked, so a failed query
                        // leaves it empty.
                        pageViewModel.ShipperProducts.Clear();
                    }));
                    if (bizVo.Flag)
                    {
                        var shipperProductVoList = bizVo.Data;
                        Dispatcher.Invoke(new System.Action(() =>
                        {
                            if (shipperProductVoList != null)
                            {
                                foreach (var shipperProductVo in shipperProductVoList)
                                {
                                    var shipperProduct = new ShipperProductViewModel
                                    {
                                        ShipperId = shipperProductVo.ShipperId,
                                        ShipperName = shipperProductVo.ShipperName,
                                        ProductId = shipperProductVo.ProductId,
                                        ProductName = shipperProductVo.ProductName,
                                        CollectAmount = shipperProductVo.CollectAmount,
                                        CollectVolume = shipperProductVo.CollectVolume,
                                        CollectPrice = shipperProductVo.CollectPrice,
                                        CollectTunnage = shipperProductVo.CollectTunnage,
                                        CollectAvgPrice = shipperProductVo.CollectAvgPrice,
                                        SaleAmount = shipperProductVo.SaleAmount,
                                        SaleVolume = shipperProductVo.SaleVolume,
                                        SalePrice = shipperProductVo.SalePrice,
                                        SaleAvgPrice = shipperProductVo.SaleAvgPrice,
                                        SaleTunnage = shipperProductVo.SaleTunnage,
                                        RemainAmount = shipperProductVo.RemainAmount,
                                        RemainVolume = shipperProductVo.RemainVolume,
                                        RemainPrice = shipperProductVo.RemainPrice,
                                        RemainAvgPrice = shipperProductVo.RemainAvgPrice,
                                        RemainTonnage = shipperProductVo.RemainTunnage
                                    };
                                    pageViewModel.ShipperProducts.Add(shipperProduct);
                                }
                            }
                            // Scrolls back to the top only on success, so new results start at
                            // their first row.
                            GetDataGridScrollViewer().ScrollToTop();
                        }));
                    }
                    return bizVo;
                });

                // Shown here and hidden by the summary work item once both queries are done.
                BusyIndicator.Show(null, null);
                // The summary query runs alongside the page query and then waits for the page
                // query's result. Only after both have finished is searching cleared and the busy
                // indicator hidden.
                FutureUtils.QueueWorkItem(() =>
                {
                    var bizVo = GBiz.ExchangeRemainService.GetDetailSummaryBy(sTime, eTime, shipperIdList, productIdList);
                    // Relies on the page work item's result being this BizVo type, because the
                    // cast yields null otherwise.
                    var mainBizVo = mainWir.GetResult() as BizVo<List<ShipperProductVo>>;
                    searching = false;
                    Dispatcher.Invoke(new System.Action(() =>
                    {
                        BusyIndicator.Hide(null);
                    }));
                    // The page query's failure is reported first, and the summary's only when the
                    // page query succeeded, so at most one error is shown and the totals are then
                    // not updated.
                    if (!mainBizVo.Flag)
                    {
                        //如果查询失败
                        Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(mainBizVo));
                        return;
                    }
                    if (!bizVo.Flag)
                    {
                        //如果查询失败
                        Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(bizVo));
                        return;
                    }

                    var detailSummaryVo = bizVo.Data;
                    Dispatcher.Invoke(new System.Action(() =>
                    {
                        if (detailSummaryVo == null)
                        {
                            // A null summary is replaced by a fresh RemainDetailSummaryVo, so the
                            // totals take its values instead of keeping the previous search's
                            // numbers.
                            detailSummaryVo = new RemainDetailSummaryVo();
                        }
                        pageViewModel.TotalCollectPrice = detailSummaryVo.TotalCollectPrice;//采购金额
                        pageViewModel.TotalCollectVolume = detailSummaryVo.TotalCollectVolume;//采购数量
                        pageViewModel.TotalOrderNumber = detailSummaryVo.TotalOrderNumber;//进货批次数
                        pageViewModel.TotalProductNumber = detailSummaryVo.TotalProductNumber;//商品种类数
                        pageViewModel.TotalShipperNumber = detailSummaryVo.TotalShipperNumber;//供货商数量
                        pageViewModel.TotalSaleVolume = detailSummaryVo.TotalSaleVolume;//销售数量
                        pageViewModel.TotalSalePrice = detailSummaryVo.TotalSalePrice;//销售金额
                        pageViewModel.TotalRemainVolume = detailSummaryVo.TotalRemainVolume;//库存数量
                        // Derived from the remain volume divided by 2000 through CalcUtils.Div.
                        // For example, 5000 gives 2.5, subject to however Div rounds.
                        pageViewModel.TotalRemainTunnage = CalcUtils.Div(detailSummaryVo.TotalRemainVolume, 2000d);//库存吨数
                    }));
                }, WorkItemPriority.AboveNormal);
            }
        }

        /// <summary>
        /// The tag is keyed by the mv object itself, so RemoveSearchTags must be given the same
        /// instance.
        /// </summary>
        public void AddSearchTags(string tagName, Object mv) //增加条件tag标签
        {
            TagParts.AddTagByParameter(tagName, mv);
        }

        public void RemoveSearchTags(Object mv) //除去条件tag标签
        {
            TagParts.RemoveTagByParameter(mv);
        }

        /// <summary>
        /// 获取搜索的ProductId
        /// </summary>
        /// <returns></returns>
        private List<string> GetSearchProductIdList()
        {
            // Items of other types are skipped, and an empty list is returned when nothing is
            // picked.
            return ChkCboProducts.SelectedItems.OfType<ProductViewModel>().Select(p => p.Id).ToList();
        }

        /// <summary>
        /// 获取搜索的Shipper
        /// </summary>
        /// <returns></returns>
        private List<string> GetSearchShipperIdList()
        {
            return this.ChkCboShippers.SelectedItems.OfType<ShipperViewModel>().Select(s => s.Id).ToList();
        }
        #endregion
        #region 搜索按钮事件

        private void BtnSearch_Click(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        private void BtnReset_OnClick(object sender, RoutedEventArgs e)
        {
            // Only the two selections are cleared. The dates are kept, and no search runs until
            // Search is clicked.
            ChkCboProducts.SelectedItems.Clear();
            ChkCboShippers.SelectedItems.Clear();
        }

        #endregion

        #region DataGrid事件
        private void DataGrid_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            ScrollViewer scrollViewer = e.OriginalSource as ScrollViewer;
            // Scroll events with no vertical movement, such as a change in extent, are ignored.
            if (e.VerticalChange != 0d)
            {
                double contentVerticalOffset = e.VerticalOffset;
                double scrollableHeight = scrollViewer.ScrollableHeight;
                // The exact equality means the next page loads only when the view sits right at
                // the bottom. For example, with ScrollableHeight 800 a page is requested at offset
                // 800 but not at 799.5.
                if (contentVerticalOffset == scrollableHeight && canNextRefreshPage)
                {
                    //分页刷新
                    RefreshPageData();
                }
            }
        }

        private void RefreshPageData()
        {
            var pageViewModel = DataContext as RemainDetailViewModel;
            var startDateTime = pageViewModel.StartDateTime;
            string sTime = startDateTime == null ? null : startDateTime.Value.ToString("yyyy-MM-dd");
            var endDateTime = pageViewModel.EndDateTime;
            string eTime = endDateTime == null ? null : endDateTime.Value.ToString("yyyy-MM-dd");
            // PageIndex is increased before querying, so the first bottom scroll after RefreshData
            // asks for page 2, the next one for page 3, and so on.
            int pageIndex = ++pageViewModel.PageIndex;
            int pageSize = pageViewModel.PageSize;
            var productIdList = GetSearchProductIdList();
            var shipperIdList = GetSearchShipperIdList();
            FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.ExchangeRemainService.GetDetailByPage(sTime, eTime, shipperIdList, productIdList, pageIndex, pageSize);
                // On failure the error is shown and nothing is appended, while canNextRefreshPage
                // keeps its value.
                if (!bizVo.Flag)
                {
                    Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(bizVo));
                    return;
                }
                var shipperProductVoList = bizVo.Data;
                Dispatcher.Invoke(new System.Action(() =>
                {
                    // The offset is captured before rows are appended and restored afterwards, so
                    // the view stays where the user scrolled instead of jumping.
                    var verticalOffset = GetDataGridScrollViewer().VerticalOffset;
                    if (shipperProductVoList != null)
                    {
                        foreach (var shipperProductVo in shipperProductVoList)
                        {
                            var shipperProduct = new ShipperProductViewModel
                            {
                                ShipperId = shipperProductVo.ShipperId,
                                ShipperName = shipperProductVo.ShipperName,
                                ProductId = shipperProductVo.ProductId,
                                ProductName = shipperProductVo.ProductName,
                                CollectAmount = shipperProductVo.CollectAmount,
                                CollectVolume = shipperProductVo.CollectVolume,
                                CollectPrice = shipperProductVo.CollectPrice,
                                CollectTunnage = shipperProductVo.CollectTunnage,
                                CollectAvgPrice = shipperProductVo.CollectAvgPrice,
                                SaleAmount = shipperProductVo.SaleAmount,
                                SaleVolume = shipperProductVo.SaleVolume,
                                SalePrice = shipperProductVo.SalePrice,
                                SaleAvgPrice = shipperProductVo.SaleAvgPrice,
                                SaleTunnage = shipperProductVo.SaleTunnage,
                                RemainAmount = shipperProductVo.RemainAmount,
                                RemainVolume = shipperProductVo.RemainVolume,
                                RemainPrice = shipperProductVo.RemainPrice,
                                RemainAvgPrice = shipperProductVo.RemainAvgPrice,
                                RemainTonnage = shipperProductVo.RemainTunnage
                            };
                            pageViewModel.ShipperProducts.Add(shipperProduct);
                        }
                    }
                    GetDataGridScrollViewer().ScrollToVerticalOffset(verticalOffset);
                }));
                // A null or empty page turns paging off until the next RefreshData. The flag is
                // set on the worker thread after the Invoke above has returned.
                if (shipperProductVoList == null || shipperProductVoList.Count == 0)
                {
                    canNextRefreshPage = false;
                }
            }, WorkItemPriority.AboveNormal);
        }
        #endregion

        // 如果鼠标划过的时候，那么开启按钮
        private void BtnHint_OnMouseEnter(object sender, MouseEventArgs e)
        {
            // Hovering checks the toggle button so its hint opens while the pointer is over it. A
            // null IsChecked, the indeterminate state, is left as it is.
            var btnHint = sender as ToggleButton;
            if (btnHint != null && btnHint.IsChecked != null)
            {
                if (!btnHint.IsChecked.Value)
                {
                    btnHint.IsChecked = true;
                }
            }
        }

        // 如果鼠标离开的时候，那么关闭按钮
        private void BtnHint_OnMouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving unchecks the button, the counterpart of the mouse-enter handler, and it
            // again ignores the null IsChecked state.
            var btnHint = sender as ToggleButton;

            if (btnHint != null && btnHint.IsChecked != null)
            {
                if (btnHint.IsChecked.Value)
                {
                    btnHint.IsChecked = false;
                }
            }
        }
    }
}
