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
    }
}
