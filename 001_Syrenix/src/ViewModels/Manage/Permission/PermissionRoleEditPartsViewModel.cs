/*
 * Edits one role's permission groups and keeps an IsAllSelected flag, which Summary recomputes
 * from the groups' IsSelected values. The constructor hooks Summary to changes in the group list,
 * so adding, removing or clearing groups refreshes the flag at once.
 */
using System.Collections.ObjectModel;
using System.Linq;

namespace Syrenix.ViewModels.Manage.Permission
{
    /// <summary>
    /// 视图模型：PermissionMainPage
    /// </summary>
    public class PermissionRoleEditPartsViewModel : PropertyChangedBase
    {
        public PermissionRoleEditPartsViewModel()
        {
            // The field initialiser has already created the collection by this point. A collection
            // assigned later through PermissionTypes gets no such handler from this class.
            permissionTypes.CollectionChanged += (sender, e) => Summary();
        }

        ObservableCollection<PermsTypePartsViewModel> permissionTypes = new ObservableCollection<PermsTypePartsViewModel>();
        public ObservableCollection<PermsTypePartsViewModel> PermissionTypes { get { return permissionTypes; } set { permissionTypes = value; NotifyPropertyChanged("PermissionTypes"); } }

        string roleId;
        public string RoleId { get { return roleId; } set { roleId = value; NotifyPropertyChanged("RoleId"); } }

        string roleName;
        public string RoleName { get { return roleName; } set { roleName = value; NotifyPropertyChanged("RoleName"); } }

        bool isAllSelected;
        public bool IsAllSelected { get { return isAllSelected; } set { isAllSelected = value; NotifyPropertyChanged("IsAllSelected"); } }

        /// <summary>
        /// "All" is ticked when every group is.
        /// </summary>
        public void Summary()
        {
            // The Count check is needed because All returns true on an empty list. With no groups
            // the flag is false; with three groups of which two are ticked it is false; only three
            // ticked out of three gives true.
            IsAllSelected = permissionTypes.Count > 0 && permissionTypes.All(t => t.IsSelected);
        }
    }
}
