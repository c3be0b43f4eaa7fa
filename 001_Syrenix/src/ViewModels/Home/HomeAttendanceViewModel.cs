/*
 * Holds six int attendance figures: three plain counts and three whose names end in MonthCount.
 * All start at 0, and each setter calls NotifyPropertyChanged with the property's name.
 */
namespace Syrenix.ViewModels.Home
{
    /// <summary>
    /// 视图模型：首页出勤信息
    /// </summary>
    public class HomeAttendanceViewModel : PropertyChangedBase
    {
        int registerCount;
        public int RegisterCount { get { return registerCount; } set { registerCount = value; NotifyPropertyChanged("RegisterCount"); } }

        int staffCount;
        public int StaffCount { get { return staffCount; } set { staffCount = value; NotifyPropertyChanged("StaffCount"); } }

        /// <summary>
        /// Stored on its own rather than computed here as StaffCount minus RegisterCount, so
        /// callers must set all three to keep them consistent.
        /// </summary>
        int notRegisterCount;
        public int NotRegisterCount { get { return notRegisterCount; } set { notRegisterCount = value; NotifyPropertyChanged("NotRegisterCount"); } }

        int allTimeMonthCount;
        public int AllTimeMonthCount { get { return allTimeMonthCount; } set { allTimeMonthCount = value; NotifyPropertyChanged("AllTimeMonthCount"); } }

        int partTimeMonthCount;
        public int PartTimeMonthCount { get { return partTimeMonthCount; } set { partTimeMonthCount = value; NotifyPropertyChanged("PartTimeMonthCount"); } }

        int earlyTimeMonthCount;
        public int EarlyTimeMonthCount { get { return earlyTimeMonthCount; } set { earlyTimeMonthCount = value; NotifyPropertyChanged("EarlyTimeMonthCount"); } }
    }
}
