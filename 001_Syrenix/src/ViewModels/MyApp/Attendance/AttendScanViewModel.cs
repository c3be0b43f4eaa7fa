/*
 * One day's attendance summary: a date as text, a nullable register count, a user name, and the
 * staff names joined in one string. RegisterCount starts null, which stays distinct from a count
 * of 0.
 */
namespace Syrenix.ViewModels.MyApp.Attendance
{
    /// <summary>
    /// 视图模型：AttendanceRegisterScanPage
    /// </summary>
    public class AttendScanViewModel : PropertyChangedBase
    {
        string date;
        public string Date { get { return date; } set { date = value; NotifyPropertyChanged("Date"); } }

        int? registerCount;
        public int? RegisterCount { get { return registerCount; } set { registerCount = value; NotifyPropertyChanged("RegisterCount"); } }

        string userName;
        public string UserName { get { return userName; } set { userName = value; NotifyPropertyChanged("UserName"); } }

        string staffNames;
        public string StaffNames { get { return staffNames; } set { staffNames = value; NotifyPropertyChanged("StaffNames"); } }
    }
}
