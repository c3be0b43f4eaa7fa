/*
 * Holds one change time string, so any formatting happens before it is set. Its setter notifies on
 * every assignment.
 */
namespace Syrenix.ViewModels.Common
{
    /// <summary>
    /// 视图模型：OtherChangePhoneAlertDialogHandler
    /// </summary>
    public class OtherChangePhoneAlertViewModel : PropertyChangedBase
    {
        string changeTime;
        public string ChangeTime { get { return changeTime; } set { changeTime = value; NotifyPropertyChanged("ChangeTime"); } }
    }
}
