/*
 * Holds one staff member's account and profile fields for the staff add dialog, together with the
 * choices in StatusList and Roles. ActionMode is an integer that this class does not interpret.
 * Reset clears the member's own fields so the same object can serve the next add, while
 * PurchaserUsername and both choice lists stay in place.
 */
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.Manage.Shipper
{
    /// <summary>
    /// 视图模型：StafferAddDialog
    /// </summary>
    public class StafferDetailViewModel : PropertyChangedBase
    {
        int actionMode;
        public int ActionMode { get { return actionMode; } set { actionMode = value; NotifyPropertyChanged("ActionMode"); } }

        /// <summary>
        /// PurchaserUsername is kept apart from the member's own fields. Reset does not clear it,
        /// so it carries over from one staff member to the next.
        /// </summary>
        string purchaserUsername;
        public string PurchaserUsername { get { return purchaserUsername; } set { purchaserUsername = value; NotifyPropertyChanged("PurchaserUsername"); } }

        string username;
        public string Username { get { return username; } set { username = value; NotifyPropertyChanged("Username"); } }

        string id;
        public string Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        string staffName;
        public string StaffName { get { return staffName; } set { staffName = value; NotifyPropertyChanged("StaffName"); } }

        string description;
        public string Description { get { return description; } set { description = value; NotifyPropertyChanged("Description"); } }

        string staffPhone;
        public string StaffPhone { get { return staffPhone; } set { staffPhone = value; NotifyPropertyChanged("StaffPhone"); } }

        string staffCode;
        public string StaffCode { get { return staffCode; } set { staffCode = value; NotifyPropertyChanged("StaffCode"); } }

        /// <summary>
        /// RoleId and Status are strings. Nothing here checks that RoleId matches an entry in Roles
        /// or that Status matches one in StatusList.
        /// </summary>
        string roleId;
        public string RoleId { get { return roleId; } set { roleId = value; NotifyPropertyChanged("RoleId"); } }

        string status;
        public string Status { get { return status; } set { status = value; NotifyPropertyChanged("Status"); } }

        ObservableCollection<DataValueViewModel> statusList = new ObservableCollection<DataValueViewModel>();
        public ObservableCollection<DataValueViewModel> StatusList { get { return statusList; } set { statusList = value; NotifyPropertyChanged("StatusList"); } }

        ObservableCollection<RoleViewModel> roles = new ObservableCollection<RoleViewModel>();
        public ObservableCollection<RoleViewModel> Roles { get { return roles; } set { roles = value; NotifyPropertyChanged("Roles"); } }

        /// <summary>
        /// Clears the fields of the last staff member; ActionMode is left as it is.
        /// </summary>
        public void Reset()
        {
            // Eight fields are nulled in turn, each through its property, so NotifyPropertyChanged
            // runs eight times. Status ends null here, whereas ProductDetailViewModel's Reset sets
            // its Enabled to "1".
            Id = null;
            Username = null;
            StaffName = null;
            Description = null;
            StaffPhone = null;
            StaffCode = null;
            RoleId = null;
            Status = null;
        }
    }
}
