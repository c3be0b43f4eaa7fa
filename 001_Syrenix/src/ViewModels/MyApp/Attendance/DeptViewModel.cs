/*
 * Describes one department for the staff detail dialog: its id, name, staff count, three salary
 * amounts and a remark, each raising a change notification when set.
 */
namespace Syrenix.ViewModels.MyApp.Attendance
{
    /// <summary>
    /// 视图模型：StaffDetailDialog
    /// </summary>
    public class DeptViewModel : PropertyChangedBase
    {
        string id;
        public string Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        string name;
        public string Name { get { return name; } set { name = value; NotifyPropertyChanged("Name"); } }

        int staffCount;
        public int StaffCount { get { return staffCount; } set { staffCount = value; NotifyPropertyChanged("StaffCount"); } }

        /// <summary>
        /// The three salary amounts are nullable decimals, so null stays distinct from zero and a
        /// binding can show an empty field instead of 0.
        /// </summary>
        decimal? allTimeSalary;
        public decimal? AllTimeSalary { get { return allTimeSalary; } set { allTimeSalary = value; NotifyPropertyChanged("AllTimeSalary"); } }

        decimal? partTimeSalary;
        public decimal? PartTimeSalary { get { return partTimeSalary; } set { partTimeSalary = value; NotifyPropertyChanged("PartTimeSalary"); } }

        decimal? earlyTimeSalary;
        public decimal? EarlyTimeSalary { get { return earlyTimeSalary; } set { earlyTimeSalary = value; NotifyPropertyChanged("EarlyTimeSalary"); } }

        string remark;
        public string Remark { get { return remark; } set { remark = value; NotifyPropertyChanged("Remark"); } }
    }
}
