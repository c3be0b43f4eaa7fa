/*
 * Drives the buyer list page. On navigation it clears the keyword, loads business counts into
 * BizCounts and loads the first page of buyers. Its buttons open one cached add/edit dialog or
 * delete dialog after a manage:buyer permission check. RefreshData restarts paging at page 1 with
 * the current keyword and order-count range and replaces the list, while scrolling the grid to its
 * bottom calls RefreshPageData to fetch the next page and append it. The canRefreshPage flag links
 * the two: RefreshData turns it on, an empty next page turns it off, and the scroll handler loads
 * more only while it is on. Service calls run on queued work items, and every change to the bound
 * collections goes back through Dispatcher.Invoke.
 */
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Skin.Helper;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels;
using Syrenix.ViewModels.Manage.Buyer;

namespace Syrenix.Pages.Manage.Buyer
{
    /// <summary>
    /// BuyerMainPage.xaml 的交互逻辑
    /// </summary>
    public partial class BuyerMainPage : Border, IPage
    {
        /// <summary>
        /// Created on first use and reused afterwards, so each open must prepare it again, either
        /// through PrepareAddBuyer/PrepareEditBuyer or through a new DataContext.
        /// </summary>
        private BuyerDetailDialog buyerDetailDialog;
        private BuyerDeleteDialog buyerDeleteDialog;

        /// <summary>
        /// 是否可以继续刷新页面
        /// </summary>
        private bool canRefreshPage = true;

        public BuyerMainPage()
        {
            InitializeComponent();
        }

        #region 页面事件
        private void BtnAddBuyer_Click(object sender, RoutedEventArgs e)
        {
            if (!UI.CheckPerms("manage:buyer"))
            {
                return;
            }
            if (this.buyerDetailDialog == null)
            {
                this.buyerDetailDialog = new BuyerDetailDialog(this);
            }
            this.buyerDetailDialog.PrepareAddBuyer();
            DialogHost.Show(this.buyerDetailDialog);
        }

        private void BtnSearch_Click(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        private void BtnEditBuyer_Click(object sender, RoutedEventArgs e)
        {
            if (!UI.CheckPerms("manage:buyer"))
            {
                return;
            }
            // The clicked button's DataContext is the row's BuyerViewModel, and its Id drives the
            // edit dialog's detail load.
            var button = sender as Button;
            if (this.buyerDetailDialog == null)
            {
                this.buyerDetailDialog = new BuyerDetailDialog(this);
            }
            var buyerViewModel = button.DataContext as BuyerViewModel;
            this.buyerDetailDialog.PrepareEditBuyer(buyerViewModel.Id);
            DialogHost.Show(this.buyerDetailDialog);
        }

        private void BtnDeleteBuyer_Click(object sender, RoutedEventArgs e)
        {
            if (!UI.CheckPerms("manage:buyer"))
            {
                return;
            }
            var button = sender as Button;
            if (this.buyerDeleteDialog == null)
            {
                this.buyerDeleteDialog = new BuyerDeleteDialog(this);
            }
            // The delete dialog is bound directly to the clicked row's view model, replacing
            // whichever row it showed last time.
            this.buyerDeleteDialog.DataContext = button.DataContext;
            DialogHost.Show(this.buyerDeleteDialog);
        }

        private void BuyerMainPage_OnLoaded(object sender, RoutedEventArgs e)
        {
        }

        #endregion

        #region 页面生命周期

        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {
        }

        public void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        public void OnSelfNavigated(NavigationEventArgs e)
        {
        }

        public void OnNavigatedTo(NavigationEventArgs e)
        {
            var buyerMainViewModel = DataContext as BuyerMainViewModel;
            // The keyword is cleared on every arrival, so the list loads without a keyword filter;
            // the order-count bounds keep their previous values.
            buyerMainViewModel.Keyword = null;
            //异步加载
            SDK.Future.FutureUtils.QueueWorkItem(() =>
            {
                var dataValueVoList = GBiz.DataConstantService.GetBizCounts();
                Dispatcher.Invoke(() =>
                {
                    // Old counts are cleared even when the new list is null or empty, and
                    // BizCountValue is then left unchanged; otherwise it takes the first entry's
                    // DataValue.
                    buyerMainViewModel.BizCounts.Clear();
                    if (dataValueVoList != null && dataValueVoList.Count > 0)
                    {
                        foreach (var dataValueVo in dataValueVoList)
                        {
                            var dataValueViewModel = new DataValueViewModel()
                            {
                                DataName = dataValueVo.DataName,
                                DataValue = dataValueVo.DataValue
                            };
                            buyerMainViewModel.BizCounts.Add(dataValueViewModel);
                        }
                        buyerMainViewModel.BizCountValue = dataValueVoList[0].DataValue;
                    }
                });
            });

            // RefreshData does not wait for the counts load queued above.
            RefreshData();

        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }

        #endregion 

        private ScrollViewer dataGridScrollViewer = null;
        /// <summary>
        /// Looks up the grid's inner ScrollViewer through the visual tree on the first call and
        /// caches it; RefreshData uses it to jump back to the top after replacing rows.
        /// </summary>
        private ScrollViewer GetDataGridScrollViewer()
        {
            if (this.dataGridScrollViewer == null)
            {
                this.dataGridScrollViewer =
                VisualHelper.GetChild<ScrollViewer>(DgBuyerRecord);
            }
            return this.dataGridScrollViewer;
        }

        public void RefreshData()
        {
            var buyerMainViewModel = DataContext as BuyerMainViewModel;
            //重置刷新
            this.canRefreshPage = true;
            // Filters are read into locals on the UI thread, so the worker uses the values as they
            // were at the time of the call and not any later edits.
            var keyword = buyerMainViewModel.Keyword;
            var startOrderCount = buyerMainViewModel.StartOrderCount;
            var endOrderCount = buyerMainViewModel.EndOrderCount;
            // PageIndex is reset to 1 in the view model as well as captured, so the next
            // RefreshPageData increments it from 1 and requests page 2.
            var pageIndex = buyerMainViewModel.PageIndex = 1;
            var pageSize = buyerMainViewModel.PageSize;
            BusyIndicator.Show();
            //异步加载
            SDK.Future.FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.BuyerService.GetAllByPage(keyword, startOrderCount, endOrderCount, pageIndex, pageSize);
                //主线程中隐藏指示器
                Dispatcher.Invoke(() =>
                {
                    // The indicator is hidden before Flag is checked, so it goes away on both
                    // failure and success.
                    BusyIndicator.Hide();
                });
                if (!bizVo.Flag)
                {
                    Dispatcher.Invoke(() =>
                    {
                        return UIHelper.HandleRemoteResult(bizVo);
                    });
                    return;
                }
                var buyerVoList = bizVo.Data;
                //主线程中去设置数据
                Dispatcher.Invoke(() =>
                {
                    // Clear-then-add replaces the whole list with page 1; the grid is then
                    // scrolled back to the top.
                    buyerMainViewModel.BuyerCollection.Clear();
                    foreach (var buyerVo in buyerVoList)
                    {
                        var viewModel = new BuyerViewModel()
                        {
                            Id = buyerVo.Id,
                            Name = buyerVo.Name,
                            Phone = buyerVo.Phone,
                            ExchangeOrderCount = buyerVo.ExchangeOrderCount,
                            Description = buyerVo.Description,
                            ExchangeOrderVolume = buyerVo.ExchangeOrderVolume,
                            ExchangeLastTime = buyerVo.ExchangeLastTime,
                            ExchangeOrderPrice = buyerVo.ExchangeOrderPrice
                        };
                        buyerMainViewModel.BuyerCollection.Add(viewModel);
                    }
                    this.GetDataGridScrollViewer().ScrollToTop();
                });
            });
        }

