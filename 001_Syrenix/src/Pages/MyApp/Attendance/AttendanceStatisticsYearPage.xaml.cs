/*
 * Fetches per-staff attendance counts for the year in ScanYear, filtered by keyword, on a worker
 * thread, and replaces the whole list on the UI thread without paging. Detail summarizes the
 * attended days month by month.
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
    /// AttendanceStatisticsYearPage.xaml 的交互逻辑：员工年考勤统计
    /// </summary>
    public partial class AttendanceStatisticsYearPage : Border
    {
        public AttendanceStatisticsYearPage()
        {
            InitializeComponent();
        }

        private void AttendanceStatisticsPage_OnLoaded(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        private void BtnSearch_Click(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        private void RefreshData()
        {
            var viewModel = DataContext as AttendanceStatisticsViewModel;
            // Read on the UI thread before queuing, so the worker works on fixed values.
            int scanYear = viewModel.ScanYear;
            string keyword = viewModel.Keyword;
            BusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.AttendanceRegisterService.GetStaListByYear(scanYear, keyword);
                Dispatcher.Invoke(() =>
                {
                    BusyIndicator.Hide();
                    if (!bizVo.Flag)
                    {
                        // On failure, the previous rows stay.
                        bizVo.HandleRemoteResult();
                        return;
                    }
                    // Cleared only after success, so the result replaces the list entirely.
                    viewModel.Staffs.Clear();
                    foreach (var vo in bizVo.Data)
                    {
                        // Detail has one entry per month, e.g. Month 3 with AttendCount 12 gives
                        // "3月12天", and entries are joined by spaces; no months gives an empty
                        // string.
                        viewModel.Staffs.Add(new StaffAttendStaViewModel
                        {
                            StaffName = vo.StaffName,
                            AllTimeNumber = vo.AllTimeNumber,
                            PartTimeNumber = vo.PartTimeNumber,
                            EarlyTimeNumber = vo.EarlyTimeNumber,
                            Detail = string.Join(" ", vo.StaffAttendMonthList.Select(x => x.Month + "月" + x.AttendCount + "天"))
                        });
                    }
                });
            });
        }
    }
}
