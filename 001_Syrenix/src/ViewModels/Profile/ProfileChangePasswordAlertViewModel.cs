/*
 * Holds a single change-time string for binding, raising PropertyChanged each time it is assigned.
 */
namespace Syrenix.ViewModels.Profile
{
    /// <summary>
    /// 视图模型：ProfileChangePasswordDialog
    /// </summary>
    public class ProfileChangePasswordAlertViewModel : PropertyChangedBase
    {
        string changeTime;
        public string ChangeTime { get { return changeTime; } set { changeTime = value; NotifyPropertyChanged("ChangeTime"); } }
    }
}