        private void DataGrid_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            var scrollViewer = e.OriginalSource as ScrollViewer;
            //垂直滚动大小改变
            if (e.VerticalChange != 0)
            {
                var verticalOffset = e.VerticalOffset;
                var scrollableHeight = scrollViewer.ScrollableHeight;
                // More rows load only when a vertical scroll lands exactly at the bottom
                // (VerticalOffset equals ScrollableHeight) and paging has not been stopped; a
                // horizontal-only scroll has VerticalChange 0 and is ignored.
                if (verticalOffset == scrollableHeight && this.canRefreshPage)
                {
                    //刷新更多数据
                    this.RefreshPageData();
                }
            }
        }

        private void RefreshPageData()
        {
            var buyerMainViewModel = DataContext as BuyerMainViewModel;
            var keyword = buyerMainViewModel.Keyword;
            var startOrderCount = buyerMainViewModel.StartOrderCount;
            var endOrderCount = buyerMainViewModel.EndOrderCount;
            // The pre-increment on the UI thread gives each call its own page number. For example,
            // after RefreshData sets 1, the first bottom hit requests page 2 and the next requests
            // page 3, even if the earlier request has not returned.
            var pageIndex = ++buyerMainViewModel.PageIndex;
            var pageSize = buyerMainViewModel.PageSize;
            //异步加载
            SDK.Future.FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.BuyerService.GetAllByPage(keyword, startOrderCount, endOrderCount, pageIndex, pageSize);
                // No busy indicator is shown for appended pages; when Flag is false the error is
                // reported on the UI thread and nothing is appended.
                if (!bizVo.Flag)
                {
                    Dispatcher.Invoke(() =>
                    {
                        return UIHelper.HandleRemoteResult(bizVo);
                    });
                    return;
                }
                var buyerVoList = bizVo.Data;
                //主线程中去设置数据
                Dispatcher.Invoke(() =>
                {
                    // A null page appends nothing, and the check below then stops further paging.
                    if (buyerVoList == null)
                    {
                        return;
                    }
                    foreach (var buyerVo in buyerVoList)
                    {
                        var viewModel = new BuyerViewModel()
                        {
                            Id = buyerVo.Id,
                            Name = buyerVo.Name,
                            Phone = buyerVo.Phone,
                            ExchangeOrderCount = buyerVo.ExchangeOrderCount,
                            Description = buyerVo.Description,
                            ExchangeOrderVolume = buyerVo.ExchangeOrderVolume,
                            ExchangeLastTime = buyerVo.ExchangeLastTime,
                            ExchangeOrderPrice = buyerVo.ExchangeOrderPrice
                        };
                        buyerMainViewModel.BuyerCollection.Add(viewModel);
                    }
                });

                // Dispatcher.Invoke is synchronous, so this runs after the rows above have been
                // appended. A null or empty page marks the end of the data: canRefreshPage stays
                // false until the next RefreshData, so further bottom scrolls do nothing.
                if (buyerVoList == null || buyerVoList.Count == 0)
                {
                    this.canRefreshPage = false;
                }
            });
        }
    }
}
