/*
 * One calendar row holding its day cells; the collection starts empty, and this class does not
 * enforce seven days or their order.
 */
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.MyApp.Remind
{
    /// <summary>
    /// 视图模型：日历的一周（周日到周六）
    /// </summary>
    public class RemindWeekOfMonthViewModel : PropertyChangedBase
    {
        ObservableCollection<RemindDayViewModel> days = new ObservableCollection<RemindDayViewModel>();
        public ObservableCollection<RemindDayViewModel> Days { get { return days; } set { days = value; NotifyPropertyChanged("Days"); } }
    }
}
