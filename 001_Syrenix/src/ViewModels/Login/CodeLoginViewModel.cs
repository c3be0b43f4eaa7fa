/*
 * Holds the state of a phone-and-code login form: the input strings, two busy flags, an int
 * ValidCodeTimeout and two ticket strings. Each setter calls NotifyPropertyChanged with the
 * property's name. Nothing in this type decrements ValidCodeTimeout or clears the tickets.
 */
namespace Syrenix.ViewModels.Login
{
    /// <summary>
    /// 视图模型：LoginWindow
    /// </summary>
    public class CodeLoginViewModel : PropertyChangedBase
    {
        string phone;
        public string Phone { get { return phone; } set { phone = value; NotifyPropertyChanged("Phone"); } }

        string validCode;
        public string ValidCode { get { return validCode; } set { validCode = value; NotifyPropertyChanged("ValidCode"); } }

        /// <summary>
        /// LoginLoading and ValidCodeLoading are separate flags, so a login request and a code
        /// request can each be marked busy on its own.
        /// </summary>
        bool loginLoading;
        public bool LoginLoading { get { return loginLoading; } set { loginLoading = value; NotifyPropertyChanged("LoginLoading"); } }

        bool validCodeLoading;
        public bool ValidCodeLoading { get { return validCodeLoading; } set { validCodeLoading = value; NotifyPropertyChanged("ValidCodeLoading"); } }

        int validCodeTimeout;
        public int ValidCodeTimeout { get { return validCodeTimeout; } set { validCodeTimeout = value; NotifyPropertyChanged("ValidCodeTimeout"); } }

        string deviceVerifyTicket;
        public string DeviceVerifyTicket { get { return deviceVerifyTicket; } set { deviceVerifyTicket = value; NotifyPropertyChanged("DeviceVerifyTicket"); } }

        string registerTicket;
        public string RegisterTicket { get { return registerTicket; } set { registerTicket = value; NotifyPropertyChanged("RegisterTicket"); } }
    }
}
