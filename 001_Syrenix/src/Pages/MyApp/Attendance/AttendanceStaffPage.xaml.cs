/*
 * Lists attendance staff a page at a time, appending the next page when the grid is scrolled to
 * its bottom, and uses one shared StaffDetailDialog for both adding and editing. pageIndex holds
 * the last page that was loaded, and RefreshData restarts at page 1 and replaces the list. Each
 * server call runs through FutureUtils.QueueWorkItem and returns to the UI thread with
 * Dispatcher.Invoke before it touches controls or the view model. Deleting asks for confirmation
 * and then reloads from page 1.
 */
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Support;
using Syrenix.SDK.Future;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels.MyApp.Attendance;

namespace Syrenix.Pages.MyApp.Attendance
{
    /// <summary>
    /// AttendanceStaffPage.xaml 的交互逻辑：考勤员工列表
    /// </summary>
    public partial class AttendanceStaffPage : Border
    {
        /// <summary>
        /// Created on the first add or edit and reused after that; it is handed this page.
        /// </summary>
        private StaffDetailDialog staffDetailDialog;
        /// <summary>
        /// 已加载的页码
        /// </summary>
        private int pageIndex;

        public AttendanceStaffPage()
        {
            InitializeComponent();
        }

        private void AttendanceStaffPage_OnLoaded(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        private void BtnSearch_Click(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        private void BtnAdd_Click(object sender, RoutedEventArgs e)
        {
            GetStaffDetailDialog().PrepareAdd();
            DialogHost.Show(staffDetailDialog);
        }

        private void BtnEdit_Click(object sender, RoutedEventArgs e)
        {
            GetStaffDetailDialog().PrepareEdit((sender as Button).DataContext as AttendStaffViewModel);
            DialogHost.Show(staffDetailDialog);
        }

        /// <summary>
        /// Creates the dialog on first use; BtnAdd_Click and BtnEdit_Click then show the field it
        /// sets.
        /// </summary>
        private StaffDetailDialog GetStaffDetailDialog()
        {
            if (staffDetailDialog == null)
            {
                staffDetailDialog = new StaffDetailDialog(this);
            }
            return staffDetailDialog;
        }

        private void BtnDelete_Click(object sender, RoutedEventArgs e)
        {
            var staff = (sender as Button).DataContext as AttendStaffViewModel;
            // Anything but Yes, including closing the box, leaves the staff in place.
            if (MessageBox.Show("确定删除员工“" + staff.Name + "”吗？", "删除", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
            {
                return;
            }
            FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.AttendanceStaffService.Remove(staff.Id);
                Dispatcher.Invoke(() =>
                {
                    if (bizVo.Flag)
                    {
                        Growl.Success("删除成功");
                        // The list is reloaded from page 1 instead of dropping the row locally, so
                        // it reflects the server after the removal.
                        RefreshData();
                    }
                    else
                    {
                        bizVo.HandleRemoteResult();
                    }
                });
            });
        }

        private void DataGrid_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // True only while scrolling down with the bottom of the viewport at the end, e.g. an
            // offset of 700 plus a viewport of 300 against an extent of 1000.
            if (e.VerticalChange > 0 && e.VerticalOffset + e.ViewportHeight >= e.ExtentHeight)
            {
                LoadPage(pageIndex + 1);
            }
        }

        /// <summary>
        /// 从第一页重新加载
        /// </summary>
        public void RefreshData()
        {
            LoadPage(1);
        }

        private void LoadPage(int index)
        {
            var viewModel = DataContext as AttendanceStaffViewModel;
            // Keyword is read on the UI thread, and index travels into the worker through the
            // closure.
            string keyword = viewModel.Keyword;
            BusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.AttendanceStaffService.GetAllByPage(keyword, index);
                Dispatcher.Invoke(() =>
                {
                    BusyIndicator.Hide();
                    // On failure, the rows and pageIndex stay as they were.
                    if (!bizVo.Flag)
                    {
                        bizVo.HandleRemoteResult();
                        return;
                    }
                    // 空页不推进页码，下次滚动仍请求同一页
                    if (index == 1 || bizVo.Data.Count > 0)
                    {
                        // E.g. with pageIndex 3, a page 4 returning 10 rows moves it to 4, and a
                        // page 4 returning none keeps 3. Page 1 always resets it.
                        pageIndex = index;
                    }
                    if (index == 1)
                    {
                        // Page 1 replaces the list; later pages append to it.
                        viewModel.Staffs.Clear();
                    }
                    foreach (var vo in bizVo.Data)
                    {
                        viewModel.Staffs.Add(new AttendStaffViewModel
                        {
                            Id = vo.Id,
                            Name = vo.Name,
                            Phone = vo.Phone,
                            DeptName = vo.DeptName,
                            Address = vo.Address,
                            RegisterCount = vo.RegisterCount
                        });
                    }
                });
            });
        }
    }
}
