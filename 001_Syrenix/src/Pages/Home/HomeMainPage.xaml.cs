/*
 * Shows the home dashboard by filling a shared HomeViewModel from three independent service
 * queries: daily purchase totals, attendance figures and top reminders. Each query runs as a
 * queued background work item, checks the result's Flag, and copies values onto the view model
 * through Dispatcher.Invoke so that bound UI properties change on the UI thread. The three items
 * are not ordered against each other, so any section may update first. Navigating to the page
 * starts the refresh, and the user-info methods hand their work to child controls.
 */
using System.Windows.Controls;
using Syrenix.Biz.Model.Vo;
using Syrenix.Pages.Main;
using Syrenix.Skin.Windows.Controls;
using Syrenix.ViewModels;
using Syrenix.ViewModels.Home;
using Syrenix.Biz.Support;
using Syrenix.Biz.Model.Remote.RBO;
using Syrenix.SDK.Future;
using System.Collections.Generic;
using System.Windows;

namespace Syrenix.Pages.Home
{
    public partial class HomeMainPage : Border, IPage
    {
        public HomeMainPage()
        {
            InitializeComponent();
        }

        public void RefreshPurchaseSaleData()
        {
            // Read once on the calling thread and captured by all three work items, so every item
            // writes into this same view model even if DataContext is replaced before it runs.
            HomeViewModel currHomeViewModel = DataContext as HomeViewModel;

            FutureUtils.QueueWorkItem(() =>
            {
                //首页今日、昨日收购汇总
                BizVo<HomeDayCollectVo> homeDayCollectVo = GBiz.HomeService.GetDayCollectSummary();
                // When Flag is false nothing is written, so the header keeps whatever figures it
                // showed before.
                if (homeDayCollectVo.Flag)
                {
                    HomeDayCollectVo homeData = homeDayCollectVo.Data;
                    // Invoke blocks the worker until the UI thread has applied all ten values, so
                    // today's and yesterday's headers change together in one dispatcher call.
                    Dispatcher.Invoke(() =>
                    {
                        currHomeViewModel.ToDayHomeHeader.PurchaseOrderCount = homeData.TodayCollectOrderCount;
                        currHomeViewModel.ToDayHomeHeader.PurchaseTonnage = homeData.TodayCollectTonnage;
                        currHomeViewModel.ToDayHomeHeader.PurchaseVolume = homeData.TodayCollectVolume;
                        currHomeViewModel.ToDayHomeHeader.PurchasePrice = homeData.TodayCollectPrice;
                        currHomeViewModel.ToDayHomeHeader.AvgPrice = homeData.TodayCollectAvgPrice;
                        currHomeViewModel.YesterdayHomeHeader.PurchaseOrderCount = homeData.YesterdayCollectOrderCount;
                        currHomeViewModel.YesterdayHomeHeader.PurchaseTonnage = homeData.YesterdayCollectTonnage;
                        currHomeViewModel.YesterdayHomeHeader.PurchaseVolume = homeData.YesterdayCollectVolume;
                        currHomeViewModel.YesterdayHomeHeader.PurchasePrice = homeData.YesterdayCollectPrice;
                        currHomeViewModel.YesterdayHomeHeader.AvgPrice = homeData.YesterdayCollectAvgPrice;
                    });
                }

            }, WorkItemPriority.Normal);

            FutureUtils.QueueWorkItem(() =>
            {
                //首页出勤信息数据
                BizVo<HomeRegisterVo> homeRegisterVo = GBiz.AttendanceRegisterService.GetHome();
                if (homeRegisterVo.Flag)
                {
                    HomeRegisterVo HomeRegisterData = homeRegisterVo.Data;

                    // Both a true Flag and non-null data are needed before the attendance section
                    // is touched.
                    if (HomeRegisterData != null)
                    {
                        Dispatcher.Invoke(() =>
                        {
                            currHomeViewModel.AttendanceParts.RegisterCount = HomeRegisterData.RegisterCount;
                            currHomeViewModel.AttendanceParts.StaffCount = HomeRegisterData.StaffCount;
                            // The not-registered count is derived rather than fetched: for
                            // example, StaffCount 20 and RegisterCount 15 give 5.
                            currHomeViewModel.AttendanceParts.NotRegisterCount = HomeRegisterData.StaffCount - HomeRegisterData.RegisterCount;
                            currHomeViewModel.AttendanceParts.AllTimeMonthCount = HomeRegisterData.AllTimeMonthCount;
                            currHomeViewModel.AttendanceParts.EarlyTimeMonthCount = HomeRegisterData.EarlyTimeMonthCount;
                            currHomeViewModel.AttendanceParts.PartTimeMonthCount = HomeRegisterData.PartTimeMonthCount;
                        });
                    }
                }
            }, WorkItemPriority.Normal);

            FutureUtils.QueueWorkItem(() =>
            {
                //获取首页提醒
                BizVo<List<RemindVo>> remindListVo = GBiz.RemindService.GetTopList();
                if (remindListVo.Flag)
                {
                    List<RemindVo> remindVoList = remindListVo.Data;
                    // A null list leaves the previously shown reminders in place, because
                    // Clear is only reached when the service returns a list.
                    if (remindVoList != null)
                    {
                        Dispatcher.Invoke(() =>
                        {
                            // Clearing and re-adding inside a single dispatcher call replaces the
                            // list with the latest results instead of appending to earlier ones.
                            currHomeViewModel.RemindParts.HomeReminds.Clear();
                            foreach (RemindVo remind in remindVoList)
                            {
                                // Only Id, Title and RegTime are copied from each RemindVo into
                                // the row view model.
                                RemindHomeViewModel remindHomeViewModel = new RemindHomeViewModel();
                                remindHomeViewModel.Id = remind.Id;
                                remindHomeViewModel.Title = remind.Title;
                                remindHomeViewModel.RegTime = remind.RegTime;
                                currHomeViewModel.RemindParts.HomeReminds.Add(remindHomeViewModel);
                            }
                        });
                    }
                }
            }, WorkItemPriority.Normal);
        }

        public void RefreshUserInfo()
        {
            // Refreshes the enterprise panel first and then the profile header; each child control
            // loads its own data.
            CtlEnterpriseInfoParts.RefreshData();
            CtlProfileHeaderParts.RefreshUserInfo();
        }

        /// <summary>
        /// Avatar changes reuse the profile header's full user-info refresh, and the enterprise
        /// panel is left as it is.
        /// </summary>
        public void RefreshAvatar()
        {
            CtlProfileHeaderParts.RefreshUserInfo();
        }

        /// <summary>
        /// Of the navigation hooks, only OnNavigatedTo does any work; the others are left empty.
        /// </summary>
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
            // Every arrival on the page queues all three queries again, so the dashboard is
            // refreshed on each visit and not only on the first load.
            RefreshPurchaseSaleData();
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }
    }
}
