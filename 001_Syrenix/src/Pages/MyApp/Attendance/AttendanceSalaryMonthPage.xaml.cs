/*
 * Shows each staff member's salary for a chosen month and prints a payslip for any row.
 * RefreshData fetches the month's list by ScanTime and keyword on a FutureUtils worker. Back on
 * the UI thread, it records the month in scanMonth and hands the result to Fill. Fill and
 * PrintSalary are static and shared with the year salary page. PrintSalary takes the period as two
 * "yyyy-MM-dd" strings, which the print button here derives from scanMonth.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.SDK.Future;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels.MyApp.Attendance;

namespace Syrenix.Pages.MyApp.Attendance
{
    /// <summary>
    /// AttendanceSalaryMonthPage.xaml 的交互逻辑：员工月工资
    /// </summary>
    public partial class AttendanceSalaryMonthPage : Border
    {
        /// <summary>
        /// 查询结果对应的月份，打印用
        /// </summary>
        private DateTime scanMonth;

        public AttendanceSalaryMonthPage()
        {
            InitializeComponent();
        }

        private void AttendanceSalaryPage_OnLoaded(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        private void BtnSearch_Click(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        private void BtnPrint_Click(object sender, RoutedEventArgs e)
        {
            // The period runs from the 1st of scanMonth to the day before the next month's 1st,
            // for example the 1st to the 30th in a 30-day month. AddDays(-1) covers months of 28
            // to 31 days.
            PrintSalary((sender as Button).DataContext as StaffSalaryViewModel, scanMonth.ToString("yyyy-MM-dd"), scanMonth.AddMonths(1).AddDays(-1).ToString("yyyy-MM-dd"));
        }

        /// <summary>
        /// 打印一名员工的工资条（月、年工资页共用）
        /// </summary>
        public static void PrintSalary(StaffSalaryViewModel salary, string startTime, string endTime)
        {
            // Company and worker come from LocalSession, AccountTime is today, and the payee is
            // the staff member.
            var printVo = new StaffSalaryPrintVo
            {
                StaffName = salary.StaffName,
                DeptName = salary.DeptName,
                AllTimeDayCount = salary.AllTimeDayCount,
                AllTimeSalary = salary.AllTimeSalary,
                AllTimeTotalSalary = salary.AllTimeTotalSalary,
                PartTimeDayCount = salary.PartTimeDayCount,
                PartTimeSalary = salary.PartTimeSalary,
                PartTimeTotalSalary = salary.PartTimeTotalSalary,
                EarlyTimeDayCount = salary.EarlyTimeDayCount,
                EarlyTimeSalary = salary.EarlyTimeSalary,
                EarlyTimeTotalSalary = salary.EarlyTimeTotalSalary,
                ActualSalary = salary.ActualSalary,
                CompanyName = LocalSession.CompanyName,
                StartTime = startTime,
                EndTime = endTime,
                AccountTime = DateTime.Now.ToString("yyyy-MM-dd"),
                WorkerName = LocalSession.WorkerName,
                PayeeName = salary.StaffName
            };
            // Printing runs off the UI thread, and success shows no message. A failure is sent
            // through Application.Current.Dispatcher, because this static method has no page
            // Dispatcher.
            FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.AttendanceRegisterService.Print(printVo);
                if (!bizVo.Flag)
                {
                    Application.Current.Dispatcher.Invoke(() => bizVo.HandleRemoteResult());
                }
            });
        }

        /// <summary>
        /// 从员工工资数据填充列表（月、年工资页共用）
        /// </summary>
        public static void Fill(AttendanceSalaryViewModel viewModel, BizVo<List<StaffSalaryVo>> bizVo)
        {
            // On a false Flag the existing rows are left as they are.
            if (!bizVo.Flag)
            {
                bizVo.HandleRemoteResult();
                return;
            }
            viewModel.Salaries.Clear();
            foreach (var vo in bizVo.Data)
            {
                // Null counts and amounts from the service show as 0.
                viewModel.Salaries.Add(new StaffSalaryViewModel
                {
                    StaffName = vo.StaffName,
                    DeptName = vo.DeptName,
                    AllTimeDayCount = vo.AllTimeDayCount ?? 0,
                    AllTimeSalary = vo.AllTimeSalary ?? 0,
                    AllTimeTotalSalary = vo.AllTimeTotalSalary ?? 0,
                    PartTimeDayCount = vo.PartTimeDayCount ?? 0,
                    PartTimeSalary = vo.PartTimeSalary ?? 0,
                    PartTimeTotalSalary = vo.PartTimeTotalSalary ?? 0,
                    EarlyTimeDayCount = vo.EarlyTimeDayCount ?? 0,
                    EarlyTimeSalary = vo.EarlyTimeSalary ?? 0,
                    EarlyTimeTotalSalary = vo.EarlyTimeTotalSalary ?? 0,
                    ActualSalary = vo.ActualSalary ?? 0
                });
            }
        }

        private void RefreshData()
        {
            var viewModel = DataContext as AttendanceSalaryViewModel;
            var scanTime = viewModel.ScanTime;
            string keyword = viewModel.Keyword;
            BusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.AttendanceRegisterService.GetSalaryListByMonth(scanTime, keyword);
                Dispatcher.Invoke(() =>
                {
                    BusyIndicator.Hide();
                    // This is set even when the request failed, and it is truncated to the 1st.
                    // Printing therefore uses the month last queried, not whatever the month
                    // picker shows now.
                    scanMonth = new DateTime(scanTime.Year, scanTime.Month, 1);
                    Fill(viewModel, bizVo);
                });
            });
        }
    }
}
