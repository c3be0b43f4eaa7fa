/*
 * Carries a username and a change time as strings, both null until set. Each setter stores the
 * value, then calls NotifyPropertyChanged with the property's name.
 */
namespace Syrenix.ViewModels.Common
{
    /// <summary>
    /// 视图模型：StaffDestroyDialogHandler
    /// </summary>
    public class StaffDestroyViewModel : PropertyChangedBase
    {
        string username;
        public string Username { get { return username; } set { username = value; NotifyPropertyChanged("Username"); } }

        string changeTime;
        public string ChangeTime { get { return changeTime; } set { changeTime = value; NotifyPropertyChanged("ChangeTime"); } }
    }
}
