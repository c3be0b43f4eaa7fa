/*
 * Holds the register page's date, salary type, keyword and Staffs rows of AttendRegisterViewModel.
 * RegTime starts at DateTime.Today, local midnight of the day the instance is built. Changing
 * RegTime does not reload Staffs here.
 */
using System;
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.MyApp.Attendance
{
    /// <summary>
    /// 视图模型：AttendanceRegisterPage
    /// </summary>
    public class AttendanceRegisterViewModel : PropertyChangedBase
    {
        DateTime regTime = DateTime.Today;
        public DateTime RegTime { get { return regTime; } set { regTime = value; NotifyPropertyChanged("RegTime"); } }

        /// <summary>
        /// SalaryType starts at 1, and its values are not interpreted in this class.
        /// </summary>
        int salaryType = 1;
        public int SalaryType { get { return salaryType; } set { salaryType = value; NotifyPropertyChanged("SalaryType"); } }

        string keyword;
        public string Keyword { get { return keyword; } set { keyword = value; NotifyPropertyChanged("Keyword"); } }

        ObservableCollection<AttendRegisterViewModel> staffs = new ObservableCollection<AttendRegisterViewModel>();
        public ObservableCollection<AttendRegisterViewModel> Staffs { get { return staffs; } set { staffs = value; NotifyPropertyChanged("Staffs"); } }
    }
}
