/*
 * Holds a single change time as a string, so any formatting happens before it is set. The setter
 * notifies on every assignment.
 */
namespace Syrenix.ViewModels.Common
{
    /// <summary>
    /// 视图模型：OtherChangePasswordAlertDialogHandler
    /// </summary>
    public class OtherChangePasswordAlertViewModel : PropertyChangedBase
    {
        string changeTime;
        public string ChangeTime { get { return changeTime; } set { changeTime = value; NotifyPropertyChanged("ChangeTime"); } }
    }
}
