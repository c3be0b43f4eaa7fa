/*
 * Holds the department page's list of DeptViewModel entries, which starts empty. Replacing the
 * list through its setter calls NotifyPropertyChanged; adding to it does not.
 */
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.MyApp.Attendance
{
    /// <summary>
    /// 视图模型：AttendanceDeptPage
    /// </summary>
    public class AttendanceDeptViewModel : PropertyChangedBase
    {
        ObservableCollection<DeptViewModel> depts = new ObservableCollection<DeptViewModel>();
        public ObservableCollection<DeptViewModel> Depts { get { return depts; } set { depts = value; NotifyPropertyChanged("Depts"); } }
    }
}
