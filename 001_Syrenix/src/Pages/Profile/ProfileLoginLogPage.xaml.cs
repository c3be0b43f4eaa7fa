/*
 * Lists the user's login history page by page for an optional date range and loads more when the
 * grid is scrolled to its bottom. RefreshData resets to page 1 and clears the list;
 * RefreshPageData sends the current PageIndex, blocks scroll loads until the result arrives and
 * appends the rows as LoginLogViewModel items. The scroll handler advances PageIndex only while
 * canNextRefreshPage allows it.
 */
using System.Collections.Generic;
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
    /// 登录日志
    /// </summary>
    public partial class ProfileLoginLogPage
    {
        /// <summary>
        /// False once a page came back short: no more pages to load on scroll.
        /// </summary>
        private bool canNextRefreshPage = true;

        public ProfileLoginLogPage()
        {
            InitializeComponent();
        }

        private void ProfileLoginLogPage_OnLoaded(object sender, RoutedEventArgs e)
        {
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
            var viewModel = DataContext as ProfileLoginLogViewModel;
            viewModel.PageIndex = 1;
            viewModel.LoginLogs.Clear();
            RefreshPageData(viewModel);
        }

        /// <summary>
        /// 加载 PageIndex 页并追加到列表
        /// </summary>
        private void RefreshPageData(ProfileLoginLogViewModel viewModel)
        {
            // Dates are widened to whole days: a start and end on the same day send 00:00:00 and
            // 23:59:59 of that day; unset dates stay null.
            string startTime = viewModel.StartDateTime?.ToString("yyyy-MM-dd 00:00:00");
            string endTime = viewModel.EndDateTime?.ToString("yyyy-MM-dd 23:59:59");
            int pageIndex = viewModel.PageIndex;
            int pageSize = viewModel.PageSize;
            // Cleared before the request so repeated bottom-of-grid scroll events can't queue the
            // same page twice; a failed request leaves it false until the next search.
            canNextRefreshPage = false;
            FutureUtils.QueueWorkItem(() =>
            {
                // Device 0: every device.
                BizVo<List<PurchaserLoginLogVo>> bizVo = GBiz.ProfileService.LoginLog(0, startTime, endTime, pageIndex, pageSize);
                Dispatcher.Invoke(() =>
                {
                    if (!bizVo.Flag)
                    {
                        UIHelper.HandleRemoteResult(bizVo);
                        return;
                    }
                    foreach (PurchaserLoginLogVo log in bizVo.Data)
                    {
                        viewModel.LoginLogs.Add(new LoginLogViewModel { AddTime = log.AddTime, IpAddress = log.IpAddress, CityName = log.CityName, DeviceDriver = log.DeviceDriver });
                    }
                    // e.g. 20 rows for a pageSize of 20 allows another scroll load, while 7 rows
                    // stop paging.
                    canNextRefreshPage = bizVo.Data.Count == pageSize;
                });
            });
        }

        /// <summary>
        /// 滚动到底加载下一页
        /// </summary>
        private void DgLoginLog_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            if (e.VerticalChange != 0 && e.VerticalOffset == ((ScrollViewer)e.OriginalSource).ScrollableHeight && canNextRefreshPage)
            {
                var viewModel = DataContext as ProfileLoginLogViewModel;
                // Incremented before the request, so PageIndex names the page being loaded.
                viewModel.PageIndex++;
                RefreshPageData(viewModel);
            }
        }
    }
}
