namespace Syrenix.ViewModels.Login
{
    /// <summary>
    /// 视图模型：LoginWindow
    /// </summary>
    public class NewDeviceVerifyViewModel : PropertyChangedBase
    {
        string phone;
        public string Phone { get { return phone; } set { phone = value; NotifyPropertyChanged("Phone"); } }
    }
}
