/*
 * Holds one role for binding: its id, name, description, status, timestamps and a list of
 * PermsTypePartsViewModel groups. Each setter stores the new value and then raises PropertyChanged
 * with the property's name through the base class, even when the value has not changed.
 */
using System.Collections.ObjectModel;
using Syrenix.ViewModels.Manage.Permission;

namespace Syrenix.ViewModels
{
    /// <summary>
    /// 视图模型：PermissionMainPage
    /// </summary>
    public class PermsRolePartsViewModel : PropertyChangedBase
    {
        string id;
        public string Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        string roleName;
        public string RoleName { get { return roleName; } set { roleName = value; NotifyPropertyChanged("RoleName"); } }

        /// <summary>
        /// Starts as an empty collection, so a binding sees a list rather than null; replacing it
        /// through the setter notifies the whole property, while Add or Remove on it raise only the
        /// collection's own events.
        /// </summary>
        ObservableCollection<PermsTypePartsViewModel> permissionTypeList = new ObservableCollection<PermsTypePartsViewModel>();
        public ObservableCollection<PermsTypePartsViewModel> PermissionTypeList { get { return permissionTypeList; } set { permissionTypeList = value; NotifyPropertyChanged("PermissionTypeList"); } }

        string description;
        public string Description { get { return description; } set { description = value; NotifyPropertyChanged("Description"); } }

        int status;
        public int Status { get { return status; } set { status = value; NotifyPropertyChanged("Status"); } }

        string addTime;
        public string AddTime { get { return addTime; } set { addTime = value; NotifyPropertyChanged("AddTime"); } }

        string lastUpdateTime;
        public string LastUpdateTime { get { return lastUpdateTime; } set { lastUpdateTime = value; NotifyPropertyChanged("LastUpdateTime"); } }
    }
}
