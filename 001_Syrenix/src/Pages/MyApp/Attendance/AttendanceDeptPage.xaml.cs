/*
 * Lists departments, opens dialogs to add, edit or view a department's staff, and deletes a
 * department after confirmation. Service calls run on a worker queued with
 * FutureUtils.QueueWorkItem. Results come back through Dispatcher.Invoke, where the busy indicator
 * is hidden and a false Flag goes to HandleRemoteResult. RefreshData runs on Loaded and after a
 * delete. It is public, and DeptDetailDialog and AttendanceDeptStaffDialog are both given this
 * page.
 */
using System.Linq;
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
    /// AttendanceDeptPage.xaml 的交互逻辑：部门列表
    /// </summary>
    public partial class AttendanceDeptPage : Border
    {
        /// <summary>
        /// Both dialogs are created on first use and reused across clicks.
        /// </summary>
        private DeptDetailDialog deptDetailDialog;
        private AttendanceDeptStaffDialog attendanceDeptStaffDialog;

        public AttendanceDeptPage()
        {
            InitializeComponent();
        }

        private void AttendanceDeptPage_OnLoaded(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        private void BtnAdd_Click(object sender, RoutedEventArgs e)
        {
            // GetDeptDetailDialog must run first, because it sets the deptDetailDialog field that
            // DialogHost.Show reads on the next line.
            GetDeptDetailDialog().PrepareAdd();
            DialogHost.Show(deptDetailDialog);
        }

        private void BtnEdit_Click(object sender, RoutedEventArgs e)
        {
            // The row's DeptViewModel is handed over as it is.
            GetDeptDetailDialog().PrepareEdit((sender as Button).DataContext as DeptViewModel);
            DialogHost.Show(deptDetailDialog);
        }

        private DeptDetailDialog GetDeptDetailDialog()
        {
            if (deptDetailDialog == null)
            {
                deptDetailDialog = new DeptDetailDialog(this);
            }
            return deptDetailDialog;
        }

        /// <summary>
        /// 加载该部门的员工后打开部门员工框
        /// </summary>
        private void BtnStaff_Click(object sender, RoutedEventArgs e)
        {
            // The row is captured on the UI thread before the worker starts, because the worker
            // reads dept.Id.
            var dept = (sender as Button).DataContext as DeptViewModel;
            BusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.AttendanceStaffService.GetAllByDeptId(dept.Id);
                // Invoke makes the worker wait while this runs on the UI thread, which is where
                // controls and the dialog may be touched.
                Dispatcher.Invoke(() =>
                {
                    BusyIndicator.Hide();
                    if (!bizVo.Flag)
                    {
                        bizVo.HandleRemoteResult();
                        return;
                    }
                    if (attendanceDeptStaffDialog == null)
                    {
                        attendanceDeptStaffDialog = new AttendanceDeptStaffDialog(this);
                    }
                    // DataContext is replaced with a new list on every click, so the reused dialog
                    // shows the staff of the department just clicked.
                    attendanceDeptStaffDialog.DataContext = bizVo.Data.Select(vo => new AttendStaffViewModel { Id = vo.Id, Name = vo.Name, Phone = vo.Phone }).ToList();
                    DialogHost.Show(attendanceDeptStaffDialog);
                });
            });
        }

        private void BtnDelete_Click(object sender, RoutedEventArgs e)
        {
            var dept = (sender as Button).DataContext as DeptViewModel;
            // Only Yes deletes; the department name in the prompt lets the user check the row.
            if (MessageBox.Show("确定删除部门“" + dept.Name + "”吗？", "删除", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
            {
                return;
            }
            FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.AttendanceDeptService.Remove(dept.Id);
                Dispatcher.Invoke(() =>
                {
                    if (bizVo.Flag)
                    {
                        Growl.Success("删除成功");
                        // After a successful delete the whole list is reloaded from the service,
                        // rather than the row being removed locally.
                        RefreshData();
                    }
                    else
                    {
                        bizVo.HandleRemoteResult();
                    }
                });
            });
        }

        /// <summary>
        /// 重新加载部门列表
        /// </summary>
        public void RefreshData()
        {
            // The view model is read on the UI thread; the worker only calls the service.
            var viewModel = DataContext as AttendanceDeptViewModel;
            BusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.AttendanceDeptService.GetSimpleList();
                Dispatcher.Invoke(() =>
                {
                    BusyIndicator.Hide();
                    if (!bizVo.Flag)
                    {
                        bizVo.HandleRemoteResult();
                        return;
                    }
                    // Rows are cleared only after a successful response, so a failed load keeps
                    // the current list.
                    viewModel.Depts.Clear();
                    foreach (var vo in bizVo.Data)
                    {
                        viewModel.Depts.Add(new DeptViewModel
                        {
                            Id = vo.Id,
                            Name = vo.Name,
                            StaffCount = vo.StaffCount,
                            AllTimeSalary = vo.AllTimeSalary,
                            PartTimeSalary = vo.PartTimeSalary,
                            EarlyTimeSalary = vo.EarlyTimeSalary,
                            Remark = vo.Remark
                        });
                    }
                });
            });
        }
    }
}
