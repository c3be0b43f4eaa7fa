/*
 * Lists operation log entries page by page, filtered by date range and by the module and action
 * types ticked in two checkbox lists. On first load it fetches both filter lists in the background
 * alongside the first page. RefreshData restarts at page 1, and RefreshPageData reads the filters,
 * blocks scroll loading while it fetches and appends the results, with the next page loaded on
 * scrolling to the bottom while the last one came back full.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.SDK.Future;
using Syrenix.Support;
using Syrenix.ViewModels.Profile;

namespace Syrenix.Pages.Profile
{
    /// <summary>
    /// 操作日志
    /// </summary>
    public partial class ProfileOperationLogPage
    {
        /// <summary>
        /// False once a page came back short: no more pages to load on scroll.
        /// </summary>
        private bool canNextRefreshPage = true;

        public ProfileOperationLogPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads the module and action filters once, then the first page.
        /// </summary>
        private void ProfileOperationLogPage_OnLoaded(object sender, RoutedEventArgs e)
        {
            // ItemsSource stays set after the first load, so returning to the page skips the fetch
            // and keeps the ticked items.
            if (ChkModuleTypes.ItemsSource == null)
            {
                FutureUtils.QueueWorkItem(() =>
                {
                    BizVo<List<OperationLogModuleTypeVo>> moduleBizVo = GBiz.ProfileService.OperationLogModuleTypeList();
                    BizVo<List<OperationLogActionTypeVo>> actionBizVo = GBiz.ProfileService.OperationLogActionTypeList();
                    Dispatcher.Invoke(() =>
                    {
                        ChkModuleTypes.ItemsSource = moduleBizVo.Data;
                        ChkActionTypes.ItemsSource = actionBizVo.Data;
                    });
                });
            }
            // The first page is requested at once without waiting for the filters; as the filter
            // lists start empty, that request carries no type filter.
            RefreshData();
        }

        private void BtnSearch_Click(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        /// <summary>
        /// 从第一页重新查询
        /// </summary>
        private void RefreshData()
        {
            var viewModel = DataContext as ProfileOperationLogViewModel;
            viewModel.PageIndex = 1;
            viewModel.OperationLogs.Clear();
            RefreshPageData(viewModel);
        }

        /// <summary>
        /// 加载 PageIndex 页并追加到列表；未选模块或操作时不按其筛选
        /// </summary>
        private void RefreshPageData(ProfileOperationLogViewModel viewModel)
        {
            // Dates cover whole days, from 00:00:00 on the start day to 23:59:59 on the end day;
            // unset dates stay null.
            string startTime = viewModel.StartDateTime?.ToString("yyyy-MM-dd 00:00:00");
            string endTime = viewModel.EndDateTime?.ToString("yyyy-MM-dd 23:59:59");
            // e.g. ticking two modules sends their two ModuleType ids; the selection is read on
            // the UI thread before queuing.
            List<int> moduleTypeIdList = ChkModuleTypes.SelectedItems.Cast<OperationLogModuleTypeVo>().Select(x => x.ModuleType).ToList();
            List<int> actionTypeIdList = ChkActionTypes.SelectedItems.Cast<OperationLogActionTypeVo>().Select(x => x.ActionType).ToList();
            int pageIndex = viewModel.PageIndex;
            int pageSize = viewModel.PageSize;
            // Cleared before the request so bottom-of-grid scroll events can't ask for the same
            // page again; after a failure it stays false until the next search.
            canNextRefreshPage = false;
            FutureUtils.QueueWorkItem(() =>
            {
                BizVo<List<PurchaserOperationLogVo>> bizVo = GBiz.ProfileService.OperationLog(startTime, endTime, moduleTypeIdList, actionTypeIdList, pageIndex, pageSize);
                Dispatcher.Invoke(() =>
                {
                    if (!bizVo.Flag)
                    {
                        UIHelper.HandleRemoteResult(bizVo);
                        return;
                    }
                    foreach (PurchaserOperationLogVo log in bizVo.Data)
                    {
                        viewModel.OperationLogs.Add(new OperationLogViewModel { AddTime = log.AddTime, WorkerName = log.WorkerName, ModuleTypeName = log.ModuleTypeName, ActionTypeName = log.ActionTypeName, Content = log.Content });
                    }
                    // e.g. pageSize 20 with 20 rows returned allows another load, while 7 rows
                    // stop paging.
                    canNextRefreshPage = bizVo.Data.Count == pageSize;
                });
            });
        }

        /// <summary>
        /// 滚动到底加载下一页
        /// </summary>
        private void DgOperationLog_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            if (e.VerticalChange != 0 && e.VerticalOffset == ((ScrollViewer)e.OriginalSource).ScrollableHeight && canNextRefreshPage)
            {
                var viewModel = DataContext as ProfileOperationLogViewModel;
                // Incremented before loading, so RefreshPageData sends the next page number.
                viewModel.PageIndex++;
                RefreshPageData(viewModel);
            }
        }
    }
}
