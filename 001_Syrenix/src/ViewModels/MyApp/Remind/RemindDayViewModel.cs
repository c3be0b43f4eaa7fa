/*
 * One calendar cell: its date, whether it belongs to the shown month, and the reminders attached
 * to that day.
 */
using System;
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.MyApp.Remind
{
    /// <summary>
    /// 视图模型：日历的一天
    /// </summary>
    public class RemindDayViewModel : PropertyChangedBase
    {
        /// <summary>
        /// Date is a non-nullable DateTime, so a cell that was never assigned holds
        /// DateTime.MinValue; nothing here checks that its reminders fall on that date.
        /// </summary>
        DateTime date;
        public DateTime Date { get { return date; } set { date = value; NotifyPropertyChanged("Date"); } }

        /// <summary>
        /// 属于所选月份（否则是前后月补齐的日子）
        /// </summary>
        bool inMonth;
        public bool InMonth { get { return inMonth; } set { inMonth = value; NotifyPropertyChanged("InMonth"); } }

        ObservableCollection<RemainViewModel> reminds = new ObservableCollection<RemainViewModel>();
        public ObservableCollection<RemainViewModel> Reminds { get { return reminds; } set { reminds = value; NotifyPropertyChanged("Reminds"); } }
    }
}
