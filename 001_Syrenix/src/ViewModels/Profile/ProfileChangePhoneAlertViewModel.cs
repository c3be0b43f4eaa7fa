/*
 * Holds a single change-time string for binding; each assignment raises PropertyChanged through
 * the base class.
 */
namespace Syrenix.ViewModels.Profile
{
    /// <summary>
    /// 视图模型：ProfileChangePhoneDialog
    /// </summary>
    public class ProfileChangePhoneAlertViewModel : PropertyChangedBase
    {
        string changeTime;
        public string ChangeTime { get { return changeTime; } set { changeTime = value; NotifyPropertyChanged("ChangeTime"); } }
    }
}
