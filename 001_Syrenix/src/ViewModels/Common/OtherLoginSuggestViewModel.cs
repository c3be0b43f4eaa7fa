/*
 * Holds one login time string. Its setter stores the value and calls NotifyPropertyChanged on
 * every assignment.
 */
namespace Syrenix.ViewModels.Common
{
    /// <summary>
    /// 视图模型：MainWindow
    /// </summary>
    public class OtherLoginSuggestViewModel : PropertyChangedBase
    {
        string loginTime;
        public string LoginTime { get { return loginTime; } set { loginTime = value; NotifyPropertyChanged("LoginTime"); } }
    }
}
