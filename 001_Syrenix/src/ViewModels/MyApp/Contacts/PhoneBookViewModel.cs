/*
 * One contact, used both as a list row and as the edit-area record; besides the contact fields it
 * carries IsChecked for row selection.
 */
namespace Syrenix.ViewModels.MyApp.Contacts
{
    /// <summary>
    /// 视图模型：一个联系人（PhoneBookMainPage 的行与编辑区）
    /// </summary>
    public class PhoneBookViewModel : PropertyChangedBase
    {
        string id;
        public string Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        string contactName;
        public string ContactName { get { return contactName; } set { contactName = value; NotifyPropertyChanged("ContactName"); } }

        string contactPhone;
        public string ContactPhone { get { return contactPhone; } set { contactPhone = value; NotifyPropertyChanged("ContactPhone"); } }

        /// <summary>
        /// 0 未知, 1 先生, 2 女士
        /// </summary>
        int gender = 1;
        /// <summary>
        /// Gender starts at 1 through its field initializer, so a new contact begins with that
        /// value rather than the int default 0.
        /// </summary>
        public int Gender { get { return gender; } set { gender = value; NotifyPropertyChanged("Gender"); } }

        string phoneBookGroupId;
        public string PhoneBookGroupId { get { return phoneBookGroupId; } set { phoneBookGroupId = value; NotifyPropertyChanged("PhoneBookGroupId"); } }

        /// <summary>
        /// The group name is stored separately from the group id and is not looked up from it, so
        /// the two must be set together to stay consistent.
        /// </summary>
        string phoneBookGroupName;
        public string PhoneBookGroupName { get { return phoneBookGroupName; } set { phoneBookGroupName = value; NotifyPropertyChanged("PhoneBookGroupName"); } }

        string address;
        public string Address { get { return address; } set { address = value; NotifyPropertyChanged("Address"); } }

        string remark;
        public string Remark { get { return remark; } set { remark = value; NotifyPropertyChanged("Remark"); } }

        /// <summary>
        /// Changing IsChecked does not update the page's select-all flag by itself;
        /// PhoneBookMainViewModel.RefreshAllCheck has to be called for that.
        /// </summary>
        bool isChecked;
        public bool IsChecked { get { return isChecked; } set { isChecked = value; NotifyPropertyChanged("IsChecked"); } }
    }
}
