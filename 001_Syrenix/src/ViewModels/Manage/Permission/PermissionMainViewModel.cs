/*
 * Holds the permission page's state: the id of the chosen role, an integer Status, the list of
 * roles and the permission groups shown in OwnPermissionTypeList. Nothing here links
 * SelectedRoleId to OwnPermissionTypeList, so changing the id does not reload the groups by
 * itself.
 */
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.Manage.Permission
{
    /// <summary>
    /// 视图模型：PermissionMainPage
    /// </summary>
    public class PermissionMainViewModel : PropertyChangedBase
    {
        string selectedRoleId;
        public string SelectedRoleId { get { return selectedRoleId; } set { selectedRoleId = value; NotifyPropertyChanged("SelectedRoleId"); } }

        /// <summary>
        /// Status starts at 0 and is not interpreted anywhere in this class.
        /// </summary>
        int status;
        public int Status { get { return status; } set { status = value; NotifyPropertyChanged("Status"); } }

        ObservableCollection<PermsTypePartsViewModel> ownPermissionTypeList = new ObservableCollection<PermsTypePartsViewModel>();
        public ObservableCollection<PermsTypePartsViewModel> OwnPermissionTypeList { get { return ownPermissionTypeList; } set { ownPermissionTypeList = value; NotifyPropertyChanged("OwnPermissionTypeList"); } }

        ObservableCollection<PermsRolePartsViewModel> roles = new ObservableCollection<PermsRolePartsViewModel>();
        public ObservableCollection<PermsRolePartsViewModel> Roles { get { return roles; } set { roles = value; NotifyPropertyChanged("Roles"); } }
    }
}
