namespace Syrenix.ViewModels
{
    /// <summary>
    /// 视图模型：FarmerDeleteDialog
    /// </summary>
    public class FarmerViewModel : PropertyChangedBase
    {
        string id;
        public string Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        string name;
        public string Name { get { return name; } set { name = value; NotifyPropertyChanged("Name"); } }

        string phone;
        public string Phone { get { return phone; } set { phone = value; NotifyPropertyChanged("Phone"); } }
    }
}
