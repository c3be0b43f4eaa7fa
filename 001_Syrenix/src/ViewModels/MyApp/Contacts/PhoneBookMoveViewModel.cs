/*
 * Backs the dialog that moves selected contacts into a group: the chosen contacts, the target
 * group id and the groups to pick from.
 */
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.MyApp.Contacts
{
    /// <summary>
    /// 视图模型：phonebookmovedialog
    /// </summary>
    public class PhoneBookMoveViewModel : PropertyChangedBase
    {
        ObservableCollection<PhoneBookViewModel> choosePhoneBooks = new ObservableCollection<PhoneBookViewModel>();
        public ObservableCollection<PhoneBookViewModel> ChoosePhoneBooks { get { return choosePhoneBooks; } set { choosePhoneBooks = value; NotifyPropertyChanged("ChoosePhoneBooks"); } }

        /// <summary>
        /// PhoneBookGroupId is only stored; this class does not update the chosen contacts' own
        /// PhoneBookGroupId or group name when it changes.
        /// </summary>
        string phoneBookGroupId;
        public string PhoneBookGroupId { get { return phoneBookGroupId; } set { phoneBookGroupId = value; NotifyPropertyChanged("PhoneBookGroupId"); } }

        ObservableCollection<PhoneBookGroupViewModel> phoneBookGroups = new ObservableCollection<PhoneBookGroupViewModel>();
        public ObservableCollection<PhoneBookGroupViewModel> PhoneBookGroups { get { return phoneBookGroups; } set { phoneBookGroups = value; NotifyPropertyChanged("PhoneBookGroups"); } }
    }
}
