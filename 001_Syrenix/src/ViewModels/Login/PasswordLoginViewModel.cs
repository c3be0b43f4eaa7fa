/*
 * Holds a username, a remember-name flag, a busy flag and two ticket strings. It has no password
 * field, so any password is kept outside this type.
 */
namespace Syrenix.ViewModels.Login
{
    /// <summary>
    /// 视图模型：LoginWindow
    /// </summary>
    public class PasswordLoginViewModel : PropertyChangedBase
    {
        string username;
        public string Username { get { return username; } set { username = value; NotifyPropertyChanged("Username"); } }

        /// <summary>
        /// Defaults to false until set.
        /// </summary>
        bool rememberName;
        public bool RememberName { get { return rememberName; } set { rememberName = value; NotifyPropertyChanged("RememberName"); } }

        bool loginLoading;
        public bool LoginLoading { get { return loginLoading; } set { loginLoading = value; NotifyPropertyChanged("LoginLoading"); } }

        string deviceVerifyTicket;
        public string DeviceVerifyTicket { get { return deviceVerifyTicket; } set { deviceVerifyTicket = value; NotifyPropertyChanged("DeviceVerifyTicket"); } }

        string registerTicket;
        public string RegisterTicket { get { return registerTicket; } set { registerTicket = value; NotifyPropertyChanged("RegisterTicket"); } }
    }
}
