/*
 * Carries one staff record for binding: Id, name, phone, Username, an int Status, the role's Id
 * and name, and two time strings, each setter raising a change notice.
 */
namespace Syrenix.ViewModels
{
    /// <summary>
    /// 视图模型：StafferDeleteDialog
    /// </summary>
    public class StafferViewModel : PropertyChangedBase
    {
        string id;
        public string Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        string staffName;
        public string StaffName { get { return staffName; } set { staffName = value; NotifyPropertyChanged("StaffName"); } }

        string staffPhone;
        public string StaffPhone { get { return staffPhone; } set { staffPhone = value; NotifyPropertyChanged("StaffPhone"); } }

        /// <summary>
        /// Status is a plain int that starts at 0. Its values are not defined in this class, and
        /// nothing here checks them.
        /// </summary>
        int status;
        public int Status { get { return status; } set { status = value; NotifyPropertyChanged("Status"); } }

        string username;
        public string Username { get { return username; } set { username = value; NotifyPropertyChanged("Username"); } }

        /// <summary>
        /// LastUpdateTime, like AddTime below, is held as text and is not parsed here.
        /// </summary>
        string lastUpdateTime;
        public string LastUpdateTime { get { return lastUpdateTime; } set { lastUpdateTime = value; NotifyPropertyChanged("LastUpdateTime"); } }

        /// <summary>
        /// RoleId and RoleName are separate strings, so changing one does not update the other.
        /// </summary>
        string roleId;
        public string RoleId { get { return roleId; } set { roleId = value; NotifyPropertyChanged("RoleId"); } }

        string roleName;
        public string RoleName { get { return roleName; } set { roleName = value; NotifyPropertyChanged("RoleName"); } }

        string addTime;
        public string AddTime { get { return addTime; } set { addTime = value; NotifyPropertyChanged("AddTime"); } }
    }
}
