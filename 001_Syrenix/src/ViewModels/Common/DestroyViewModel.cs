/*
 * Carries a username and a change time, both strings, for a dialog. Each setter calls
 * NotifyPropertyChanged even when the value is unchanged.
 */
namespace Syrenix.ViewModels.Common
{
    /// <summary>
    /// 视图模型：DestroyDialogHandler
    /// </summary>
    public class DestroyViewModel : PropertyChangedBase
    {
        string username;
        public string Username { get { return username; } set { username = value; NotifyPropertyChanged("Username"); } }

        string changeTime;
        public string ChangeTime { get { return changeTime; } set { changeTime = value; NotifyPropertyChanged("ChangeTime"); } }
    }
}
