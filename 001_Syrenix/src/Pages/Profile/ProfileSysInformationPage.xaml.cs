/*
 * Shows system messages in tabs. Selecting a tab maps its header text to a message-type code on
 * the view model and calls RefreshData. RefreshData copies the paging and type values and fetches
 * a page of messages through GBiz.ProfileService.SaveSysInfo on a background task. Back on the
 * calling context, it then hides the busy indicator and replaces SysInfos with one
 * SysInfoViewModel per result. The page's DataContext must be a ProfileSysInformationViewModel.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels;
using Syrenix.ViewModels.Profile;
using System.Threading.Tasks;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
 

namespace Syrenix.Pages.Profile
{
    /// <summary>
    /// 所有消息页面
    /// </summary>
    public partial class ProfileSysInformationPage
    {
        /// <summary>
        /// 构造
        /// </summary>
        public ProfileSysInformationPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProfileSysInformationPage_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Selecting the first tab on load raises SelectionChanged only if the selection
            // actually changes, and that handler then loads the tab's messages.
            TabCtlInfo.SelectedIndex = 0;
        }

        /// <summary>
        /// 刷新数据
        /// </summary>
        public void RefreshData()
        {
            ProfileSysInformationViewModel viewModel = this.DataContext as ProfileSysInformationViewModel;

            // Values are copied here so the background task works on plain ints and never reads
            // the view model off the UI thread.
            int pageIndex = viewModel.PageIndex;
            int pageSize = viewModel.PageSize;
            int infoType = viewModel.SysInfoType;

            // The continuation runs on the synchronization context captured here, so BusyIndicator
            // and SysInfos are updated on the thread that called RefreshData.
            Task.Run(() =>
            {
                return GBiz.ProfileService.SaveSysInfo(infoType, pageIndex, pageSize);
            }).ContinueWith((task) =>
            {
                // Hidden before the outcome is checked, so it goes away whether the task failed,
                // the service reported an error, or data arrived.
                BusyIndicator.Hide();

                if (task.Succeeded())
                {
                    BizVo<System.Collections.Generic.List<SysInfoVo>> re = task.Result;
                    // A false Flag is passed to UIHelper.HandleRemoteResult, and the current list
                    // is kept as it was.
                    if (!re.Flag)
                    {
                        UIHelper.HandleRemoteResult(re);
                        return;
                    }

                    var sysInfos = re.Data;

                    // The list is replaced, not appended to; for example, switching from 系统 to 公告
                    // clears the system messages before the new page is added.
                    viewModel.SysInfos.Clear();

                    foreach (var sysInfo in sysInfos)
                    {
                        SysInfoViewModel sysInfoViewModel = new SysInfoViewModel();
                        sysInfoViewModel.Id = sysInfo.Id;
                        sysInfoViewModel.InfoType = sysInfo.InfoType;
                        sysInfoViewModel.Content = sysInfo.Content;
                        sysInfoViewModel.AddTime = sysInfo.AddTime;

                        viewModel.SysInfos.Add(sysInfoViewModel);
                    }
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Tab 切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TabCtlInfo_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only the first newly selected item is used; events without added items, or whose
            // item is not a TabItem, change nothing.
            if (e.AddedItems != null && e.AddedItems.Count > 0)
            {
                ProfileSysInformationViewModel viewModel = this.DataContext as ProfileSysInformationViewModel;

                TabItem tabItem = e.AddedItems[0] as TabItem;

                if (tabItem != null)
                {
                    // The header text picks the type code: 全部消息 gives -1, 系统 gives 1, 公告 gives 2
                    // and 通知 gives 3; any other header leaves both the type and the list
                    // unchanged.
                    string header = Convert.ToString(tabItem.Header);

                    //通过TabItem切换列表
                    if (header == "全部消息")
                    {
                        viewModel.SysInfoType = -1;
                        RefreshData();
                    }
                    else if (header == "系统")
                    {
                        viewModel.SysInfoType = 1;
                        RefreshData();
                    }
                    else if (header == "公告")
                    {
                        viewModel.SysInfoType = 2;
                        RefreshData();
                    }
                    else if (header == "通知")
                    {
                        viewModel.SysInfoType = 3;
                        RefreshData();
                    }
                }

            }
        }
    }
}
