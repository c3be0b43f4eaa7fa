/*
 * Holds the filter state and result rows for the monthly and yearly attendance statistics: a date,
 * a year, a keyword and the list of per-staff rows.
 */
using System;
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.MyApp.Attendance
{
    /// <summary>
    /// 视图模型：AttendanceStatisticsMonthPage, AttendanceStatisticsYearPage
    /// </summary>
    public class AttendanceStatisticsViewModel : PropertyChangedBase
    {
        /// <summary>
        /// Both date fields read DateTime.Today when the instance is built, so ScanTime and
        /// ScanYear start on the current date and year and do not move on their own afterwards.
        /// </summary>
        DateTime scanTime = DateTime.Today;
        public DateTime ScanTime { get { return scanTime; } set { scanTime = value; NotifyPropertyChanged("ScanTime"); } }

        int scanYear = DateTime.Today.Year;
        public int ScanYear { get { return scanYear; } set { scanYear = value; NotifyPropertyChanged("ScanYear"); } }

        string keyword;
        public string Keyword { get { return keyword; } set { keyword = value; NotifyPropertyChanged("Keyword"); } }

        ObservableCollection<StaffAttendStaViewModel> staffs = new ObservableCollection<StaffAttendStaViewModel>();
        public ObservableCollection<StaffAttendStaViewModel> Staffs { get { return staffs; } set { staffs = value; NotifyPropertyChanged("Staffs"); } }
    }
}
