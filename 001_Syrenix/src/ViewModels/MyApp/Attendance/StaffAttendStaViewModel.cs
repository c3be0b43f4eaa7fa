/*
 * One row of the attendance statistics: a staff name, three nullable counts and a detail text,
 * each setter passing its own property name to NotifyPropertyChanged.
 */
namespace Syrenix.ViewModels.MyApp.Attendance
{
    /// <summary>
    /// 视图模型：AttendanceStatisticsMonthPage, AttendanceStatisticsYearPage
    /// </summary>
    public class StaffAttendStaViewModel : PropertyChangedBase
    {
        string staffName;
        public string StaffName { get { return staffName; } set { staffName = value; NotifyPropertyChanged("StaffName"); } }

        /// <summary>
        /// The counts are nullable ints, so a new instance starts with all three null rather than
        /// zero until something assigns them.
        /// </summary>
        int? allTimeNumber;
        public int? AllTimeNumber { get { return allTimeNumber; } set { allTimeNumber = value; NotifyPropertyChanged("AllTimeNumber"); } }

        int? partTimeNumber;
        public int? PartTimeNumber { get { return partTimeNumber; } set { partTimeNumber = value; NotifyPropertyChanged("PartTimeNumber"); } }

        int? earlyTimeNumber;
        public int? EarlyTimeNumber { get { return earlyTimeNumber; } set { earlyTimeNumber = value; NotifyPropertyChanged("EarlyTimeNumber"); } }

        string detail;
        public string Detail { get { return detail; } set { detail = value; NotifyPropertyChanged("Detail"); } }
    }
}
