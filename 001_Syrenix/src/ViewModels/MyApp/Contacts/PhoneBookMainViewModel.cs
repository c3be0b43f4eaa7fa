/*
 * State for the contact list page: search keyword, selected group, paging, the loaded rows, the
 * group list and the contact being edited. RefreshAllCheck derives the select-all flag from the
 * rows; otherwise IsAllChecked is a plain stored value.
 */
using System.Collections.ObjectModel;
using System.Linq;

namespace Syrenix.ViewModels.MyApp.Contacts
{
    /// <summary>
    /// 视图模型：PhoneBookMainPage
    /// </summary>
    public class PhoneBookMainViewModel : PropertyChangedBase
    {
        string keyword;
        public string Keyword { get { return keyword; } set { keyword = value; NotifyPropertyChanged("Keyword"); } }

        /// <summary>
        /// 选中的分组，null 为全部
        /// </summary>
        string phoneBookGroupId;
        public string PhoneBookGroupId { get { return phoneBookGroupId; } set { phoneBookGroupId = value; NotifyPropertyChanged("PhoneBookGroupId"); } }

        string groupName;
        public string GroupName { get { return groupName; } set { groupName = value; NotifyPropertyChanged("GroupName"); } }

        /// <summary>
        /// Paging starts at index 1 with 50 rows per page; these values are only stored here and
        /// are not checked against the row count.
        /// </summary>
        int pageIndex = 1;
        public int PageIndex { get { return pageIndex; } set { pageIndex = value; NotifyPropertyChanged("PageIndex"); } }

        int pageSize = 50;
        public int PageSize { get { return pageSize; } set { pageSize = value; NotifyPropertyChanged("PageSize"); } }

        bool isAllChecked;
        public bool IsAllChecked { get { return isAllChecked; } set { isAllChecked = value; NotifyPropertyChanged("IsAllChecked"); } }

        ObservableCollection<PhoneBookViewModel> phoneBooks = new ObservableCollection<PhoneBookViewModel>();
        public ObservableCollection<PhoneBookViewModel> PhoneBooks { get { return phoneBooks; } set { phoneBooks = value; NotifyPropertyChanged("PhoneBooks"); } }

        ObservableCollection<PhoneBookGroupViewModel> phoneBookGroups = new ObservableCollection<PhoneBookGroupViewModel>();
        public ObservableCollection<PhoneBookGroupViewModel> PhoneBookGroups { get { return phoneBookGroups; } set { phoneBookGroups = value; NotifyPropertyChanged("PhoneBookGroups"); } }

        /// <summary>
        /// 编辑区的联系人，Id 为空时是新增
        /// </summary>
        PhoneBookViewModel phoneBook = new PhoneBookViewModel();
        /// <summary>
        /// The edit-area contact starts as its own new instance, separate from the entries in
        /// PhoneBooks; edits reach a list row only if that row object is assigned here.
        /// </summary>
        public PhoneBookViewModel PhoneBook { get { return phoneBook; } set { phoneBook = value; NotifyPropertyChanged("PhoneBook"); } }

        /// <summary>
        /// 全选框跟随各行的勾选
        /// </summary>
        public void RefreshAllCheck()
        {
            // The Count guard matters because All returns true for an empty sequence, so with no
            // rows the flag is false. With 3 rows of which 2 are checked it is also false, and it
            // becomes true only when all 3 are checked. The class never calls this itself, so it
            // must be invoked after rows are toggled or reloaded.
            IsAllChecked = phoneBooks.Count > 0 && phoneBooks.All(x => x.IsChecked);
        }
    }
}
