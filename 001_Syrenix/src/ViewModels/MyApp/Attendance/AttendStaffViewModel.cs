/*
 * One staff member's details for the staff detail dialog, including a register count.
 * RegisterCount is a long that starts at 0, unlike AttendScanViewModel's nullable int, so a
 * missing count cannot be told apart from zero here.
 */
namespace Syrenix.ViewModels.MyApp.Attendance
{
    /// <summary>
    /// 视图模型：StaffDetailDialog
    /// </summary>
    public class AttendStaffViewModel : PropertyChangedBase
    {
        string id;
        public string Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        string name;
        public string Name { get { return name; } set { name = value; NotifyPropertyChanged("Name"); } }

        string phone;
        public string Phone { get { return phone; } set { phone = value; NotifyPropertyChanged("Phone"); } }

        string deptName;
        public string DeptName { get { return deptName; } set { deptName = value; NotifyPropertyChanged("DeptName"); } }

        string address;
        public string Address { get { return address; } set { address = value; NotifyPropertyChanged("Address"); } }

        long registerCount;
        public long RegisterCount { get { return registerCount; } set { registerCount = value; NotifyPropertyChanged("RegisterCount"); } }
    }
}
