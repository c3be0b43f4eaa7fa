namespace Syrenix.ViewModels.Manage.Permission
{
    /// <summary>
    /// 视图模型：PermissionMainPage
    /// </summary>
    public class PermsPartsViewModel : PropertyChangedBase
    {
        string id;
        public string Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        string permissionName;
        public string PermissionName { get { return permissionName; } set { permissionName = value; NotifyPropertyChanged("PermissionName"); } }

        bool isSelected;
        public bool IsSelected { get { return isSelected; } set { isSelected = value; NotifyPropertyChanged("IsSelected"); } }
    }
}
