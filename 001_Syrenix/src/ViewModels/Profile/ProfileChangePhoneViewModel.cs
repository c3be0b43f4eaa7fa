/*
 * State for changing a phone number, held as two pairs: OldValidCode with OldCodeTimeout alongside
 * the current Phone, and ValidCode with CodeTimeout alongside NewPhone. Each setter raises
 * PropertyChanged.
 */
namespace Syrenix.ViewModels.Profile
{
    /// <summary>
    /// 视图模型：ProfileChangePhoneDialog
    /// </summary>
    public class ProfileChangePhoneViewModel : PropertyChangedBase
    {
        string username;
        public string Username { get { return username; } set { username = value; NotifyPropertyChanged("Username"); } }

        /// <summary>
        /// OldCodeTimeout and CodeTimeout are independent ints and nothing here counts them down,
        /// so two timers can run at once and each must update its own property.
        /// </summary>
        int oldCodeTimeout;
        public int OldCodeTimeout { get { return oldCodeTimeout; } set { oldCodeTimeout = value; NotifyPropertyChanged("OldCodeTimeout"); } }

        int codeTimeout;
        public int CodeTimeout { get { return codeTimeout; } set { codeTimeout = value; NotifyPropertyChanged("CodeTimeout"); } }

        string validCode;
        public string ValidCode { get { return validCode; } set { validCode = value; NotifyPropertyChanged("ValidCode"); } }

        string oldValidCode;
        public string OldValidCode { get { return oldValidCode; } set { oldValidCode = value; NotifyPropertyChanged("OldValidCode"); } }

        string newPhone;
        public string NewPhone { get { return newPhone; } set { newPhone = value; NotifyPropertyChanged("NewPhone"); } }

        string phone;
        public string Phone { get { return phone; } set { phone = value; NotifyPropertyChanged("Phone"); } }
    }
}
