namespace Syrenix.ViewModels.MyApp.Attendance
{
    /// <summary>
    /// 视图模型：attendancedeptstaffdialog
    /// </summary>
    public class AttendanceStaffRegisterDialogViewModel : PropertyChangedBase
    {
        string staffId;
        public string StaffId { get { return staffId; } set { staffId = value; NotifyPropertyChanged("StaffId"); } }

        string staffName;
        public string StaffName { get { return staffName; } set { staffName = value; NotifyPropertyChanged("StaffName"); } }

        string staffPhone;
        public string StaffPhone { get { return staffPhone; } set { staffPhone = value; NotifyPropertyChanged("StaffPhone"); } }
    }
}
