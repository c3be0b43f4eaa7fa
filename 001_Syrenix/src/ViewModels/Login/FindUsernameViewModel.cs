/*
 * Holds a phone, a code, a login busy flag, a FindTicket string, a code busy flag and an int
 * ValidCodeTimeout. Each setter notifies on every assignment.
 */
namespace Syrenix.ViewModels.Login
{
    /// <summary>
    /// 视图模型：LoginWindow
    /// </summary>
    public class FindUsernameViewModel : PropertyChangedBase
    {
        string phone;
        public string Phone { get { return phone; } set { phone = value; NotifyPropertyChanged("Phone"); } }

        /// <summary>
        /// Named Code here, while the sibling view models use ValidCode, so bindings for this type
        /// must use Code.
        /// </summary>
        string code;
        public string Code { get { return code; } set { code = value; NotifyPropertyChanged("Code"); } }

        bool loginLoading;
        public bool LoginLoading { get { return loginLoading; } set { loginLoading = value; NotifyPropertyChanged("LoginLoading"); } }

        string findTicket;
        public string FindTicket { get { return findTicket; } set { findTicket = value; NotifyPropertyChanged("FindTicket"); } }

        bool validCodeLoading;
        public bool ValidCodeLoading { get { return validCodeLoading; } set { validCodeLoading = value; NotifyPropertyChanged("ValidCodeLoading"); } }

        int validCodeTimeout;
        public int ValidCodeTimeout { get { return validCodeTimeout; } set { validCodeTimeout = value; NotifyPropertyChanged("ValidCodeTimeout"); } }
    }
}
