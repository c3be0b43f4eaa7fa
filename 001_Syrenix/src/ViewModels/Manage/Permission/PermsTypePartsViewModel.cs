using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.Manage.Permission
{
    /// <summary>
    /// 视图模型：PermissionMainPage
    /// </summary>
    public class PermsTypePartsViewModel : PropertyChangedBase
    {
        ObservableCollection<PermsPartsViewModel> permissions = new ObservableCollection<PermsPartsViewModel>();
        public ObservableCollection<PermsPartsViewModel> Permissions { get { return permissions; } set { permissions = value; NotifyPropertyChanged("Permissions"); } }

        string id;
        public string Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        string permissionTypeName;
        public string PermissionTypeName { get { return permissionTypeName; } set { permissionTypeName = value; NotifyPropertyChanged("PermissionTypeName"); } }

        bool isSelected;
        public bool IsSelected { get { return isSelected; } set { isSelected = value; NotifyPropertyChanged("IsSelected"); } }
    }
}
