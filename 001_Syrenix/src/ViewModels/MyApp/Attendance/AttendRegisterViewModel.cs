/*
 * One staff member's attendance entry for a day, used both as a row of the register page and in
 * the staff register dialog. It covers the person's id, name, phone and department, the
 * registration time and weekday text, a salary type name and amount, and a tick. All fields are
 * independent properties with no derived values.
 */
namespace Syrenix.ViewModels.MyApp.Attendance
{
    /// <summary>
    /// 视图模型：AttendanceRegisterPage, AttendanceStaffRegisterDialog
    /// </summary>
    public class AttendRegisterViewModel : PropertyChangedBase
    {
        string staffId;
        public string StaffId { get { return staffId; } set { staffId = value; NotifyPropertyChanged("StaffId"); } }

        string staffName;
        public string StaffName { get { return staffName; } set { staffName = value; NotifyPropertyChanged("StaffName"); } }

        string phone;
        public string Phone { get { return phone; } set { phone = value; NotifyPropertyChanged("Phone"); } }

        string deptName;
        public string DeptName { get { return deptName; } set { deptName = value; NotifyPropertyChanged("DeptName"); } }

        /// <summary>
        /// RegTime and RegTimeWeek are both strings set separately. RegTimeWeek is not computed
        /// from RegTime here, so each holds exactly what was assigned.
        /// </summary>
        string regTime;
        public string RegTime { get { return regTime; } set { regTime = value; NotifyPropertyChanged("RegTime"); } }

        string regTimeWeek;
        public string RegTimeWeek { get { return regTimeWeek; } set { regTimeWeek = value; NotifyPropertyChanged("RegTimeWeek"); } }

        string salaryTypeName;
        public string SalaryTypeName { get { return salaryTypeName; } set { salaryTypeName = value; NotifyPropertyChanged("SalaryTypeName"); } }

        /// <summary>
        /// SalaryPrice is nullable, so a null amount stays distinct from an amount of 0.
        /// </summary>
        decimal? salaryPrice;
        public decimal? SalaryPrice { get { return salaryPrice; } set { salaryPrice = value; NotifyPropertyChanged("SalaryPrice"); } }

        /// <summary>
        /// IsChecked starts false for every new entry.
        /// </summary>
        bool isChecked;
        public bool IsChecked { get { return isChecked; } set { isChecked = value; NotifyPropertyChanged("IsChecked"); } }
    }
}
