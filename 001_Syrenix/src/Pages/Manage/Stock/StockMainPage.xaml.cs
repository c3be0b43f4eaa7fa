/*
 * Lists stock records in a DataGrid with keyword search and endless scrolling. RefreshData reloads
 * from page 1, and reaching the bottom of the grid makes RefreshPageData append the next page
 * until an empty page stops it. Each fetch runs GBiz.StockService.GetAllPage on a task and maps
 * the returned StockVo items to StockViewModel rows in a continuation scheduled on the UI context.
 * The add, edit and delete buttons first check the "manage:stock" permission. They create their
 * dialogs once, reuse them, and pass this page in so the dialogs can call RefreshData. Deleting
 * first asks the service to send a validation code and shows the delete dialog only if that
 * request succeeds.
 */
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Pages.Manage.Shipper;
using Syrenix.Skin.Helper;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels;
using Syrenix.ViewModels.Manage.Stock;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace Syrenix.Pages.Manage.Stock
{
    public partial class StockMainPage : Border, IPage
    {
        /// <summary>
        /// 删除时只有一个
        /// </summary>
        private StockCheckOneDialog _stockCheckOneDialog;

        // 新增/编辑/删除弹框
        private StockDetailDialog stockDetailDialog;
        /// <summary>
        /// Created on the first delete click and then reused; its view model receives the Id of the
        /// row being deleted.
        /// </summary>
        private StockDeleteDialog stockDeleteDialog;

        /// <summary>
        /// Cached by GetDataGridScrollViewer after the first successful visual-tree lookup.
        /// </summary>
        private ScrollViewer dataGridScrollViewer;
        // 鼠标滚动是否能继续刷新
        private bool canRefreshPage = true;
        
        public StockMainPage()
        {
            InitializeComponent();
        }

        private void StockMainPage_OnLoaded(object sender, RoutedEventArgs e)
        {
            
        }

        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {

        }

        public void OnNavigatedFrom(NavigationEventArgs e)
        {

        }

        public void OnSelfNavigated(NavigationEventArgs e)
        {

        }

        /// <summary>
        /// Each arrival clears the keyword, so the list starts unfiltered from page 1.
        /// </summary>
        public void OnNavigatedTo(NavigationEventArgs e)
        {
            (DataContext as StockMainViewModel).Keyword = null;
            // 请求数据
            RefreshData();
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }

        // 获取DataGrid的ScrollViewer
        private ScrollViewer GetDataGridScrollViewer()
        {
            // The lookup runs only while nothing is cached, so a null result is retried on the
            // next call and a found viewer is kept.
            if (dataGridScrollViewer == null)
            {
                dataGridScrollViewer = VisualHelper.GetChild<ScrollViewer>(DgStock);
            }

            return dataGridScrollViewer;
        }

        // 刷新界面数据
        public void RefreshData()
        {
            StockMainViewModel viewModel = DataContext as StockMainViewModel;
            string keyword = viewModel.Keyword;
            // PageIndex is reset to 1 in the view model, so scroll fetches continue with 2, 3 and
            // so on. Keyword and sizes are copied into locals before the task starts, so the
            // worker never reads the view model.
            int pageIndex = viewModel.PageIndex = 1; // 分页加载
            int pageSize = viewModel.PageSize;

            // Turns scroll loading back on after an empty page switched it off.
            canRefreshPage = true;

            // 后台获取远程数据
            Task<BizVo<List<StockVo>>> task = Task.Run( () =>
            {
                return GBiz.StockService.GetAllPage(keyword, pageIndex, pageSize);
            });

            // Shown on the UI thread after the task has started; the continuation hides it
            // whatever the outcome.
            BusyIndicator.Show();
            // 刷新UI界面
            task.ContinueWith(t =>
            {
                BusyIndicator.Hide();
                if (t.Succeeded())
                {
                    BizVo<List<StockVo>> bizVo = t.Result;

                    if (!bizVo.Flag)
                    {
                        UIHelper.HandleRemoteResult(bizVo);
                        return;
                    }

                    // Rows are cleared only after a successful response, so a failed reload leaves
                    // the previous rows visible. After refilling, the grid scrolls back to the
                    // top.
                    viewModel.Stocks.Clear();

                    foreach (StockVo stockVo in bizVo.Data)
                    {
                        StockViewModel stock = new StockViewModel
                        {
                            Id = stockVo.Id,
                            Name = stockVo.Name,
                            CustomerCount = stockVo.CustomerCount,
                            Volume = stockVo.Volume,
                            Description = stockVo.Description,
                            Status = Convert.ToString(stockVo.Enabled),
                            AddTime = stockVo.AddTime
                        };
                        viewModel.Stocks.Add(stock);
                    }
                    // 滚动条置顶
                    GetDataGridScrollViewer().ScrollToTop();
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void BtnAddStock_Click(object sender, RoutedEventArgs e)
        {

            // 权限检查
            if (!UI.CheckPerms("manage:stock"))
            {
                return;
            }

            // Created once and reused. PrepareAddShipper is called before every showing.
            if (this.stockDetailDialog == null)
            {
                this.stockDetailDialog = new StockDetailDialog(this);
            }

            stockDetailDialog.PrepareAddShipper();

            DialogHost.Show(this.stockDetailDialog);
        }

        private void BtnSearch_Click(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        private void BtnEditStock_Click(object sender, RoutedEventArgs e)
        {
            // 权限检查
            if (!UI.CheckPerms("manage:stock"))
            {
                return;
            }

            Button btn = sender as Button;

            if (this.stockDetailDialog == null)
            {
                this.stockDetailDialog = new StockDetailDialog(this);
            }

            // The clicked button's DataContext is its row's StockViewModel, and only its Id is
            // passed to PrepareEditShipper.
            StockViewModel StockViewModel = btn.DataContext as StockViewModel;

            stockDetailDialog.PrepareEditShipper(StockViewModel.Id);

            DialogHost.Show(this.stockDetailDialog);
        }

        private void BtnDeleteStock_Click(object sender, RoutedEventArgs e)
        {

            // 权限检查
            if (!UI.CheckPerms("manage:stock"))
            {
                return;
            }

            // 删除或停用时至少要保留一行数据
            if ((DataContext as StockMainViewModel).Stocks.Count == 1)
            {

                // Reached when the loaded list holds exactly one row. The StockCheckOneDialog is
                // shown instead and nothing is deleted. The count covers only the pages loaded so
                // far.
                if (_stockCheckOneDialog == null)
                {
                    _stockCheckOneDialog = new StockCheckOneDialog();
                }
                DialogHost.Show(this._stockCheckOneDialog);
                return;
            }


            Button btn = sender as Button;

            if (this.stockDeleteDialog == null)
            {
                this.stockDeleteDialog = new StockDeleteDialog(this);
            }

            StockViewModel StockViewModel = btn.DataContext as StockViewModel;
            if (StockViewModel != null)
            {
                StockDeleteViewModel deleteViewModel = this.stockDeleteDialog.DataContext as StockDeleteViewModel;
                if (deleteViewModel != null)
                {
                    // The Id and a cleared ValidCode are set before the code is requested, so the
                    // dialog never opens with a code left from an earlier deletion.
                    deleteViewModel.Id = StockViewModel.Id;
                    deleteViewModel.ValidCode = null;
                }
            }

            // 删除需要发送到主账号手机的验证码
            Task.Run(() => GBiz.StockService.SendDelValidCode()).ContinueWith(t =>
            {
                // If sending the code does not succeed, the delete dialog is never shown.
                if (!t.Succeeded()) return;
                if (!t.Result.Flag)
                {
                    UIHelper.HandleRemoteResult(t.Result);
                    return;
                }
                DialogHost.Show(this.stockDeleteDialog);
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        // 用户界面滚动条滚动事件
        private void DataGrid_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            ScrollViewer viewer = e.OriginalSource as ScrollViewer;
            //判断是否有效  
            if (e.VerticalChange != 0)
            {
                // Events without vertical movement were skipped above. The exact comparison with
                // ScrollableHeight fires only when the offset is at the very bottom.
                double offset = e.VerticalOffset;//当前滚动条未知  
                double scrollableHeight = viewer.ScrollableHeight;//可滚动的范围  
                if (offset == scrollableHeight)//滑动到底部  
                {
                    // canRefreshPage goes false after an empty page and is set back to true only
                    // by RefreshData.
                    if (canRefreshPage)
                    {
                        RefreshPageData();
                    }
                }
            }
        }

        // 滚动刷新下一页数据
        private void RefreshPageData()
        {
            StockMainViewModel viewModel = this.DataContext as StockMainViewModel;

            string keyword = viewModel.Keyword;
            // PageIndex is advanced and stored before the request. Starting from 1, the first
            // scroll fetches page 2 and the next fetches page 3.
            int pageIndex = viewModel.PageIndex = viewModel.PageIndex + 1; // 分页加载
            int pageSize = viewModel.PageSize;

            // 后台获取远程数据
            Task<BizVo<List<StockVo>>> task = Task.Run(() =>
            {
                return GBiz.StockService.GetAllPage(keyword, pageIndex, pageSize);
            });

            BusyIndicator.Show();
            // 刷新UI界面
            task.ContinueWith(t =>
            {
                BusyIndicator.Hide();
                if (t.Succeeded())
                {
                    BizVo<List<StockVo>> bizVo = t.Result;

                    if (!bizVo.Flag)
                    {
                        UIHelper.HandleRemoteResult(bizVo);
                        return;
                    }

                    List<StockVo> stockVoList = bizVo.Data;

                    foreach (StockVo stockVo in stockVoList)
                    {
                        StockViewModel stock = new StockViewModel
                        {
                            Id = stockVo.Id,
                            Name = stockVo.Name,
                            CustomerCount = stockVo.CustomerCount,
                            Volume = stockVo.Volume,
                            Description = stockVo.Description,
                            Status = Convert.ToString(stockVo.Enabled),
                            AddTime = stockVo.AddTime
                        };
                        // Rows are appended, not replaced, so earlier pages stay in the grid.
                        viewModel.Stocks.Add(stock);
                    }

                    // 如果查出来的数据为空了，阻止继续往下请求数据
                    if (stockVoList == null || stockVoList.Count == 0)
                    {
                        // A null or empty page means there is no more data, so scrolling stops
                        // requesting until RefreshData resets the flag.
                        canRefreshPage = false;
                    }
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }
    }
}
