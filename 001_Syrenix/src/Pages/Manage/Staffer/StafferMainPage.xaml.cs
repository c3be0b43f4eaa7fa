/*
 * Shows the paged staff list and opens the staff dialogs from it. Navigating to the page clears
 * the search keyword and reloads, and the search button reloads with the current keyword and page
 * settings. The add, edit and delete buttons first check the "manage:staff" permission. They then
 * lazily create one detail dialog and one delete dialog, which are reused for every later click.
 * Both dialogs receive this page so they can call RefreshData after a change.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Skin.Helper;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels;
using Syrenix.ViewModels.Manage.Staffer;

namespace Syrenix.Pages.Manage.Staffer
{
    /// <summary>
    /// StafferMainPage.xaml 的交互逻辑
    /// </summary>
    public partial class StafferMainPage : Border, IPage
    {
        private StafferDetailDialog stafferDetailDialog;

        private StafferDeleteDialog stafferDeleteDialog;

        private Boolean canRefreshPage = true;

        public StafferMainPage()
        {
            InitializeComponent();
        }

        private void StafferMainPage_OnLoaded(object sender, RoutedEventArgs e)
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
        /// Each arrival at the page starts from an unfiltered list.
        /// </summary>
        public void OnNavigatedTo(NavigationEventArgs e){
            StafferMainViewModel stafferMainViewModel = (this.DataContext as StafferMainViewModel);
            stafferMainViewModel.Keyword = null;
            RefreshData();
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e) { }

        ScrollViewer dataGridScrollViewer;
        /// <summary>
        /// Finds the grid's ScrollViewer through VisualHelper on first use and caches it; a null
        /// result is not cached, so the lookup repeats on the next call.
        /// </summary>
        private ScrollViewer GetDataGridScrollViewer()
        {
            if (dataGridScrollViewer == null)
            {
                dataGridScrollViewer = VisualHelper.GetChild<ScrollViewer>(DgStaffer);
            }
            return dataGridScrollViewer;
        }

        private void BtnSearch_Click(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        private void BtnDeleteStaffer_Click(object sender, RoutedEventArgs e)
        {
            if (!UI.CheckPerms("manage:staff"))
            {
                return;
            }
            Button button = sender as Button;
            if (stafferDeleteDialog == null)
            {
                stafferDeleteDialog = new StafferDeleteDialog(this);
            }
            // The delete dialog binds to the data item of the clicked row, which is that row's
            // view model.
            stafferDeleteDialog.DataContext = button.DataContext;
            DialogHost.Show(stafferDeleteDialog);
        }

        private void BtnAddStaffer_Click(object sender, RoutedEventArgs e)
        {
            if (!UI.CheckPerms("manage:staff"))
            {
                return;
            }
            // Created once and reused, so PrepareAddStaffer must reset its state before each show.
            if (stafferDetailDialog == null)
            {
                stafferDetailDialog = new StafferDetailDialog(this);
            }
            stafferDetailDialog.PrepareAddStaffer();
            DialogHost.Show(stafferDetailDialog);
        }

        private void BtnEditStaffer_Click(object sender, RoutedEventArgs e)
        {
            if (!UI.CheckPerms("manage:staff"))
            {
                return;
            }
            Button button = sender as Button;
            if (stafferDetailDialog == null)
            {
                stafferDetailDialog = new StafferDetailDialog(this);
            }
            // Only the row Id is passed; the dialog fetches the full record itself when it loads.
            StafferViewModel rowVm = button.DataContext as StafferViewModel;
            stafferDetailDialog.PrepareEditStaffer(rowVm.Id);
            DialogHost.Show(stafferDetailDialog);
        }

        /// <summary>
        /// 刷新员工列表数据
        /// </summary>
        public void RefreshData()
        {
            // Keyword and paging are read on the UI thread before Task.Run, so the background call
            // only sees these copied values and never touches the view model.
            StafferMainViewModel stafferMainViewModel = (this.DataContext as StafferMainViewModel);
            String keyword = stafferMainViewModel.Keyword;
            int pageIndex = stafferMainViewModel.PageIndex;
            int pageSize = stafferMainViewModel.PageSize;
            BusyIndicator.Show();
            Task.Run(() => { return GBiz.PurchaserStaffService.GetAllPage(keyword, pageIndex, pageSize); }).ContinueWith(task =>
            {
                // The indicator is hidden whatever the outcome. On a false Flag the old rows stay
                // and HandleRemoteResult reports the result.
                BusyIndicator.Hide();
                if (task.Succeeded())
                {
                    BizVo<List<PurchaserStaffVo>> bizVo = task.Result;
                    if (!bizVo.Flag)
                    {
                        UIHelper.HandleRemoteResult(bizVo);
                        return;
                    }
                    List<PurchaserStaffVo> staffVos = bizVo.Data;
                    // Rows are replaced, not merged: the collection is cleared and then refilled
                    // in service order with one StafferViewModel per record.
                    stafferMainViewModel.Staffers.Clear();
                    foreach (PurchaserStaffVo vo in staffVos)
                    {
                        StafferViewModel item = new StafferViewModel
                        {
                            Id = vo.Id,
                            StaffName = vo.StaffName,
                            StaffPhone = vo.StaffPhone,
                            Status = vo.Status,
                            Username = vo.Username,
                            LastUpdateTime = vo.LastUpdateTime,
                            RoleId = vo.RoleId,
                            RoleName = vo.RoleName,
                            AddTime = vo.AddTime
                        };
                        stafferMainViewModel.Staffers.Add(item);
                    }
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }
    }
}
