/*
 * Registers attendance for the checked staff on a chosen date, with a salary type taken from
 * SalaryTypes. The staff list for that date and keyword loads page by page. RefreshData loads page
 * one, and scrolling down to the bottom asks for pageIndex + 1. Registering sends the checked ids
 * as one comma-joined string and then reloads from page one. All service calls run on a
 * FutureUtils worker and finish inside Dispatcher.Invoke.
 */
using System.Collections.Generic;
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
    /// AttendanceRegisterPage.xaml 的交互逻辑：按日期登记员工考勤
    /// </summary>
    public partial class AttendanceRegisterPage : Border
    {
        /// <summary>
        /// 登记类型（salaryType），对应部门的全工、半工、早工日薪
        /// </summary>
        public static readonly Dictionary<int, string> SalaryTypes = new Dictionary<int, string> { { 1, "全工" }, { 2, "半工" }, { 3, "早工" } };

        /// <summary>
        /// 已加载的页码
        /// </summary>
        private int pageIndex;

        public AttendanceRegisterPage()
        {
            InitializeComponent();
            // The combo lists the dictionary entries; their keys are the salaryType values sent to
            // the service.
            CboSalaryType.ItemsSource = SalaryTypes;
        }

        /// <summary>
        /// 登记类型的名称，未登记为空
        /// </summary>
        public static string SalaryTypeName(int? salaryType)
        {
            string name;
            // GetValueOrDefault turns null into 0, which is not a key, so unregistered staff get
            // null. For example, 2 gives "半工" and 4 gives null.
            return SalaryTypes.TryGetValue(salaryType.GetValueOrDefault(), out name) ? name : null;
        }

        private void AttendanceRegisterPage_OnLoaded(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        private void BtnSearch_Click(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        private void BtnRegister_Click(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as AttendanceRegisterViewModel;
            // Only ticked rows count; two ticked staff are sent below as one string like
            // "id1,id2".
            var staffIds = viewModel.Staffs.Where(x => x.IsChecked).Select(x => x.StaffId).ToList();
            if (staffIds.Count == 0)
            {
                Growl.Error("请选择要登记的员工", 3);
                return;
            }
            // Date and type are copied on the UI thread before the worker runs.
            string regTime = viewModel.RegTime.ToString("yyyy-MM-dd");
            int salaryType = viewModel.SalaryType;
            BusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.AttendanceRegisterService.RegisterStaffBatch(regTime, string.Join(",", staffIds), salaryType);
                Dispatcher.Invoke(() =>
                {
                    BusyIndicator.Hide();
                    if (!bizVo.Flag)
                    {
                        bizVo.HandleRemoteResult();
                        return;
                    }
                    Growl.Success("登记成功");
                    RefreshData();
                });
            });
        }

        private void DataGrid_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Only downward scrolling counts. The bottom is reached when offset plus viewport
            // meets the extent: with an extent of 1000 and a viewport of 400, that is an offset of
            // 600.
            if (e.VerticalChange > 0 && e.VerticalOffset + e.ViewportHeight >= e.ExtentHeight)
            {
                // The next request is always one past the last page that returned rows.
                LoadPage(pageIndex + 1);
            }
        }

        /// <summary>
        /// 从第一页重新加载登记日期的员工
        /// </summary>
        public void RefreshData()
        {
            LoadPage(1);
        }

        private void LoadPage(int index)
        {
            var viewModel = DataContext as AttendanceRegisterViewModel;
            // RegTime is sent as "yyyy-MM-dd", the same format used when registering.
            string regTime = viewModel.RegTime.ToString("yyyy-MM-dd");
            string keyword = viewModel.Keyword;
            BusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.AttendanceRegisterService.GetRegisterStaffList(regTime, keyword, index);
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
                        pageIndex = index;
                    }
                    // Page one replaces the list and later pages append. Clearing happens only
                    // after success, so a failed reload keeps the old rows.
                    if (index == 1)
                    {
                        viewModel.Staffs.Clear();
                    }
                    foreach (var vo in bizVo.Data)
                    {
                        // The name comes from SalaryTypeName, so a type outside 1 to 3 shows
                        // blank.
                        viewModel.Staffs.Add(new AttendRegisterViewModel
                        {
                            StaffId = vo.StaffId,
                            StaffName = vo.StaffName,
                            Phone = vo.Phone,
                            DeptName = vo.DeptName,
                            SalaryTypeName = SalaryTypeName(vo.SalaryType),
                            SalaryPrice = vo.SalaryPrice
                        });
                    }
                });
            });
        }
    }
}
