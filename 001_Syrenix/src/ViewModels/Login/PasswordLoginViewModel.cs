namespace Syrenix.ViewModels.Login
{
    /// <summary>
    /// 视图模型：LoginWindow
    /// </summary>
    public class PasswordLoginViewModel : PropertyChangedBase
    {
        string username;
        public string Username { get { return username; } set { username = value; NotifyPropertyChanged("Username"); } }
    }
}
