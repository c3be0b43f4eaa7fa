/*
 * Holds the salary pages' chosen date, chosen year, keyword and Salaries rows, with one instance
 * type shared by both pages. ScanTime starts at DateTime.Today, local midnight of the day the
 * instance is built.
 */
using System;
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.MyApp.Attendance
{
    /// <summary>
    /// 视图模型：AttendanceSalaryMonthPage, AttendanceSalaryYearPage
    /// </summary>
    public class AttendanceSalaryViewModel : PropertyChangedBase
    {
        DateTime scanTime = DateTime.Today;
        public DateTime ScanTime { get { return scanTime; } set { scanTime = value; NotifyPropertyChanged("ScanTime"); } }

        /// <summary>
        /// ScanYear reads the clock again on its own and is not tied to ScanTime, so setting one
        /// never changes the other.
        /// </summary>
        int scanYear = DateTime.Today.Year;
        public int ScanYear { get { return scanYear; } set { scanYear = value; NotifyPropertyChanged("ScanYear"); } }

        string keyword;
        public string Keyword { get { return keyword; } set { keyword = value; NotifyPropertyChanged("Keyword"); } }

        ObservableCollection<StaffSalaryViewModel> salaries = new ObservableCollection<StaffSalaryViewModel>();
        public ObservableCollection<StaffSalaryViewModel> Salaries { get { return salaries; } set { salaries = value; NotifyPropertyChanged("Salaries"); } }
    }
}
