/*
 * One salary row per staff member for the monthly and yearly pages: three groups of values
 * (AllTime, PartTime, EarlyTime), each with a day count, a salary and a total salary, plus an
 * actual salary. All values are plain stored numbers, and nothing in the class computes one from
 * another.
 */
namespace Syrenix.ViewModels.MyApp.Attendance
{
    /// <summary>
    /// 视图模型：AttendanceSalaryMonthPage, AttendanceSalaryYearPage
    /// </summary>
    public class StaffSalaryViewModel : PropertyChangedBase
    {
        string staffName;
        public string StaffName { get { return staffName; } set { staffName = value; NotifyPropertyChanged("StaffName"); } }

        string deptName;
        public string DeptName { get { return deptName; } set { deptName = value; NotifyPropertyChanged("DeptName"); } }

        /// <summary>
        /// The counts and amounts are non-nullable, so a row that was never filled shows 0 rather
        /// than an empty cell.
        /// </summary>
        int allTimeDayCount;
        public int AllTimeDayCount { get { return allTimeDayCount; } set { allTimeDayCount = value; NotifyPropertyChanged("AllTimeDayCount"); } }

        decimal allTimeSalary;
        public decimal AllTimeSalary { get { return allTimeSalary; } set { allTimeSalary = value; NotifyPropertyChanged("AllTimeSalary"); } }

        /// <summary>
        /// AllTimeTotalSalary is set from outside and is not recalculated when AllTimeDayCount or
        /// AllTimeSalary changes. The same holds for the PartTime and EarlyTime groups and for
        /// ActualSalary.
        /// </summary>
        decimal allTimeTotalSalary;
        public decimal AllTimeTotalSalary { get { return allTimeTotalSalary; } set { allTimeTotalSalary = value; NotifyPropertyChanged("AllTimeTotalSalary"); } }

        int partTimeDayCount;
        public int PartTimeDayCount { get { return partTimeDayCount; } set { partTimeDayCount = value; NotifyPropertyChanged("PartTimeDayCount"); } }

        decimal partTimeSalary;
        public decimal PartTimeSalary { get { return partTimeSalary; } set { partTimeSalary = value; NotifyPropertyChanged("PartTimeSalary"); } }

        decimal partTimeTotalSalary;
        public decimal PartTimeTotalSalary { get { return partTimeTotalSalary; } set { partTimeTotalSalary = value; NotifyPropertyChanged("PartTimeTotalSalary"); } }

        int earlyTimeDayCount;
        public int EarlyTimeDayCount { get { return earlyTimeDayCount; } set { earlyTimeDayCount = value; NotifyPropertyChanged("EarlyTimeDayCount"); } }

        decimal earlyTimeSalary;
        public decimal EarlyTimeSalary { get { return earlyTimeSalary; } set { earlyTimeSalary = value; NotifyPropertyChanged("EarlyTimeSalary"); } }

        decimal earlyTimeTotalSalary;
        public decimal EarlyTimeTotalSalary { get { return earlyTimeTotalSalary; } set { earlyTimeTotalSalary = value; NotifyPropertyChanged("EarlyTimeTotalSalary"); } }

        decimal actualSalary;
        public decimal ActualSalary { get { return actualSalary; } set { actualSalary = value; NotifyPropertyChanged("ActualSalary"); } }
    }
}
