/*
 * Holds a phone, a code, a RegisterLoading busy flag, an int ValidCodeTimeout, a ValidCodeLoading
 * flag and a RegisterTicket string. Each setter calls NotifyPropertyChanged on every assignment.
 */
namespace Syrenix.ViewModels.Login
{
    /// <summary>
    /// 视图模型：LoginWindow
    /// </summary>
    public class RegisterUserViewModel : PropertyChangedBase
    {
        string phone;
        public string Phone { get { return phone; } set { phone = value; NotifyPropertyChanged("Phone"); } }

        string validCode;
        public string ValidCode { get { return validCode; } set { validCode = value; NotifyPropertyChanged("ValidCode"); } }

        /// <summary>
        /// Named RegisterLoading here, where the other login view models use LoginLoading, so
        /// bindings must use this name.
        /// </summary>
        bool registerLoading;
        public bool RegisterLoading { get { return registerLoading; } set { registerLoading = value; NotifyPropertyChanged("RegisterLoading"); } }

        int validCodeTimeout;
        public int ValidCodeTimeout { get { return validCodeTimeout; } set { validCodeTimeout = value; NotifyPropertyChanged("ValidCodeTimeout"); } }

        bool validCodeLoading;
        public bool ValidCodeLoading { get { return validCodeLoading; } set { validCodeLoading = value; NotifyPropertyChanged("ValidCodeLoading"); } }

        string registerTicket;
        public string RegisterTicket { get { return registerTicket; } set { registerTicket = value; NotifyPropertyChanged("RegisterTicket"); } }
    }
}
