/*
 * Describes one role by its id, name and permission groups, each property storing its value and
 * calling NotifyPropertyChanged with its own name. Unlike PermissionRoleEditPartsViewModel, it
 * keeps no all-selected flag and does not watch its group list for changes.
 */
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.Manage.Permission
{
    /// <summary>
    /// 视图模型：PermissionMainPage
    /// </summary>
    public class PermissionRolePartsViewModel : PropertyChangedBase
    {
        ObservableCollection<PermsTypePartsViewModel> permissionTypes = new ObservableCollection<PermsTypePartsViewModel>();
        public ObservableCollection<PermsTypePartsViewModel> PermissionTypes { get { return permissionTypes; } set { permissionTypes = value; NotifyPropertyChanged("PermissionTypes"); } }

        string roleId;
        public string RoleId { get { return roleId; } set { roleId = value; NotifyPropertyChanged("RoleId"); } }

        string roleName;
        public string RoleName { get { return roleName; } set { roleName = value; NotifyPropertyChanged("RoleName"); } }
    }
}
