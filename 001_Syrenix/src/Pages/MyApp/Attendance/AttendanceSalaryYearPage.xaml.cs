/*
 * Loads the salary list for one year and keyword on a worker thread, then fills the view model on
 * the UI thread through AttendanceSalaryMonthPage.Fill. The year of the rows on screen is kept in
 * scanYear, and printing builds its date range from it.
 */
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Support;
using Syrenix.SDK.Future;
using Syrenix.Skin.Windows.Controls;
using Syrenix.ViewModels.MyApp.Attendance;

namespace Syrenix.Pages.MyApp.Attendance
{
    /// <summary>
    /// AttendanceSalaryYearPage.xaml 的交互逻辑：员工年工资
    /// </summary>
    public partial class AttendanceSalaryYearPage : Border
    {
        /// <summary>
        /// 查询结果对应的年份，打印用
        /// </summary>
        private int scanYear;

        public AttendanceSalaryYearPage()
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
            // The print range runs from January 1 to December 31 of scanYear, passed as yyyy-01-01
            // and yyyy-12-31 strings.
            AttendanceSalaryMonthPage.PrintSalary((sender as Button).DataContext as StaffSalaryViewModel, scanYear + "-01-01", scanYear + "-12-31");
        }

        private void RefreshData()
        {
            // Year and keyword are read on the UI thread before queuing, so the worker never
            // touches the view model.
            var viewModel = DataContext as AttendanceSalaryViewModel;
            int year = viewModel.ScanYear;
            string keyword = viewModel.Keyword;
            BusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.AttendanceRegisterService.GetSalaryListByYear(year, keyword);
                Dispatcher.Invoke(() =>
                {
                    BusyIndicator.Hide();
                    // This is set only when results arrive, so printing keeps the year of the rows
                    // shown even if the year box changed in the meantime.
                    scanYear = year;
                    AttendanceSalaryMonthPage.Fill(viewModel, bizVo);
                });
            });
        }
    }
}
