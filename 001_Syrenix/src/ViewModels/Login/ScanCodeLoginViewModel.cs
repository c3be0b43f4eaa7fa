/*
 * Holds a TopName string, a busy flag, and a device-verify ticket and phone kept as strings. Each
 * setter calls NotifyPropertyChanged on every assignment.
 */
namespace Syrenix.ViewModels.Login
{
    /// <summary>
    /// 视图模型：ScanCodeLoginPage
    /// </summary>
    public class ScanCodeLoginViewModel : PropertyChangedBase
    {
        string topName;
        public string TopName { get { return topName; } set { topName = value; NotifyPropertyChanged("TopName"); } }

        bool loginLoading;
        public bool LoginLoading { get { return loginLoading; } set { loginLoading = value; NotifyPropertyChanged("LoginLoading"); } }

        /// <summary>
        /// Both device-verify fields are null until set, and nothing here clears them.
        /// </summary>
        string deviceVerifyTicket;
        public string DeviceVerifyTicket { get { return deviceVerifyTicket; } set { deviceVerifyTicket = value; NotifyPropertyChanged("DeviceVerifyTicket"); } }

        string deviceVerifyPhone;
        public string DeviceVerifyPhone { get { return deviceVerifyPhone; } set { deviceVerifyPhone = value; NotifyPropertyChanged("DeviceVerifyPhone"); } }
    }
}
