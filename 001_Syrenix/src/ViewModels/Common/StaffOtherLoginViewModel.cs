/*
 * Holds one username string. Its setter stores the value and calls NotifyPropertyChanged on every
 * assignment.
 */
namespace Syrenix.ViewModels.Common
{
    /// <summary>
    /// 视图模型：StaffOtherLoginDialogHandler
    /// </summary>
    public class StaffOtherLoginViewModel : PropertyChangedBase
    {
        string username;
        public string Username { get { return username; } set { username = value; NotifyPropertyChanged("Username"); } }
    }
}
