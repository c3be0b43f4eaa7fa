/*
 * Holds the search keyword and the staff list for one page; each property setter stores the value
 * and then calls NotifyPropertyChanged with that property's name.
 */
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.MyApp.Attendance
{
    /// <summary>
    /// 视图模型：AttendanceStaffPage
    /// </summary>
    public class AttendanceStaffViewModel : PropertyChangedBase
    {
        string keyword;
        public string Keyword { get { return keyword; } set { keyword = value; NotifyPropertyChanged("Keyword"); } }

        ObservableCollection<AttendStaffViewModel> staffs = new ObservableCollection<AttendStaffViewModel>();
        public ObservableCollection<AttendStaffViewModel> Staffs { get { return staffs; } set { staffs = value; NotifyPropertyChanged("Staffs"); } }
    }
}
