/*
 * Shows one staff member's attendance records, chosen by StaffId in the view model. It loads page
 * 1 when the control loads and the next page when its grid is scrolled to the bottom. pageIndex
 * keeps the last loaded page so scroll loading knows which page to ask for. The query runs on a
 * worker thread, and its result is applied on the UI thread.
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
    /// AttendanceStaffRegisterDialog.xaml 的交互逻辑：一名员工的考勤登记明细
    /// </summary>
    public partial class AttendanceStaffRegisterDialog : Border
    {
        /// <summary>
        /// 已加载的页码
        /// </summary>
        private int pageIndex;

        public AttendanceStaffRegisterDialog(AttendanceDeptPage attendanceDeptPage)
        {
            InitializeComponent();
        }

        private void AttendanceStaffRegisterDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Runs on each Loaded event and starts at page 1, which clears rows left from an
            // earlier staff member.
            LoadPage(1);
        }

        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            // Closes the dialog by hiding the host named MainDialogHost.
            DialogHost.Hide("MainDialogHost");
        }

        private void DataGrid_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            if (e.VerticalChange > 0 && e.VerticalOffset + e.ViewportHeight >= e.ExtentHeight)
            {
                LoadPage(pageIndex + 1);
            }
        }

        private void LoadPage(int index)
        {
            var viewModel = DataContext as AttendanceStaffRegisterDialogViewModel;
            string staffId = viewModel.StaffId;
            BusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                // StaffId was read on the UI thread. Only it and the page index are passed; the
                // other two filters are null.
                var bizVo = GBiz.AttendanceRegisterService.GetRegisterList(null, staffId, null, index);
                Dispatcher.Invoke(() =>
                {
                    BusyIndicator.Hide();
                    if (!bizVo.Flag)
                    {
                        bizVo.HandleRemoteResult();
                        return;
                    }
                    // 空页不推进页码，下次滚动仍请求同一页
                    if (index == 1 || bizVo.Data.Count > 0)
                    {
                        // E.g. with pageIndex 2, a page 3 that has rows moves it to 3, while an
                        // empty page 3 keeps 2.
                        pageIndex = index;
                    }
                    if (index == 1)
                    {
                        viewModel.Registers.Clear();
                    }
                    foreach (var vo in bizVo.Data)
                    {
                        // The salary type code is shown as its name through
                        // AttendanceRegisterPage.SalaryTypeName.
                        viewModel.Registers.Add(new AttendRegisterViewModel
                        {
                            RegTime = vo.RegTime,
                            RegTimeWeek = vo.RegTimeWeek,
                            DeptName = vo.DeptName,
                            SalaryTypeName = AttendanceRegisterPage.SalaryTypeName(vo.SalaryType),
                            SalaryPrice = vo.SalaryPrice
                        });
                    }
                });
            });
        }
    }
}
