namespace Syrenix.ViewModels.Manage.Permission
{
    /// <summary>
    /// 视图模型：PermissionMainPage
    /// </summary>
    public class PermsPartsViewModel : PropertyChangedBase
    {
        /// <summary>
        /// The group whose tick follows this permission's; null where no group tick is shown.
        /// </summary>
        readonly PermsTypePartsViewModel owner;

        public PermsPartsViewModel()
        {
        }

        public PermsPartsViewModel(PermsTypePartsViewModel owner)
        {
            this.owner = owner;
        }

        string id;
        public string Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        string permissionName;
        public string PermissionName { get { return permissionName; } set { permissionName = value; NotifyPropertyChanged("PermissionName"); } }

        bool isSelected;
        public bool IsSelected { get { return isSelected; } set { isSelected = value; NotifyPropertyChanged("IsSelected"); owner?.Summary(); } }
    }
}
