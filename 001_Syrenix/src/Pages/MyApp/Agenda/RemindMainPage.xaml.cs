/*
 * Shows one month of reminders as a week grid and lets the user add, complete or delete them.
 * ChooseDateTime holds the month as "yyyy-MM"; OnNavigatedTo sets it the first time and
 * BtnMonth_Click moves it. Each change or action calls RefreshData, which fetches the month's
 * reminders by level and status through UIWork.Run. It then rebuilds both the flat Reminds list
 * and every day of WeekOfMonths from the result. A reminder lands on the day whose "yyyy-MM-dd"
 * text starts its RegTime string.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels.MyApp.Remind;

namespace Syrenix.Pages.MyApp.Agenda
{
    /// <summary>
    /// 提醒：所选月份的日历与提醒列表，添加、完成、删除
    /// </summary>
    public partial class RemindMainPage : Border, IPage
    {
        public RemindMainPage()
        {
            InitializeComponent();
        }

        private RemindMainViewModel ViewModel
        {
            // This is null when DataContext isn't a RemindMainViewModel.
            get { return DataContext as RemindMainViewModel; }
        }

        /// <summary>
        /// Loads the chosen month and lays its reminders on the six weeks that show it, starting
        /// on the Sunday before its first day.
        /// </summary>
        public void RefreshData()
        {
            // Month, level and status are read before the request, so the callback works from
            // these values. ParseExact throws if ChooseDateTime isn't exactly "yyyy-MM".
            RemindMainViewModel vm = ViewModel;
            string month = vm.ChooseDateTime;
            int level = vm.SearchRemindLevel, status = vm.SearchStatus;
            DateTime firstDay = DateTime.ParseExact(month, "yyyy-MM", CultureInfo.InvariantCulture);
            UIWork.Run(() => GBiz.RemindService.GetListByMonth(level, status, month), bizVo =>
            {
                vm.Reminds.Clear();
                foreach (RemindVo vo in bizVo.Data)
                {
                    // A missing status is shown as 1.
                    vm.Reminds.Add(new RemainViewModel { Id = vo.Id, RegTime = vo.RegTime, Title = vo.Title, Content = vo.Content, Status = vo.Status ?? 1 });
                }
                // DayOfWeek counts Sunday as 0. A month whose first day is a Wednesday (3) starts
                // the grid three days earlier, on Sunday; a month starting on a Sunday starts on
                // its own first day.
                DateTime day = firstDay.AddDays(-(int)firstDay.DayOfWeek);
                foreach (RemindWeekOfMonthViewModel week in vm.WeekOfMonths)
                {
                    week.Days.Clear();
                    // day keeps running across weeks, so each week takes the seven days after the
                    // previous one.
                    for (int i = 0; i < 7; i++, day = day.AddDays(1))
                    {
                        string date = day.ToString("yyyy-MM-dd");
                        // InMonth is false for the leading and trailing days from the neighbouring
                        // months. The day match is a string prefix test on RegTime, which
                        // BtnAdd_Click writes as "yyyy-MM-dd HH:mm:ss". Reminders with a null
                        // RegTime appear in the list but on no day.
                        week.Days.Add(new RemindDayViewModel
                        {
                            Date = day,
                            InMonth = day.Month == firstDay.Month,
                            Reminds = new ObservableCollection<RemainViewModel>(vm.Reminds.Where(x => x.RegTime != null && x.RegTime.StartsWith(date)))
                        });
                    }
                }
            });
        }

        /// <summary>
        /// The button's Tag is the number of months to move by.
        /// </summary>
        private void BtnMonth_Click(object sender, RoutedEventArgs e)
        {
            DateTime month = DateTime.ParseExact(ViewModel.ChooseDateTime, "yyyy-MM", CultureInfo.InvariantCulture);
            // Tag goes through Convert.ToInt32, so "-1" steps back one month. AddMonths rolls the
            // year over: December plus 1 gives January of the next year.
            ViewModel.ChooseDateTime = month.AddMonths(Convert.ToInt32((sender as Button).Tag)).ToString("yyyy-MM");
            RefreshData();
        }

        private void BtnSearch_Click(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        private void BtnAdd_Click(object sender, RoutedEventArgs e)
        {
            DateTime time;
            // Both a date in DpRegTime and a time in TxtRegTime in "HH:mm" form are required;
            // "09:00" gives a 9-hour TimeOfDay that is added to the picked date.
            if (!DpRegTime.SelectedDate.HasValue || !DateTime.TryParseExact(TxtRegTime.Text, "HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
            {
                Growl.Error("请选择提醒日期并填写时间（如 09:00）", 3);
                return;
            }
            // Only RegTime and Content are set here; Title is left unset.
            RemindVo vo = new RemindVo { RegTime = DpRegTime.SelectedDate.Value.Add(time.TimeOfDay).ToString("yyyy-MM-dd HH:mm:ss"), Content = TxtContent.Text };
            UIWork.Run(() => GBiz.RemindService.AddRemind(vo), bizVo =>
            {
                // The content box is cleared for the next entry, while the picked date and time
                // stay.
                TxtContent.Text = null;
                Growl.Success("添加成功");
                RefreshData();
            });
        }

        private void BtnDone_Click(object sender, RoutedEventArgs e)
        {
            string id = ((sender as Button).DataContext as RemainViewModel).Id;
            // Id comes from the clicked row's RemainViewModel, and the whole view reloads after
            // the call.
            UIWork.Run(() => GBiz.RemindService.Done(id), bizVo => RefreshData());
        }

        private void BtnDelete_Click(object sender, RoutedEventArgs e)
        {
            string id = ((sender as Button).DataContext as RemainViewModel).Id;
            // Nothing is sent unless the user confirms with OK.
            if (MessageBox.Show("确定删除该提醒？", "提示", MessageBoxButton.OKCancel) != MessageBoxResult.OK)
            {
                return;
            }
            UIWork.Run(() => GBiz.RemindService.Remove(id), bizVo =>
            {
                Growl.Success("删除成功");
                RefreshData();
            });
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
        /// Opens on the current month the first time.
        /// </summary>
        public void OnNavigatedTo(NavigationEventArgs e)
        {
            if (ViewModel.ChooseDateTime == null)
            {
                // The date picker also starts on today, but only on this first visit; later visits
                // keep the chosen month and date.
                ViewModel.ChooseDateTime = DateTime.Today.ToString("yyyy-MM");
                DpRegTime.SelectedDate = DateTime.Today;
            }
            RefreshData();
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }
    }
}
