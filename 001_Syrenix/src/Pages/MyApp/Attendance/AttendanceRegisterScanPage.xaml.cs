/*
 * Shows a month's attendance registrations, one row per day. RefreshData runs on Loaded and on
 * search. It reads ScanTime on the UI thread and fetches the month summary on a FutureUtils
 * worker. Back in Dispatcher.Invoke, it replaces the Days rows only when Flag is true.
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
    /// AttendanceRegisterScanPage.xaml 的交互逻辑：一个月里每天的登记记录
    /// </summary>
    public partial class AttendanceRegisterScanPage : Border
    {
        public AttendanceRegisterScanPage()
        {
            InitializeComponent();
        }

        private void AttendanceRegisterScanPage_OnLoaded(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        private void BtnSearch_Click(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        private void RefreshData()
        {
            var viewModel = DataContext as AttendanceRegisterScanViewModel;
            var scanTime = viewModel.ScanTime;
            BusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.AttendanceRegisterService.GetSummaryByMonth(scanTime);
                Dispatcher.Invoke(() =>
                {
                    BusyIndicator.Hide();
                    if (!bizVo.Flag)
                    {
                        bizVo.HandleRemoteResult();
                        return;
                    }
                    viewModel.Days.Clear();
                    foreach (var vo in bizVo.Data)
                    {
                        // Each day's staff names are joined with "、", so two names become one
                        // string with 、 between them; an empty AttendList gives an empty string.
                        viewModel.Days.Add(new AttendScanViewModel
                        {
                            Date = vo.Date,
                            RegisterCount = vo.RegisterCount,
                            UserName = vo.UserName,
                            StaffNames = string.Join("、", vo.AttendList.Select(x => x.StaffName))
                        });
                    }
                });
            });
        }
    }
}
